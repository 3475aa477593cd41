using System.Collections;
using System.Drawing;

namespace AlsaVo
{
    /// <summary>
    /// A list of actions; clicking one sends it to the server that owns it.
    /// </summary>
    public class NOEActionListBox : NOEWidget
    {
        public ArrayList items;

        protected byte _count;

        public byte count
        {
            get { return _count; }
            set { _count = value; hasChanged = true; }
        }

        /// <summary>
        /// Draws the border when there is one, and the actions one a row from the first.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    NOEGraphics.drawBox(g, area, null, _border != 0);
                    drawItems(g, items, 0, -1);
                }
            base.paint(g);
        }

        public void clear()
        {
            items.Clear();
            hasChanged = true;
        }

        public void insertItem(byte index, string label, string value, byte ownership)
        {
            items.Insert(index, new NOEListBox.ListBoxItem(0, label, value, ownership));
            hasChanged = true;
        }

        /// <summary>
        /// A click on an action sends its index and value to the server that owns it.
        /// </summary>
        public override bool propagateMouseEvt(int x, int y, bool left)
        {
            int row = rowAt(x, y);
            if (!left || row < 0 || row >= items.Count)
                return false;
            NOEListBox.ListBoxItem item = (NOEListBox.ListBoxItem)items[row];
            NOEManager.getStaticThis().sendEvent(NOEManager.OPCODE_EVT_ACTIONLISTBOX_PRESSED, _objectid, row, item.value, item.ownership);
            return true;
        }

        public NOEActionListBox(ushort __objectid, ushort __anchorid)
            : base(__objectid, __anchorid)
        {
            items = new ArrayList();
        }
    }
}
