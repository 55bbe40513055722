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
            string script = null, data = Path.Combine(Path.GetTempPath(), "game-standin");
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--script": script = args[++i]; break;
                    case "--data": data = args[++i]; break;
                    default:
                        Console.Error.WriteLine($"unknown option {args[i]}");
                        return 2;
                }
            }
            var session = Session.Boot(data);
            using var input = script == null ? Console.In : new StreamReader(script);
            return session.Run(input, Console.Out);
        }
    }
}
