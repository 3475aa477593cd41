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

        public byte state
        {
            get { return _state; }
            set { _state = value; hasChanged = true; }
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

        public NOETimerBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
            _format = "";
        }
    }
}
