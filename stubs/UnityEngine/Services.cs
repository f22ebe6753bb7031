// Stand-in for the Unity engine's static services: Time, Input, PlayerPrefs, Debug, Application and Social.
// PlayerPrefs keeps values in memory and Save writes them to the file that PLAYERPREFS_PATH names
// (playerprefs.txt in the working folder when it is not set), read back at first use.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Host.FrameTime; } }
        public static float time { get { return (float)Host.Now; } }
    }

    public enum KeyCode { None, Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; } = new Vector3(Camera.pixelWidth / 2, Camera.pixelHeight / 2);

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_PATH") ?? "playerprefs.txt"; }
        }

        internal static Dictionary<string, object> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        string[] parts = line.Split('\t');
                        values[parts[0]] = parts[1] == "int" ? int.Parse(parts[2]) : parts[2];
                    }
                return values;
            }
        }

        /// <summary>Drops what is in memory, as a new run of the program would; the next use reads the file.</summary>
        internal static void Forget() { values = null; }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value) { Values[key] = value; }

        public static void SetString(string key, string value) { Values[key] = value; }

        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, object> pair in Values)
                lines.Add(pair.Key + "\t" + (pair.Value is int ? "int" : "string") + "\t" + pair.Value);
            File.WriteAllLines(FilePath, lines);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>The stand-in plays the editor's part.</summary>
        public static bool isEditor { get { return true; } }
    }

    public static class Social
    {
        public static ISocialPlatform Active { get; set; }
    }
}
