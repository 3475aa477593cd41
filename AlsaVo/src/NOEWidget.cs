using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace AlsaVo
{
    /// <summary>
    /// A NOE object drawn on the display. Its place is given in grid units inside its container:
    /// a column is COLUMN_WIDTH pixels, and a row spans the pixels of the row map its grid picks.
    /// </summary>
    public class NOEWidget : NOEObject
    {
        public const int COLUMN_WIDTH = 10;

        /// <summary>
        /// Row tops in pixels for grid 1: ten rows of 24 pixels on the 240-pixel display. Row r
        /// spans _rowMapType1[r] to _rowMapType1[r + 1], so _rowMapType1[1] is the first row's height.
        /// </summary>
        public static int[] _rowMapType1 = { 0, 24, 48, 72, 96, 120, 144, 168, 192, 216, 240 };

        /// <summary>
        /// Row tops in pixels for any other grid: twelve rows of 20 pixels.
        /// </summary>
        public static int[] _rowMapType0 = { 0, 20, 40, 60, 80, 100, 120, 140, 160, 180, 200, 220, 240 };

        protected ushort _anchorid;
        protected byte _grid;
        protected byte _x;
        protected byte _y;
        protected byte _w;
        protected byte _h;
        protected byte _halign;
        protected byte _valign;
        protected byte _fontid;
        protected byte _cycling_time;
        protected byte _mode;
        protected byte _border;
        protected ushort _icon;
        protected string _label;
        protected Font _font;

        protected bool _visible;
        protected bool _hasChanged;
        protected bool _redraw;

        /// <summary>
        /// True once the widget has been drawn, until it is hidden.
        /// </summary>
        public bool painted;

        /// <summary>
        /// Ticks of the moment the widget was last shown; 0 while hidden.
        /// </summary>
        public long visibilityDate;

        public NOEContainer container;

        public ushort anchorid
        {
            get { return _anchorid; }
        }

        public byte grid
        {
            get { return _grid; }
            set { _grid = value; hasChanged = true; }
        }

        public byte x
        {
            get { return _x; }
            set { _x = value; hasChanged = true; }
        }

        public byte y
        {
            get { return _y; }
            set { _y = value; hasChanged = true; }
        }

        public byte w
        {
            get { return _w; }
            set { _w = value; hasChanged = true; }
        }

        public byte h
        {
            get { return _h; }
            set { _h = value; hasChanged = true; }
        }

        public byte halign
        {
            get { return _halign; }
            set { _halign = value; hasChanged = true; }
        }

        public byte valign
        {
            get { return _valign; }
            set { _valign = value; hasChanged = true; }
        }

        public byte cycling_time
        {
            get { return _cycling_time; }
            set { _cycling_time = value; }
        }

        public byte mode
        {
            get { return _mode; }
            set { _mode = value; hasChanged = true; }
        }

        public byte border
        {
            get { return _border; }
            set { _border = value; hasChanged = true; }
        }

        public virtual ushort icon
        {
            get { return _icon; }
            set { _icon = value; hasChanged = true; }
        }

        public virtual string label
        {
            get { return _label; }
            set { _label = value; hasChanged = true; }
        }

        /// <summary>
        /// Font 6 and above are bold, the others regular.
        /// </summary>
        public byte fontid
        {
            get { return _fontid; }
            set
            {
                _fontid = value;
                _font = fontOf(value);
                hasChanged = true;
            }
        }

        protected static Font fontOf(byte __fontid)
        {
            return (__fontid >= 6) ? NOEManager.fontBold : NOEManager.fontRegular;
        }

        public virtual bool visible
        {
            get { return _visible; }
            set
            {
                if (_visible != value)
                {
                    _visible = value;
                    hasChanged = true;
                    if (_visible)
                    {
                        redraw = true;
                        visibilityDate = DateTime.Now.Ticks;
                        if (container != null)
                            container.notifyVisibilityEvt(this);
                    }
                    else
                    {
                        visibilityDate = 0;
                    }
                }
            }
        }

        public virtual bool hasChanged
        {
            get { return _hasChanged; }
            set { _hasChanged = value; }
        }

        public virtual bool redraw
        {
            get { return _redraw; }
            set { _redraw = value; }
        }

        protected int[] rowMap
        {
            get { return (_grid == 1) ? _rowMapType1 : _rowMapType0; }
        }

        protected int rowTop(int row)
        {
            return rowMap[Math.Min(row, rowMap.Length - 1)];
        }

        public virtual int absoluteX
        {
            get { return ((container != null) ? container.absoluteX : 0) + _x * COLUMN_WIDTH; }
        }

        public virtual int absoluteY
        {
            get { return ((container != null) ? container.absoluteY : 0) + rowTop(_y); }
        }

        public virtual int absoluteWidth
        {
            get { return _w * COLUMN_WIDTH; }
        }

        public virtual int absoluteHeight
        {
            get { return rowTop(_y + _h) - rowTop(_y); }
        }

        public Rectangle area
        {
            get { return new Rectangle(absoluteX, absoluteY, absoluteWidth, absoluteHeight); }
        }

        /// <summary>
        /// The pixels of the widget's row-th grid row, row 0 being its first one. For example, a
        /// grid 1 widget at y=2 on the screen has its row 1 from y=72 to y=96.
        /// </summary>
        public Rectangle rowArea(int row)
        {
            int top = absoluteY - rowTop(_y);
            return new Rectangle(absoluteX, top + rowTop(_y + row), absoluteWidth, rowTop(_y + row + 1) - rowTop(_y + row));
        }

        /// <summary>
        /// The widget's grid row under the point, -1 when the point is outside the widget.
        /// </summary>
        public int rowAt(int x, int y)
        {
            for (int row = 0; row < _h; row++)
                if (rowArea(row).Contains(x, y))
                    return row;
            return -1;
        }

        /// <summary>
        /// Draws the text in black in r, in the widget's font and the given alignment, after the
        /// icon's art when the icon is not 0.
        /// </summary>
        protected void drawLabel(Graphics g, string text, Rectangle r, ushort icon, byte __halign)
        {
            NOEGraphics.drawIcon(g, ref r, icon);
            NOEGraphics.drawText(g, text, _font, NOEManager.blackBrush, r, __halign);
        }

        /// <summary>
        /// Draws list items one a grid row from items[first], as many as the widget has rows; the
        /// item at index marked (-1 for none) is drawn on the marked background.
        /// </summary>
        protected void drawItems(Graphics g, IList items, int first, int marked)
        {
            for (int i = first; i < items.Count && i < first + _h; i++)
            {
                NOEListBox.ListBoxItem item = (NOEListBox.ListBoxItem)items[i];
                Rectangle r = rowArea(i - first);
                if (i == marked)
                    g.FillRectangle(NOEGraphics.markBrush, r);
                drawLabel(g, item.label, r, item.icon, _halign);
            }
        }

        /// <summary>
        /// Paints what the widget holds; the base only records that it was drawn.
        /// </summary>
        public virtual void paint(Graphics g)
        {
            painted = true;
            _hasChanged = false;
            _redraw = false;
        }

        public virtual void hide(Graphics g)
        {
            painted = false;
        }

        /// <summary>
        /// Has the widget's area drawn again without it.
        /// </summary>
        public void hide()
        {
            painted = false;
            NOEManager.getStaticThis().Invalidate(area);
        }

        public void drawBackground(Graphics g, Rectangle r)
        {
            using (Brush b = new SolidBrush(NOEManager.getStaticThis().BackColor))
                g.FillRectangle(b, r);
        }

        /// <summary>
        /// The widget takes no key, character or click itself; widgets that act on input override these.
        /// </summary>
        public virtual bool propagateKeyEvt(KeyEventArgs __key)
        {
            return false;
        }

        public virtual bool propagateCodeEvt(char __key)
        {
            return false;
        }

        public virtual bool propagateMouseEvt(int x, int y, bool left)
        {
            return false;
        }

        /// <summary>
        /// Takes the widget out of its container and out of the objects table.
        /// </summary>
        public override void Dispose()
        {
            if (container != null)
                container.deleteChild(this);
            base.Dispose();
        }

        public NOEWidget(ushort __objectid, ushort __anchorid)
            : base(__objectid)
        {
            _anchorid = __anchorid;
            _grid = 1;
            _label = "";
            _font = fontOf(0);
        }

        public NOEWidget(ushort __objectid, ushort __anchorid, byte __grid,
                        byte __x, byte __y, byte __w, byte __h,
                        byte __halign, byte __valign,
                        byte __fontid)
            : this(__objectid, __anchorid)
        {
            _grid = __grid;
            _x = __x;
            _y = __y;
            _w = __w;
            _h = __h;
            _halign = __halign;
            _valign = __valign;
            _fontid = __fontid;
            _font = fontOf(__fontid);
        }
    }
}
