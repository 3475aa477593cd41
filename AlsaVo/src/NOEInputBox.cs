using System;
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
            set { _mask = value; hideTyping(); hasChanged = true; }
        }

        /// <summary>
        /// A mask made of stars hides what is typed, as for a password.
        /// </summary>
        protected void hideTyping()
        {
            inputBox.PasswordChar = (_mask.Length > 0 && _mask.Trim('*').Length == 0) ? '*' : '\0';
        }

        public string value
        {
            get { return inputBox.Text; }
            set { inputBox.Text = value; hasChanged = true; }
        }

        /// <summary>
        /// Whether the TextBox was last shown, and where.
        /// </summary>
        protected bool shown;
        protected Rectangle shownArea;

        /// <summary>
        /// Lays the TextBox over the widget's area, in its font, and shows or hides it. Under Mono a
        /// TextBox shown or hidden paints the display at once, so the change waits until the
        /// paint is over.
        /// </summary>
        protected void place(bool __shown)
        {
            Rectangle r = area;
            if (__shown == shown && (!__shown || r == shownArea))
                return;
            shown = __shown;
            shownArea = r;
            NOEManager.getStaticThis().BeginInvoke(new MethodInvoker(delegate
            {
                if (inputBox.IsDisposed)
                    return;
                inputBox.Bounds = r;
                inputBox.Font = _font;
                inputBox.Visible = __shown;
            }));
        }

        /// <summary>
        /// The TextBox shows only with the widget, and not while the connect dialog box covers it
        /// (a control would lie over the dialog's drawing).
        /// </summary>
        public override void paint(Graphics g)
        {
            NOEDialogBox dialog = NOEManager.ConnectDialogBox;
            place(_visible && !(dialog.visible && dialog.area.IntersectsWith(area)));
            base.paint(g);
        }

        public override void hide(Graphics g)
        {
            place(false);
            base.hide(g);
        }

        /// <summary>
        /// Characters typed on the display go into the box; backspace takes the last one off.
        /// </summary>
        public override bool propagateCodeEvt(char __key)
        {
            if (__key == '\b')
                inputBox.Text = inputBox.Text.Substring(0, Math.Max(0, inputBox.Text.Length - 1));
            else if (!char.IsControl(__key))
                inputBox.Text += __key;
            else
                return false;
            return true;
        }

        /// <summary>
        /// OK (Enter) sends the text entered.
        /// </summary>
        public override bool propagateKeyEvt(KeyEventArgs __key)
        {
            if (__key.KeyCode != Keys.Enter)
                return false;
            NOEManager.getStaticThis().sendEvent(NOEManager.OPCODE_EVT_INPUTBOX_VALIDATED, _objectid, 0, inputBox.Text, 0);
            return true;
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
            hideTyping();
            inputBox.Text = __value;
        }
    }
}
