// Stand-in for Unity 4's player services: Application, Time, Screen, Input, Debug, PlayerPrefs, Ping, GUI and the
// Android bridge (AndroidJavaObject/AndroidJavaClass, inert as on a desktop player).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;

namespace UnityEngine
{
    public static class Application
    {
        static RuntimePlatform s_Platform = RuntimePlatform.WindowsEditor;
        internal static string s_LoadedLevelName = "";

        // Settable (stand-in only): WindowsEditor by default, as when the game is played in the editor.
        public static RuntimePlatform platform
        {
            get { return s_Platform; }
            set { s_Platform = value; }
        }

        public static bool isEditor
        {
            get { return s_Platform == RuntimePlatform.WindowsEditor || s_Platform == RuntimePlatform.OSXEditor; }
        }

        public static bool isWebPlayer
        {
            get { return s_Platform == RuntimePlatform.WindowsWebPlayer || s_Platform == RuntimePlatform.OSXWebPlayer; }
        }

        // The Assets folder, with '/' separators.
        public static string dataPath
        {
            get { return Simulation.AssetsRoot == null ? "" : Simulation.AssetsRoot.Replace('\\', '/').TrimEnd('/'); }
        }

        // $UNITY_PERSISTENT_DATA_PATH, else <local application data>/UnityStandIn/Game; created on first use.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    string root = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                    if (string.IsNullOrEmpty(root)) root = Path.GetTempPath();
                    path = Path.Combine(root, "UnityStandIn", "Game");
                }
                path = Path.GetFullPath(path);
                Directory.CreateDirectory(path);
                return path.Replace('\\', '/').TrimEnd('/');
            }
        }

        public static string loadedLevelName { get { return s_LoadedLevelName; } }

        public static int streamedBytes { get { return 0; } }

        /// <summary>
        /// Reads 0 until it is set, whereas Unity's default is -1.
        /// </summary>
        public static int targetFrameRate { get; set; }

        /// <summary>
        /// Always local-area reachability whatever the real network state, whereas Unity reports
        /// the device's actual reachability.
        /// </summary>
        public static NetworkReachability internetReachability
        {
            get { return NetworkReachability.ReachableViaLocalAreaNetwork; }
        }

        // Applied at the end of the frame: every root not kept is destroyed, then Assets/Scenes/<name>.layout is built;
        // the operation is done once that has happened.
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            AsyncOperation op = new AsyncOperation();
            Engine.RequestLoad(levelName, op);
            return op;
        }

        /// <summary>
        /// Nothing is opened: the URL only goes to Simulation.Write with an [openurl] prefix,
        /// whereas Unity hands it to the system to open.
        /// </summary>
        public static void OpenURL(string url) { Simulation.Write("[openurl] " + url); }

        public static void Quit()
        {
            // Unity ignores Quit in the editor, but here it runs even for the default
            // WindowsEditor platform: the first call sets QuitRequested and sends
            // OnApplicationQuit, and later calls return at once.
            if (Simulation.QuitRequested) return;
            Simulation.QuitRequested = true;
            Engine.CallAll("OnApplicationQuit");
        }
    }

    public static class Time
    {
        public static float time { get { return (float)Engine.s_Time; } }
        public static float deltaTime { get { return Engine.s_DeltaTime; } }
        // The simulated clock too, so runs are repeatable.
        public static float realtimeSinceStartup { get { return (float)Engine.s_Time; } }
    }

    /// <summary>
    /// The size is fixed at 1136 by 768, whereas Unity reports the real screen or window
    /// resolution.
    /// </summary>
    public static class Screen
    {
        public static int width { get { return 1136; } }
        public static int height { get { return 768; } }
    }

    // Fed by Simulation.PressKey and Simulation.Swipe.
    public static class Input
    {
        static readonly List<KeyCode> s_KeyQueue = new List<KeyCode>();
        static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Up = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> s_Held = new HashSet<KeyCode>();
        static readonly List<KeyCode> s_PressedLastFrame = new List<KeyCode>();

        static readonly Queue<Vector2[]> s_Swipes = new Queue<Vector2[]>();
        static Vector2[] s_Swipe;            // from, to
        static int s_SwipeStep;
        static Touch[] s_Touches = new Touch[0];
        static Vector3 s_MousePosition = Vector3.zero;

        const int SwipeMoves = 3;            // Began, 3 x Moved, Ended: five frames per swipe

        internal static void QueueKey(KeyCode key) { s_KeyQueue.Add(key); }

        internal static void QueueSwipe(Vector2 from, Vector2 to) { s_Swipes.Enqueue(new[] { from, to }); }

        internal static void Reset()
        {
            s_KeyQueue.Clear();
            s_Down.Clear();
            s_Up.Clear();
            s_Held.Clear();
            s_PressedLastFrame.Clear();
            s_Swipes.Clear();
            s_Swipe = null;
            s_SwipeStep = 0;
            s_Touches = new Touch[0];
            s_MousePosition = Vector3.zero;
        }

        internal static void BeginFrame()
        {
            // A key pressed is down (and held) for one frame and comes up in the next.
            s_Down.Clear();
            s_Up.Clear();
            s_Held.Clear();
            foreach (KeyCode k in s_PressedLastFrame) s_Up.Add(k);
            s_PressedLastFrame.Clear();
            List<KeyCode> later = new List<KeyCode>();
            foreach (KeyCode k in s_KeyQueue)
            {
                if (s_Down.Contains(k) || s_Up.Contains(k)) { later.Add(k); continue; }
                s_Down.Add(k);
                s_Held.Add(k);
                s_PressedLastFrame.Add(k);
            }
            s_KeyQueue.Clear();
            s_KeyQueue.AddRange(later);

            if (s_Swipe == null && s_Swipes.Count > 0)
            {
                s_Swipe = s_Swipes.Dequeue();
                s_SwipeStep = 0;
            }
            if (s_Swipe == null)
            {
                s_Touches = new Touch[0];
                return;
            }
            Vector2 from = s_Swipe[0], to = s_Swipe[1];
            Touch touch = new Touch();
            touch.fingerId = 0;
            if (s_SwipeStep == 0)
            {
                touch.phase = TouchPhase.Began;
                touch.position = from;
            }
            else
            {
                touch.phase = s_SwipeStep > SwipeMoves ? TouchPhase.Ended : TouchPhase.Moved;
                touch.position = s_SwipeStep > SwipeMoves ? to : from + (to - from) * ((float)s_SwipeStep / SwipeMoves);
            }
            s_MousePosition = new Vector3(touch.position.x, touch.position.y, 0f);
            s_Touches = new[] { touch };
            if (s_SwipeStep > SwipeMoves) s_Swipe = null;
            else s_SwipeStep++;
        }

        public static bool GetKey(KeyCode key) { return s_Held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return s_Up.Contains(key); }

        // Every key reads as released for the rest of this frame.
        public static void ResetInputAxes()
        {
            s_Down.Clear();
            s_Up.Clear();
            s_Held.Clear();
        }

        public static Touch[] touches { get { return (Touch[])s_Touches.Clone(); } }
        public static int touchCount { get { return s_Touches.Length; } }
        public static Vector3 mousePosition { get { return s_MousePosition; } }
        // A desktop player has no accelerometer.
        public static Vector3 acceleration { get { return Vector3.zero; } }
    }

    public static class Debug
    {
        static string Text(object message) { return message == null ? "Null" : message.ToString(); }

        public static void Log(object message) { Simulation.Write("[log] " + Text(message)); }
        public static void LogWarning(object message) { Simulation.Write("[warning] " + Text(message)); }
        public static void LogError(object message) { Simulation.Write("[error] " + Text(message)); }
    }

    // Kept in <persistentDataPath>/PlayerPrefs.txt, written on every Set and on Save.
    public static class PlayerPrefs
    {
        static Dictionary<string, object> s_Values;
        static string s_File;

        internal static void Reload() { s_Values = null; }

        static Dictionary<string, object> Values()
        {
            if (s_Values != null) return s_Values;
            s_Values = new Dictionary<string, object>();
            s_File = Application.persistentDataPath + "/PlayerPrefs.txt";
            if (!File.Exists(s_File)) return s_Values;
            foreach (string line in File.ReadAllLines(s_File, Encoding.UTF8))
            {
                string[] parts = line.Split('\t');
                if (parts.Length != 3) continue;
                string key = Unescape(parts[1]);
                if (parts[0] == "i") s_Values[key] = int.Parse(parts[2], CultureInfo.InvariantCulture);
                else if (parts[0] == "f") s_Values[key] = float.Parse(parts[2], CultureInfo.InvariantCulture);
            }
            return s_Values;
        }

        static void Write()
        {
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in Values())
            {
                if (pair.Value is int i) sb.Append("i\t").Append(Escape(pair.Key)).Append('\t').Append(i.ToString(CultureInfo.InvariantCulture)).Append('\n');
                else if (pair.Value is float f) sb.Append("f\t").Append(Escape(pair.Key)).Append('\t').Append(f.ToString("R", CultureInfo.InvariantCulture)).Append('\n');
            }
            File.WriteAllText(s_File, sb.ToString(), new UTF8Encoding(false));
        }

        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

        static string Unescape(string s)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
                char c = s[++i];
                sb.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return sb.ToString();
        }

        public static bool HasKey(string key) { return Values().ContainsKey(key); }

        // A key of another type reads as the default, as in Unity.
        public static int GetInt(string key)
        {
            object v;
            return Values().TryGetValue(key, out v) && v is int i ? i : 0;
        }

        public static float GetFloat(string key)
        {
            object v;
            return Values().TryGetValue(key, out v) && v is float f ? f : 0f;
        }

        public static void SetInt(string key, int value) { Values()[key] = value; Write(); }

        public static void SetFloat(string key, float value) { Values()[key] = value; Write(); }

        public static void Save() { Values(); Write(); }
    }

    // Sends nothing: a loopback address answers at once, any other address never answers.
    public sealed class Ping
    {
        readonly bool m_Loopback;

        public Ping(string address)
        {
            IPAddress ip;
            m_Loopback = address == "localhost" || (IPAddress.TryParse(address, out ip) && IPAddress.IsLoopback(ip));
        }

        public bool isDone { get { return m_Loopback; } }
    }

    // Immediate-mode GUI draws nothing here (OnGUI is never called); controls return their input unchanged.
    public static class GUI
    {
        public static bool Button(Rect position, string text) { return false; }
        public static string TextArea(Rect position, string text, int maxLength) { return text; }
        public static string TextField(Rect position, string text) { return text; }
    }

    // No Java VM on a desktop player: calls do nothing and return default values.
    public class AndroidJavaObject
    {
        internal AndroidJavaObject() { }

        public FieldType GetStatic<FieldType>(string fieldName) { return default(FieldType); }
        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) { return default(ReturnType); }
        public void CallStatic(string methodName, params object[] args) { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
