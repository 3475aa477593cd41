using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// Shows one page of the AOM keys held by NOEManager.aomv.
    /// </summary>
    public class NOEAomvBox : NOEWidget
    {
        protected byte _page_active;

        public byte page_active
        {
            get { return _page_active; }
            set { _page_active = value; hasChanged = true; }
        }

        /// <summary>
        /// Draws a border and the AOM keys of NOEManager.aomv one a row; a page holds as many keys
        /// as the box has rows, so page 1 of a four-row box starts at key 4.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    NOEGraphics.drawBox(g, area, null, true);
                    drawItems(g, NOEManager.aomv.items, _page_active * _h, -1);
                }
            base.paint(g);
        }

        public override void Dispose()
        {
            if (NOEManager.aomv._aomvbox == this)
                NOEManager.aomv._aomvbox = null;
            base.Dispose();
        }

        public NOEAomvBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
            NOEManager.aomv._aomvbox = this;
        }
    }
}
