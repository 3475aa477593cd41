using System.Collections;
using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// A box with a message (label) and up to four actions.
    /// </summary>
    public class NOEDialogBox : NOEWidget
    {
        public ArrayList items;

        protected byte _count;
        protected uint _timeout;

        /// <summary>
        /// The context (WParam of the create message) the dialog was made in.
        /// </summary>
        public byte createcontext;

        public byte count
        {
            get { return _count; }
            set { _count = value; hasChanged = true; }
        }

        public uint timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        /// <summary>
        /// Draws a white box with a border, readable over the screen (it is also the connect
        /// dialog box): the label centred, and when there are actions and more than one row, the
        /// actions side by side in the last row, each in its own border.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    Rectangle r = area;
                    NOEGraphics.drawBox(g, r, Brushes.White, true);
                    if (items.Count > 0 && _h > 1)
                    {
                        Rectangle row = rowArea(_h - 1);
                        r.Height = row.Y - r.Y;
                        for (int i = 0; i < items.Count; i++)
                        {
                            NOEListBox.ListBoxItem item = (NOEListBox.ListBoxItem)items[i];
                            Rectangle key = NOEGraphics.column(row, i, items.Count);
                            key.Inflate(-3, -2);
                            NOEGraphics.drawBox(g, key, null, true);
                            drawLabel(g, item.label, key, item.icon, 1);
                        }
                    }
                    drawLabel(g, _label, r, _icon, 1);
                }
            base.paint(g);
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
        /// A click on an action sends its index and value to the server that owns the dialog, as
        /// an action list does for its items; no click inside the dialog reaches the widgets beneath.
        /// </summary>
        public override bool propagateMouseEvt(int x, int y, bool left)
        {
            if (!area.Contains(x, y))
                return false;
            for (int i = 0; left && _h > 1 && i < items.Count; i++)
                if (NOEGraphics.column(rowArea(_h - 1), i, items.Count).Contains(x, y))
                    NOEManager.getStaticThis().sendEvent(NOEManager.OPCODE_EVT_ACTIONLISTBOX_PRESSED, _objectid, i, ((NOEListBox.ListBoxItem)items[i]).value, createcontext);
            return true;
        }

        public NOEDialogBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
            items = new ArrayList();
        }
    }
}
