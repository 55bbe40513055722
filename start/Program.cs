// The start: does Unity's part and no more. It boots the first scene, runs the frame loop, prints the
// screen and takes the touch as typed commands (standard input, or --script FILE).
using System;
using System.IO;

namespace Start
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            var options = new Options();
            string script = null;
            for (int i = 0; i < args.Length; i++)
            {
                string Next() => i + 1 < args.Length ? args[++i] : throw new ArgumentException($"{args[i]} needs a value");
                switch (args[i])
                {
                    case "--script": script = Next(); break;
                    case "--data": options.DataFolder = Next(); break;
                    case "--server": options.ServerUrl = Next(); break;
                    case "--player": options.Player = Next(); break;
                    case "--signed-out": options.Player = null; break;
                    case "--eliminated": options.Eliminated = true; break;
                    default:
                        Console.Error.WriteLine($"unknown option {args[i]}; options: --script FILE --data DIR --server URL --player NAME --signed-out --eliminated");
                        return 2;
                }
            }
            options.DataFolder ??= Path.Combine(Path.GetTempPath(), "game-standin", options.Player ?? "default");
            var session = Session.Boot(options);
            using var input = script == null ? Console.In : new StreamReader(script);
            return session.Run(input, Console.Out);
        }
    }
}
