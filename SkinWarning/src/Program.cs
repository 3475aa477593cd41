/*
 * Prints a fixed console notice that the entered skin value is invalid, listing the accepted skin
 * names and the default that will be used, then pauses before exiting.
 */
using System;

namespace SkinWarning
{
    class Program
    {
        /// <summary>
        /// The arguments are never read, so the output is the same on every run.
        /// </summary>
        static void Main(string[] args)
        {
		    System.Console.WriteLine("#################### IpDesktopSoftphone Setup Warning #####################");
            System.Console.WriteLine("The SKIN parameter you enter is invalid!");
            System.Console.WriteLine("The correct skin values are:");
            System.Console.WriteLine("- 8068 Blue Design");
            System.Console.WriteLine("- 8068 Flat Design");
            System.Console.WriteLine("- 8068 High Contrast");
            System.Console.WriteLine("- 8068 Mini");
            System.Console.WriteLine("- 8068 Toolbar");
            System.Console.WriteLine("- 8068");
            System.Console.WriteLine("The default skin (8068 Flat Design) will be taken.");
            System.Console.WriteLine("############################################################################");
            // Waits 5000 ms so the notice stays readable before Main returns and the process ends.
            System.Threading.Thread.Sleep(5000);
        }
    }
}
