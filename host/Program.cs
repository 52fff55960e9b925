// Starts the host example: dotnet run --project host -- MODULE... [MODULE.PARAM=value]... [A.OUT>B.IN]...
// then reads input lines ([MODULE.]INPUT=value or "sleep MS") from standard input until it ends.
using System;

namespace Host
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            ModuleHost host = new ModuleHost(Console.Out);
            try
            {
                host.Start(args);
            }
            catch (ArgumentException ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                try { host.Apply(line); }
                catch (Exception ex) when (ex is ArgumentException || ex is FormatException || ex is OverflowException) { Console.Error.WriteLine(ex.Message); }
            }
            return 0;
        }
    }
}
