/*
 * Loads the SkinWarning assembly by name and calls its non-public static Main through reflection
 * while Console.Out is redirected. The test then checks the number of printed lines, two of their
 * texts, and that the run lasted at least five seconds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

// Tests share the console, the REST port and the display control, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SkinWarningTests
{
    [Fact]
    public void Main_PrintsTheWarningAndEndsAfterFiveSeconds()
    {
        MethodInfo main = Assembly.Load("SkinWarning").GetType("SkinWarning.Program")
            .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
        // Kept so the finally block can put the real console back even if Main throws.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Stopwatch clock = Stopwatch.StartNew();
        try
        {
            Console.SetOut(output);
            main.Invoke(null, new object[] { new string[0] });
        }
        finally
        {
            Console.SetOut(console);
        }

        // Empty lines are dropped, so the count of 11 and the indexes 1 and 9 refer only to
        // non-empty lines.
        string[] lines = output.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(11, lines.Length);
        Assert.Equal("The SKIN parameter you enter is invalid!", lines[1]);
        Assert.Equal("The default skin (8068 Flat Design) will be taken.", lines[9]);
        Assert.True(clock.ElapsedMilliseconds >= 5000);
    }
}
