using System;
using System.Collections;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;
using log4net;

namespace AlsaVo
{
    public partial class NOEManager : System.Windows.Forms.UserControl, ZalmeTro.IRestServerCallback
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(NOEManager));

        public const int WM_USER = 0x400;

        // Ids of the fixed objects, made by the constructor.
        public const ushort CONTEXT_OBJECTID = NOEContext.CONTEXT;
        public const ushort KEYBOARD_OBJECTID = 0x01;
        public const ushort DATE_OBJECTID = 0x02;
        public const ushort LEDS_OBJECTID = 0x03;
        public const ushort KEYBOARD_CONTEXT_OBJECTID = 0x04;
        public const ushort AOMV_OBJECTID = 0x05;
        public const ushort SCREEN_OBJECTID = 0x10;
        public const ushort CS_OBJECTID = 0x11;
        public const ushort PS_OBJECTID = 0x12;
        public const ushort CONNECT_DIALOGBOX_OBJECTID = 0xFFF0;

        // PS copies of the CS action boxes 0x1250 (4688) and 0x1260 (4704).
        public const ushort PS_ACTIONBOX1250 = 0x5250;
        public const ushort PS_ACTIONBOX1260 = 0x5260;

        // PBX_TYPE values.
        public const string OXO_TYPE = "A4200";
        public const string OXE_TYPE = "OXE";

        // The list boxes that hold the missed call, IM and VM counters, and the caller objects.
        public const int LISTBOX_ITEM_COUNT = 3;
        public const ushort OXO_LISTBOX_OBJID = 0x1050;
        public const ushort OXO_LISTBOX_ANCHORID = 0x1040;
        public const ushort OXO_1080_LISTBOX_OBJID = 0x1080;
        public const ushort OXO_1080_LISTBOX_ANCHORID = 0x1070;
        public const ushort OXE_LISTBOX_OBJID = 0x2E50;
        public const ushort OXE_LISTBOX_ANCHORID = 0x2E10;
        public const ushort OXE_2F50_LISTBOX_OBJID = 0x2F50;
        public const ushort OXE_2F50_LISTBOX_ANCHORID = 0x2F10;
        public const ushort OXE_CALLER_NAME_OBJID = 0x3920;
        public const ushort OXE_CALLER_NUMBER_OBJID = 0x3960;
        public const ushort OXE_SUPERVISION_OBJID = 0x3970;
        public const ushort OXE_CALLER_TEL_IT_ID_MIN = 0x3A00;
        public const ushort OXE_CALLER_TEL_IT_ID_MAX = 0x3AF0;
        public const ushort OXO_CALLER_OBJID = 0x1820;
        public const ushort OXO_INITIAL_CALLER_OBJID = 0x1830;
        public const ushort OXO_SUPERVISION_OBJID = 0x1840;
        public const ushort OXO_DIALOGBOX_CALLER_OBJID = 0x1850;
        public const ushort OXO_CALLER_TEL_IT_ID_MIN = 0x1A00;
        public const ushort OXO_CALLER_TEL_IT_ID_MAX = 0x1AF0;

        // Events sent to the call server through UaLink.
        public const int OPCODE_EVT_CONTEXT_SWITCH = 0x0E;
        public const int OPCODE_EVT_GET_PROPERTY_RESULT = 0x11;

        // Keys of the texts in AlsaVo.Dic.Messages.
        public const string LINK_CONNECTING = "LINK_CONNECTING";
        public const string LINK_DISCONNECTED = "LINK_DISCONNECTED";
        public const string LINK_RESETTING = "LINK_RESETTING";
        public const string LINK_DOWN = "LINK_DOWN";
        public const string PHONE_EXITING = "PHONE_EXITING";
        public const string PHONE_RESTARTING = "PHONE_RESTARTING";
        public const string ST_ATTEMPT = "ST_ATTEMPT";

        // Screen resolutions (dots per inch) at which the display uses smaller fonts.
        public const int MEDIUM_DPI = 120;
        public const int LARGER_DPI = 144;
        public const int CUSTOM_DPI = 192;
        public static int dpiValue = 96;

        // A number with at least this many digits is an external one (see isExternalCall).
        public const int EXTERNAL_NUMBER_MIN_DIGITS = 6;

        public static Font fontRegular = new Font("Tahoma", 9);
        public static Font fontBold = new Font("Tahoma", 9, FontStyle.Bold);
        public static Brush blackBrush = Brushes.Black;
        public static Brush grayBrush = Brushes.Gray;
        public static Brush whiteBrush = Brushes.White;

        public static NOETrace trace = new NOETrace();

        /// <summary>
        /// Every object the call server made, by object id.
        /// </summary>
        public static Hashtable objects = new Hashtable();

        public static NOEScreen screen;
        public static NOEScreen cs;
        public static NOEScreen ps;
        public static NOEContext context;
        public static NOEKeyboard keyboard;
        public static NOEDate date;
        public static NOELeds leds;
        public static NOEKeyboardContext keyboardContext;
        public static NOEAomv aomv;
        public static NOEDialogBox ConnectDialogBox;

        private static NOEManager staticThis;

        /// <summary>
        /// The display's window handle, which the UA stack posts its messages to.
        /// </summary>
        public static IntPtr WndHandle;

        /// <summary>
        /// The main window (MFC's CPhoneDlgDlg), which is told the counters.
        /// </summary>
        public IntPtr hWndCphoneDlg;

        /// <summary>
        /// The UA stack's handle, passed back with every event.
        /// </summary>
        public IntPtr myPcmm;

        /// <summary>
        /// Set by the -video option: the tab box then shows four tabs.
        /// </summary>
        public static string video_tab = Array.IndexOf(Environment.GetCommandLineArgs(), "-video") >= 0 ? "-video" : "";

        /// <summary>
        /// Set by INIT/blindOption=1: texts go to labels that screen readers can reach.
        /// </summary>
        public bool blind_option;

        /// <summary>
        /// INIT/theme of MyPhoneIPDesktop.ini: rainbow, dark or malvoyant.
        /// </summary>
        private static string theme = "";

        public IniFile ini;

        public Label[] label_tabbox;

        // Call state and counters.
        public bool isConnected;
        public bool rtpStarted;
        public bool test_ring_call;
        public bool notifToCreate;
        public int currentCallType;
        public int isSimpleCall;
        public int incomingCallAnsweredNb;
        public int outgoingCallAnsweredNb;
        public int connectionCounterAttemps;
        public int missed_calls_number;
        public int im_number;
        public int vm_number;
        public string callerName = "";
        public string callerNumber = "";
        public string notificationMsg = "";

        public static NOEManager getStaticThis()
        {
            return staticThis;
        }

        public static bool is_rainbow_activated()
        {
            return theme == "rainbow";
        }

        public static bool is_dark_activated()
        {
            return theme == "dark";
        }

        public static bool is_malvoyant_activated()
        {
            return theme == "malvoyant";
        }

        /// <summary>
        /// The MFC display dialog creates the control by type, so it takes no argument.
        /// </summary>
        public NOEManager()
        {
            staticThis = this;
            ini = new IniFile(Environment.GetEnvironmentVariable("INI_LOCATION") + "MyPhoneIPDesktop.ini");
            blind_option = ini.IniReadValue("INIT", "blindOption") == "1";
            theme = ini.IniReadValue("INIT", "theme");
            Size = new Size(NOEScreen.WIDTH, NOEScreen.HEIGHT);
            BackColor = is_dark_activated() ? Color.FromArgb(120, 120, 120) : Color.FromArgb(232, 236, 240);
            DoubleBuffered = true;
            using (Graphics g = CreateGraphics())
                dpiValue = (int)g.DpiX;

            objects = new Hashtable();
            screen = new NOEScreen(SCREEN_OBJECTID, SCREEN_OBJECTID);
            objects.Add(SCREEN_OBJECTID, screen);
            screen.visible = true;
            cs = new NOEScreen(CS_OBJECTID, SCREEN_OBJECTID);
            addObject(cs);
            ps = new NOEScreen(PS_OBJECTID, SCREEN_OBJECTID);
            addObject(ps);
            context = new NOEContext(CONTEXT_OBJECTID);
            addObject(context);
            context.ownership = NOEContext.CS;
            keyboard = new NOEKeyboard(KEYBOARD_OBJECTID);
            addObject(keyboard);
            date = new NOEDate(DATE_OBJECTID);
            addObject(date);
            leds = new NOELeds(LEDS_OBJECTID);
            addObject(leds);
            keyboardContext = new NOEKeyboardContext(KEYBOARD_CONTEXT_OBJECTID);
            addObject(keyboardContext);
            aomv = new NOEAomv(AOMV_OBJECTID);
            addObject(aomv);
            ConnectDialogBox = new NOEDialogBox(CONNECT_DIALOGBOX_OBJECTID, SCREEN_OBJECTID);
            addObject(ConnectDialogBox);
            ConnectDialogBox.x = 2;
            ConnectDialogBox.y = 3;
            ConnectDialogBox.w = 28;
            ConnectDialogBox.h = 4;

            SystemEvents.DisplaySettingsChanged += OnDisplaySettingsChanged;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            WndHandle = Handle;
        }

        private void OnDisplaySettingsChanged(object sender, EventArgs e)
        {
            using (Graphics g = CreateGraphics())
                dpiValue = (int)g.DpiX;
            Refresh();
        }

        public void StopListeningToMonitorChanges()
        {
            SystemEvents.DisplaySettingsChanged -= OnDisplaySettingsChanged;
        }

        /// <summary>
        /// Registers the object, and puts a widget in the container its anchor names.
        /// </summary>
        public void addObject(NOEObject o)
        {
            removeObject(o.objectid);
            objects.Add(o.objectid, o);
            NOEWidget w = o as NOEWidget;
            if (w != null && objects[w.anchorid] is NOEContainer)
            {
                w.container = (NOEContainer)objects[w.anchorid];
                w.container.addChild(w);
            }
        }

        public void removeObject(ushort objectid)
        {
            if (objects.Contains(objectid))
                ((NOEObject)objects[objectid]).Dispose();
        }

        /// <summary>
        /// Paints the screen of the server that owns the display (the other one is hidden), with
        /// the connect dialog box over it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            screen.redraw = true;
            screen.paint(e.Graphics);
        }

        /// <summary>
        /// Text from a pointer to UTF-16 text; "" for a null pointer.
        /// </summary>
        public static string get_uni_string(nint p)
        {
            return (p == 0) ? "" : Marshal.PtrToStringUni(p);
        }

        public static string get_uni_string_listbox(nint p)
        {
            return get_uni_string(p);
        }

        public static string get_uni_string_textbox(nint p)
        {
            return get_uni_string(p);
        }

        /// <summary>
        /// True when masking is on (INIT/maskExternalCallNumber=1) and the text is an external
        /// number: at least EXTERNAL_NUMBER_MIN_DIGITS digits, with nothing else but spaces and a
        /// leading +.
        /// </summary>
        public bool isExternalCall(string text)
        {
            if (ini.IniReadValue("INIT", "maskExternalCallNumber") != "1")
                return false;
            string number = text.Replace(" ", "").TrimStart('+');
            foreach (char c in number)
                if (!char.IsDigit(c))
                    return false;
            return number.Length >= EXTERNAL_NUMBER_MIN_DIGITS;
        }

        /// <summary>
        /// Takes out the triangle markers \uE0F7 and \uE0F6, which the text box draws itself.
        /// </summary>
        public static string replaceLormevanCaracters(string text)
        {
            return text.Replace("\uE0F7", "").Replace("\uE0F6", "");
        }

        /// <summary>
        /// The caller's name for the call notification: the first line of a telephonic item's
        /// label, with the \R and \X escapes as spaces.
        /// </summary>
        public static string getCallerForToaster(string label)
        {
            return label.Replace("\\R", " ").Replace("\\X", " ").Split('\n')[0].Trim();
        }

        /// <summary>
        /// Hands a window message to the control behind the handle and returns its result.
        /// </summary>
        public static IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam)
        {
            Message m = Message.Create(hWnd, Msg, wParam, lParam);
            Control target = Control.FromHandle(hWnd);
            if (target != null)
                target.WindowTarget.OnMessage(ref m);
            return m.Result;
        }

        /// <summary>
        /// Asks the call server to connect the phone again, so that it sends the screens anew.
        /// </summary>
        public void ReconnectIpDesktopSoftPhone()
        {
            log.Info("ReconnectIpDesktopSoftPhone");
            UaLink.reconnect(myPcmm);
        }

        /// <summary>
        /// A call action posted to the REST service; it reaches the call server on the UI thread.
        /// </summary>
        public void CallActionCb(ZalmeTro.CallData call)
        {
            log.Info("CallActionCb " + call.action + " " + call.data1 + " " + call.data2);
            BeginInvoke(new MethodInvoker(delegate { UaLink.callAction(myPcmm, call.action, call.data1, call.data2); }));
        }

        public unsafe void snd_get_property_result(outbuf_t* outbuf)
        {
            UaLink.sendNotifAndSetTickCount(myPcmm, OPCODE_EVT_GET_PROPERTY_RESULT, 0, outbuf->size, get_uni_string(outbuf->data), context.ownership, 0);
        }

        public void activate_Forward_Icon(bool active)
        {
            log.Info("activate_Forward_Icon " + active);
        }

        /// <summary>
        /// Takes the controls that widgets put on the display (input boxes, labels) off it.
        /// </summary>
        public void remove_control()
        {
            Controls.Clear();
        }

        public void add_label(Label label)
        {
            if (!Controls.Contains(label))
                Controls.Add(label);
        }

        public void remove_label(Label label)
        {
            Controls.Remove(label);
        }

        public void set_label_parameters(Label label, int x, int y, int w, int h, string text)
        {
            label.SetBounds(x, y, w, h);
            label.Text = text;
        }

        /*
         * Function:		set_actionbox
         * Description:	update action box attributes
         * Return:		void
         */
        public unsafe void set_actionbox(C_actionbox_t* item)
        {
            trace.add_trace("objectid: " + item->objectid);
            trace.add_trace("anchorid: " + item->anchorid);
            if (objects.Contains(item->objectid) == false)
            {
                return;
            }
            ((NOEActionBox)objects[item->objectid]).grid = item->grid;
            ((NOEActionBox)objects[item->objectid]).x = item->x;
            ((NOEActionBox)objects[item->objectid]).y = item->y;
            ((NOEActionBox)objects[item->objectid]).w = item->w;
            ((NOEActionBox)objects[item->objectid]).h = item->h;
            ((NOEActionBox)objects[item->objectid]).icon = item->icon;
            ((NOEActionBox)objects[item->objectid]).label = get_uni_string(item->label);
            trace.add_trace("label : " + get_uni_string(item->label));
            ((NOEActionBox)objects[item->objectid]).visible = item->visible;
            trace.add_trace("visible : " + item->visible);
            trace.add_trace("---------------------------");
            if (blind_option == false || item->visible == true)
            {
                Refresh();
            }
        }

        /*
         * Function:		set_framebox
         * Description:	update frame box attributes
         * Return:		void
         */
        public unsafe void set_framebox(C_framebox_t* item)
        {
            trace.add_trace("objectid: " + item->objectid);
            trace.add_trace("anchorid: " + item->anchorid);
            if (objects.Contains(item->objectid) == false)
            {
                return;
            }
            ((NOEFrameBox)objects[item->objectid]).grid = item->grid;
            ((NOEFrameBox)objects[item->objectid]).x = item->x;
            ((NOEFrameBox)objects[item->objectid]).y = item->y;
            ((NOEFrameBox)objects[item->objectid]).w = item->w;
            ((NOEFrameBox)objects[item->objectid]).h = item->h;
            ((NOEFrameBox)objects[item->objectid]).border = item->border;
            ((NOEFrameBox)objects[item->objectid]).vsplit = item->vsplit;
            ((NOEFrameBox)objects[item->objectid]).visible = item->visible;
            trace.add_trace("visible : " + item->visible);
            trace.add_trace("---------------------------");
            if (blind_option == false || item->visible == true)
            {
                Refresh();
            }
        }

        /*
         * Function:		set_inputbox
         * Description:	update input box attributes
         * Return:		void
         */
        public unsafe void set_inputbox(C_inputbox_t* item)
        {
            trace.add_trace("objectid: " + item->objectid);
            trace.add_trace("anchorid: " + item->anchorid);
            if (objects.Contains(item->objectid) == false)
            {
                return;
            }
            ((NOEInputBox)objects[item->objectid]).grid = item->grid;
            ((NOEInputBox)objects[item->objectid]).x = item->x;
            ((NOEInputBox)objects[item->objectid]).y = item->y;
            ((NOEInputBox)objects[item->objectid]).w = item->w;
            ((NOEInputBox)objects[item->objectid]).h = item->h;
            ((NOEInputBox)objects[item->objectid]).mask = get_uni_string(item->mask);
            ((NOEInputBox)objects[item->objectid]).value = get_uni_string(item->value);
            ((NOEInputBox)objects[item->objectid]).visible = item->visible;
            trace.add_trace("visible : " + item->visible);
            trace.add_trace("---------------------------");
            if (blind_option == false || item->visible == true)
            {
                Refresh();
            }
        }
    }
}
