using System;
using System.Drawing;
using System.Windows.Forms;

namespace AlsaVo
{
    /// <summary>
    /// A counter shown in its format, counting up or down (incdec) while its state runs.
    /// </summary>
    public class NOETimerBox : NOEWidget
    {
        protected byte _state;
        protected bool _incdec;
        protected string _format;
        protected int _value;

        /// <summary>
        /// The context (WParam of the create message) the timer was made in.
        /// </summary>
        public byte createcontext;

        public int value_notify;

        /// <summary>
        /// Ticks each second while the state runs.
        /// </summary>
        protected Timer timer;

        /// <summary>
        /// 0 stops the count, any other state runs it.
        /// </summary>
        public byte state
        {
            get { return _state; }
            set { _state = value; timer.Enabled = (value != 0); hasChanged = true; }
        }

        public bool incdec
        {
            get { return _incdec; }
            set { _incdec = value; }
        }

        public string format
        {
            get { return _format; }
            set { _format = value; hasChanged = true; }
        }

        public int value
        {
            get { return _value; }
            set { _value = value; hasChanged = true; }
        }

        /// <summary>
        /// The count in the format: HH the hours, mm the minutes (all of them when there is no
        /// HH), ss the seconds; no format gives HH:mm:ss. For example, 3725 s in "HH:mm:ss" is
        /// "01:02:05" and in "mm:ss" "62:05".
        /// </summary>
        public string text
        {
            get
            {
                int v = Math.Max(_value, 0);
                string f = (_format.Length > 0) ? _format : "HH:mm:ss";
                int minutes = f.Contains("HH") ? v / 60 % 60 : v / 60;
                return f.Replace("HH", (v / 3600).ToString("00")).Replace("mm", minutes.ToString("00")).Replace("ss", (v % 60).ToString("00"));
            }
        }

        /// <summary>
        /// One second more when incdec is set, one less down to 0 otherwise; the box is drawn
        /// again.
        /// </summary>
        protected void tick(object sender, EventArgs e)
        {
            if (_incdec)
                _value++;
            else if (_value > 0)
                _value--;
            hasChanged = true;
            NOEManager.getStaticThis().Invalidate(area);
        }

        /// <summary>
        /// Draws the label, when there is one, then the count, in the box's alignment.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                    drawLabel(g, (_label.Length > 0) ? _label + " " + text : text, area, _icon, _halign);
            base.paint(g);
        }

        public override void Dispose()
        {
            timer.Dispose();
            base.Dispose();
        }

        public NOETimerBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
            _format = "";
            timer = new Timer();
            timer.Interval = 1000;
            timer.Tick += tick;
        }
    }
}
