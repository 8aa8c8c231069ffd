using System;

namespace ModuleHostProgram
{
    /// <summary>
    /// Starts one module, given by its class name after UserModuleClass_, and drives it from
    /// standard input, one command a line, until the end of input.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: dotnet run --project example -- MODULE");
                return 2;
            }
            var host = ModuleHost.Start(args[0], Console.WriteLine);
            string line;
            while ((line = Console.ReadLine()) != null)
                host.Execute(line);
            return 0;
        }
    }
}
