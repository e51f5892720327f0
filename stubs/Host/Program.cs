// The text host's entry point: prints the first screen, then runs one typed command per line until quit or EOF.
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // The app's own Console output is its log (logcat on a device): it goes to stderr, the screen to stdout.
            var screen = Console.Out;
            Console.SetOut(Console.Error);
            using (var driver = new Driver())
            {
                screen.WriteLine(driver.Start());
                string line;
                while (true)
                {
                    screen.Write("> ");
                    screen.Flush();
                    if ((line = Console.ReadLine()) == null || line.Trim() == "quit") break;
                    screen.WriteLine(driver.Run(line));
                    // The last activity finished: the app has closed.
                    if (driver.Top == null) break;
                }
            }
            return 0;
        }
    }
}
