// Stand-in for the Unity engine's value types and services that the game's scripts call: vectors,
// colours, textures, camera, screen, contacts, audio, PlayerPrefs (kept in a text file),
// Application (its URLs are printed, as the device's browser would open them), Time, Mathf,
// Random, Debug (printed) and the yield and attribute types.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1})", x, y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public static readonly Vector3 one = new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static readonly Quaternion identity = new Quaternion { w = 1 };
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static readonly Color white = new Color(1, 1, 1, 1);
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
    }

    /// <summary>A named blank: there is no art here.</summary>
    public class Texture : Object
    {
        public Texture(string name) { this.name = name; }
    }

    public class Camera : Component
    {
        public float fieldOfView = 60;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        /// <summary>
        /// Returns the first Camera object found, with no tag or enabled check; Unity's Camera.main
        /// returns the first enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }
    }

    public static class Screen
    {
        /// <summary>
        /// Plain writable fields, so the host and the tests can set the size; in Unity,
        /// Screen.width and Screen.height are read-only and report the actual window.
        /// </summary>
        public static int width = 1920, height = 1080;
    }

    public class Collider : Component { }

    public class Collision
    {
        public Transform transform;
    }

    /// <summary>Nothing is heard here.</summary>
    public class AudioSource : Component
    {
        /// <summary>
        /// Does nothing in this stub; Unity's Play starts playing the source's clip.
        /// </summary>
        public void Play() { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>Saved values, written to a file after every change.</summary>
    public static class PlayerPrefs
    {
        static string mFile = "playerprefs.txt";
        static Dictionary<string, string> values;

        /// <summary>Where the values are kept; the host or a test may name another file.</summary>
        public static string file
        {
            get { return mFile; }
            set { mFile = value; values = null; }
        }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null) return values;
                values = new Dictionary<string, string>();
                if (File.Exists(mFile))
                    foreach (string line in File.ReadAllLines(mFile))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                return values;
            }
        }

        /// <summary>
        /// Rewrites the whole file on every change, so values persist without a save call; Unity
        /// keeps changes in memory until PlayerPrefs.Save is called or the application quits.
        /// </summary>
        static void Set(string key, string value)
        {
            Values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
            File.WriteAllLines(mFile, lines);
        }

        public static int GetInt(string key, int defaultValue) { string v; return Values.TryGetValue(key, out v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
        public static float GetFloat(string key, float defaultValue) { string v; return Values.TryGetValue(key, out v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
        public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
        public static string GetString(string key, string defaultValue) { string v; return Values.TryGetValue(key, out v) ? v : defaultValue; }
        public static void SetString(string key, string value) { Set(key, value); }

        public static void DeleteAll()
        {
            Values.Clear();
            File.WriteAllText(mFile, "");
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    /// <summary>The device: the host sets the platform and the network.</summary>
    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string version = "1.0";
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url) { Console.WriteLine("Open URL: " + url); }
    }

    public static class Time
    {
        public static float time, deltaTime;
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static float Floor(float f) { return (float)Math.Floor(f); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AsyncOperation
    {
        public bool isDone;
    }

    public class RectTransform : Component
    {
        public Vector2 anchoredPosition;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped here; Unity shows it above the field in the Inspector.
        /// </summary>
        public HeaderAttribute(string header) { }
    }
}
