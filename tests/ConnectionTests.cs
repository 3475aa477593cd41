/*
 * Drives a Display with numbered messages, some carrying structs given as field=value text. Each
 * test then checks the state that NOEManager and display.manager end up in, and the text in
 * display.Events, which includes what UaLink and PhoneDlgWindow print. Each test makes and
 * disposes its own Display, and the language test points INI_LOCATION at a temporary ini only for
 * its own run.
 */
using System;
using System.IO;
using System.Windows.Forms;
using AlsaVo;
using ZalmeTro;
using Xunit;

public class ConnectionTests
{
    [Fact]
    public void Connecting_ShowsTheTextWithTheAttemptFromTheSecondOne_AndConnectedHidesIt()
    {
        using (Display display = new Display())
        {
            display.Send(1042);
            Assert.True(NOEManager.ConnectDialogBox.visible);
            Assert.Equal("Connecting...", NOEManager.ConnectDialogBox.label);
            // After three 1042s in a row the label shows attempt 3, while the first one alone
            // shows no count, as the assertion above checks.
            display.Send(1042);
            display.Send(1042);
            Assert.Equal("Connecting... (attempt 3)", NOEManager.ConnectDialogBox.label);
            // A 1042 with wParam 1 brings the label back to the text without a count.
            display.Send(1042, 1);
            Assert.Equal("Connecting...", NOEManager.ConnectDialogBox.label);
            display.Send(1043);
            Assert.False(NOEManager.ConnectDialogBox.visible);
        }
    }

    [Fact]
    public void TheConnectTexts_FollowTheLanguageOfTheIni()
    {
        string folder = Path.Combine(Path.GetTempPath(), "ini" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
        Directory.CreateDirectory(folder);
        // The folder path already ends with a separator, so plain concatenation gives the ini's
        // full path.
        File.WriteAllText(folder + "MyPhoneIPDesktop.ini", "[INIT]\ninitLang=5\n");
        Environment.SetEnvironmentVariable("INI_LOCATION", folder);
        try
        {
            using (Display display = new Display())
            {
                display.Send(1042);
                display.Send(1042);
                // With initLang=5 the connect texts come out in French, and the attempt count
                // still follows the number of 1042s, 2 here.
                Assert.Equal("Connexion en cours... (tentative 2)", NOEManager.ConnectDialogBox.label);
                display.Send(1206, 0, null);
                Assert.Equal("Arrêt en cours...", NOEManager.ConnectDialogBox.label);
            }
        }
        finally
        {
            // Environment variables are process-wide, so clearing this in finally keeps Displays
            // made later in the same run from reading this ini.
            Environment.SetEnvironmentVariable("INI_LOCATION", null);
        }
    }

    [Fact]
    public void Disconnected_ClearsBothScreensAndGivesTheDisplayBackToCs()
    {
        using (Display display = new Display())
        {
            // 1043 first hides the connect text. Then one text box goes under anchor 0x11 and one
            // under 0x12, and ownership=2 makes ps visible, so 1036 has something on both cs and
            // ps to clear.
            display.Send(1043);
            display.Send(1060, 0, "C_textbox_t", "objectid=300 anchorid=0x11 visible=1 label=\"on CS\"");
            display.Send(1060, 0, "C_textbox_t", "objectid=301 anchorid=0x12 visible=1 label=\"on PS\"");
            display.Send(1088, 0, "C_context_t", "ownership=2");
            Assert.True(NOEManager.ps.visible);

            display.Send(1036);
            Assert.Equal("Disconnected", NOEManager.ConnectDialogBox.label);
            Assert.True(NOEManager.ConnectDialogBox.visible);
            Assert.Equal(0, NOEManager.cs.getChildrenCount());
            Assert.Equal(0, NOEManager.ps.getChildrenCount());
            Assert.False(NOEManager.objects.Contains((ushort)300));
            Assert.True(NOEManager.cs.visible);
            Assert.False(NOEManager.ps.visible);
            Assert.Equal(NOEContext.CS, NOEManager.context.ownership);
        }
    }

    [Fact]
    public void ContextSwitch_IsEchoedToTheCallServer()
    {
        using (Display display = new Display())
        {
            display.Send(1088, 0, "C_context_t", "ownership=2");
            // ownership=2 comes back as opcode 0x0E with the same ownership, and the empty data
            // prints as nothing after "data=".
            Assert.Contains("UaLink event opcode=0x0E objectid=0 value=0 data= ownership=2", display.Events);
            Assert.False(NOEManager.cs.visible);
        }
    }

    [Fact]
    public void ACreateWhoseAnchorIsUnknown_AsksTheCallServerToReconnect()
    {
        using (Display display = new Display())
        {
            // No object with id 999 was created, so the create is dropped and the display asks
            // UaLink to reconnect.
            display.Send(1060, 0, "C_textbox_t", "objectid=300 anchorid=999 visible=1 label=\"lost\"");
            Assert.False(NOEManager.objects.Contains((ushort)300));
            Assert.Contains("UaLink reconnect", display.Events);
        }
    }

    [Fact]
    public void APostedCallAction_ReachesTheCallServerOnTheDisplayThread()
    {
        using (Display display = new Display())
        {
            CallService.registerCallBack(display.manager);
            // CallAction is called directly on a new CallService, not over HTTP.
            // Application.DoEvents pumps the pending messages so that the action reaches UaLink
            // before the assertion.
            new CallService().CallAction(new CallData { action = "MAKECALL", data1 = "4202", data2 = "" });
            Application.DoEvents();
            Assert.Contains("UaLink call action=MAKECALL data1=4202", display.Events);
        }
    }
}

public class CounterTests
{
    [Fact]
    public void StartRtp_CountsAnAnsweredCallOnceForItsType()
    {
        using (Display display = new Display())
        {
            // After 1053, two 1200s count only one answered incoming call. After 1199 and 1203,
            // one more 1200 counts one outgoing call and leaves the incoming count at 1.
            display.Send(1053);
            display.Send(1200);
            display.Send(1200);
            Assert.Equal(1, display.manager.incomingCallAnsweredNb);
            display.Send(1199);
            display.Send(1203);
            display.Send(1200);
            Assert.Equal(1, display.manager.outgoingCallAnsweredNb);
            Assert.Equal(1, display.manager.incomingCallAnsweredNb);
        }
    }

    [Fact]
    public void TheMessageListBox_SendsItsTotalToTheMainWindow()
    {
        using (Display display = new Display())
        {
            // PhoneDlgWindow prints each message from 0x400 up, and 1186 is 0x4A2, so the total
            // sent to it shows in Events.
            display.manager.hWndCphoneDlg = new PhoneDlgWindow().Handle;
            display.Send(1056, 0, "C_framebox_t", "objectid=0x2E10 anchorid=0x11 visible=1");
            // The counts 2 and 3 at the start of the first two labels give wParam 5, and "x" and
            // "y" add nothing.
            display.Send(1058, 0, "C_listbox_t", "objectid=0x2E50 anchorid=0x2E10 visible=1 count=4 item1.label=\"2 new messages\" item2.label=\"3 missed calls\" item3.label=\"x\" item4.label=\"y\"");
            Assert.Contains("main window: message 1186 wParam=5", display.Events);
            // The 2F50 layout: items 0 and 1 are IM, item 3 missed calls; "x" is not a count.
            display.Send(1056, 0, "C_framebox_t", "objectid=0x2F10 anchorid=0x11 visible=1");
            // Labels 2, 3 and 4 add up to wParam 9.
            display.Send(1058, 0, "C_listbox_t", "objectid=0x2F50 anchorid=0x2F10 visible=1 count=4 item1.label=\"2\" item2.label=\"3\" item3.label=\"x\" item4.label=\"4\"");
            Assert.Contains("main window: message 1186 wParam=9", display.Events);
        }
    }
}
