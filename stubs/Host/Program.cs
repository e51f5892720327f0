// The text host's entry point: prints the first screen, then runs one typed command per line until quit or EOF.
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            using (var driver = new Driver())
            {
                Console.WriteLine(driver.Start());
                string line;
                while (true)
                {
                    Console.Write("> ");
                    if ((line = Console.ReadLine()) == null || line.Trim() == "quit") break;
                    Console.WriteLine(driver.Run(line));
                    // The last activity finished: the app has closed.
                    if (driver.Top == null) break;
                }
            }
            return 0;
        }
    }
}
