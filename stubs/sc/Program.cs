// Stand-in for Windows' sc.exe, which this machine lacks: "sc create NAME binPath= PATH start= auto"
// records the service as that line in a file (SC_STUB_SERVICES, else services.txt beside this
// program) and refuses, with exit code 1073, a name that is there already.
using System;
using System.IO;
using System.Linq;

namespace ServiceControl
{
    public static class Program
    {
        const int ErrorServiceExists = 1073;

        public static int Main(string[] args)
        {
            if (args.Length < 2 || !args[0].Equals("create", StringComparison.OrdinalIgnoreCase))
            {
                Console.Error.WriteLine("usage: sc create NAME binPath= PATH start= auto");
                return 1;
            }

            string name = args[1];
            string file = Environment.GetEnvironmentVariable("SC_STUB_SERVICES")
                ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "services.txt");
            if (File.Exists(file) && File.ReadLines(file).Any(entry => entry.Split(' ')[1].Equals(name, StringComparison.OrdinalIgnoreCase)))
            {
                Console.WriteLine("[SC] CreateService FAILED " + ErrorServiceExists + ":");
                Console.WriteLine();
                Console.WriteLine("The specified service already exists.");
                return ErrorServiceExists;
            }

            // "binPath= X" and "binPath=X" both give the option's value.
            string line = "create " + name;
            for (int i = 2; i < args.Length; i++)
            {
                int eq = args[i].IndexOf('=');
                if (eq < 0)
                    continue;
                string option = args[i].Substring(0, eq + 1);
                string value = eq == args[i].Length - 1 && i + 1 < args.Length ? args[++i] : args[i].Substring(eq + 1);
                line += " " + option + " " + value;
            }
            File.AppendAllText(file, line + Environment.NewLine);
            Console.WriteLine("[SC] CreateService SUCCESS");
            return 0;
        }
    }
}
