using System.Collections;
using System.Drawing;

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

        /// <summary>
        /// The colours of the colour codes 0 to 4; other codes wrap around.
        /// </summary>
        public static Color[] colors = { Color.Gray, Color.Green, Color.Red, Color.Orange, Color.Blue };

        /// <summary>
        /// While the LEDs are on, draws them as small dots in a row at the display's top right
        /// corner, the last LED rightmost; a LED in mode 0 is off and only outlined.
        /// </summary>
        public void paint(Graphics g)
        {
            if (!onoff)
                return;
            for (int i = 0; i < items.Count; i++)
            {
                Led led = (Led)items[i];
                Rectangle dot = new Rectangle(NOEScreen.WIDTH - 8 * (items.Count - i), 2, 6, 6);
                if (led.mode != 0)
                    using (Brush b = new SolidBrush(colors[led.color % colors.Length]))
                        g.FillEllipse(b, dot);
                g.DrawEllipse(Pens.Black, dot);
            }
        }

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
