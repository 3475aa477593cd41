/*
 * Stores keyboard settings, which are the layout type, help timeout, long- and short-press
 * thresholds and key count. Each setter silently ignores values outside its allowed set or range
 * and keeps the old value. Nested structs define keyboard events that carry a key string or a byte
 * code.
 */
namespace AlsaVo
{
    public class NOEKeyboard: NOEObject
    {
        /// <summary>
        /// count has no setter, so it stays at MAX_KEYS (73) for the object's lifetime.
        /// </summary>
        public NOEKeyboard(ushort objectid):base(objectid)
        {
            _type = AZERTY;
            _help_timeout = 1000;
            _longpress = 1000;
            _shortpress = 0;
            _count = NOEKeyboard.MAX_KEYS;
        }

        public const byte AZERTY = 0;
        public const byte QWERTY = 1;
        public const byte QWERTZ = 2;
        public const byte NORDIC = 3;
        public const byte IBERIA = 4;

        public const int MAX_KEYS = 73;

        protected byte _type;
        protected ushort _help_timeout;
        protected ushort _longpress;
        protected ushort _shortpress;

        protected ushort _count;
        



        public byte type
        {
            get { return _type; }
            set
            {
                // Only the five layout constants are accepted; for example, 5 matches no case and
                // leaves the layout unchanged.
                switch (value)
                {
                    case AZERTY:
                    case QWERTY:
                    case QWERTZ:
                    case NORDIC:
                    case IBERIA:
                        {
                            _type = value;
                            break;
                        }

                }
            }
        }
        public ushort help_timeout
        {
            get { return _help_timeout; }
            // Since ushort is never negative, only the upper bound can reject a value; 2500 is
            // ignored and 2000 is kept.
            set { if ((value >= 0) && (value <= 2000)) { _help_timeout = value; } }
        }
        public ushort longpress
        {
            get { return _longpress; }
            // Accepts 500 to 4000; for example, 300 is ignored and the default of 1000 remains.
            set { if ((value >= 500) && (value <= 4000)) { _longpress = value; } }
        }
        public ushort shortpress
        {
            get { return _shortpress; }
            // Accepts 0 to 4000, so shortpress can exceed longpress; no check relates the two.
            set { if ((value >= 0) && (value <= 4000)) { _shortpress = value; } }
        }

        public ushort count
        {
            get { return _count;  }
        }


        /// <summary>
        /// Each key event struct only wraps the string identifying the key.
        /// </summary>
        public struct EVT_KEY_PRESS
        {
            public EVT_KEY_PRESS(string value) { this.value = value; }
            public string value;
        }

        public struct EVT_KEY_RELEASE
        {
            public EVT_KEY_RELEASE(string value) { this.value = value; }
            public string value;
        }

        public struct EVT_KEY_SHORTPRESS
        {
            public EVT_KEY_SHORTPRESS(string value) { this.value = value; }
            public string value;
        }

        public struct EVT_KEY_LONGPRESS
        {
            public EVT_KEY_LONGPRESS(string value) { this.value = value; }
            public string value;
        }

        public struct EVT_ONHOOK
        {
            public EVT_ONHOOK(byte value) { this.value = value; }
            public byte value;  // no attribut
        }

        public struct EVT_OFFHOOK
        {
            public const byte RJ9_PLUG = 0x00;
            public const byte BT_HANDSET_LINK = 0x01;

            /// <summary>
            /// value is not checked against RJ9_PLUG or BT_HANDSET_LINK, so any byte can be stored.
            /// </summary>
            public EVT_OFFHOOK(byte value) { this.value = value; }
            public byte value;  // no attribut
        }
        public struct EVT_KEY_LINE
        {
            /// <summary>
            /// BT_HANDSET_LINK is 0x01 here as in EVT_OFFHOOK, and 0x00 is not defined for this
            /// event.
            /// </summary>
            public const byte BT_HANDSET_LINK = 0x01;
            public const byte BT_HEADSET_LINK = 0x02;
            public const byte JACK_PLUG = 0x03;
            public const byte USB_LINK = 0x04;

            public EVT_KEY_LINE(byte value) { this.value = value; }
            public byte value;  // no attribut
        }
    }
}
