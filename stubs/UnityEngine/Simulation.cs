// Stand-in only (not Unity API): the host's handle on the engine stand-in. It starts scenes, runs frames on a
// simulated clock, feeds input and passes on the log.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Simulation
    {
        static string s_AssetsRoot;

        // The folder with Resources/, Scenes/, AssetBundle/. Default: the first "Assets" folder found walking up from
        // the current directory, then from AppContext.BaseDirectory.
        public static string AssetsRoot
        {
            get
            {
                if (s_AssetsRoot == null) s_AssetsRoot = FindAssets(Directory.GetCurrentDirectory()) ?? FindAssets(AppContext.BaseDirectory);
                return s_AssetsRoot;
            }
            set { s_AssetsRoot = value == null ? null : Path.GetFullPath(value); }
        }

        static string FindAssets(string start)
        {
            for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
            {
                string candidate = Path.Combine(d.FullName, "Assets");
                if (Directory.Exists(candidate)) return candidate;
            }
            return null;
        }

        // Simulated seconds per frame.
        public static float FrameStep = 1f / 30f;

        public static int FrameCount { get { return Engine.s_Frame; } }

        // Application.Quit() was called.
        public static bool QuitRequested { get; internal set; }

        // Destroys every object (kept ones too, with OnDisable/OnDestroy), sets time and frame count to 0, clears input,
        // UI commands, coroutines, pending loads and the Resources cache, and reloads PlayerPrefs.
        public static void Reset()
        {
            Engine.Reset();
            Input.Reset();
            UICommands.Clear();
            QuitRequested = false;
            Application.s_LoadedLevelName = "";
            Resources.ClearCache();
            PlayerPrefs.Reload();
        }

        // Reset(), then build Assets/Scenes/<scene>.layout, then run one frame.
        public static void Start(string scene)
        {
            Reset();
            Engine.LoadLevelNow(scene);
            Frame();
        }

        // One frame: time advances by FrameStep, input and sound advance, then Start (for scripts not started yet),
        // Update, coroutines, LateUpdate, and at the end the destroys and a requested level load.
        public static void Frame() { Engine.RunFrame(); }

        // Frames until that much simulated time has passed.
        public static void Run(float seconds)
        {
            int frames = (int)Math.Ceiling(seconds / FrameStep - 1e-4);
            for (int i = 0; i < frames; i++) Frame();
        }

        // Current root objects in creation order.
        public static IEnumerable<GameObject> Roots()
        {
            return Engine.s_Objects.Where(go => !go.m_Destroyed && go.m_Transform.m_Parent == null).ToList();
        }

        // Every Debug.Log*/exception line.
        public static event Action<string> Logged;

        internal static void Write(string line)
        {
            Action<string> handler = Logged;
            if (handler != null) handler(line);
        }

        internal static void LogException(Exception e)
        {
            string where = e.TargetSite != null && e.TargetSite.DeclaringType != null
                ? " (at " + e.TargetSite.DeclaringType.FullName + "." + e.TargetSite.Name + ")" : "";
            Write("[exception] " + (e.GetType().FullName + ": " + e.Message + where).Replace("\r", " ").Replace("\n", " "));
        }

        // Consumed by NGUI's UICamera.
        public static readonly Queue<UICommand> UICommands = new Queue<UICommand>();

        // GetKeyDown/GetKey in the next frame, GetKeyUp in the one after.
        public static void PressKey(KeyCode key) { Input.QueueKey(key); }

        // A touch (the mouse position follows it) over the next five frames: Began at from, Moved three times, Ended
        // at to (screen pixels, origin bottom left).
        public static void Swipe(Vector2 from, Vector2 to) { Input.QueueSwipe(from, to); }
    }

    // One typed UI command for UICamera (stand-in only).
    public class UICommand
    {
        public string Verb;               // "press", "release", "click", "drag", "type", "submit"
        public GameObject Target;         // resolved by the host (GameObject.Find of the PATH)
        public Vector2 Delta;             // drag
        public string Text;               // type
    }
}
