/*
 * Holds a terminal's settings and status on top of NOEObject, all starting from fixed defaults set
 * in the constructor. Some setters check input: reset_mode and session_timeout store 0 for values
 * outside their accepted range. link_type, term_type, ram_size and rom_size have no setters, so
 * they keep their constructor values.
 */
using System;

namespace AlsaVo
{
    public class NOETerminal : NOEObject
    {
        public const byte UPDATE_NONE = 0;
        /// <summary>
        /// Values for _link_type.
        /// </summary>
        public const byte UA_LINK = 0;
        public const byte IP_LINK = 1;
        /// <summary>
        /// Values for _term_type. NOE_D is the constructor default.
        /// </summary>
        public const byte NOE_A = 32;
        public const byte NOE_B = 33;
        public const byte NOE_C = 34;
        public const byte NOE_D = 35;

        protected UInt16 _reset_mode;
        protected byte _mtu;
        protected Boolean _negative_ack;
        protected UInt16 _session_timeout;
        protected int _arp_spoofing;
        protected byte _link_type;
        protected byte _term_type;
        protected Boolean _CS_idle_state;
        protected Boolean _PS_idle_state;
        protected int _reset_cause;
        protected UInt32 _ram_size;
        protected UInt32 _rom_size;


        /// <summary>
        /// The id goes to the base constructor. The defaults are: mtu 23, IP_LINK, NOE_D,
        /// negative_ack and both idle flags true, RAM 32768 and ROM 8192.
        /// </summary>
        public NOETerminal(UInt16 ___OBJECTID) : base(___OBJECTID)
        {
            _reset_mode = 0;
            _mtu = 23;
            _negative_ack = true;
            _session_timeout = 0;
            _arp_spoofing = 0;
            _link_type = NOETerminal.IP_LINK;
            _term_type = NOETerminal.NOE_D;
            _CS_idle_state = true;
            _PS_idle_state = true;
            _ram_size = 32768;
            _rom_size = 8192;
        }

        public UInt16 reset_mode
        {
            get { return _reset_mode; }
            set
            {
                // Only 0 is accepted. Any other value, such as 5, stores 0 instead, so the field
                // holds 0 after every assignment.
                switch (value)
                {
                    case 0:
                        _reset_mode = value;
                        break;
                    default:
                        _reset_mode = 0;
                        break;
                }
            }
        }

        public byte mtu
        {
            get { return _mtu; }
            set { _mtu = value; }
        }

        public Boolean negative_ack
        {
            get { return _negative_ack; }
            set { _negative_ack = value; }
        }

        public UInt16 session_timeout
        {
            get { return _session_timeout; }
            set
            {
                // Accepts 0 through 1440 minutes, one day. An out-of-range value such as 1441
                // becomes 0 rather than being capped at 1440.
                if ((value >= 0) && (value <= 24 * 60)) // Minuty
                    _session_timeout = value;
                else
                    _session_timeout = 0;
            }
        }

        public int arp_spoofing
        {
            get { return _arp_spoofing; }
            set { _arp_spoofing = value; }
        }

        public byte link_type
        {
            get { return _link_type; }
        }

        public byte term_type
        {
            get { return _term_type; }
        }

        public Boolean CS_idle_state
        {
            get { return _CS_idle_state; }
            set { }
        }

        public Boolean PS_idle_state
        {
            get { return _PS_idle_state; }
            set { }
        }

        public int reset_cause
        {
            get { return 0; }
        }

        public UInt32 ram_size
        {
            get { return _ram_size; }
        }

        public UInt32 rom_size
        {
            get { return _rom_size; }
        }
    }
}
