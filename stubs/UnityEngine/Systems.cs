// Stand-in for the game engine's services: Time, Screen, Input (set by the host), PlayerPrefs (in
// memory, loaded and saved to a file by the host), Debug (to standard error), Application, and the
// yield instructions.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 by 480 in this stub; Unity reports the real screen or window size.
        /// </summary>
        public static int width { get { return 800; } }
        public static int height { get { return 480; } }
    }

    public enum KeyCode { Escape }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static bool held, wasHeld, escape;
        public static Vector3 mousePosition { get; set; }
        public static Vector3 acceleration { get; set; }
        /// <summary>
        /// Always empty here, so no touch is ever reported; Unity lists the current frame's
        /// touches.
        /// </summary>
        public static Touch[] touches { get { return new Touch[0]; } }

        public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && held && !wasHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !held && wasHeld; }
        /// <summary>
        /// The key argument is ignored and the pending escape press answers for any key; Unity
        /// checks the given key.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) { return escape; }

        // Host side.
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void SetMouse(bool pressed) { held = pressed; }
        public static void PressEscape() { escape = true; }
        internal static void EndFrame() { wasHeld = held; escape = false; }
        internal static void Reset() { axes.Clear(); held = wasHeld = escape = false; mousePosition = Vector3.zero; }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void SetInt(string key, int value) { values[key] = value.ToString(); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            string v; int i;
            // A value saved with SetString still reads as an int when it parses, while Unity
            // returns the default for a key stored as another type.
            return values.TryGetValue(key, out v) && int.TryParse(v, out i) ? i : defaultValue;
        }
        public static void SetString(string key, string value) { values[key] = value; }
        public static string GetString(string key) { string v; return values.TryGetValue(key, out v) ? v : ""; }
        public static void DeleteAll() { values.Clear(); }

        // Host side: one "key<TAB>value" a line.
        public static void Load(string path)
        {
            values.Clear();
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }
        public static void Save(string path)
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> kv in values) lines.Add(kv.Key + "\t" + kv.Value);
            File.WriteAllLines(path, lines);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoad(name); }
        public static void Quit() { Debug.Log("Application.Quit"); Engine.quit = true; }
        public static void OpenURL(string url) { Console.WriteLine("open " + url); }
    }

    public class YieldInstruction { }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get { return isDone ? 1 : 0; } }
    }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
