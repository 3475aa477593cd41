/*
 * These tests check the object rules that sit behind the display. Each kind of widget is created,
 * set and deleted through its three messages. Context ownership decides which screen is shown and
 * which routing code is used. The keyboard and terminal settings keep their values within ranges.
 * A container keeps its newest child first and places icon boxes after its other widgets. The
 * state under test lives in NOEManager's static object table and screens, reached through a
 * Display.
 */
using System.Drawing;
using AlsaVo;
using Xunit;

public class ObjectRulesTests
{
    /// <summary>
    /// Every kind reuses id 300. The loop can only pass if each delete clears both the table entry
    /// and the screen's child list.
    /// </summary>
    [Fact]
    public void EveryKindOfTheSwitch_IsCreatedUnderItsAnchor_SetAndDeleted()
    {
        // create, set and delete message, struct, and the class made
        object[][] kinds =
        {
            new object[] { 1055, 1062, 1097, "C_actionbox_t", typeof(NOEActionBox) },
            new object[] { 1056, 1063, 1080, "C_framebox_t", typeof(NOEFrameBox) },
            new object[] { 1057, 1064, 1103, "C_tabbox_t", typeof(NOETabBox) },
            new object[] { 1069, 1070, 1079, "C_headerbox_t", typeof(NOEHeaderBox) },
            new object[] { 1081, 1082, 1083, "C_inputbox_t", typeof(NOEInputBox) },
            new object[] { 1084, 1085, 1086, "C_checkbox_t", typeof(NOECheckBox) },
            new object[] { 1058, 1065, 1073, "C_listbox_t", typeof(NOEListBox) },
            new object[] { 1059, 1066, 1096, "C_actionlistbox_t", typeof(NOEActionListBox) },
            new object[] { 1071, 1072, 1098, "C_dialogbox_t", typeof(NOEDialogBox) },
            new object[] { 1060, 1067, 1078, "C_textbox_t", typeof(NOETextBox) },
            new object[] { 1074, 1075, 1104, "C_telephonicbox_t", typeof(NOETelephonicBox) },
            new object[] { 1061, 1068, 1099, "C_iconbox_t", typeof(NOEIconBox) },
            new object[] { 1090, 1091, 1092, "C_datebox_t", typeof(NOEDateBox) },
            new object[] { 1100, 1101, 1102, "C_popupbox_t", typeof(NOEPopupBox) },
            new object[] { 1110, 1112, 1111, "C_imagebox_t", typeof(NOEImageBox) },
            new object[] { 1107, 1109, 1108, "C_AOMVbox_t", typeof(NOEAomvBox) },
            new object[] { 1115, 1116, 1117, "C_timerbox_t", typeof(NOETimerBox) },
            new object[] { 1118, 1119, 1120, "C_sliderbar_t", typeof(NOESliderBox) },
        };
        using (Display display = new Display())
        {
            foreach (object[] kind in kinds)
            {
                // Anchor 0x11 is the CS screen, so each widget's container is expected to be
                // NOEManager.cs.
                string structName = (string)kind[3];
                display.Send((int)kind[0], 0, structName, "objectid=300 anchorid=0x11 grid=1 x=1 y=1 w=10 h=2 visible=1");
                NOEWidget widget = NOEManager.objects[(ushort)300] as NOEWidget;
                Assert.IsType((System.Type)kind[4], widget);
                Assert.Same(NOEManager.cs, widget.container);
                Assert.True(widget.visible, structName);
                // The set message carries the same layout with visible=0. It must hide the same
                // object instead of making a new one.
                display.Send((int)kind[1], 0, structName, "objectid=300 anchorid=0x11 grid=1 x=1 y=1 w=10 h=2 visible=0");
                Assert.False(widget.visible, structName);
                // The delete message needs only the objectid.
                display.Send((int)kind[2], 0, structName, "objectid=300");
                Assert.False(NOEManager.objects.Contains((ushort)300), structName);
                Assert.Equal(0, NOEManager.cs.getChildrenCount());
            }
            // A telephonic item anchors to its box (300), not to a screen. Deleting the box must
            // also drop item 301 from the table.
            display.Send(1074, 0, "C_telephonicbox_t", "objectid=300 anchorid=0x11 visible=1");
            display.Send(1076, 0, "C_telephonicboxitem_t", "objectid=301 anchorid=300 label=\"Line 1\"");
            Assert.Same(NOEManager.objects[(ushort)300], ((NOEWidget)NOEManager.objects[(ushort)301]).container);
            display.Send(1104, 0, "C_telephonicbox_t", "objectid=300");
            Assert.False(NOEManager.objects.Contains((ushort)301));
        }
    }

    [Fact]
    public void ContextOwnership_ShowsTheOwnersScreenAndGivesItsRoutingCode()
    {
        using (Display display = new Display())
        {
            NOEContext context = NOEManager.context;
            // Setting the property to PS shows the PS screen, hides the CS screen and gives
            // routing 0x16.
            context.ownership = NOEContext.PS;
            Assert.True(NOEManager.ps.visible);
            Assert.False(NOEManager.cs.visible);
            Assert.Equal(0x16, context.getRoutingCode());
            // 7 is outside the values used here, so the test expects the ownership to stay PS.
            context.ownership = 7;
            Assert.Equal(NOEContext.PS, context.ownership);
            Assert.Equal(0x15, context.getRoutingCode(NOEContext.CS));
            // setOwnership(CS) is expected to leave the PS screen visible, unlike the property
            // setter.
            context.setOwnership(NOEContext.CS);
            Assert.True(NOEManager.ps.visible);
            // An unknown owner such as 9 gives routing 0x15, the same as CS.
            Assert.Equal(0x15, context.getRoutingCode(9));
        }
    }

    [Fact]
    public void KeyboardAndTerminal_KeepTheirRanges()
    {
        // Neither object needs a Display, so no window is made for this test.
        NOEKeyboard keyboard = new NOEKeyboard(1);
        // 499 is too low for longpress and 2001 too high for help_timeout, so both read back as
        // 1000. An unknown type, 9, reads back as AZERTY.
        keyboard.longpress = 499;
        keyboard.help_timeout = 2001;
        keyboard.type = 9;
        Assert.Equal(1000, keyboard.longpress);
        Assert.Equal(1000, keyboard.help_timeout);
        Assert.Equal(NOEKeyboard.AZERTY, keyboard.type);
        keyboard.longpress = 4000;
        Assert.Equal(4000, keyboard.longpress);

        NOETerminal terminal = new NOETerminal(2);
        // 1441 minutes reads back as 0 and 1440 is kept. Reset mode 3 becomes 0, and CS_idle_state
        // cannot be set to false.
        terminal.session_timeout = 1441;
        terminal.reset_mode = 3;
        terminal.CS_idle_state = false;
        Assert.Equal(0, terminal.session_timeout);
        Assert.Equal(0, terminal.reset_mode);
        Assert.True(terminal.CS_idle_state);
        terminal.session_timeout = 1440;
        Assert.Equal(1440, terminal.session_timeout);
    }

    [Fact]
    public void Container_KeepsTheFrontChildFirst_AndSpreadsIconBoxesInOneSlot()
    {
        // The Graphics draws into an off-screen 320 x 240 bitmap, because spreadPaint needs one to
        // lay the icons out.
        using (Display display = new Display())
        using (Graphics g = Graphics.FromImage(new Bitmap(320, 240)))
        {
            display.Send(1056, 0, "C_framebox_t", "objectid=200 anchorid=0x11 visible=1 w=32 h=1");
            display.Send(1060, 0, "C_textbox_t", "objectid=201 anchorid=200 visible=1 w=4 h=1 label=\"Bar\"");
            display.Send(1061, 0, "C_iconbox_t", "objectid=202 anchorid=200 visible=1 w=2 h=1 icon=5");
            display.Send(1061, 0, "C_iconbox_t", "objectid=203 anchorid=200 visible=1 w=2 h=1 icon=6");
            NOEFrameBox frame = (NOEFrameBox)NOEManager.objects[(ushort)200];
            // The child created last, 203, is expected first in _children.
            Assert.Same(NOEManager.objects[(ushort)203], frame._children[0]);

            // The icons follow the 4-column text box. 202 goes to column 4 and 203, each 2 wide,
            // to column 6.
            frame.spreadPaint(g);
            Assert.Equal(4, ((NOEWidget)NOEManager.objects[(ushort)202]).x);
            Assert.Equal(6, ((NOEWidget)NOEManager.objects[(ushort)203]).x);

            ((NOEWidget)NOEManager.objects[(ushort)202]).visible = false;
            // With 202 hidden, 203 moves up into column 4.
            frame.spreadPaint(g);
            Assert.Equal(4, ((NOEWidget)NOEManager.objects[(ushort)203]).x);

            ((NOEWidget)NOEManager.objects[(ushort)202]).visible = true;
            // Making 202 visible again brings it back to the front of the child list.
            Assert.Same(NOEManager.objects[(ushort)202], frame._children[0]);
        }
    }
}
