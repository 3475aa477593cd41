using System.Collections;

namespace AlsaVo
{
    /// <summary>
    /// Says which server (CS or PS) each key belongs to, and which key events it wants.
    /// </summary>
    public class NOEKeyboardContext : NOEObject
    {
        /// <summary>
        /// Owner and event mode of one key.
        /// </summary>
        public class KeyContext
        {
            public byte ownership;
            public byte eventmode;
        }

        public ArrayList items;

        public byte ownership;
        public byte eventmode;
        public byte numpad_ownership;
        public byte navigator_ownership;
        public byte telephony_ownership;
        public byte sofkeys_ownership;
        public byte progkeys_ownership;
        public byte alphakeys_ownership;
        public byte numpad_eventmode;

        public void clear()
        {
            items.Clear();
        }

        public void insertItem(byte index, byte key_ownership, byte key_eventmode)
        {
            KeyContext key = new KeyContext();
            key.ownership = key_ownership;
            key.eventmode = key_eventmode;
            items.Insert(index, key);
        }

        public NOEKeyboardContext(ushort __objectid)
            : base(__objectid)
        {
            items = new ArrayList();
        }
    }
}
