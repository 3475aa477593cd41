/*
 * The tests paint widget kinds through a real Display and check the pixels. Each test sends create
 * or set messages, calls Paint, which draws the whole manager into a Bitmap, and then checks
 * single pixels against a few fixed colours. Other checks count dark pixels in a rectangle worked
 * out from the grid. Some tests also read widget state through the object table, such as a layout
 * area, a label text or a TextBox. Time-based widgets are advanced either directly or by pumping
 * the Windows Forms message queue.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AlsaVo;
using Xunit;

/// <summary>
/// What the display paints for each widget kind the call server creates on it. The CS screen is
/// object 17, the PS screen 18; grid 1 rows are 24 pixels, grid 0 rows 20, columns 10.
/// </summary>
public class PaintTests
{
    /// <summary>
    /// Mark is the fill expected for focused or active items. IconArt is the colour expected inside
    /// a drawn icon.
    /// </summary>
    static readonly int Mark = Color.FromArgb(170, 200, 235).ToArgb();
    static readonly int Black = Color.Black.ToArgb();
    static readonly int White = Color.White.ToArgb();
    static readonly int IconArt = Color.FromArgb(120, 130, 150).ToArgb();

    /// <summary>
    /// How many dark (text or line) pixels the rectangle holds.
    /// </summary>
    static int Dark(Bitmap b, Rectangle r)
    {
        int n = 0;
        // A pixel counts as dark below 0.4 brightness, so white and Mark fills count 0 and only
        // text and lines are counted.
        for (int x = r.Left; x < r.Right; x++)
            for (int y = r.Top; y < r.Bottom; y++)
                if (b.GetPixel(x, y).GetBrightness() < 0.4)
                    n++;
        return n;
    }

    static T Widget<T>(int id)
    {
        // The cast throws when the object under that id is of another type.
        return (T)NOEManager.objects[(ushort)id];
    }

    // Text

    [Fact]
    public void TextBox_IsDrawnInItsGridRow_WithItsAlignment()
    {
        using (Display d = new Display())
        {
            // Grid 1 with x=1, y=2 and w=20 gives pixels 10 to 210 across and 48 to 72 down. With
            // halign=2 the text is expected only in the right half, 110 to 210.
            d.Send(1060, 0, "C_textbox_t", "objectid=300 anchorid=17 grid=1 x=1 y=2 w=20 h=1 visible=1 halign=2 label=\"Hello\"");
            Bitmap b = d.Paint();
            Assert.Equal(0, Dark(b, new Rectangle(10, 48, 100, 24)));
            Assert.True(Dark(b, new Rectangle(110, 48, 100, 24)) > 0);
            // Every row outside 48 to 72 must stay free of dark pixels.
            Assert.Equal(0, Dark(b, new Rectangle(0, 0, 320, 48)) + Dark(b, new Rectangle(0, 72, 320, 168)));
        }
    }

    [Fact]
    public void TextBox_DrawsTheTriangleMarkers_AndMasksAnExternalNumber()
    {
        // The temporary ini turns on masking of external call numbers for the manager.
        string ini = Path.GetTempFileName();
        File.WriteAllText(ini, "[INIT]\nmaskExternalCallNumber=1\n");
        using (Display d = new Display())
        {
            d.manager.ini = new IniFile(ini);
            // The two private-use characters around the label are expected to draw black markers
            // at each end of row 0, at x 4 and x 316.
            d.Send(1060, 0, "C_textbox_t", "objectid=300 anchorid=17 grid=1 x=0 y=0 w=32 h=1 visible=1 halign=1 label=\"\uE0F7Menu\uE0F6\"");
            Bitmap b = d.Paint();
            Assert.Equal(Black, b.GetPixel(4, 12).ToArgb());
            Assert.Equal(Black, b.GetPixel(316, 12).ToArgb());
            // The set message gives a number as the label, and the mask turns it into "External
            // Call".
            d.Send(1067, 0, "C_textbox_t", "objectid=300 anchorid=17 grid=1 x=0 y=0 w=32 h=1 visible=1 label=\"06 12 34 56 78\"");
            Assert.Equal("External Call", Widget<NOETextBox>(300).label);
        }
        File.Delete(ini);
    }

    // Containers

    [Fact]
    public void FrameBox_DrawsItsBorderAndTheLinesBetweenItsColumns()
    {
        using (Display d = new Display())
        {
            // x=1 and w=30 span 10 to 310. vsplit=2 splits this into three 100-pixel columns, with
            // lines at 110 and 210.
            d.Send(1056, 0, "C_framebox_t", "objectid=300 anchorid=17 grid=1 x=1 y=1 w=30 h=2 visible=1 border=1 vsplit=2");
            Bitmap b = d.Paint();
            // 309 is the last pixel column of the frame, where its right border lies. y=40 falls
            // inside the frame's rows, 24 to 72.
            foreach (int x in new[] { 10, 110, 210, 309 })
                Assert.Equal(Black, b.GetPixel(x, 40).ToArgb());
            Assert.NotEqual(Black, b.GetPixel(60, 40).ToArgb());
        }
    }

    [Fact]
    public void IconBoxes_ShareOneSlotAfterTheOtherWidgetsOfTheirFrame()
    {
        using (Display d = new Display())
        {
            // The text box takes columns 0 to 3 of the frame. The icon boxes are given no x.
            d.Send(1056, 0, "C_framebox_t", "objectid=300 anchorid=17 grid=1 x=0 y=0 w=32 h=1 visible=1");
            d.Send(1060, 0, "C_textbox_t", "objectid=301 anchorid=300 grid=1 x=0 y=0 w=4 h=1 visible=1 label=\"T\"");
            d.Send(1061, 0, "C_iconbox_t", "objectid=302 anchorid=300 grid=1 y=0 w=2 h=1 visible=1 icon=0");
            d.Send(1061, 0, "C_iconbox_t", "objectid=303 anchorid=300 grid=1 y=0 w=2 h=1 visible=1 icon=7");
            Bitmap b = d.Paint();
            // Icon 303 is expected to start at 40 pixels, right after the 4-column text box, with
            // its art at x 50.
            Assert.Equal(40, Widget<NOEIconBox>(303).absoluteX);
            Assert.Equal(IconArt, b.GetPixel(50, 12).ToArgb());
        }
    }

    [Fact]
    public void TelephonicBox_LaysItsItemsOutInVsplitPlusOneColumns_AndMarksTheFocus()
    {
        using (Display d = new Display())
        {
            d.Send(1074, 0, "C_telephonicbox_t", "objectid=300 anchorid=17 grid=1 x=0 y=1 w=32 h=2 visible=1 vsplit=1");
            // focus = i / 3 in integer division, so only item 3 gets focus=1.
            for (int i = 1; i <= 3; i++)
                d.Send(1076, 0, "C_telephonicboxitem_t", "objectid=" + (300 + i) + " anchorid=300 label=\"Line " + i + "\" focus=" + (i / 3));
            Bitmap b = d.Paint();
            // vsplit=1 gives two 160-pixel columns. The items fill the first row left to right and
            // then go on in the next row.
            Assert.Equal(new Rectangle(160, 24, 160, 24), Widget<NOETelephonicBoxItem>(302).area);
            Assert.Equal(new Rectangle(0, 48, 160, 24), Widget<NOETelephonicBoxItem>(303).area);
            // The mark is found inside item 3 at y 51 and not inside item 1 at y 27.
            Assert.Equal(Mark, b.GetPixel(3, 51).ToArgb());
            Assert.NotEqual(Mark, b.GetPixel(3, 27).ToArgb());
        }
    }

    [Fact]
    public void PopupAndConnectDialog_AreDrawnOverTheOwningScreen()
    {
        using (Display d = new Display())
        {
            // Message 1042 is sent bare before PS takes the display, so what it brings up is drawn
            // over the PS screen.
            d.Send(1042);
            d.Send(1088, 0, "C_context_t", "ownership=2");
            d.Send(1100, 0, "C_popupbox_t", "objectid=300 anchorid=18 grid=1 x=0 y=0 w=16 h=2 visible=1");
            d.Send(1057, 0, "C_tabbox_t", "objectid=301 anchorid=18 grid=1 x=0 y=0 w=32 h=10 visible=1 count=1 active=0");
            Bitmap b = d.Paint();
            // The 16 x 2 popup covers x 0 to 160 and y 0 to 48 and is drawn white. At x 250 the
            // tab box beneath shows the mark colour.
            Assert.Equal(White, b.GetPixel(5, 5).ToArgb());
            Assert.Equal(Mark, b.GetPixel(250, 5).ToArgb());
            // Further down there is a panel with a black left edge at x 20, white just inside it
            // and text within 22 to 298 by 74 to 166.
            Assert.Equal(Black, b.GetPixel(20, 80).ToArgb());
            Assert.Equal(White, b.GetPixel(25, 80).ToArgb());
            Assert.True(Dark(b, new Rectangle(22, 74, 276, 92)) > 0);
        }
    }

    // Lists

    [Fact]
    public void ListBox_ShowsItsRowsFromStart_AndMarksTheActiveItem()
    {
        using (Display d = new Display())
        {
            // Grid 0 rows are 20 pixels, so the list takes y 20 to 60. start and active count from
            // zero here.
            d.Send(1058, 0, "C_listbox_t", "objectid=300 anchorid=17 grid=0 x=0 y=1 w=32 h=2 visible=1 count=4 start=1 active=2 showactive=1 item1.label=\"First\" item2.label=\"\" item3.label=\"Third\" item4.label=\"Fourth\"");
            Bitmap b = d.Paint();
            // start=1 puts item 2 in the first row. Its label is empty, so that row has no dark
            // pixels.
            Assert.Equal(0, Dark(b, new Rectangle(0, 20, 320, 20)));
            Assert.True(Dark(b, new Rectangle(0, 40, 320, 20)) > 0);
            // The second row shows "Third", and active=2 marks it at its right end.
            Assert.Equal(Mark, b.GetPixel(310, 50).ToArgb());
            // "Fourth" falls outside h=2, so nothing is drawn below 60.
            Assert.Equal(0, Dark(b, new Rectangle(0, 60, 320, 180)));
        }
    }

    [Fact]
    public void AomvBox_ShowsTheKeysOfItsActivePage()
    {
        using (Display d = new Display())
        {
            // Message 1114 defines the key labels with id 5. The box created next takes them from
            // there.
            d.Send(1114, 0, "C_AOMV_t", "objectid=5 count=4 item1.label=\"A\" item2.label=\"B\" item3.label=\"C\" item4.label=\"\"");
            d.Send(1107, 0, "C_AOMVbox_t", "objectid=300 anchorid=17 grid=1 x=0 y=0 w=32 h=2 visible=1 page_active=1");
            Bitmap b = d.Paint();
            // The test expects labels on the top row of the box and nothing in the second row (y
            // 26 to 45).
            Assert.True(Dark(b, new Rectangle(2, 2, 316, 20)) > 0);
            Assert.Equal(0, Dark(b, new Rectangle(2, 26, 316, 19)));
        }
    }

    [Fact]
    public void TabBox_DrawsItsTabsSideBySide_TheActiveOneMarked()
    {
        using (Display d = new Display())
        {
            // Two tabs share 320 pixels, with a black divider at 160. active=1 counts from zero,
            // so the second tab is marked.
            d.Send(1057, 0, "C_tabbox_t", "objectid=300 anchorid=17 grid=1 x=0 y=0 w=32 h=1 visible=1 count=2 active=1 tab1.label=\"One\" tab2.label=\"Two\"");
            Bitmap b = d.Paint();
            Assert.Equal(Black, b.GetPixel(160, 12).ToArgb());
            Assert.NotEqual(Mark, b.GetPixel(3, 3).ToArgb());
            Assert.Equal(Mark, b.GetPixel(163, 3).ToArgb());
        }
    }

    // Keys and fields

    [Fact]
    public void ActionBox_IsAFramedKey_AndItsPsCopyShowsWhenPsOwnsTheDisplay()
    {
        using (Display d = new Display())
        {
            // y=9 is the bottom row, y 216 to 240. w=8 spans 80 pixels.
            d.Send(1055, 0, "C_actionbox_t", "objectid=4688 anchorid=17 grid=1 x=0 y=9 w=8 h=1 visible=1 label=\"Act\"");
            d.Send(1060, 0, "C_textbox_t", "objectid=300 anchorid=17 grid=1 x=0 y=0 w=32 h=1 visible=1 label=\"CS only\"");
            Bitmap b = d.Paint();
            Assert.Equal(Black, b.GetPixel(0, 216).ToArgb());
            Assert.True(Dark(b, new Rectangle(0, 0, 320, 24)) > 0);
            // After PS takes the display, the key is still expected to be framed and labelled at
            // the bottom row. The CS-only text in row 0 is gone.
            d.Send(1088, 0, "C_context_t", "ownership=2");
            b = d.Paint();
            Assert.Equal(Black, b.GetPixel(0, 216).ToArgb());
            Assert.True(Dark(b, new Rectangle(2, 218, 76, 20)) > 0);
            Assert.Equal(0, Dark(b, new Rectangle(0, 0, 320, 24)));
        }
    }

    [Fact]
    public void CheckBox_FillsItsBoxWhenSet_AndReachesAcrossItsContainer()
    {
        using (Display d = new Display())
        {
            // No w is given, yet the label is expected across x 20 to 320. At (8, 36) the box is
            // black when state=1.
            d.Send(1084, 0, "C_checkbox_t", "objectid=300 anchorid=17 grid=1 x=0 y=1 h=1 visible=1 state=1 label=\"Check\"");
            Bitmap b = d.Paint();
            Assert.Equal(Black, b.GetPixel(8, 36).ToArgb());
            Assert.True(Dark(b, new Rectangle(20, 24, 300, 24)) > 0);
            // The set message with state=0 empties the box to white.
            d.Send(1085, 0, "C_checkbox_t", "objectid=300 anchorid=17 grid=1 x=0 y=1 h=1 visible=1 state=0 label=\"Check\"");
            Assert.Equal(White, d.Paint().GetPixel(8, 36).ToArgb());
        }
    }

    [Fact]
    public void InputBox_PutsItsTextBoxOverItsArea_HiddenUnderTheConnectDialogAndWithItsScreen()
    {
        using (Display d = new Display())
        {
            d.Send(1081, 0, "C_inputbox_t", "objectid=300 anchorid=17 grid=1 x=2 y=3 w=10 h=1 visible=1 mask=\"****\" value=\"1234\"");
            d.Send(1055, 0, "C_actionbox_t", "objectid=4688 anchorid=17 grid=1 x=0 y=9 w=8 h=1 visible=1 label=\"Act\"");
            // The queue is pumped after painting so that the TextBox placement is in effect before
            // it is read.
            d.Paint();
            Application.DoEvents();
            TextBox t = Widget<NOEInputBox>(300).inputBox;
            // x=2, y=3 and w=10 give (20, 72) and 100 pixels. The mask makes the TextBox use '*'.
            Assert.Equal(new Point(20, 72), t.Location);
            Assert.Equal(100, t.Width);
            Assert.True(t.Visible);
            Assert.Equal('*', t.PasswordChar);
            // Message 1042 is expected to hide the TextBox.
            d.Send(1042);
            d.Paint();
            Application.DoEvents();
            Assert.False(t.Visible);
            // 1043 is sent before handing the display to PS. The bottom-row key still paints, but
            // the TextBox stays hidden because its screen, 17, is the CS screen.
            d.Send(1043);
            d.Send(1088, 0, "C_context_t", "ownership=2");
            Assert.Equal(Black, d.Paint().GetPixel(0, 216).ToArgb());
            Application.DoEvents();
            Assert.False(t.Visible);
        }
    }

    [DllImport("libc")]
    static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    [Fact]
    public void ImageBox_DrawsTheBytesItHolds_WhereverTheyLieInMemory()
    {
        MemoryStream png = new MemoryStream();
        using (Bitmap red = new Bitmap(20, 20))
        {
            using (Graphics g = Graphics.FromImage(red))
                g.Clear(Color.Red);
            red.Save(png, System.Drawing.Imaging.ImageFormat.Png);
        }
        // Memory above the 32-bit range, at an address whose low 32 bits are zero
        // (read/write, private anonymous, fixed unless taken).
        IntPtr data = mmap((IntPtr)0x7e0000000000L, (UIntPtr)65536, 3, 0x22 | 0x100000, -1, IntPtr.Zero);
        // The mapping must land exactly at the requested address, otherwise the test would not
        // place the bytes above 32 bits.
        Assert.Equal(0x7e0000000000L, data.ToInt64());
        Marshal.Copy(png.ToArray(), 0, data, (int)png.Length);
        using (Display d = new Display())
        {
            d.Send(1110, 0, "C_imagebox_t", "objectid=300 anchorid=17 grid=1 x=0 y=0 w=10 h=3 visible=1 size=" + png.Length);
            // The image box reads its PNG bytes from this pointer. size gives the byte count.
            Widget<NOEImageBox>(300).data = data;
            // Centred in the 100 x 72 area: x 40 to 60, y 24 to 44.
            Bitmap b = d.Paint();
            Assert.Equal(Color.Red.ToArgb(), b.GetPixel(50, 34).ToArgb());
        }
    }

    [Fact]
    public void SliderBar_IsFilledInProportionOfItsValue()
    {
        using (Display d = new Display())
        {
            // The bar runs 196 pixels from x=2; 5 on the 1 to 10 scale fills 4/9 of it, to x=89.
            d.Send(1118, 0, "C_sliderbar_t", "objectid=300 anchorid=17 grid=1 x=0 y=0 w=20 h=1 visible=1 value=5");
            Bitmap b = d.Paint();
            // x 85 lies before the fill's end at 89, and x 93 lies after it.
            Assert.Equal(Black, b.GetPixel(85, 12).ToArgb());
            Assert.Equal(White, b.GetPixel(93, 12).ToArgb());
        }
    }

    // Time

    [Fact]
    public void DateBox_ClockMovesOnEachSecond()
    {
        using (Display d = new Display())
        {
            // blind_option is switched on before the date is set and the date box is created.
            d.manager.blind_option = true;
            // Message 1094 sets the clock to 12:59:59. Format "A" shows it as "12:59 PM".
            d.Send(1094, 0, "C_date_t", "h=12 m=59 s=59");
            d.Send(1090, 0, "C_datebox_t", "objectid=300 anchorid=17 grid=1 x=0 y=0 w=32 h=1 visible=1 format=\"A\"");
            d.Paint();
            Assert.Equal("12:59 PM", Widget<NOEDateBox>(300).label1.Text);
            // tick is called directly, without waiting a second. 12:59:59 becomes 13:00:00, shown
            // as "1:00 PM".
            NOEManager.date.tick();
            d.Paint();
            Assert.Equal("1:00 PM", Widget<NOEDateBox>(300).label1.Text);
        }
    }

    [Fact]
    public void TimerBox_CountsEachSecondWhileRunning_InItsFormat()
    {
        using (Display d = new Display())
        {
            // state=1 with incdec=1 makes the timer run upward from 59 seconds.
            d.Send(1115, 0, "C_timerbox_t", "objectid=300 anchorid=17 grid=1 x=0 y=0 w=10 h=1 visible=1 state=1 incdec=1 value=59 format=\"mm:ss\"");
            NOETimerBox timer = Widget<NOETimerBox>(300);
            Assert.Equal("00:59", timer.text);
            // The wait pumps the message queue, up to 3 seconds, so that a timer that never fires
            // fails the assertion instead of hanging.
            DateTime end = DateTime.Now.AddSeconds(3);
            while (timer.text == "00:59" && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.Equal("01:00", timer.text);
            // 3725 seconds is 1 h 2 min 5 s, so the format gives "01:02:05". state=0 stops the
            // count.
            d.Send(1116, 0, "C_timerbox_t", "objectid=300 anchorid=17 grid=1 x=0 y=0 w=10 h=1 visible=1 state=0 value=3725 format=\"HH:mm:ss\"");
            Assert.Equal("01:02:05", timer.text);
        }
    }

    // Display

    [Fact]
    public void Leds_AreDotsInTheirColour_AtTheTopRightCorner()
    {
        using (Display d = new Display())
        {
            // Only item 2 has mode 1 and a colour. It is expected as a red dot at x 315, while
            // item 1 at x 307 is not red.
            d.Send(1113, 0, "C_leds_t", "objectid=3 onoff=1 count=2 item1.mode=0 item2.mode=1 item2.color=2");
            Bitmap b = d.Paint();
            Assert.Equal(Color.Red.ToArgb(), b.GetPixel(315, 5).ToArgb());
            Assert.NotEqual(Color.Red.ToArgb(), b.GetPixel(307, 5).ToArgb());
        }
    }

    [Fact]
    public void ClearScreen_DrawsTheScreenEmpty_UntilItIsCleared()
    {
        using (Display d = new Display())
        {
            d.Send(1060, 0, "C_textbox_t", "objectid=300 anchorid=17 grid=1 x=0 y=0 w=32 h=1 visible=1 label=\"Hello\"");
            Rectangle all = new Rectangle(0, 0, 320, 240);
            // With clearscreen=1 the whole 320 x 240 picture is free of dark pixels, although the
            // text box still exists.
            d.Send(1128, 0, "C_screen_t", "objectid=17 clearscreen=1");
            Assert.Equal(0, Dark(d.Paint(), all));
            // clearscreen=0 brings the text back with no new create.
            d.Send(1128, 0, "C_screen_t", "objectid=17 clearscreen=0");
            Assert.True(Dark(d.Paint(), all) > 0);
        }
    }
}
