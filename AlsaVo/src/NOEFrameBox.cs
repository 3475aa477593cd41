using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// A frame that holds other widgets; its vertical separators split it into vsplit + 1 columns.
    /// </summary>
    public class NOEFrameBox : NOEContainer
    {
        /// <summary>
        /// Draws the border when there is one and the vsplit separators, then the children. Icon
        /// boxes share one slot, so a frame holding one lays its children out in a row
        /// (spreadPaint).
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    NOEGraphics.drawBox(g, area, null, _border != 0);
                    NOEGraphics.drawColumns(g, area, _vsplit + 1);
                }
            foreach (NOEWidget w in _children)
                if (w is NOEIconBox)
                {
                    spreadPaint(g);
                    return;
                }
            base.paint(g);
        }

        public NOEFrameBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
        }
    }
}
