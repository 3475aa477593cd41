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
