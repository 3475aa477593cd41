/*
 * Tests CallService over HTTP on the loopback port. A GET to Add/3/4 must answer a fixed JSON
 * record, a JSON POST to Call must reach the registered callback, and a second startService must
 * print a message instead of throwing. Capture swaps Console.Out around each request, so one
 * string holds the reply followed by what the service printed.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using ZalmeTro;
using Xunit;

// The service is opened once, from this assembly's config (127.0.0.1:18732), and stays open for
// the whole run.
public class CallServiceTests : IRestServerCallback
{
    const string Address = "http://127.0.0.1:18732/";
    static readonly object started = Start();
    CallData received;

    static object Start()
    {
        CallService.startService();
        return new object();
    }

    public void CallActionCb(CallData call)
    {
        received = call;
    }

    static string Capture(Func<string> action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        // The reply comes first and the captured console text follows a newline, so StartsWith
        // checks the reply and Contains checks the log; finally restores Console.Out even when the
        // request throws.
        try { return action() + "\n" + output; }
        finally { Console.SetOut(console); }
    }

    [Fact]
    public void Get_Add_AnswersTheJsonRecord()
    {
        string text = Capture(() => new WebClient().DownloadString(Address + "Add/3/4"));
        Assert.StartsWith("{\"action\":\"ID1\",\"data1\":\"ALEX\",\"data2\":\"44\"}", text);
        Assert.Contains("Received Add(3,4)", text);
    }

    [Fact]
    public void Post_Call_ReachesTheRegisteredCallback()
    {
        // xUnit makes a new instance for each test, so registering this one ties received to this
        // test.
        CallService.registerCallBack(this);
        WebClient client = new WebClient();
        client.Headers[HttpRequestHeader.ContentType] = "application/json";
        string text = Capture(() => client.UploadString(Address + "Call", "{\"action\":\"A1\",\"data1\":\"bob\",\"data2\":\"x\"}"));
        Assert.Contains("Received CallAction (A1,bob, x)", text);
        Assert.Equal("A1", received.action);
        Assert.Equal("bob", received.data1);
        Assert.Equal("x", received.data2);
    }

    [Fact]
    public void StartService_OnAPortAlreadyTaken_ReturnsWithoutThrowing()
    {
        string text = Capture(() => { CallService.startService(); return ""; });
        Assert.Contains("Service not started", text);
    }
}
