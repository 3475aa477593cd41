using System.Collections;

namespace AlsaVo
{
    /// <summary>
    /// The keys of the add-on module (AOM) that the display shows in its AOMV box.
    /// </summary>
    public class NOEAomv : NOEObject
    {
        /// <summary>
        /// One AOM key: a list line with its key type and whether all its icons are off.
        /// </summary>
        public class AomvItem : NOEListBox.ListBoxItem
        {
            public byte type;
            public bool all_icons_off;

            public AomvItem(byte __type, bool __all_icons_off, ushort __icon, string __label, string __value, byte __ownership)
                : base(__icon, __label, __value, __ownership)
            {
                type = __type;
                all_icons_off = __all_icons_off;
            }
        }

        public ArrayList items;

        public byte count;

        /// <summary>
        /// The box that shows these keys, once created.
        /// </summary>
        public NOEAomvBox _aomvbox;

        public void clear()
        {
            items.Clear();
        }

        public void insertItem(byte index, byte type, bool all_icons_off, ushort icon, string label, string value, byte ownership)
        {
            items.Insert(index, new AomvItem(type, all_icons_off, icon, label, value, ownership));
        }

        public NOEAomv(ushort __objectid)
            : base(__objectid)
        {
            items = new ArrayList();
        }
    }
}
