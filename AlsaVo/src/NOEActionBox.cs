using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// A key drawn on the display: a label (and icon) that sends its action when clicked.
    /// </summary>
    public class NOEActionBox : NOEWidget
    {
        /// <summary>
        /// Draws the key: its border, and the icon and label centred.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    NOEGraphics.drawBox(g, area, null, true);
                    drawLabel(g, _label, area, _icon, 1);
                }
            base.paint(g);
        }

        /// <summary>
        /// A click on the key sends its action to the display's owner.
        /// </summary>
        public override bool propagateMouseEvt(int x, int y, bool left)
        {
            if (!left || !area.Contains(x, y))
                return false;
            NOEManager.getStaticThis().sendEvent(NOEManager.OPCODE_EVT_ACTIONBOX_PRESSED, _objectid, 0, _label, 0);
            return true;
        }

        public NOEActionBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
        }
    }
}
