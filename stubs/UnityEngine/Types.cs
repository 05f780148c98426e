// Stand-in for the Unity engine: value types, time, input, application, logging, PlayerPrefs and
// the inspector attributes the scripts use.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    /// <summary>Holds a rotation as its Euler angles, which is all the scripts set and read.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color operator +(Color x, Color y) { return new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a); }
        public static Color operator -(Color x, Color y) { return new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a); }
    }

    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        public bool Intersects(Bounds o)
        {
            return Math.Abs(center.x - o.center.x) * 2 <= size.x + o.size.x
                && Math.Abs(center.y - o.center.y) * 2 <= size.y + o.size.y
                && Math.Abs(center.z - o.center.z) * 2 <= size.z + o.size.z;
        }
    }

    public static class Mathf
    {
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }

        public static float Lerp(float a, float b, float t) { t = Math.Clamp(t, 0f, 1f); return a + (b - a) * t; }
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>A frame is 0.02 s of game time, scaled.</summary>
        public static float deltaTime { get { return EngineHost.FrameSeconds * timeScale; } }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public enum KeyCode { None = 0, Escape = 27 }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return EngineHost.keys.Contains(key); }

        /// <summary>
        /// This is the same test as GetKey, so a key passed to PressKey on consecutive frames reads
        /// as newly pressed each time; Unity's GetKeyDown is true only in the frame the key goes
        /// down.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return EngineHost.keys.Contains(key); }
    }

    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }

        /// <summary>
        /// Always 0 here, whatever index LoadLevel was given; Unity reports the index of the level
        /// last loaded.
        /// </summary>
        public static int loadedLevel { get { return 0; } }

        /// <summary>The scene has one level: it is rebuilt at the end of the frame.</summary>
        public static void LoadLevel(int index) { EngineHost.RequestLoad(); }

        public static void OpenURL(string url) { EngineHost.OpenedUrls.Add(url); }

        public static void Quit() { EngineHost.QuitRequested = true; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    /// <summary>In memory; read from and written to the file the host names.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        internal static void Load()
        {
            ints.Clear();
            if (EngineHost.PrefsPath == null || !File.Exists(EngineHost.PrefsPath)) return;
            foreach (string[] kv in File.ReadAllLines(EngineHost.PrefsPath).Select(l => l.Split('=')).Where(kv => kv.Length == 2))
                ints[kv[0]] = int.Parse(kv[1]);
        }

        public static int GetInt(string key, int defaultValue = 0) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }

        public static void SetInt(string key, int value) { ints[key] = value; }

        public static void DeleteAll() { ints.Clear(); }

        public static void Save()
        {
            // Nothing is written except by Save; Unity also writes PlayerPrefs to disk when the
            // application quits, and Quit here only sets a flag.
            if (EngineHost.PrefsPath != null) File.WriteAllLines(EngineHost.PrefsPath, ints.Select(kv => kv.Key + "=" + kv.Value));
        }
    }

    public static class WWW
    {
        public static string EscapeURL(string s) { return System.Net.WebUtility.UrlEncode(s); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
