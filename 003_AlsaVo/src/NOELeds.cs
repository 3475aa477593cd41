using System.Collections;

namespace AlsaVo
{
    /// <summary>
    /// The phone's LEDs: each has a mode and a colour; onoff switches them all.
    /// </summary>
    public class NOELeds : NOEObject
    {
        /// <summary>
        /// Mode and colour of one LED.
        /// </summary>
        public class Led
        {
            public byte mode;
            public byte color;
        }

        public ArrayList items;

        public bool onoff;

        public byte count;

        public void clear()
        {
            items.Clear();
        }

        public void insertItem(byte index, byte mode, byte color)
        {
            Led led = new Led();
            led.mode = mode;
            led.color = color;
            items.Insert(index, led);
        }

        public NOELeds(ushort __objectid)
            : base(__objectid)
        {
            items = new ArrayList();
        }
    }
}
