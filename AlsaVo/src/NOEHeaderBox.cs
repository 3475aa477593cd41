using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// The title line of a screen: an icon and a label.
    /// </summary>
    public class NOEHeaderBox : NOEWidget
    {
        /// <summary>
        /// Draws the icon and the label, over a line that closes the title.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    drawLabel(g, _label, area, _icon, _halign);
                    g.DrawLine(Pens.Black, absoluteX, absoluteY + absoluteHeight - 1, absoluteX + absoluteWidth - 1, absoluteY + absoluteHeight - 1);
                }
            base.paint(g);
        }

        public NOEHeaderBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
        }
    }
}
