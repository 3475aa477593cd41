using System;
using System.Configuration;
using System.Windows.Forms;
using AlsaVo;
using ZalmeTro;

namespace MyNOEPhoneIPDesktop
{
    /// <summary>
    /// The start: the display dialog (a Form hosting the NOEManager control, as C4068_Disp hosts
    /// it), the REST service, and the UA stack with its call server connected to the display.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Arguments: a scenario file for the call server (else the "scenario" setting), and -video.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            log4net.Config.XmlConfigurator.Configure();
            Form dialog = new Form();
            dialog.Text = "MyNOEPhoneIPDesktop";
            NOEManager display = new NOEManager();
            dialog.ClientSize = display.Size;
            dialog.Controls.Add(display);
            display.hWndCphoneDlg = new PhoneDlgWindow().Handle;

            CallService.registerCallBack(display);
            CallService.startService();

            string scenario = Array.Find(args, a => !a.StartsWith("-")) ?? ConfigurationManager.AppSettings["scenario"];
            dialog.Shown += delegate
            {
                display.Select();
                new CallServerPlayer(display, scenario).Start();
            };
            Application.Run(dialog);
        }
    }
}
