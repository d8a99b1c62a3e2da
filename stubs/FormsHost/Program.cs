// Stands in for the phone: runs the host with the user's commands, one a line on standard input.
using System;
using System.IO;

namespace FormsHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The screen goes to standard output; what the app writes to the console (Android's log)
            // goes to standard error.
            TextWriter screen = Console.Out;
            Console.SetOut(Console.Error);
            using (var host = new Host())
            {
                try
                {
                    screen.Write(host.Start(args));
                }
                catch (ArgumentException e)
                {
                    Console.Error.WriteLine(e.Message);
                    return 2;
                }
                screen.Flush();
                string line;
                while (!host.Ended && (line = Console.In.ReadLine()) != null)
                {
                    screen.WriteLine("> " + line);
                    screen.Write(host.Run(line));
                    screen.Flush();
                }
            }
            return 0;
        }
    }
}
