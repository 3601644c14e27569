// Stand-in for the platform sign-in SDK `muse` (its C# binding: sign-in dialog, session key,
// platform menubar, platform events), compiled into the game assembly as a Plugin.
// Nothing here signs anybody in by itself: doLogin opens the platform's sign-in dialog (SignInDialog)
// and waits until the user answers it there, which calls the stand-in-only members AnswerLogin /
// FailLogin / CancelLogin (a host or test may call them as well).
// The other stand-in-only members (PascalCase) let the host or a test play the platform's part:
// RequestSessionKeyUpdate (also pressed on the platform's Menubar), and the menubar state.
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

namespace muse
{
    public enum SimpleResult
    {
        SUCCESS,
        ERROR,
    }

    public enum CancelableResult
    {
        SUCCESS,
        ERROR,
        CANCELED,
    }

    public class Muse
    {
        public delegate void CancelableResultCallback(CancelableResult status, string error);
        public delegate void SimpleResultCallback(SimpleResult status, string error);
        public delegate void runnable();
        public delegate void LogoutListener();
        public delegate void CallbackListener(string name, string param);
        public delegate void GetAwardListener();
        public delegate void UpdateSessionKeyCallback(string key);
        public delegate void SessionKeyUpdator(UpdateSessionKeyCallback callback);

        // Field widths of the session key: LoginMgr.WebLoginCodeToMACode reads a 2-character
        // domain code, then 32 hex pairs, the first 17 bytes the account, the last 15 the password.
        const int ACCOUNT_BYTES = 17;
        const int PASSWORD_BYTES = 15;
        // The platform's own domain code ("01", read as WebDomainType.GAMETOWER).
        const string DOMAIN_CODE = "01";

        // The menubar's prefab (Resources).
        const string MENUBAR = "Muse/Menubar";

        // The sign-in dialog's prefab (Resources), and the dialog open now.
        const string SIGN_IN_DIALOG = "Muse/SignIn";
        static GameObject m_Dialog;

        static string m_sSessionKey;
        static string m_sLoginExtraInfo;
        static CancelableResultCallback m_PendingLogin;
        static LogoutListener m_LogoutListener;
        static SessionKeyUpdator m_SessionKeyUpdator;

        static readonly object m_QueueLock = new object();
        static readonly Queue<KeyValuePair<int, runnable>> m_Queue = new Queue<KeyValuePair<int, runnable>>();
        static MainThreadRunner m_Runner;

        // ---- SDK API (called by the game) ----

        public static void initialize()
        {
        }

        /// <summary>Puts up the platform's menubar (Menubar, the prefab Resources "Muse/Menubar").</summary>
        public static void attachMenubar()
        {
            MenubarVisible = true;
            GameObject bar = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(MENUBAR));
            bar.name = "MuseMenubar";
            UnityEngine.Object.DontDestroyOnLoad(bar);
        }

        public static void showMenubar()
        {
            MenubarVisible = true;
        }

        public static void hideMenubar()
        {
            MenubarVisible = false;
        }

        /// <summary>Opens the platform sign-in dialog; cb is called when the user answers it.</summary>
        public static void doLogin(CancelableResultCallback cb)
        {
            m_PendingLogin = cb;
            Debug.Log("muse: sign-in requested");
            if (m_Dialog != null)
                UnityEngine.Object.Destroy(m_Dialog);
            m_Dialog = (GameObject)UnityEngine.Object.Instantiate(Resources.Load(SIGN_IN_DIALOG));
            m_Dialog.name = "MuseSignIn";
        }

        public static string getSessionKey()
        {
            return m_sSessionKey;
        }

        public static string getLoginExtraInfo()
        {
            return m_sLoginExtraInfo;
        }

        /// <summary>Ends the platform session, answers cb, then tells the logout listener.</summary>
        public static void doLogout(SimpleResultCallback cb)
        {
            m_sSessionKey = null;
            m_sLoginExtraInfo = null;
            if (cb != null)
                cb(SimpleResult.SUCCESS, null);
            if (m_LogoutListener != null)
                m_LogoutListener();
        }

        /// <summary>Leaves the game for the platform's lobby; here only noted in the log.</summary>
        public static void backToLobby()
        {
            Debug.Log("muse: back to the platform lobby");
        }

        /// <summary>Queues r; it runs in the next engine frame.</summary>
        public static void runOnMainThread(runnable r)
        {
            lock (m_QueueLock)
            {
                m_Queue.Enqueue(new KeyValuePair<int, runnable>(Simulation.FrameCount, r));
            }
            if (m_Runner == null)
            {
                GameObject obj = new GameObject("muse.MainThread");
                UnityEngine.Object.DontDestroyOnLoad(obj);
                m_Runner = obj.AddComponent<MainThreadRunner>();
            }
        }

        public static void setOnLogoutListener(LogoutListener l)
        {
            m_LogoutListener = l;
        }

        /// <summary>The platform here sends no events, so the listener is not kept.</summary>
        public static void setOnCallbackListener(CallbackListener l)
        {
        }

        /// <summary>The platform here reports no purchases, so the listener is not kept.</summary>
        public static void setOnGetAwardListener(GetAwardListener l)
        {
        }

        public static void setSessionKeyUpdator(SessionKeyUpdator u)
        {
            m_SessionKeyUpdator = u;
        }

        // ---- stand-in only (the host or a test plays the platform) ----

        public static bool MenubarVisible { get; private set; }

        /// <summary>
        /// Signs in account/password on the platform's one server group: sets the session key
        /// (domain code + the account and password as 17 + 15 NUL-padded bytes in upper-case hex)
        /// and the extra info {"sn":"1"}, then answers the pending doLogin with SUCCESS.
        /// False when no doLogin is pending.
        /// </summary>
        public static bool AnswerLogin(string account, string password)
        {
            string sKey = DOMAIN_CODE + ToHex(account, ACCOUNT_BYTES) + ToHex(password, PASSWORD_BYTES);
            CancelableResultCallback cb = TakePendingLogin();
            if (cb == null)
                return false;
            m_sSessionKey = sKey;
            m_sLoginExtraInfo = "{\"sn\":\"1\"}";
            cb(CancelableResult.SUCCESS, null);
            return true;
        }

        /// <summary>Answers the pending doLogin with ERROR and this message. False when none is pending.</summary>
        public static bool FailLogin(string error)
        {
            CancelableResultCallback cb = TakePendingLogin();
            if (cb == null)
                return false;
            cb(CancelableResult.ERROR, error);
            return true;
        }

        /// <summary>Answers the pending doLogin with CANCELED. False when none is pending.</summary>
        public static bool CancelLogin()
        {
            CancelableResultCallback cb = TakePendingLogin();
            if (cb == null)
                return false;
            cb(CancelableResult.CANCELED, null);
            return true;
        }

        /// <summary>
        /// The platform asks for a fresh session key: calls the updator with a callback that stores
        /// the key it is given as the session key. False when no updator is set.
        /// </summary>
        public static bool RequestSessionKeyUpdate()
        {
            if (m_SessionKeyUpdator == null)
                return false;
            m_SessionKeyUpdator(delegate(string key) { m_sSessionKey = key; });
            return true;
        }

        // ---- internals ----

        static CancelableResultCallback TakePendingLogin()
        {
            CancelableResultCallback cb = m_PendingLogin;
            m_PendingLogin = null;
            return cb;
        }

        // Each character is one byte (the decoder turns each hex pair back into one char); the sign-in
        // dialog lets through no text longer than width.
        static string ToHex(string s, int width)
        {
            StringBuilder sb = new StringBuilder(width * 2);
            for (int i = 0; i < width; ++i)
            {
                int c = i < s.Length ? s[i] : 0;
                if (c > 0xFF)
                    throw new ArgumentException("character outside one byte in: " + s);
                sb.Append(c.ToString("X2"));
            }
            return sb.ToString();
        }

        // Runs, in order, every call queued in an earlier frame.
        internal static void RunQueued()
        {
            int iFrame = Simulation.FrameCount;
            while (true)
            {
                runnable r;
                lock (m_QueueLock)
                {
                    if (m_Queue.Count == 0 || m_Queue.Peek().Key >= iFrame)
                        return;
                    r = m_Queue.Dequeue().Value;
                }
                if (r != null)
                    r();
            }
        }

        // The runner is gone (Simulation.Reset destroys every object): the calls queued for that
        // world are dropped with it.
        internal static void RunnerDestroyed(MainThreadRunner runner)
        {
            if (!ReferenceEquals(m_Runner, runner))
                return;
            m_Runner = null;
            lock (m_QueueLock)
            {
                m_Queue.Clear();
            }
        }
    }

    // Drives Muse.runOnMainThread from the engine's frames; created on first use, kept across
    // scene loads.
    internal class MainThreadRunner : MonoBehaviour
    {
        void Update()
        {
            Muse.RunQueued();
        }

        void OnDestroy()
        {
            Muse.RunnerDestroyed(this);
        }
    }
}
