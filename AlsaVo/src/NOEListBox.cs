using System;
using System.Collections;
using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// A list of items of which count are shown from start; the active one is marked when
    /// showActive is set.
    /// </summary>
    public class NOEListBox : NOEWidget
    {
        /// <summary>
        /// One line of a list: icon, label, value and the server that owns it.
        /// </summary>
        public class ListBoxItem
        {
            public ushort icon;
            public string label;
            public string value;
            public byte ownership;

            public ListBoxItem(ushort __icon, string __label, string __value, byte __ownership)
            {
                icon = __icon;
                label = __label;
                value = __value;
                ownership = __ownership;
            }
        }

        public ArrayList items;

        protected byte _count;
        protected ushort _realcount;
        protected byte _start;
        protected byte _active;
        protected bool _showActive;
        protected bool _circular;
        protected bool _showEvent;

        public byte count
        {
            get { return _count; }
            set { _count = value; hasChanged = true; }
        }

        public ushort realcount
        {
            get { return _realcount; }
            set { _realcount = value; }
        }

        public byte start
        {
            get { return _start; }
            set { _start = value; hasChanged = true; }
        }

        public byte active
        {
            get { return _active; }
            set { _active = value; hasChanged = true; }
        }

        public bool showActive
        {
            get { return _showActive; }
            set { _showActive = value; hasChanged = true; }
        }

        public bool circular
        {
            get { return _circular; }
            set { _circular = value; }
        }

        public bool showEvent
        {
            get { return _showEvent; }
            set { _showEvent = value; }
        }

        /// <summary>
        /// Draws the border when there is one, and the items from start, one a row, as many as
        /// the box has rows; with showActive the active item is marked. For example, start=1 in a
        /// two-row box shows items 1 and 2.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    NOEGraphics.drawBox(g, area, null, _border != 0);
                    drawItems(g, items, _start, _showActive ? _active : -1);
                }
            base.paint(g);
        }

        /// <summary>
        /// Makes the item active, scrolled into the rows shown, and sends the choice to the server
        /// that owns the item.
        /// </summary>
        protected void choose(int index)
        {
            active = (byte)index;
            if (index < _start)
                start = (byte)index;
            else if (index >= _start + _h)
                start = (byte)(index - _h + 1);
            ListBoxItem item = (ListBoxItem)items[index];
            NOEManager.getStaticThis().sendEvent(NOEManager.OPCODE_EVT_LISTBOX_PRESSED, _objectid, index, item.value, item.ownership);
        }

        /// <summary>
        /// Up and down move the active item (round the ends when circular); OK sends it again.
        /// </summary>
        public override bool propagateKeyEvt(System.Windows.Forms.KeyEventArgs __key)
        {
            int step = (__key.KeyCode == System.Windows.Forms.Keys.Down) ? 1 : (__key.KeyCode == System.Windows.Forms.Keys.Up) ? -1 : 0;
            if (items.Count == 0 || (step == 0 && __key.KeyCode != System.Windows.Forms.Keys.Enter))
                return false;
            int index = _active + step;
            if (index < 0 || index >= items.Count)
                index = _circular ? (index + items.Count) % items.Count : _active;
            choose(Math.Min(index, items.Count - 1));
            return true;
        }

        /// <summary>
        /// A click on an item chooses it.
        /// </summary>
        public override bool propagateMouseEvt(int x, int y, bool left)
        {
            int row = rowAt(x, y);
            if (!left || row < 0 || _start + row >= items.Count)
                return false;
            choose(_start + row);
            return true;
        }

        public void clear()
        {
            items.Clear();
            hasChanged = true;
        }

        public void insertItem(byte index, ushort icon, string label, string value, byte ownership)
        {
            items.Insert(index, new ListBoxItem(icon, label, value, ownership));
            hasChanged = true;
        }

        public NOEListBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
            items = new ArrayList();
        }
    }
}
