// Stand-in for Unity's time, input, screen, prefs, level loading, immediate GUI and sign-in (not
// the real engine). The host sets the input; Social is a sign-in stand-in that is never signed in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, levelStart;
        static float scale = 1;
        public static float time { get { return (float)now; } }
        public static float deltaTime { get; internal set; }
        public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
        public static float timeScale
        {
            get { return scale; }
            set
            {
                if (scale != value) Engine.Log("time scale " + value);
                scale = value;
            }
        }
    }

    public enum KeyCode { None, Space, Return, Escape, Mouse0, Mouse1 }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>What the host pressed or tapped goes down for one frame.</summary>
    public static class Input
    {
        static HashSet<string> down = new HashSet<string>();
        static List<Touch> touches = new List<Touch>();

        /// <summary>A KeyCode name, a mouse button (Mouse0, Mouse1) or a named pad button.</summary>
        public static void Press(string name) { down.Add(name); }
        public static void Tap(float x, float y) { touches.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began }); }
        internal static void Clear() { down.Clear(); touches.Clear(); }
        internal static IEnumerable<Touch> Began { get { return touches.Where(t => t.phase == TouchPhase.Began); } }

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key.ToString()); }
        public static bool GetButtonDown(string button) { return down.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return down.Contains("Mouse" + button); }
        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Screen
    {
        public static int width = 854, height = 480;
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        internal static SortedDictionary<string, object> prefs = new SortedDictionary<string, object>();
        public static IEnumerable<KeyValuePair<string, object>> All { get { return prefs; } }
        public static int GetInt(string key) { object v; return prefs.TryGetValue(key, out v) && v is int ? (int)v : 0; }
        public static float GetFloat(string key) { object v; return prefs.TryGetValue(key, out v) && v is float ? (float)v : 0f; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void Save() { }
    }

    public static class Application
    {
        /// <summary>Takes effect at the end of the frame, as in the engine.</summary>
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }
        public static float GetStreamProgressForLevel(int levelIndex) { return 1f; }
    }

    public class LocalUser
    {
        public bool authenticated { get { return false; } }
    }

    /// <summary>Sign-in stand-in: the local user is never signed in.</summary>
    public static class Social
    {
        public static LocalUser localUser = new LocalUser();
    }

    public class GUIStyle
    {
        public static GUIStyle none = new GUIStyle();
    }

    public static class GUI
    {
        /// <summary>True when a tap begins inside the rect; GUI rects count y from the top of the screen.</summary>
        public static bool Button(Rect position, string text, GUIStyle style)
        {
            return Input.Began.Any(t => position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
        }
    }
}
