using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace AlsaVo
{
    /// <summary>
    /// A row of tabs, one of them active.
    /// </summary>
    public class NOETabBox : NOEWidget
    {
        public ArrayList items;

        /// <summary>
        /// The engine's last tab box struct.
        /// </summary>
        public IntPtr unsafe_item;

        protected byte _count;
        protected byte _active;

        public byte count
        {
            get { return _count; }
            set { _count = value; hasChanged = true; }
        }

        public byte active
        {
            get { return _active; }
            set { _active = value; hasChanged = true; }
        }

        public void clear()
        {
            items.Clear();
            hasChanged = true;
        }

        public void insertItem(byte index, ushort icon, string label, string value)
        {
            items.Insert(index, new NOEListBox.ListBoxItem(icon, label, value, 0));
            hasChanged = true;
        }

        /// <summary>
        /// Called with the new number of tabs before they are filled: an active tab past them
        /// goes back to the first one.
        /// </summary>
        public void treatViewIndex(byte __count)
        {
            if (_active >= __count)
                _active = 0;
            hasChanged = true;
        }

        /// <summary>
        /// The blind option's labels (NOEManager.label_tabbox) this box put on the display.
        /// </summary>
        protected Label[] shownLabels;

        /// <summary>
        /// Takes the labels of an earlier update off the display when others replace them.
        /// </summary>
        protected void showLabels(Label[] labels)
        {
            if (shownLabels != null && shownLabels != labels)
                foreach (Label l in shownLabels)
                    NOEManager.getStaticThis().remove_label(l);
            shownLabels = labels;
        }

        /// <summary>
        /// Draws count tabs side by side, each in a border with its icon and label centred, the
        /// active one on the marked background. With the blind option the labels go to the
        /// manager's label_tabbox labels instead, which screen readers can reach.
        /// </summary>
        public override void paint(Graphics g)
        {
            showLabels((_visible && NOEManager.getStaticThis().blind_option) ? NOEManager.getStaticThis().label_tabbox : null);
            if (_visible)
                if (_hasChanged || _redraw)
                    for (int i = 0; i < _count; i++)
                    {
                        Rectangle r = NOEGraphics.column(area, i, _count);
                        NOEListBox.ListBoxItem item = (i < items.Count) ? (NOEListBox.ListBoxItem)items[i] : new NOEListBox.ListBoxItem(0, "", "", 0);
                        NOEGraphics.drawBox(g, r, (i == _active) ? NOEGraphics.markBrush : null, true);
                        if (shownLabels != null && i < shownLabels.Length)
                        {
                            NOEManager.getStaticThis().set_label_parameters(shownLabels[i], r.X + 1, r.Y + 1, r.Width - 2, r.Height - 2, item.label);
                            NOEManager.getStaticThis().add_label(shownLabels[i]);
                        }
                        else
                            drawLabel(g, item.label, r, item.icon, 1);
                    }
            base.paint(g);
        }

        public override void hide(Graphics g)
        {
            showLabels(null);
            base.hide(g);
        }

        public override void Dispose()
        {
            showLabels(null);
            base.Dispose();
        }

        public NOETabBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
            items = new ArrayList();
        }
    }
}
