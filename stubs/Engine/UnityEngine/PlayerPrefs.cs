// Stand-in for UnityEngine.PlayerPrefs (Unity engine): keys and values in a JSON file in the host's data folder.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();

        static string FilePath => StandIn.Player.DataFolder == null ? null : Path.Combine(StandIn.Player.DataFolder, "playerprefs.json");

        internal static void Reload()
        {
            var path = FilePath;
            values = path != null && File.Exists(path)
                ? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
        }

        public static bool HasKey(string key) => values.ContainsKey(key);
        /// <summary>
        /// Types are not kept, so GetString returns a stored int or float as text, where Unity
        /// returns defaultValue.
        /// </summary>
        public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) ? v : defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && int.TryParse(v, out var i) ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) =>
            values.TryGetValue(key, out var v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : defaultValue;

        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetFloat(string key, float value) => Set(key, value.ToString("R", CultureInfo.InvariantCulture));

        public static void DeleteKey(string key) { if (values.Remove(key)) Save(); }
        public static void DeleteAll() { values.Clear(); Save(); }

        static void Set(string key, string value)
        {
            values[key] = value;
            // The file is written on every change, whereas Unity writes only on Save or when the
            // application quits.
            Save();
        }

        public static void Save()
        {
            var path = FilePath;
            if (path == null) return;
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, JsonConvert.SerializeObject(values, Formatting.Indented));
        }
    }
}
