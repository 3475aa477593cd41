using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// One status icon; the icon boxes of a container share one slot (NOEContainer.spreadPaint).
    /// </summary>
    public class NOEIconBox : NOEWidget
    {
        /// <summary>
        /// Draws the icon's art; icon 0 draws nothing.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    Rectangle r = area;
                    NOEGraphics.drawIcon(g, ref r, _icon);
                }
            base.paint(g);
        }

        public NOEIconBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
        }
    }
}
