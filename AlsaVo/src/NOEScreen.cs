using System;
using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// A whole display: the root screen, and the CS and PS screens it holds, one for each server.
    /// </summary>
    public class NOEScreen : NOEContainer
    {
        public const int WIDTH = 320;
        public const int HEIGHT = 240;

        /// <summary>
        /// The engine's last screen struct.
        /// </summary>
        public IntPtr unsafe_item;

        protected bool _clearscreen;

        /// <summary>
        /// While set, the screen is drawn empty; its widgets stay and show again once it is cleared.
        /// </summary>
        public bool clearscreen
        {
            get { return _clearscreen; }
            set { _clearscreen = value; redraw = true; }
        }

        public override int absoluteX { get { return 0; } }
        public override int absoluteY { get { return 0; } }
        public override int absoluteWidth { get { return WIDTH; } }
        public override int absoluteHeight { get { return HEIGHT; } }

        public override void paint(Graphics g)
        {
            if (_clearscreen && _visible)
            {
                drawBackground(g, area);
                hide(g);
            }
            else
            {
                // Popups and dialog boxes (the connect dialog box too) come to the front, keeping
                // their order, so they are painted last, over the other widgets.
                object[] widgets = _children.ToArray();
                for (int i = widgets.Length - 1; i >= 0; i--)
                    if (widgets[i] is NOEPopupBox || widgets[i] is NOEDialogBox)
                    {
                        _children.Remove(widgets[i]);
                        _children.Insert(0, widgets[i]);
                    }
                base.paint(g);
            }
            // The root screen draws the LEDs over everything.
            if (_objectid == NOEManager.SCREEN_OBJECTID && NOEManager.leds != null)
                NOEManager.leds.paint(g);
        }

        public void Refresh()
        {
            NOEManager.getStaticThis().Refresh();
        }

        public NOEScreen(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
        }
    }
}
