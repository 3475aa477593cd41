/*
 * Records whether CS or PS owns the device and maps that ownership to a routing code, 0x15 for CS
 * and 0x16 for PS. Setting ownership through the property also switches which of NOEManager.cs and
 * NOEManager.ps is visible, while setOwnership changes only the stored value.
 */
using System.Timers;

namespace AlsaVo
{
    public class NOEContext : NOEObject
    {
        public const byte CS = 1;
        public const byte PS = 2;

        public const int NOE_DEVICE_ROUTING_CODE_CS = 0x15;
        public const int NOE_DEVICE_ROUTING_CODE_PS = 0x016;



        public const byte CONTEXT = 0x00;

        protected byte _ownership;

        public byte ownership
        {
            get { return _ownership; }
            set {
                switch (value)
                {
                    // Values other than CS and PS leave both the stored ownership and the screens
                    // unchanged.
                    default: return;
                    case CS: NOEManager.ps.visible = false;
                            NOEManager.cs.visible = true;
                            _ownership = value;
                            break;

                    case PS: NOEManager.cs.visible = false;
                             NOEManager.ps.visible = true;
                             _ownership = value;
                             break;
                }
            }
        }

        public byte getRoutingCode()
        {
            // Defaults to the CS code, so any stored value other than PS, including one set
            // through setOwnership, routes as CS.
            byte rc = NOE_DEVICE_ROUTING_CODE_CS;

            if (ownership == PS)
                rc = NOE_DEVICE_ROUTING_CODE_PS;
            else if (ownership == CS)
                rc = NOE_DEVICE_ROUTING_CODE_CS;

            return rc;
        }

        public byte getRoutingCode(byte own)
        {
            byte rc = 0;

            // An explicit CS or PS wins; any other value, such as 0, falls back to the current
            // ownership.
            if (own == PS)  
                rc = NOE_DEVICE_ROUTING_CODE_PS;
            else if (own == CS)
                rc = NOE_DEVICE_ROUTING_CODE_CS; 
            else
                rc = getRoutingCode();

            return rc;
        }
        
        public void setOwnership(byte value)
        {
            // Stores any value without checking it and without changing screen visibility.
            _ownership = value;
        }



        public NOEContext(ushort ___OBJECTID)
            : base( ___OBJECTID)
        {
            // Sets the field directly, so construction does not touch NOEManager's screens.
            _ownership = CS;
        }
    }
}
