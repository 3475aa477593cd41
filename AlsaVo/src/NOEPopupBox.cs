using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// A box shown over the screen, holding other widgets.
    /// </summary>
    public class NOEPopupBox : NOEContainer
    {
        protected bool _modal;
        protected uint _timeout;

        public bool modal
        {
            get { return _modal; }
            set { _modal = value; hasChanged = true; }
        }

        public uint timeout
        {
            get { return _timeout; }
            set { _timeout = value; }
        }

        /// <summary>
        /// Draws a white box with a border, then the widgets it holds. The screen paints popups
        /// after its other widgets, so they lie over them (NOEScreen.paint).
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                    NOEGraphics.drawBox(g, area, Brushes.White, true);
            base.paint(g);
        }

        public NOEPopupBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
        }
    }
}
