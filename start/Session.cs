// The start's session: boots the game as Unity would, then runs the touch commands of DESIGN.md one by
// one, letting the frame loop settle after each. Tests boot and drive the game through it the same way.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Linq;
using StandIn;
using UnityEngine;

namespace Start
{
    /// <summary>How the start runs: the save folder, the stand-in server's address, the player to sign in.</summary>
    public sealed class Options
    {
        public string DataFolder;
        public string ServerUrl;
        public string Player;
        /// <summary>The stand-in simulation eliminates the local player at a round's end, rather than qualifying it.</summary>
        public bool Eliminated;
    }

    public sealed class Session
    {
        /// <summary>The scene the game starts in.</summary>
        public static readonly string FirstScene = Constant.SCENE_PRELOADING;

        bool quit;

        /// <summary>What the host saw happen (URLs opened, sounds started), in order; each is printed once, after the command in which it happened.</summary>
        public readonly List<string> HostEvents = new List<string>();
        int printed;

        Session()
        {
            Player.QuitRequested += () => quit = true;
            Player.UrlOpened += url => HostEvents.Add("open url " + url);
            Player.SoundPlayed += (source, clip) => HostEvents.Add($"play {clip.name} on {source.name}");
        }

        /// <summary>Resets the engine, wires the host's part, signs the player in, runs [RuntimeInitializeOnLoadMethod]s and loads the first scene.</summary>
        public static Session Boot(Options options)
        {
            Player.Reset(options.DataFolder);
            Host.Setup(options.ServerUrl);
            Quantum.QuantumGame.LocalPlayerWinsByDefault = !options.Eliminated;
            if (options.Player != null) Host.SignIn(options.Player);
            var session = new Session();
            Player.Boot(FirstScene, typeof(Constant).Assembly);
            Player.Settle();
            return session;
        }

        /// <summary>Reads commands until quit or the end of input; 0 when the game quit or the input ended.</summary>
        public int Run(TextReader input, TextWriter output)
        {
            string line;
            while (!quit && (line = input.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                try { Execute(line, output); }
                catch (ArgumentException e) { output.WriteLine($"? {e.Message}"); }
            }
            return 0;
        }

        /// <summary>Runs one command, then the loop until nothing is pending.</summary>
        public void Execute(string line, TextWriter output)
        {
            var parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            switch (parts[0])
            {
                case "screen":
                    output.Write(Ui.Screen());
                    break;
                case "click":
                    Ui.Click(Ui.Find(Arg(parts, "click PATH")));
                    break;
                case "toggle":
                    Ui.Toggle(Ui.Find(Arg(parts, "toggle PATH")));
                    break;
                case "type":
                {
                    var args = Arg(parts, "type PATH TEXT").Split(' ', 2);
                    Ui.Type(Ui.Find(args[0]), args.Length > 1 ? args[1] : "");
                    break;
                }
                case "slide":
                {
                    var args = Arg(parts, "slide PATH VALUE").Split(' ', 2);
                    if (args.Length < 2 || !float.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var value))
                        throw new ArgumentException("slide PATH VALUE");
                    Ui.Slide(Ui.Find(args[0]), value);
                    break;
                }
                case "drag":
                {
                    var args = Arg(parts, "drag PATH DX DY [SECONDS]").Split(' ', StringSplitOptions.RemoveEmptyEntries);
                    var numbers = args.Skip(1).Select(a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : float.NaN).ToArray();
                    if (numbers.Length < 2 || numbers.Length > 3 || numbers.Any(float.IsNaN)) throw new ArgumentException("drag PATH DX DY [SECONDS]");
                    Ui.Drag(Ui.Find(args[0]), new Vector2(numbers[0], numbers[1]), numbers.Length > 2 ? numbers[2] : 0f);
                    break;
                }
                case "pick":
                {
                    var args = Arg(parts, "pick PATH OPTION").Split(' ', 2);
                    Ui.Pick(Ui.Find(args[0]), args.Length > 1 ? args[1] : "");
                    break;
                }
                case "scroll":
                {
                    var args = Arg(parts, "scroll PATH INDEX").Split(' ', 2);
                    if (args.Length < 2 || !int.TryParse(args[1], out var index)) throw new ArgumentException("scroll PATH INDEX");
                    Ui.Scroll(Ui.Find(args[0]), index);
                    break;
                }
                case "key":
                    if (!Enum.TryParse<KeyCode>(Arg(parts, "key KEY"), out var key)) throw new ArgumentException($"no key {parts[1]}");
                    Keys.Press(key);
                    break;
                case "wait":
                    if (parts.Length < 2 || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                        throw new ArgumentException("wait SECONDS");
                    Paced(seconds);
                    break;
                case "pause":
                    // The app in the background for that long (real time, as the game's pause clock is), then back.
                    if (parts.Length < 2 || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var away))
                        throw new ArgumentException("pause SECONDS");
                    Player.Pause(true);
                    Thread.Sleep(TimeSpan.FromSeconds(away));
                    Player.Pause(false);
                    break;
                case "quit":
                    quit = true;
                    Player.Quit();
                    return;
                default:
                    throw new ArgumentException($"unknown command: {parts[0]}");
            }
            Player.Settle();
            for (; printed < HostEvents.Count; printed++) output.WriteLine("> " + HostEvents[printed]);
        }

        /// <summary>
        /// Runs the game for the simulated seconds, no faster than real time, so that what the
        /// server sends after a wait of its own (a match found) comes within the wait, as in Unity.
        /// </summary>
        static void Paced(float seconds)
        {
            var clock = Stopwatch.StartNew();
            float start = Time.unscaledTime;
            Player.RunUntil(() =>
            {
                double ahead = Time.unscaledTime - start - clock.Elapsed.TotalSeconds;
                if (ahead > 0) Thread.Sleep(TimeSpan.FromSeconds(ahead));
                return Time.unscaledTime - start >= seconds - 1e-5f;
            }, seconds + 1f);
        }

        static string Arg(string[] parts, string usage) =>
            parts.Length > 1 ? parts[1].Trim() : throw new ArgumentException(usage);
    }
}
