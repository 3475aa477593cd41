using System;
using System.Collections;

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

        public void treatViewIndex(byte __count)
        {
        }

        public NOETabBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
            items = new ArrayList();
        }
    }
}
