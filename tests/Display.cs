using System;
using System.Drawing;
using System.IO;
using AlsaVo;

/// <summary>
/// The display as the start makes it (a NOEManager with its window), fed NOE messages the way the
/// call-server stand-in delivers them; what the display sends to the UA stack stand-in is captured.
/// </summary>
public class Display : IDisposable
{
    public NOEManager manager;
    public CallServerPlayer player;
    private TextWriter console;
    private StringWriter events = new StringWriter();

    public Display()
    {
        manager = new NOEManager();
        manager.CreateControl();
        player = new CallServerPlayer(manager, null);
        console = Console.Out;
        Console.SetOut(events);
    }

    /// <summary>
    /// Delivers a message; with a struct name, its fields are given as in a scenario line.
    /// </summary>
    public void Send(int id, int wParam = 0, string structName = null, string fields = "")
    {
        IntPtr lParam = (structName == null) ? IntPtr.Zero : CallServerPlayer.Build(typeof(NOEManager).Assembly.GetType("AlsaVo." + structName), fields);
        player.Post(id, (IntPtr)wParam, lParam);
    }

    /// <summary>
    /// A key pressed and released on the display, as the window system delivers it: to the
    /// control on the display that holds the focus, if one is given.
    /// </summary>
    public void Key(System.Windows.Forms.Keys key, System.Windows.Forms.Control focused = null)
    {
        Post(focused, 0x100, (int)key);
        Post(focused, 0x101, (int)key);
    }

    public void Type(char c, System.Windows.Forms.Control focused = null)
    {
        Post(focused, 0x102, c);
    }

    private void Post(System.Windows.Forms.Control focused, int id, int wParam)
    {
        if (focused == null)
        {
            player.Post(id, (IntPtr)wParam, IntPtr.Zero);
            return;
        }
        System.Windows.Forms.Message msg = System.Windows.Forms.Message.Create(focused.Handle, id, (IntPtr)wParam, IntPtr.Zero);
        focused.WindowTarget.OnMessage(ref msg);
    }

    public void Click(int x, int y)
    {
        player.Post(0x201, (IntPtr)1, (IntPtr)((y << 16) | x));
        player.Post(0x202, IntPtr.Zero, (IntPtr)((y << 16) | x));
    }

    /// <summary>
    /// What the UA stack stand-in printed since the display was made.
    /// </summary>
    public string Events
    {
        get { return events.ToString(); }
    }

    public Bitmap Paint()
    {
        Bitmap picture = new Bitmap(manager.Width, manager.Height);
        manager.DrawToBitmap(picture, new Rectangle(0, 0, manager.Width, manager.Height));
        return picture;
    }

    public void Dispose()
    {
        Console.SetOut(console);
        manager.Dispose();
    }
}
