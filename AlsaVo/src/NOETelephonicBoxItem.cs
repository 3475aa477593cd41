using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// One item of a telephonic box; the box gives it its place.
    /// </summary>
    public class NOETelephonicBoxItem : NOEWidget
    {
        protected byte _accesskey;
        protected bool _focus;

        public byte accesskey
        {
            get { return _accesskey; }
            set { _accesskey = value; hasChanged = true; }
        }

        public bool focus
        {
            get { return _focus; }
            set { _focus = value; hasChanged = true; }
        }

        /// <summary>
        /// Draws the item in a border, on the marked background when it has the focus: its icon
        /// and its lines, with the \R and \X escapes as spaces.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    Rectangle r = area;
                    r.Inflate(-1, -1);
                    NOEGraphics.drawBox(g, r, _focus ? NOEGraphics.markBrush : null, true);
                    drawLabel(g, _label.Replace("\\R", " ").Replace("\\X", " "), r, _icon, _halign);
                }
            base.paint(g);
        }

        /// <summary>
        /// The call server doesn't say whether an item is visible: it shows with its box.
        /// </summary>
        public NOETelephonicBoxItem(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
            _visible = true;
        }
    }
}
