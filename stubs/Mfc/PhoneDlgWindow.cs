// Plain stand-in for the main window of the MFC program (CPhoneDlgDlg), which is not on this
// machine: it takes the messages the display sends it and prints them.
using System;
using System.Windows.Forms;

internal class PhoneDlgWindow : Control
{
    protected override void WndProc(ref Message m)
    {
        if (m.Msg >= 0x400)
            Console.WriteLine("main window: message {0} wParam={1} lParam={2}", m.Msg, m.WParam, m.LParam);
        base.WndProc(ref m);
    }
}
