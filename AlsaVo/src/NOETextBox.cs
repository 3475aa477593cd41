using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// A line of text.
    /// </summary>
    public class NOETextBox : NOEWidget
    {
        protected byte _triangleIcon;

        /// <summary>
        /// 1: a triangle marker before the text, 2: after it, 3: both.
        /// </summary>
        public byte triangleIcon
        {
            get { return _triangleIcon; }
            set { _triangleIcon = value; hasChanged = true; }
        }

        /// <summary>
        /// Draws the label in its alignment; the triangle markers take a slot half the row high
        /// before the text (triangleIcon 1), after it (2) or both (3).
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    Rectangle r = area;
                    int slot = r.Height / 2;
                    if ((_triangleIcon & 1) != 0)
                    {
                        NOEGraphics.drawTriangle(g, new Rectangle(r.X, r.Y, slot, r.Height), false);
                        r.X += slot;
                        r.Width -= slot;
                    }
                    if ((_triangleIcon & 2) != 0)
                    {
                        r.Width -= slot;
                        NOEGraphics.drawTriangle(g, new Rectangle(r.Right, r.Y, slot, r.Height), true);
                    }
                    drawLabel(g, _label, r, _icon, _halign);
                }
            base.paint(g);
        }

        public NOETextBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
        }
    }
}
