// Stand-in for the call server (PBX) and the UA stack's message pump, which are not on this
// machine: plays a scenario file of NOE messages to the display, in order, with pauses.
//
// Scenario lines ('#' starts a comment):
//   pause MILLISECONDS
//   MSGID WPARAM [LPARAM]
//   MSGID WPARAM STRUCT field=value ... (nested fields as item3.label; numbers in decimal or 0x
//   hex, bools as 0/1/true/false, text in double quotes with \n and \" escapes)
// A struct is laid out in native memory (natural alignment, 1-byte bool, text as a pointer to
// UTF-16) and its address is the message's LParam. The memory is kept, as the engine keeps it.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

public class CallServerPlayer
{
    private Control display;
    private string scenario;

    public CallServerPlayer(Control display, string scenario)
    {
        this.display = display;
        this.scenario = scenario;
    }

    /// <summary>
    /// Plays the scenario on a thread of its own; each message is handled on the display's thread.
    /// </summary>
    public void Start()
    {
        Thread player = new Thread(Play);
        player.IsBackground = true;
        player.Start();
    }

    public void Play()
    {
        foreach (string raw in File.ReadAllLines(scenario))
        {
            string line = StripComment(raw).Trim();
            if (line.Length == 0)
                continue;
            string[] words = line.Split(new[] { ' ', '\t' }, 4, StringSplitOptions.RemoveEmptyEntries);
            if (words[0] == "pause")
            {
                Thread.Sleep(int.Parse(words[1]));
                continue;
            }
            int id = (int)ParseNumber(words[0]);
            IntPtr wParam = (IntPtr)ParseNumber(words[1]);
            IntPtr lParam = IntPtr.Zero;
            if (words.Length > 2 && char.IsDigit(words[2][0]))
                lParam = (IntPtr)ParseNumber(words[2]);
            else if (words.Length > 2)
                lParam = Build(display.GetType().Assembly.GetType("AlsaVo." + words[2], true), words.Length > 3 ? words[3] : "");
            Post(id, wParam, lParam);
        }
    }

    /// <summary>
    /// Delivers one message to the display's window procedure, on its thread.
    /// </summary>
    public void Post(int id, IntPtr wParam, IntPtr lParam)
    {
        display.Invoke(new MethodInvoker(delegate
        {
            Message msg = Message.Create(display.Handle, id, wParam, lParam);
            display.WindowTarget.OnMessage(ref msg);
        }));
    }

    private static string StripComment(string line)
    {
        bool quoted = false;
        for (int i = 0; i < line.Length; i++)
        {
            if (line[i] == '\\' && quoted) i++;
            else if (line[i] == '"') quoted = !quoted;
            else if (line[i] == '#' && !quoted) return line.Substring(0, i);
        }
        return line;
    }

    private static long ParseNumber(string text)
    {
        return text.StartsWith("0x") ? Convert.ToInt64(text.Substring(2), 16) : long.Parse(text);
    }

    /// <summary>
    /// Lays the struct out in native memory with the fields given, the others zero.
    /// </summary>
    public static IntPtr Build(Type type, string fields)
    {
        int align;
        int size = Layout(type, null, out align);
        IntPtr memory = Marshal.AllocHGlobal(size);
        for (int i = 0; i < size; i++)
            Marshal.WriteByte(memory, i, 0);
        foreach (Match m in Regex.Matches(fields, "([\\w.]+)=(\"(?:[^\"\\\\]|\\\\.)*\"|\\S+)"))
        {
            Type fieldType = type;
            int offset = 0;
            foreach (string name in m.Groups[1].Value.Split('.'))
            {
                offset += Layout(fieldType, name, out align);
                fieldType = fieldType.GetField(name).FieldType;
            }
            Write(memory + offset, fieldType, m.Groups[2].Value);
        }
        return memory;
    }

    private static void Write(IntPtr at, Type type, string value)
    {
        if (type == typeof(IntPtr))
            Marshal.WriteIntPtr(at, Marshal.StringToHGlobalUni(Regex.Unescape(value.Trim('"'))));
        else if (type == typeof(bool))
            Marshal.WriteByte(at, (byte)((value == "1" || value == "true") ? 1 : 0));
        else if (Marshal.SizeOf(type) == 1)
            Marshal.WriteByte(at, (byte)ParseNumber(value));
        else if (Marshal.SizeOf(type) == 2)
            Marshal.WriteInt16(at, (short)ParseNumber(value));
        else
            Marshal.WriteInt32(at, (int)ParseNumber(value));
    }

    /// <summary>
    /// The native layout of a struct with natural alignment: its size, or, given a field name,
    /// that field's offset.
    /// </summary>
    private static int Layout(Type type, string field, out int align)
    {
        if (type.IsPrimitive || type == typeof(IntPtr))
        {
            align = (type == typeof(bool)) ? 1 : Marshal.SizeOf(type);
            return align;
        }
        int offset = 0;
        align = 1;
        foreach (FieldInfo f in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            int fieldAlign;
            int fieldSize = Layout(f.FieldType, null, out fieldAlign);
            offset = (offset + fieldAlign - 1) / fieldAlign * fieldAlign;
            if (f.Name == field)
                return offset;
            offset += fieldSize;
            align = Math.Max(align, fieldAlign);
        }
        if (field != null)
            throw new ArgumentException("no field " + field + " in " + type.Name);
        return (offset + align - 1) / align * align;
    }
}
