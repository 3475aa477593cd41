using System;
using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// A label with a box that is checked or not.
    /// </summary>
    public class NOECheckBox : NOEWidget
    {
        protected bool _state;

        public bool state
        {
            get { return _state; }
            set { _state = value; hasChanged = true; }
        }

        /// <summary>
        /// The call server gives a check box no width: it reaches the right side of its container.
        /// </summary>
        public override int absoluteWidth
        {
            get { return (_w != 0 || container == null) ? base.absoluteWidth : container.absoluteX + container.absoluteWidth - absoluteX; }
        }

        /// <summary>
        /// Draws a white square at the left, filled black inside when the state is set, then the
        /// label.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    Rectangle r = area;
                    int side = Math.Min(12, r.Height - 4);
                    Rectangle box = new Rectangle(r.X + 2, r.Y + (r.Height - side) / 2, side, side);
                    NOEGraphics.drawBox(g, box, Brushes.White, true);
                    if (_state)
                        g.FillRectangle(NOEManager.blackBrush, box.X + 3, box.Y + 3, side - 6, side - 6);
                    r.X += side + 6;
                    r.Width -= side + 6;
                    drawLabel(g, _label, r, _icon, _halign);
                }
            base.paint(g);
        }

        /// <summary>
        /// A click toggles the box and sends its new state.
        /// </summary>
        public override bool propagateMouseEvt(int x, int y, bool left)
        {
            if (!left || !area.Contains(x, y))
                return false;
            state = !_state;
            NOEManager.getStaticThis().sendEvent(NOEManager.OPCODE_EVT_CHECKBOX_CHANGED, _objectid, _state ? 1 : 0, _label, 0);
            return true;
        }

        public NOECheckBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
        }
    }
}
