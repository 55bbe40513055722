using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

namespace Quarito
{
    /// <summary>
    /// Small helpers for time, text and number formatting shared by the game.
    /// </summary>
    public static class Utils
    {
        private const string RANDOM_CHARS = "abcdefghijklmnopqrstuvwxyz0123456789";
        private static readonly string[] UNITS = { "", "K", "M", "B" };
        private const int FIREBASE_VALUE_MAX_LENGTH = 100;

        public static int GetTimestampSecond()
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public static double GetTimestampMillisecond()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        /// <summary>
        /// A 0–100 volume as the mixer's decibels: 100 is 0 dB, 0 or less is silent (-80 dB).
        /// </summary>
        public static float ParseFloatToAudioMixerVolume(float value)
        {
            if (value <= 0f)
            {
                return -80f;
            }
            return Mathf.Max(-80f, 20f * Mathf.Log(value / 100f, 10f));
        }

        /// <summary>
        /// Maps value from the range from1..to1 onto from2..to2, unclamped.
        /// </summary>
        public static float Remap(float from1, float to1, float from2, float to2, float value)
        {
            return from2 + (value - from1) / (to1 - from1) * (to2 - from2);
        }

        /// <summary>
        /// 950 as "950", 1500 as "1.5K", 2000000 as "2M", with at most digits decimals.
        /// </summary>
        public static string FormatUnitFloatWithSpecificDigits(float value, int digits = 1)
        {
            int unit = 0;
            while (Mathf.Abs(value) >= 1000f && unit < UNITS.Length - 1)
            {
                value /= 1000f;
                unit++;
            }
            double factor = Math.Pow(10, digits);
            double truncated = Math.Truncate(value * factor) / factor;
            return truncated.ToString("0." + new string('#', Math.Max(digits, 0)), CultureInfo.InvariantCulture) + UNITS[unit];
        }

        public static string FormatIntegerWithThousandComma(int value)
        {
            return value.ToString("#,0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Seconds as "mm:ss", or as plain seconds without the minutes.
        /// </summary>
        public static string ToStringTime(this int totalSeconds, bool isShowMinute)
        {
            if (!isShowMinute)
            {
                return totalSeconds.ToString(CultureInfo.InvariantCulture);
            }
            return $"{totalSeconds / 60:00}:{totalSeconds % 60:00}";
        }

        public static int FromSecondToMiliSecond(this float seconds)
        {
            return Mathf.RoundToInt(seconds * 1000f);
        }

        /// <summary>
        /// The smallest whole number not below the value: 4.2 gives 5.
        /// </summary>
        public static int RoundToUpperInt(this float value)
        {
            return Mathf.CeilToInt(value);
        }

        /// <summary>
        /// The horizontal part of a world vector, as x and z.
        /// </summary>
        public static Vector2 XZ(this Vector3 v)
        {
            return new Vector2(v.x, v.z);
        }

        /// <summary>
        /// A horizontal vector back in world space: x, 0, y.
        /// </summary>
        public static Vector3 XOY(this Vector2 v)
        {
            return new Vector3(v.x, 0f, v.y);
        }

        public static void ForEach<T>(this T[] array, Action<T> action)
        {
            Array.ForEach(array, action);
        }

        public static bool IsNullOrEmpty<T>(this T[] array)
        {
            return array == null || array.Length == 0;
        }

        /// <summary>
        /// An analytics parameter value as the analytics service takes it: at most 100 characters,
        /// never null.
        /// </summary>
        public static string HandleStrFirebaseValue(this string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return string.Empty;
            }
            return value.Length > FIREBASE_VALUE_MAX_LENGTH ? value.Substring(0, FIREBASE_VALUE_MAX_LENGTH) : value;
        }

        public static string MergeString(params string[] parts)
        {
            return string.Concat(parts);
        }

        public static string GetRandomString(int length = 16)
        {
            var builder = new StringBuilder(length);
            for (int i = 0; i < length; i++)
            {
                builder.Append(RANDOM_CHARS[UnityEngine.Random.Range(0, RANDOM_CHARS.Length)]);
            }
            return builder.ToString();
        }

        public static string Hash(string input, string key)
        {
            return ThetaDataAPI.ThetaDataAPI.Hash(input, key);
        }

        public static void CopyToClipboard(string text)
        {
            GUIUtility.systemCopyBuffer = text;
        }

        /// <summary>
        /// The public fields and properties of a request model as query parameters; null values are
        /// left out.
        /// </summary>
        public static Dictionary<string, string> GetProperties(this object model)
        {
            var result = new Dictionary<string, string>();
            foreach (var field in model.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Add(result, field.Name, field.GetValue(model));
            }
            foreach (var property in model.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.GetIndexParameters().Length == 0)
                {
                    Add(result, property.Name, property.GetValue(model));
                }
            }
            return result;
        }

        private static void Add(Dictionary<string, string> result, string name, object value)
        {
            if (value != null)
            {
                result[name] = Convert.ToString(value is Enum ? Convert.ToInt32(value) : value, CultureInfo.InvariantCulture);
            }
        }
    }
}
