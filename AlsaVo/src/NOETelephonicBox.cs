using System;
using System.Collections;
using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// A box of telephonic items (NOETelephonicBoxItem), laid out in vsplit + 1 columns.
    /// </summary>
    public class NOETelephonicBox : NOEContainer
    {
        protected bool _enable;

        public bool enable
        {
            get { return _enable; }
            set { _enable = value; hasChanged = true; }
        }

        /// <summary>
        /// Lays the items out in vsplit + 1 columns, row by row in the order they were made, each
        /// with an equal share of the box's rows, and draws the lines between the columns. For
        /// example, three items in two columns of a two-row box: the first two side by side in row
        /// 0, the third under the first.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    int columns = _vsplit + 1, i = 0;
                    ArrayList items = new ArrayList(_children);
                    items.Reverse();
                    foreach (NOEWidget w in items)
                        if (w is NOETelephonicBoxItem)
                            i++;
                    int rows = Math.Max(1, (i + columns - 1) / columns);
                    i = 0;
                    foreach (NOEWidget w in items)
                        if (w is NOETelephonicBoxItem)
                        {
                            w.grid = _grid;
                            w.w = (byte)(_w / columns);
                            w.h = (byte)Math.Max(1, _h / rows);
                            w.x = (byte)(i % columns * _w / columns);
                            w.y = (byte)(i / columns * w.h);
                            i++;
                        }
                    NOEGraphics.drawColumns(g, area, columns);
                }
            base.paint(g);
        }

        public NOETelephonicBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
        }
    }
}
