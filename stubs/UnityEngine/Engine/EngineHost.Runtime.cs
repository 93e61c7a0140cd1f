// The stand-in's scene and frame machinery (part of EngineHost): registries, messages, coroutines, Invoke, destroy, level loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        internal static bool s_CreatingAsset;
        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Component> s_Tickers = new List<Component>();
        static readonly List<MonoBehaviour> s_PendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly List<Object> s_DestroyQueue = new List<Object>();
        static readonly List<KeyValuePair<Object, float>> s_DelayedDestroy = new List<KeyValuePair<Object, float>>();

        class InvokeEntry { public MonoBehaviour mb; public string name; public float time, rate; }

        // ---------------- roots ----------------
        internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { s_Roots.Remove(go); }
        internal static int RootIndex(GameObject go) { return s_Roots.IndexOf(go); }
        internal static IEnumerable<GameObject> AllSceneObjects()
        {
            foreach (GameObject r in s_Roots.ToArray())
                foreach (Transform t in Subtree(r.m_Transform)) yield return t.m_GameObject;
        }
        internal static List<Transform> Subtree(Transform t)
        {
            List<Transform> l = new List<Transform>();
            CollectSubtree(t, l);
            return l;
        }
        static void CollectSubtree(Transform t, List<Transform> l)
        {
            l.Add(t);
            foreach (Transform c in t.m_Children) CollectSubtree(c, l);
        }

        internal static void SetAssetFlag(GameObject go, bool asset)
        {
            foreach (Transform t in Subtree(go.m_Transform))
            {
                GameObject g = t.m_GameObject;
                if (g.m_IsAsset == asset) continue;
                g.m_IsAsset = asset;
                foreach (Component c in g.m_Components)
                    if (!asset) Register(c); else Unregister(c);
            }
        }

        // ---------------- components ----------------
        internal static Component CreateComponent(Type type, GameObject go)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract)
                throw new ArgumentException("AddComponent: '" + type + "' is not a component type");
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (req != null && req != typeof(Transform) && go.GetComponent(req) == null) ComponentAdded(CreateComponent(req, go));
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.m_Components.Add(c);
            return c;
        }
        internal static void ComponentAdded(Component c)
        {
            GameObject go = c.m_GameObject;
            if (go.m_IsAsset) return;
            Register(c);
            if (go.m_ActiveCached) ActivateComponent(c);
        }
        static void Register(Component c)
        {
            if (c is MonoBehaviour mb) s_Behaviours.Add(mb);
            if (c.HasEngineTick) s_Tickers.Add(c);
        }
        static void Unregister(Component c)
        {
            if (c is MonoBehaviour mb) s_Behaviours.Remove(mb);
            s_Tickers.Remove(c);
        }

        static readonly Dictionary<string, Type> s_TypeByName = new Dictionary<string, Type>();
        /// <summary>Finds a component type by its class name (or full name) in the loaded assemblies.</summary>
        public static Type FindComponentType(string name)
        {
            Type found;
            lock (s_TypeByName)
                if (s_TypeByName.TryGetValue(name, out found)) return found;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); } catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                foreach (Type t in types)
                    if ((t.Name == name || t.FullName == name) && typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && !t.IsGenericTypeDefinition)
                    { found = t; break; }
                if (found != null) break;
            }
            if (found != null) lock (s_TypeByName) s_TypeByName[name] = found;
            return found;
        }

        // ---------------- activation ----------------
        internal static void RefreshActive(GameObject go)
        {
            if (go.m_Destroyed) return;
            bool now = go.activeInHierarchy;
            if (now == go.m_ActiveCached) return;
            go.m_ActiveCached = now;
            foreach (Component c in go.m_Components.ToArray())
            {
                if (go.m_ActiveCached != now) break;
                if (c.m_Destroyed) continue;
                if (now) ActivateComponent(c); else DeactivateComponent(c);
            }
            if (go.m_ActiveCached != now) return;
            foreach (Transform ch in go.m_Transform.m_Children.ToArray()) RefreshActive(ch.m_GameObject);
        }
        static void ActivateComponent(Component c)
        {
            GameObject go = c.m_GameObject;
            if (c is MonoBehaviour mb)
            {
                if (!mb.m_Awoken) { mb.m_Awoken = true; CallMessage(mb, "Awake"); }
                if (mb.m_Destroyed || !go.m_ActiveCached) return;
                if (mb.m_Enabled && !mb.m_EnableCalled)
                {
                    mb.m_EnableCalled = true;
                    CallMessage(mb, "OnEnable");
                    QueueStart(mb);
                }
            }
            else if (!(c is Behaviour b) || b.m_Enabled) c.EngineEnable();
        }
        static void DeactivateComponent(Component c)
        {
            if (c is MonoBehaviour mb)
            {
                StopCoroutines(mb, x => true);
                if (mb.m_EnableCalled) { mb.m_EnableCalled = false; CallMessage(mb, "OnDisable"); }
            }
            else c.EngineDisable();
        }
        internal static void EnabledChanged(Behaviour b)
        {
            GameObject go = b.m_GameObject;
            if (go == null || go.m_IsAsset || !go.m_ActiveCached || b.m_Destroyed) return;
            if (b is MonoBehaviour mb)
            {
                if (b.m_Enabled && !mb.m_EnableCalled && mb.m_Awoken)
                {
                    mb.m_EnableCalled = true;
                    CallMessage(mb, "OnEnable");
                    QueueStart(mb);
                }
                else if (!b.m_Enabled && mb.m_EnableCalled)
                {
                    mb.m_EnableCalled = false;
                    CallMessage(mb, "OnDisable");
                }
            }
            else if (b.m_Enabled) b.EngineEnable(); else b.EngineDisable();
        }
        static void QueueStart(MonoBehaviour mb)
        {
            if (mb.m_Started || mb.m_StartQueued) return;
            mb.m_StartQueued = true;
            s_PendingStart.Add(mb);
        }

        // ---------------- messages by name ----------------
        static readonly Dictionary<(Type, string), MethodInfo[]> s_Methods = new Dictionary<(Type, string), MethodInfo[]>();
        static MethodInfo[] Methods(Type type, string name)
        {
            var key = (type, name);
            if (s_Methods.TryGetValue(key, out MethodInfo[] ms)) return ms;
            List<MethodInfo> l = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1 && !l.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition() || SameParams(x, m)))
                        l.Add(m);
            ms = l.ToArray();
            s_Methods[key] = ms;
            return ms;
        }
        static bool SameParams(MethodInfo a, MethodInfo b)
        {
            var pa = a.GetParameters(); var pb = b.GetParameters();
            return pa.Length == pb.Length && (pa.Length == 0 || pa[0].ParameterType == pb[0].ParameterType);
        }
        static MethodInfo Pick(Type type, string name, object value)
        {
            MethodInfo[] ms = Methods(type, name);
            MethodInfo none = null, one = null;
            foreach (MethodInfo m in ms)
            {
                var ps = m.GetParameters();
                if (ps.Length == 0) { if (none == null) none = m; }
                else if (one == null && (value == null ? !ps[0].ParameterType.IsValueType || Nullable.GetUnderlyingType(ps[0].ParameterType) != null : ps[0].ParameterType.IsInstanceOfType(value)))
                    one = m;
            }
            return value != null ? one ?? none : none ?? one;
        }
        internal static bool HasMessage(MonoBehaviour mb, string name) { return Pick(mb.GetType(), name, null) != null; }

        /// <summary>Calls an engine message (Awake, Start, Update, ...) if the script has it; exceptions are logged as Unity does.</summary>
        internal static void CallMessage(MonoBehaviour mb, string name)
        {
            MethodInfo[] ms = Methods(mb.GetType(), name);
            MethodInfo m = null;
            foreach (MethodInfo x in ms) if (x.GetParameters().Length == 0) { m = x; break; }
            if (m == null) return;
            try
            {
                object r = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, null, null);
                // Any message found here that returns an IEnumerator is run as a coroutine, Awake
                // and Update included, whereas Unity reports that Awake or Update can not be a
                // coroutine.
                if (r is IEnumerator e && !mb.m_Destroyed) StartCoroutine(mb, e, null);
            }
            catch (Exception ex) { Debug.LogException(ex); }
        }
        /// <summary>Calls a method by name with zero or one argument (Invoke, SendMessage, StartCoroutine(string)).</summary>
        internal static object CallMethod(MonoBehaviour mb, string name, object value, bool logMissing)
        {
            MethodInfo m = Pick(mb.GetType(), name, value);
            if (m == null)
            {
                if (logMissing) Debug.LogError("Method '" + name + "' not found on " + mb.GetType().Name);
                return null;
            }
            object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
            try { return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null); }
            catch (Exception ex) { Debug.LogException(ex); return null; }
        }
        internal static bool SendMessageTo(GameObject go, string name, object value)
        {
            bool any = false;
            if (!go.m_ActiveCached) return false;   // as Unity: messages are not sent to inactive objects
            foreach (Component c in go.m_Components.ToArray())
            {
                if (c.m_Destroyed || !(c is MonoBehaviour mb)) continue;
                MethodInfo m = Pick(mb.GetType(), name, value);
                if (m == null) continue;
                any = true;
                object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
                try
                {
                    object r = m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null);
                    if (r is IEnumerator e) StartCoroutine(mb, e, null);
                }
                catch (Exception ex) { Debug.LogException(ex); }
            }
            return any;
        }

        // ---------------- coroutines ----------------
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine, string methodName)
        {
            if (routine == null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
            if (mb.m_Destroyed || mb.m_GameObject == null || !mb.m_GameObject.m_ActiveCached)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + (mb.m_GameObject != null ? mb.m_GameObject.GetName() : "") + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { m_Owner = mb, m_Root = routine, m_MethodName = methodName };
            c.m_Stack.Push(routine);
            s_Coroutines.Add(c);
            Advance(c);
            return c;
        }
        static void Advance(Coroutine c)
        {
            while (!c.m_Done)
            {
                IEnumerator top = c.m_Stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); c.m_Done = true; return; }
                if (c.m_Done) return;
                if (!more)
                {
                    c.m_Stack.Pop();
                    if (c.m_Stack.Count == 0) { c.m_Done = true; return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { c.m_Stack.Push(nested); continue; }
                c.m_Wait = y;
                c.m_WaitFrame = s_FrameCount;
                if (y is WaitForSeconds w) c.m_WaitUntil = s_Time + w.m_Seconds;
                return;
            }
        }
        static bool Ready(Coroutine c, bool endOfFrame)
        {
            object w = c.m_Wait;
            if (endOfFrame) return w is WaitForEndOfFrame;
            if (w is WaitForEndOfFrame) return false;
            if (s_FrameCount <= c.m_WaitFrame) return false;
            if (w is WaitForSeconds) return s_Time >= c.m_WaitUntil;
            if (w is AsyncOperation op) return op.isDone;
            if (w is Coroutine other) return other.m_Done;
            if (w is WWW www) return www.isDone;
            // Every other yielded value, WaitForFixedUpdate included, resumes on the first frame
            // after the one that yielded it; Unity resumes WaitForFixedUpdate after the next
            // physics step.
            return true;
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (Coroutine c in s_Coroutines.ToArray())
            {
                if (c.m_Done) continue;
                if (c.m_Owner.m_Destroyed) { c.m_Done = true; continue; }
                if (Ready(c, endOfFrame)) Advance(c);
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }
        internal static void StopCoroutines(MonoBehaviour mb, Func<Coroutine, bool> which)
        {
            foreach (Coroutine c in s_Coroutines)
                if (c.m_Owner == (object)mb && !c.m_Done && which(c)) c.m_Done = true;
        }

        // ---------------- Invoke ----------------
        internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
        {
            s_Invokes.Add(new InvokeEntry { mb = mb, name = name, time = s_Time + time, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string name)
        {
            s_Invokes.RemoveAll(e => e.mb == (object)mb && (name == null || e.name == name));
        }
        internal static bool IsInvoking(MonoBehaviour mb, string name)
        {
            return s_Invokes.Any(e => e.mb == (object)mb && (name == null || e.name == name));
        }
        static void RunInvokes()
        {
            foreach (InvokeEntry e in s_Invokes.ToArray())
            {
                if (!s_Invokes.Contains(e)) continue;
                if (e.mb.m_Destroyed) { s_Invokes.Remove(e); continue; }
                if (s_Time < e.time) continue;
                if (e.rate > 0f) e.time += e.rate; else s_Invokes.Remove(e);
                CallMethod(e.mb, e.name, null, true);
            }
        }

        // ---------------- destroy ----------------
        internal static void QueueDestroy(Object obj, float t)
        {
            if (t > 0f) { s_DelayedDestroy.Add(new KeyValuePair<Object, float>(obj, s_Time + t)); return; }
            if (obj.m_DestroyQueued) return;
            obj.m_DestroyQueued = true;
            s_DestroyQueue.Add(obj);
        }
        static void RunDestroys()
        {
            for (int i = s_DelayedDestroy.Count - 1; i >= 0; i--)
                if (s_Time >= s_DelayedDestroy[i].Value)
                {
                    Object o = s_DelayedDestroy[i].Key;
                    s_DelayedDestroy.RemoveAt(i);
                    if (!o.m_Destroyed) QueueDestroy(o, 0f);
                }
            int guard = 0;
            while (s_DestroyQueue.Count > 0 && guard++ < 100)
            {
                Object[] batch = s_DestroyQueue.ToArray();
                s_DestroyQueue.Clear();
                foreach (Object o in batch) DestroyNow(o);
            }
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go) { DestroyGameObject(go); return; }
            if (obj is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); obj.m_DestroyQueued = false; return; }
            if (obj is Component c)
            {
                if (c.m_GameObject != null && c.m_GameObject.m_ActiveCached && !c.m_GameObject.m_IsAsset) DeactivateComponent(c);
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb, x => true);
                    CancelInvoke(mb, null);
                    if (mb.m_Awoken) CallMessage(mb, "OnDestroy");
                }
                c.m_Destroyed = true;
                c.m_GameObject?.m_Components.Remove(c);
                Unregister(c);
                return;
            }
            obj.m_Destroyed = true;
        }
        static void DestroyGameObject(GameObject go)
        {
            if (go.m_ActiveSelf && go.m_ActiveCached)
            {
                go.m_ActiveSelf = false;
                RefreshActive(go);
            }
            List<Transform> all = Subtree(go.m_Transform);
            foreach (Transform t in all)
                foreach (Component c in t.m_GameObject.m_Components.ToArray())
                    if (c is MonoBehaviour mb && !mb.m_Destroyed)
                    {
                        StopCoroutines(mb, x => true);
                        CancelInvoke(mb, null);
                        if (mb.m_Awoken) CallMessage(mb, "OnDestroy");
                    }
            if (go.m_Destroyed) return;
            foreach (Transform t in all)
            {
                foreach (Component c in t.m_GameObject.m_Components) { c.m_Destroyed = true; Unregister(c); }
                t.m_GameObject.m_Destroyed = true;
            }
            Transform p = go.m_Transform.m_Parent;
            if (p != null) p.m_Children.Remove(go.m_Transform);
            else s_Roots.Remove(go);
        }

        // ---------------- finding ----------------
        internal static GameObject FindActive(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            bool rooted = name.StartsWith("/");
            string[] parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            string rest = string.Join("/", parts, 1, parts.Length - 1);
            IEnumerable<GameObject> cands = rooted ? s_Roots.ToArray() : AllSceneObjects();
            foreach (GameObject go in cands)
            {
                if (go.GetName() != parts[0]) continue;
                Transform t = rest.Length == 0 ? go.m_Transform : go.m_Transform.Find(rest);
                if (t != null && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
            }
            return null;
        }
        internal static List<Object> FindSceneObjects(Type type, bool activeOnly)
        {
            List<Object> l = new List<Object>();
            foreach (GameObject go in AllSceneObjects())
            {
                if (activeOnly && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) l.Add(go);
                foreach (Component c in go.m_Components)
                    if (!c.m_Destroyed && type.IsInstanceOfType(c) && (!activeOnly || !(c is Behaviour b) || b.m_Enabled)) l.Add(c);
            }
            return l;
        }

        // ---------------- level loading ----------------
        static string s_LoadedLevelName = "";
        static int s_LoadedLevel;
        static string s_PendingLevel;
        static AsyncOperation s_PendingOp;
        static int s_PendingFrame;
        static readonly List<string> s_LevelNames = new List<string>();

        internal static string LoadedLevelName { get { return s_LoadedLevelName; } }
        internal static int LoadedLevel { get { return s_LoadedLevel; } }
        internal static bool IsLoadingLevel { get { return s_PendingOp != null; } }
        internal static AsyncOperation RequestLevel(string name)
        {
            s_PendingLevel = name;
            s_PendingOp = new AsyncOperation();
            s_PendingFrame = s_FrameCount;
            return s_PendingOp;
        }
        internal static string LevelName(int index)
        {
            return index >= 0 && index < s_LevelNames.Count ? s_LevelNames[index] : index.ToString();
        }
        static void RunLevelLoad()
        {
            AsyncOperation op = s_PendingOp;
            if (op == null || s_FrameCount <= s_PendingFrame) return;
            if (!op.allowSceneActivation) { op.m_Progress = 0.9f; return; }
            s_PendingOp = null;
            // Roots not marked DontDestroyOnLoad are destroyed and the name is recorded, but
            // nothing in this method builds the new level's objects, which Unity does when it
            // loads a scene.
            foreach (GameObject go in s_Roots.ToArray())
                if (!go.m_DontDestroyOnLoad && !go.m_Destroyed) DestroyNow(go);
            s_LoadedLevelName = s_PendingLevel;
            if (!s_LevelNames.Contains(s_PendingLevel)) s_LevelNames.Add(s_PendingLevel);
            // The index is the name's position in the order levels were first loaded here, not the
            // build settings index Unity gives: loading "Menu" and then "Game" yields 0 and 1
            // whatever the build order, and LevelName turns an index it has not seen into its
            // digits.
            s_LoadedLevel = s_LevelNames.IndexOf(s_PendingLevel);
            s_LevelLoadTime = s_Time;
            op.m_Progress = 1f;
            op.m_IsDone = true;
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_GameObject.m_ActiveCached && mb.m_Enabled && HasMessage(mb, "OnLevelWasLoaded"))
                    CallMethod(mb, "OnLevelWasLoaded", s_LoadedLevel, false);
        }
    }
}
