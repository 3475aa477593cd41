using System;
using System.Windows.Forms;

namespace AlsaVo
{
    public partial class NOEManager : System.Windows.Forms.UserControl, ZalmeTro.IRestServerCallback
    {
        // Key events, as NOEKeyboard names them.
        public const int OPCODE_EVT_KEY_PRESS = 0x01;
        public const int OPCODE_EVT_KEY_RELEASE = 0x02;
        public const int OPCODE_EVT_KEY_SHORTPRESS = 0x03;
        public const int OPCODE_EVT_KEY_LONGPRESS = 0x04;
        // What a widget takes: the object id, and the item, state or text in value or data.
        public const int OPCODE_EVT_ACTIONBOX_PRESSED = 0x05;
        public const int OPCODE_EVT_ACTIONLISTBOX_PRESSED = 0x06;
        public const int OPCODE_EVT_LISTBOX_PRESSED = 0x07;
        public const int OPCODE_EVT_CHECKBOX_CHANGED = 0x08;
        public const int OPCODE_EVT_INPUTBOX_VALIDATED = 0x09;
        public const int OPCODE_EVT_AOM_KEY_PRESSED = 0x0A;

        // Event modes of the keyboard context (bits); 0 asks for press and release.
        public const byte EVENTMODE_PRESS = 0x01;
        public const byte EVENTMODE_RELEASE = 0x02;
        public const byte EVENTMODE_SHORTPRESS = 0x04;
        public const byte EVENTMODE_LONGPRESS = 0x08;

        // NOE key codes: the digits 0x00 to 0x09, * 0x0A and # 0x0B (numpad); left, right, up, down,
        // OK and back 0x0C to 0x11 (navigator); the soft keys F1 to F6 0x12 to 0x17; the
        // programmable keys F7 to F12 0x18 to 0x1D; the letters A to Z 0x1E to 0x37 (alpha keys).
        private static readonly Keys[] navigatorKeys = { Keys.Left, Keys.Right, Keys.Up, Keys.Down, Keys.Enter, Keys.Escape };
        private int keyDownTick;
        private int keyDown = -1;

        /// <summary>
        /// Sends what a widget took to the server that owns it (the display's owner when 0).
        /// </summary>
        public void sendEvent(int opcode, ushort objectid, int value, string data, byte ownership)
        {
            byte owner = (ownership != 0) ? ownership : context.ownership;
            UaLink.sendNotifAndSetTickCount(myPcmm, opcode, objectid, value, data, owner, context.getRoutingCode(owner));
        }

        /// <summary>
        /// A key no widget took goes to the server the keyboard context gives it: the key's own
        /// owner, else its group's, else the context's, else the display's; in the key's event mode,
        /// else the numpad's or the context's.
        /// </summary>
        private void sendKey(int code, bool down)
        {
            int group = (code < 0x0C) ? 0 : (code < 0x12) ? 1 : (code < 0x18) ? 2 : (code < 0x1E) ? 3 : 4;
            byte[] groupOwners = { keyboardContext.numpad_ownership, keyboardContext.navigator_ownership, keyboardContext.sofkeys_ownership, keyboardContext.progkeys_ownership, keyboardContext.alphakeys_ownership };
            NOEKeyboardContext.KeyContext key = (code < keyboardContext.items.Count) ? (NOEKeyboardContext.KeyContext)keyboardContext.items[code] : null;
            byte owner = (key != null && key.ownership != 0) ? key.ownership : (groupOwners[group] != 0) ? groupOwners[group] : keyboardContext.ownership;
            byte mode = (key != null && key.eventmode != 0) ? key.eventmode : (group == 0 && keyboardContext.numpad_eventmode != 0) ? keyboardContext.numpad_eventmode : keyboardContext.eventmode;
            if (mode == 0)
                mode = EVENTMODE_PRESS | EVENTMODE_RELEASE;
            int held = Environment.TickCount - keyDownTick;
            if (down && (mode & EVENTMODE_PRESS) != 0)
                sendEvent(OPCODE_EVT_KEY_PRESS, 0, code, null, owner);
            if (!down && (mode & EVENTMODE_RELEASE) != 0)
                sendEvent(OPCODE_EVT_KEY_RELEASE, 0, code, null, owner);
            if (!down && (mode & EVENTMODE_LONGPRESS) != 0 && held >= keyboard.longpress)
                sendEvent(OPCODE_EVT_KEY_LONGPRESS, 0, code, null, owner);
            else if (!down && (mode & EVENTMODE_SHORTPRESS) != 0)
                sendEvent(OPCODE_EVT_KEY_SHORTPRESS, 0, code, null, owner);
        }

        /// <summary>
        /// The NOE code of a navigator or function key; -1 for the others.
        /// </summary>
        private static int keyCode(Keys key)
        {
            int i = Array.IndexOf(navigatorKeys, key);
            if (i >= 0)
                return 0x0C + i;
            if (key >= Keys.F1 && key <= Keys.F12)
                return 0x12 + (key - Keys.F1);
            return -1;
        }

        /// <summary>
        /// The NOE code of a digit, *, # or letter; -1 for the others.
        /// </summary>
        private static int keyCode(char c)
        {
            if (char.IsDigit(c))
                return c - '0';
            if (c == '*' || c == '#')
                return (c == '*') ? 0x0A : 0x0B;
            if (char.ToUpper(c) >= 'A' && char.ToUpper(c) <= 'Z')
                return 0x1E + (char.ToUpper(c) - 'A');
            return -1;
        }

        private NOEScreen owningScreen
        {
            get { return (context.ownership == NOEContext.PS) ? ps : cs; }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            return Array.IndexOf(navigatorKeys, keyData) >= 0 || base.IsInputKey(keyData);
        }

        /// <summary>
        /// A key sent to a control on the display (an input box's TextBox, which keeps the focus)
        /// goes down the display's own chain instead, as when there is none.
        /// </summary>
        protected override bool ProcessKeyPreview(ref Message m)
        {
            ProcessKeyEventArgs(ref m);
            return true;
        }

        /// <summary>
        /// Keys go down the owning screen's widgets first (the display is drawn again when one takes
        /// it); a navigator or function key that none takes goes to the call server.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (owningScreen.propagateKeyEvt(e))
                Refresh();
            else if (keyCode(e.KeyCode) >= 0)
            {
                keyDownTick = Environment.TickCount;
                keyDown = keyCode(e.KeyCode);
                sendKey(keyDown, true);
            }
        }

        /// <summary>
        /// Releases the key whose press went to the call server.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (keyDown >= 0 && keyCode(e.KeyCode) == keyDown)
            {
                sendKey(keyDown, false);
                keyDown = -1;
            }
        }

        /// <summary>
        /// A typed digit, *, # or letter that no widget takes is a whole key stroke.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (owningScreen.propagateCodeEvt(e.KeyChar))
                Refresh();
            else if (keyCode(e.KeyChar) >= 0)
            {
                keyDownTick = Environment.TickCount;
                sendKey(keyCode(e.KeyChar), true);
                sendKey(keyCode(e.KeyChar), false);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (owningScreen.propagateMouseEvt(e.X, e.Y, e.Button == MouseButtons.Left))
                Refresh();
        }
    }
}
