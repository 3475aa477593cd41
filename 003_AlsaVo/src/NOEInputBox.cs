using System.Drawing;
using System.Windows.Forms;

namespace AlsaVo
{
    /// <summary>
    /// A field the user types into: a TextBox placed on the display, over the widget's area.
    /// </summary>
    public class NOEInputBox : NOEWidget
    {
        public TextBox inputBox;

        protected string _mask;

        public string mask
        {
            get { return _mask; }
            set { _mask = value; hasChanged = true; }
        }

        public string value
        {
            get { return inputBox.Text; }
            set { inputBox.Text = value; hasChanged = true; }
        }

        /// <summary>
        /// The TextBox lies over the widget's area, in its font, and shows only with it. A mask
        /// made of stars hides what is typed, as for a password.
        /// </summary>
        public override void paint(Graphics g)
        {
            if (_visible)
                if (_hasChanged || _redraw)
                {
                    inputBox.Bounds = area;
                    inputBox.Font = _font;
                    inputBox.PasswordChar = (_mask.Length > 0 && _mask.Trim('*').Length == 0) ? '*' : '\0';
                }
            inputBox.Visible = _visible;
            base.paint(g);
        }

        public override void hide(Graphics g)
        {
            inputBox.Visible = false;
            base.hide(g);
        }

        public override void Dispose()
        {
            inputBox.Dispose();
            base.Dispose();
        }

        public NOEInputBox(ushort __objectid, ushort __anchorid, string __mask, string __value)
            : base(__objectid, __anchorid)
        {
            inputBox = new TextBox();
            inputBox.BorderStyle = BorderStyle.FixedSingle;
            inputBox.Visible = false;
            _mask = __mask;
            inputBox.Text = __value;
        }
    }
}
