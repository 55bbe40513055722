// The start's session: boots the game as Unity would, then runs the touch commands of DESIGN.md one by
// one, letting the frame loop settle after each. Tests boot and drive the game through it the same way.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using StandIn;
using UnityEngine;

namespace Start
{
    public sealed class Session
    {
        /// <summary>The scene the game starts in.</summary>
        public static readonly string FirstScene = Constant.SCENE_PRELOADING;

        bool quit;

        Session() => Player.QuitRequested += () => quit = true;

        /// <summary>Resets the engine, runs [RuntimeInitializeOnLoadMethod]s and loads the first scene.</summary>
        public static Session Boot(string dataFolder)
        {
            Player.Reset(dataFolder);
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
                    output.Write(Screen());
                    break;
                case "wait":
                    if (parts.Length < 2 || !float.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
                        throw new ArgumentException("wait SECONDS");
                    Player.Wait(seconds);
                    break;
                case "quit":
                    quit = true;
                    Player.Quit();
                    return;
                default:
                    throw new ArgumentException($"unknown command: {parts[0]}");
            }
            Player.Settle();
        }

        /// <summary>The active objects of each loaded scene, one a line, indented by hierarchy.</summary>
        public string Screen()
        {
            var text = new StringWriter();
            foreach (var root in UnityEngine.Object.FindObjectsOfType<GameObject>().Where(g => g.transform.parent == null))
                Print(root.transform, 0, text);
            text.WriteLine($"-- {UnityEngine.SceneManagement.SceneManager.GetActiveScene().name}, {Time.time:0.00}s");
            return text.ToString();
        }

        static void Print(Transform t, int depth, TextWriter text)
        {
            text.WriteLine(new string(' ', depth * 2) + t.name);
            foreach (Transform child in t)
                if (child.gameObject.activeSelf) Print(child, depth + 1, text);
        }
    }
}
