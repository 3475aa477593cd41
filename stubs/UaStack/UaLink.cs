// Plain stand-in for the native UA stack's link to the call server (PBX), which is not on this
// machine: every event the display sends is printed on standard output, one line each.
using System;

public static class UaLink
{
    /// <summary>
    /// Time (Environment.TickCount) of the last event sent.
    /// </summary>
    public static int lastEventTickCount;

    public static void sendNotifAndSetTickCount(IntPtr pcmm, int opcode, int objectid, int value, string data, byte ownership, int routing)
    {
        lastEventTickCount = Environment.TickCount;
        Console.WriteLine("UaLink event opcode=0x{0:X2} objectid={1} value={2} data={3} ownership={4} routing=0x{5:X2}",
                          opcode, objectid, value, data, ownership, routing);
    }

    public static void reconnect(IntPtr pcmm)
    {
        Console.WriteLine("UaLink reconnect");
    }

    public static void callAction(IntPtr pcmm, string action, string data1, string data2)
    {
        Console.WriteLine("UaLink call action={0} data1={1} data2={2}", action, data1, data2);
    }
}
