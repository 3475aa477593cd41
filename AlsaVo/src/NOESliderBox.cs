using System;
using System.Drawing;
using NAudio.CoreAudioApi;

namespace AlsaVo
{
    /// <summary>
    /// A bar showing a value between min and max, such as the volume.
    /// </summary>
    public class NOESliderBox : NOEWidget
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(typeof(NOESliderBox));

        protected uint _value;
        protected bool _incdec;
        protected uint _min;
        protected uint _max;

        public uint value
        {
            get { return _value; }
            set { _value = value; hasChanged = true; }
        }

        public bool incdec
        {
            get { return _incdec; }
            set { _incdec = value; }
        }

        public uint min
        {
            get { return _min; }
            set { _min = value; hasChanged = true; }
        }

        public uint max
        {
            get { return _max; }
            set { _max = value; hasChanged = true; }
        }

        /// <summary>
        /// The default output device's volume on the 1 to 10 scale of the bar; -1 when it can't be read.
        /// </summary>
        public static int getVolumeDeviceFromSystem()
        {
            try
            {
                MMDevice device = new MMDeviceEnumerator().GetDefaultAudioEndpoint(DataFlow.Render, Role.Multimedia);
                return 1 + (int)Math.Round(device.AudioEndpointVolume.MasterVolumeLevelScalar * 9);
            }
            catch (Exception e)
            {
                log.Error("getVolumeDeviceFromSystem: " + e.Message);
                return -1;
            }
        }

        /// <summary>
        /// Draws the label in the left third when there is one, then a bar filled black in
        /// proportion of value between min and max: value 5 of 1 to 10 fills 4/9 of it.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    Rectangle r = area;
                    if (_label.Length > 0)
                    {
                        drawLabel(g, _label, NOEGraphics.column(r, 0, 3), _icon, _halign);
                        r = Rectangle.Union(NOEGraphics.column(r, 1, 3), NOEGraphics.column(r, 2, 3));
                    }
                    Rectangle bar = new Rectangle(r.X + 2, r.Y + r.Height / 2 - 4, r.Width - 4, 8);
                    NOEGraphics.drawBox(g, bar, Brushes.White, true);
                    if (_max > _min)
                        g.FillRectangle(NOEManager.blackBrush, bar.X, bar.Y, (int)(bar.Width * (Math.Min(Math.Max(_value, _min), _max) - _min) / (_max - _min)), bar.Height);
                }
            base.paint(g);
        }

        public NOESliderBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
        }
    }
}
