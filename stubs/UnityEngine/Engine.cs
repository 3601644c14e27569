// Stand-in for the Unity 4 player loop (not Unity API): the scene registry, the frame (Start, Update, coroutines,
// LateUpdate, end-of-frame destroys and level loads), message calls by name, Destroy and Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Runs the simulated player loop. Each RunFrame advances the fixed clock and the audio, then
    /// calls Start, Update, the waiting coroutines and LateUpdate on scripts that were live before
    /// the frame began, and ends with queued destroys, any pending level load and removal of
    /// destroyed entries from the registry lists. Scripts get Awake and OnEnable when their object
    /// becomes active in the scene. While s_Suspend is above zero they are held in s_PendingAwake,
    /// so a tree that is still being built wakes only once it is whole. Message methods are found
    /// by name through reflection and cached per type and name.
    /// </summary>
    internal static class Engine
    {
        internal static readonly List<GameObject> s_Objects = new List<GameObject>();        // scene objects, creation order
        internal static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>(); // scene scripts, creation order
        internal static readonly List<AudioSource> s_AudioSources = new List<AudioSource>();
        internal static readonly List<GameObject> s_DestroyQueue = new List<GameObject>();
        internal static readonly List<CoroutineRun> s_Coroutines = new List<CoroutineRun>();
        internal static readonly List<MonoBehaviour> s_PendingAwake = new List<MonoBehaviour>();
        internal static int s_Frame;
        internal static double s_Time;
        internal static float s_DeltaTime = 1f / 30f;
        internal static int s_Suspend;              // > 0 while a layout or a clone is built: Awake/OnEnable wait
        internal static bool s_InFrame;
        internal static GameObject s_PendingOwner;  // the object a component being constructed belongs to
        static string s_PendingLevel;
        static readonly List<AsyncOperation> s_PendingLevelOps = new List<AsyncOperation>();

        const BindingFlags Declared = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // ---- frame ----

        internal static void RunFrame()
        {
            if (s_InFrame) throw new InvalidOperationException("Simulation.Frame() was called from inside a frame");
            s_InFrame = true;
            try
            {
                s_Frame++;
                // Every frame is exactly Simulation.FrameStep long, so time and deltaTime follow a
                // fixed clock in this stub, unlike Unity, which measures the real time between
                // frames.
                s_DeltaTime = Simulation.FrameStep;
                s_Time += s_DeltaTime;
                Input.BeginFrame();
                foreach (AudioSource source in s_AudioSources.ToArray())
                    if (!source.m_Destroyed) source.Advance(s_DeltaTime);

                MonoBehaviour[] list = s_Behaviours.ToArray();
                foreach (MonoBehaviour b in list)
                {
                    if (Eligible(b) && !b.m_Started)
                    {
                        b.m_Started = true;
                        Call(b, "Start");
                    }
                }
                foreach (MonoBehaviour b in list)
                    if (Eligible(b) && b.m_Started) Call(b, "Update");
                RunCoroutines();
                foreach (MonoBehaviour b in list)
                    if (Eligible(b) && b.m_Started) Call(b, "LateUpdate");
                EndOfFrame();
            }
            finally
            {
                s_InFrame = false;
            }
        }

        // Live before this frame began: an object switched on during a frame gets no Update in that frame.
        static bool Eligible(MonoBehaviour b) { return !b.m_Destroyed && b.m_Live && b.m_LiveFrame < s_Frame; }

        static void EndOfFrame()
        {
            ProcessDestroyQueue();
            if (s_PendingLevel != null)
            {
                string level = s_PendingLevel;
                AsyncOperation[] ops = s_PendingLevelOps.ToArray();
                s_PendingLevel = null;
                s_PendingLevelOps.Clear();
                LoadLevelNow(level);
                foreach (AsyncOperation op in ops) op.Complete();
                ProcessDestroyQueue();
            }
            Compact();
        }

        static void ProcessDestroyQueue()
        {
            while (s_DestroyQueue.Count > 0)
            {
                GameObject[] batch = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                foreach (GameObject go in batch) DestroyNow(go);
            }
        }

        static void Compact()
        {
            s_Objects.RemoveAll(o => o.m_Destroyed);
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            s_AudioSources.RemoveAll(a => a.m_Destroyed);
        }

        internal static void Reset()
        {
            s_PendingLevel = null;
            s_PendingLevelOps.Clear();
            s_DestroyQueue.Clear();
            // OnDestroy handlers may create new objects (a singleton's Instance getter); those go in the next round.
            for (int round = 0; round < 3; round++)
            {
                bool any = false;
                foreach (GameObject go in s_Objects.ToArray())
                {
                    if (!go.m_Destroyed && go.m_Transform.m_Parent == null) { any = true; DestroyNow(go); }
                }
                if (!any) break;
            }
            foreach (GameObject go in s_Objects.ToArray()) MarkDestroyed(go);
            s_Objects.Clear();
            s_Behaviours.Clear();
            s_AudioSources.Clear();
            s_DestroyQueue.Clear();
            s_Coroutines.Clear();
            s_PendingAwake.Clear();
            s_PendingLevel = null;
            s_PendingLevelOps.Clear();
            s_Suspend = 0;
            s_Frame = 0;
            s_Time = 0;
            s_DeltaTime = Simulation.FrameStep;
        }

        // ---- levels ----

        internal static void RequestLoad(string level, AsyncOperation op)
        {
            s_PendingLevel = level;
            s_PendingLevelOps.Add(op);
        }

        internal static void LoadLevelNow(string level)
        {
            string root = Simulation.AssetsRoot;
            // Scenes are read from Assets/Scenes/<level>.layout in this stub, unlike Unity, which
            // loads scenes built into the player.
            string file = root == null ? null : Path.Combine(root, "Scenes", level + ".layout");
            if (file == null || !File.Exists(file))
            {
                Debug.LogError("Level '" + level + "' (" + (file ?? "no Assets folder") + ") couldn't be loaded");
                return;
            }
            foreach (GameObject go in s_Objects.ToArray())
            {
                if (!go.m_Destroyed && go.m_Transform.m_Parent == null && !go.m_Kept) DestroyNow(go);
            }
            Application.s_LoadedLevelName = level;
            Layout.BuildScene(file);
        }

        // ---- messages ----

        static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();

        // Methods of that name with at most one parameter, of any visibility, most derived class first.
        internal static MethodInfo[] FindMethods(Type type, string name)
        {
            var key = (type, name);
            MethodInfo[] found;
            if (s_Methods.TryGetValue(key, out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1) list.Add(m);
                }
            }
            found = list.ToArray();
            s_Methods[key] = found;
            return found;
        }

        // Calls the message method of that name, if the class has one.
        internal static void Call(MonoBehaviour b, string name, bool hasArg = false, object arg = null)
        {
            MethodInfo[] methods = FindMethods(b.GetType(), name);
            if (methods.Length == 0) return;
            MethodInfo chosen = null;
            object[] args = null;
            if (hasArg)
            {
                foreach (MethodInfo m in methods)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 1 && Accepts(ps[0].ParameterType, arg)) { chosen = m; args = new object[] { arg }; break; }
                }
            }
            if (chosen == null)
            {
                foreach (MethodInfo m in methods)
                {
                    if (m.GetParameters().Length == 0) { chosen = m; args = null; break; }
                }
            }
            if (chosen == null)
            {
                Debug.LogError("Failed to call function " + name + " of class " + b.GetType().Name + ": " +
                               (hasArg ? "the argument does not match its parameter" : "it requires a parameter"));
                return;
            }
            Invoke(b, chosen, args);
        }

        static bool Accepts(Type parameter, object arg)
        {
            return arg == null ? !parameter.IsValueType : parameter.IsInstanceOfType(arg);
        }

        static void Invoke(object target, MethodInfo method, object[] args)
        {
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Simulation.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Simulation.LogException(e);
            }
        }

        // Every script of an active object, enabled or not, as Unity's SendMessage; no receiver is no error.
        internal static void SendMessage(GameObject go, string name, object value, bool hasArg)
        {
            if (!Object.IsAlive(go) || !go.activeInHierarchy) return;
            // With Unity's default RequireReceiver option, a message that no script has logs an
            // error; this stub logs nothing.
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.m_Destroyed) Call(b, name, hasArg, value);
            }
        }

        // OnApplicationQuit goes to the scripts of every active object.
        internal static void CallAll(string name)
        {
            foreach (MonoBehaviour b in s_Behaviours.ToArray())
            {
                if (!b.m_Destroyed && b.m_Awoken && b.m_GameObject.activeInHierarchy) Call(b, name);
            }
        }

        // ---- activation ----

        internal static void ActiveChanged(GameObject go, bool wasActive)
        {
            if (!go.m_InScene || go.m_Destroyed) return;
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            if (now) Activate(go);
            else Deactivate(go);
        }

        static void Activate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || b.m_Destroyed) continue;
                if (!go.activeInHierarchy) return;
                if (s_Suspend > 0 && !b.m_Awoken) { s_PendingAwake.Add(b); continue; }
                AwakeAndEnable(b);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (child.m_GameObject.m_ActiveSelf && !child.m_Destroyed && go.activeInHierarchy) Activate(child.m_GameObject);
            }
        }

        static void Deactivate(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && b.m_Live) Disable(b, true);
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray())
            {
                if (child.m_GameObject.m_ActiveSelf) Deactivate(child.m_GameObject);
            }
        }

        static void AwakeAndEnable(MonoBehaviour b)
        {
            if (!b.m_Awoken)
            {
                b.m_Awoken = true;
                Call(b, "Awake");
            }
            if (b.m_Enabled && !b.m_Live && !b.m_Destroyed && b.m_GameObject.activeInHierarchy)
            {
                b.m_Live = true;
                b.m_LiveFrame = s_Frame;
                Call(b, "OnEnable");
            }
        }

        // Deactivating the object stops its coroutines; disabling the script alone does not.
        static void Disable(MonoBehaviour b, bool stopCoroutines)
        {
            b.m_Live = false;
            if (stopCoroutines) StopCoroutines(b, null);
            Call(b, "OnDisable");
        }

        internal static void SetEnabled(Behaviour behaviour, bool value)
        {
            if (behaviour.m_Enabled == value) return;
            behaviour.m_Enabled = value;
            MonoBehaviour b = behaviour as MonoBehaviour;
            if (b == null || b.m_Destroyed || !b.m_Awoken || b.m_GameObject == null || !b.m_GameObject.m_InScene) return;
            if (!b.m_GameObject.activeInHierarchy) return;
            if (value && !b.m_Live)
            {
                b.m_Live = true;
                b.m_LiveFrame = s_Frame;
                Call(b, "OnEnable");
            }
            else if (!value && b.m_Live)
            {
                Disable(b, false);
            }
        }

        internal static void BeginSuspend() { s_Suspend++; }

        // Awake and OnEnable for the scripts created while suspended, in creation order.
        internal static void EndSuspend()
        {
            if (--s_Suspend > 0) return;
            s_Suspend = 0;
            while (s_PendingAwake.Count > 0)
            {
                MonoBehaviour[] pending = s_PendingAwake.ToArray();
                s_PendingAwake.Clear();
                foreach (MonoBehaviour b in pending)
                {
                    if (!b.m_Destroyed && !b.m_Awoken && b.m_GameObject.m_InScene && b.m_GameObject.activeInHierarchy)
                        AwakeAndEnable(b);
                }
            }
        }

        // ---- components ----

        internal static Component AddComponent(GameObject go, Type type)
        {
            if (type == null) throw new ArgumentNullException("componentType");
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
            {
                Debug.LogError("AddComponent asking for invalid type " + type.FullName);
                return null;
            }
            if (type == typeof(Transform)) return go.m_Transform;
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (go.GetComponent(rc.m_Type) == null) AddComponent(go, rc.m_Type);
            }
            Component c = CreateComponent(go, type);
            MonoBehaviour b = c as MonoBehaviour;
            if (b != null && go.m_InScene && go.activeInHierarchy)
            {
                if (s_Suspend > 0) s_PendingAwake.Add(b);
                else AwakeAndEnable(b);
            }
            return c;
        }

        internal static Component CreateComponent(GameObject go, Type type)
        {
            GameObject saved = s_PendingOwner;
            s_PendingOwner = go;
            Component c;
            try
            {
                c = (Component)Activator.CreateInstance(type, true);
            }
            catch (TargetInvocationException e)
            {
                Simulation.LogException(e.InnerException ?? e);
                return null;
            }
            finally
            {
                s_PendingOwner = saved;
            }
            c.m_GameObject = go;
            go.m_Components.Add(c);
            if (go.m_InScene)
            {
                if (c is MonoBehaviour b) s_Behaviours.Add(b);
                if (c is AudioSource a) s_AudioSources.Add(a);
            }
            return c;
        }

        // The components of type T of the active objects from go down, in hierarchy order.
        internal static void CollectInChildren<T>(GameObject go, List<T> list) where T : Component
        {
            if (!go.activeInHierarchy) return;
            foreach (Component c in go.m_Components)
                if (!c.m_Destroyed && c is T t) list.Add(t);
            foreach (Transform child in go.m_Transform.m_Children)
                CollectInChildren(child.m_GameObject, list);
        }

        // ---- finding ----

        internal static GameObject Find(string name)
        {
            if (name == null) throw new ArgumentNullException("name");
            string[] parts = name.Split('/');
            string last = parts[parts.Length - 1];
            foreach (GameObject go in s_Objects)
            {
                if (go.m_Destroyed || go.m_Name != last || !go.activeInHierarchy) continue;
                Transform t = go.m_Transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0 && match; i--)
                {
                    t = t.m_Parent;
                    match = t != null && t.m_GameObject.m_Name == parts[i];
                }
                if (match) return go;
            }
            return null;
        }

        // ---- types by name ----

        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();

        // A UnityEngine type by simple name, or a type of any loaded assembly by full name (simple name for the
        // global namespace). The host loads the game assembly before the first layout.
        internal static Type ResolveType(string name)
        {
            Type t;
            if (s_Types.TryGetValue(name, out t)) return t;
            t = typeof(Object).Assembly.GetType("UnityEngine." + name, false);
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (t == null) t = a.GetType(name, false);
            }
            if (t != null) s_Types[name] = t;
            return t;
        }

        // ---- destroying ----

        // The game destroys whole objects only (it always passes a GameObject).
        internal static void Destroy(Object obj)
        {
            // Any other Object, a component included, is left as it is in this stub, unlike Unity,
            // which would destroy it.
            GameObject go = obj as GameObject;
            if (Object.IsAlive(go)) s_DestroyQueue.Add(go);
        }

        internal static void DestroyNow(GameObject go)
        {
            if (!Object.IsAlive(go)) return;
            if (go.m_InScene)
            {
                if (go.activeInHierarchy) Deactivate(go);
                CallOnDestroy(go);
            }
            if (go.m_Destroyed) return;
            Transform parent = go.m_Transform.m_Parent;
            if (parent != null) parent.m_Children.Remove(go.m_Transform);
            go.m_Transform.m_Parent = null;
            MarkDestroyed(go);
        }

        static void CallOnDestroy(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b != null && !b.m_Destroyed && b.m_Awoken) Call(b, "OnDestroy");
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) CallOnDestroy(child.m_GameObject);
        }

        static void MarkDestroyed(GameObject go)
        {
            go.m_Destroyed = true;
            foreach (Component c in go.m_Components)
            {
                c.m_Destroyed = true;
                if (c is MonoBehaviour b) { b.m_Live = false; StopCoroutines(b, null); }
            }
            foreach (Transform child in go.m_Transform.m_Children.ToArray()) MarkDestroyed(child.m_GameObject);
        }

        // ---- cloning ----

        // The game instantiates prefabs and other GameObjects only.
        internal static Object Instantiate(Object original, bool placed, Vector3 position, Quaternion rotation)
        {
            // A component passed in throws here as if it were null, unlike Unity, which clones the
            // component's whole object and returns the cloned component.
            GameObject source = original as GameObject;
            if (!Object.IsAlive(source)) throw new ArgumentException("The Object you want to instantiate is null.");
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<Component> sources = new List<Component>();
            GameObject root;
            BeginSuspend();
            try
            {
                root = CloneTree(source, null, map, sources);
                root.m_Name = source.m_Name + "(Clone)";
                Transform rt = root.m_Transform;
                rt.m_LocalPosition = placed ? position : source.m_Transform.position;
                rt.m_LocalRotation = placed ? rotation : source.m_Transform.rotation;
                rt.m_LocalScale = source.m_Transform.m_LocalScale;
                foreach (Component c in sources) CopySerialized(c, (Component)map[c], map);
            }
            finally
            {
                EndSuspend();
            }
            return root;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
        {
            GameObject go = new GameObject(source.m_Name, true);
            go.m_ActiveSelf = source.m_ActiveSelf;
            map[source] = go;
            Transform st = source.m_Transform, t = go.m_Transform;
            map[st] = t;
            t.m_LocalPosition = st.m_LocalPosition;
            t.m_LocalRotation = st.m_LocalRotation;
            t.m_LocalScale = st.m_LocalScale;
            if (parent != null)
            {
                t.m_Parent = parent;
                parent.m_Children.Add(t);
            }
            foreach (Component c in source.m_Components.ToArray())
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component clone = CreateComponent(go, c.GetType());
                if (clone == null) continue;
                map[c] = clone;
                sources.Add(c);
                if (clone is MonoBehaviour b) s_PendingAwake.Add(b);
            }
            foreach (Transform child in st.m_Children.ToArray())
            {
                if (!child.m_Destroyed) CloneTree(child.m_GameObject, t, map, sources);
            }
            return go;
        }

        // Unity's serialization: public fields and [SerializeField] ones of serializable types; references to objects
        // inside the cloned tree point at the clones. The engine's own components copy their whole state.
        static void CopySerialized(Component source, Component target, Dictionary<Object, Object> map)
        {
            if (source is Behaviour sb) ((Behaviour)target).m_Enabled = sb.m_Enabled;
            for (Type t = source.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (f.IsStatic || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (engineType)
                    {
                        f.SetValue(target, CopyValue(f.GetValue(source), map, 0, false));
                        continue;
                    }
                    if (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (!IsSerializable(f.FieldType)) continue;
                    f.SetValue(target, CopyValue(f.GetValue(source), map, 0, true));
                }
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map, int depth, bool deep)
        {
            if (value == null) return null;
            if (value is Object o)
            {
                Object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            if (!deep) return value;
            Type t = value.GetType();
            if (t.IsPrimitive || t.IsEnum || value is string || value is decimal || t.Assembly == typeof(Object).Assembly) return value;
            if (t.IsArray)
            {
                Array src = (Array)value;
                Array dst = Array.CreateInstance(t.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++) dst.SetValue(CopyValue(src.GetValue(i), map, depth + 1, true), i);
                return dst;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList src = (IList)value;
                IList dst = (IList)Activator.CreateInstance(t);
                foreach (object item in src) dst.Add(CopyValue(item, map, depth + 1, true));
                return dst;
            }
            if (depth > 7) return null;
            object copy;
            try { copy = Activator.CreateInstance(t, true); }
            catch { copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t); }
            for (Type bt = t; bt != null && bt != typeof(object) && bt != typeof(ValueType); bt = bt.BaseType)
            {
                foreach (FieldInfo f in bt.GetFields(Declared))
                {
                    if (f.IsStatic || f.IsLiteral || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || !IsSerializable(f.FieldType)) continue;
                    f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1, true));
                }
            }
            return copy;
        }

        static bool IsSerializable(Type t)
        {
            if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializableElement(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return IsSerializableElement(t.GetGenericArguments()[0]);
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(decimal)) return true;
            if (typeof(Object).IsAssignableFrom(t)) return true;
            if (typeof(Delegate).IsAssignableFrom(t)) return false;
            if (t.Assembly == typeof(Object).Assembly) return true;
            if (t.IsAbstract || t.IsInterface || t.IsGenericType || t.IsPointer || t == typeof(object)) return false;
            if (t.Namespace != null && t.Namespace.StartsWith("System")) return false;
            return t.IsDefined(typeof(SerializableAttribute), false);
        }

        static bool IsSerializableElement(Type t)
        {
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))) return false;
            return IsSerializable(t);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new ArgumentNullException("routine");
            if (owner.m_Destroyed || owner.m_GameObject == null || !owner.m_GameObject.m_InScene || !owner.m_GameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            CoroutineRun run = new CoroutineRun();
            run.Owner = owner;
            run.MethodName = methodName;
            run.Routine = routine;
            s_Coroutines.Add(run);
            Step(run);
            return new Coroutine();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, string methodName, object value, bool hasArg)
        {
            MethodInfo chosen = null;
            foreach (MethodInfo m in FindMethods(owner.GetType(), methodName))
            {
                if (!typeof(IEnumerator).IsAssignableFrom(m.ReturnType)) continue;
                int n = m.GetParameters().Length;
                if (n == 0 || (n == 1 && hasArg && Accepts(m.GetParameters()[0].ParameterType, value))) { chosen = m; break; }
            }
            if (chosen == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = chosen.GetParameters().Length == 1 ? new object[] { value } : null;
            IEnumerator routine;
            try
            {
                routine = (IEnumerator)chosen.Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                Simulation.LogException(e.InnerException ?? e);
                return null;
            }
            if (routine == null) return null;
            return StartCoroutine(owner, routine, methodName);
        }

        internal static void StopCoroutines(MonoBehaviour owner, string methodName)
        {
            foreach (CoroutineRun run in s_Coroutines)
            {
                if (ReferenceEquals(run.Owner, owner) && (methodName == null || run.MethodName == methodName)) run.Finished = true;
            }
        }

        // Runs the routine to its next yield (null, WaitForSeconds, AsyncOperation or WWW) or its end.
        static void Step(CoroutineRun run)
        {
            bool moved;
            try
            {
                moved = run.Routine.MoveNext();
            }
            catch (Exception e)
            {
                Simulation.LogException(e);
                run.Finished = true;
                return;
            }
            if (run.Finished) return;
            if (!moved)
            {
                run.Finished = true;
                return;
            }
            object current = run.Routine.Current;
            run.Wait = current;
            run.LastStepFrame = s_Frame;
            if (current is WaitForSeconds w) run.ResumeAt = s_Time + w.m_Seconds;
        }

        static bool Ready(CoroutineRun run)
        {
            object wait = run.Wait;
            if (wait == null) return true;
            if (wait is WaitForSeconds) return s_Time >= run.ResumeAt - 1e-6;
            if (wait is AsyncOperation op) return op.isDone;
            if (wait is WWW www) return www.isDone;
            // Any other yielded value, a Coroutine included, lets the routine go on in the next
            // frame in this stub, unlike Unity, which waits for a yielded Coroutine to finish.
            return true;
        }

        // After Update and before LateUpdate, as in Unity; a coroutine that yielded in this frame waits for the next.
        static void RunCoroutines()
        {
            foreach (CoroutineRun run in s_Coroutines.ToArray())
            {
                if (run.Finished) continue;
                if (run.Owner.m_Destroyed || !run.Owner.m_GameObject.activeInHierarchy) { run.Finished = true; continue; }
                if (run.LastStepFrame >= s_Frame || !Ready(run)) continue;
                Step(run);
            }
            s_Coroutines.RemoveAll(r => r.Finished);
        }
    }

    internal sealed class CoroutineRun
    {
        internal MonoBehaviour Owner;
        internal string MethodName;                      // set when started by name
        internal IEnumerator Routine;
        internal object Wait;
        internal double ResumeAt;
        internal int LastStepFrame;
        internal bool Finished;
    }

    // What StartCoroutine returns; the game never waits on one.
    public sealed class Coroutine
    {
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds
    {
        internal float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }

    public class AsyncOperation
    {
        internal bool m_Done;
        internal AsyncOperation() { }
        internal AsyncOperation(bool done) { m_Done = done; }
        internal void Complete() { m_Done = true; }
        public bool isDone { get { return m_Done; } }
    }
}
