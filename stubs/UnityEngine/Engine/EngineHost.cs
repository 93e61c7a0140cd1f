// The stand-in's driver (plays the Unity player's part): runs frames in real time and takes console commands.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static partial class EngineHost
    {
        // ---------------- clock ----------------
        static Stopwatch s_Clock = Stopwatch.StartNew();
        static double s_LastFrameReal = -1;
        internal static float s_Time, s_UnscaledTime, s_DeltaTime, s_UnscaledDeltaTime, s_LevelLoadTime;
        internal static float s_TimeScale = 1f;
        internal static int s_FrameCount;
        internal static float RealtimeSinceStartup { get { return (float)s_Clock.Elapsed.TotalSeconds; } }
        internal static bool s_QuitRequested;
        static bool s_InFrame;

        /// <summary>Where Debug.Log and friends write (default: standard error, so command output stays plain on standard output).</summary>
        public static TextWriter LogWriter { get; set; } = Console.Error;

        /// <summary>True once the game (Application.Quit) or the console (quit) asked to stop.</summary>
        public static bool QuitRequested { get { return s_QuitRequested; } }

        /// <summary>Seconds between frames: 1 / Application.targetFrameRate (30 when unset).</summary>
        public static double FrameInterval { get { int f = Application.targetFrameRate; return 1.0 / (f > 0 ? f : 30); } }

        /// <summary>Destroys every object and clears all of the stand-in's state, as for a fresh player.</summary>
        public static void Reset()
        {
            foreach (GameObject go in s_Roots.ToArray()) if (!go.m_Destroyed) DestroyNow(go);
            s_Roots.Clear(); s_Behaviours.Clear(); s_Tickers.Clear(); s_PendingStart.Clear();
            s_Coroutines.Clear(); s_Invokes.Clear(); s_DestroyQueue.Clear(); s_DelayedDestroy.Clear();
            s_Methods.Clear();
            s_LoadedLevelName = ""; s_LoadedLevel = 0; s_PendingLevel = null; s_PendingOp = null; s_LevelNames.Clear();
            s_Clock = Stopwatch.StartNew(); s_LastFrameReal = -1;
            s_Time = s_UnscaledTime = s_DeltaTime = s_UnscaledDeltaTime = s_LevelLoadTime = 0f;
            s_TimeScale = 1f; s_FrameCount = 0; s_QuitRequested = false; s_InFrame = false;
            s_CreatingAsset = false;
            ResetStatics?.Invoke();
        }
        /// <summary>Names the level the host builds first (Application.loadedLevelName, loadedLevel 0), as the player's first scene.</summary>
        public static void BeginLevel(string name)
        {
            s_LoadedLevelName = name ?? "";
            if (!s_LevelNames.Contains(s_LoadedLevelName)) s_LevelNames.Add(s_LoadedLevelName);
            s_LoadedLevel = s_LevelNames.IndexOf(s_LoadedLevelName);
        }

        /// <summary>Quits as the player does: OnApplicationQuit to every script, then everything is destroyed (OnDisable, OnDestroy).</summary>
        public static void Shutdown()
        {
            s_QuitRequested = true;
            foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_Awoken) CallMessage(mb, "OnApplicationQuit");
            foreach (GameObject go in s_Roots.ToArray()) if (!go.m_Destroyed) DestroyNow(go);
        }

        /// <summary>Static state of other stand-in parts registers its reset here.</summary>
        internal static event Action ResetStatics;

        /// <summary>Runs one frame: level load, Start, Invoke, Update, coroutines, engine components, LateUpdate, end-of-frame coroutines, destroys.</summary>
        public static void Step()
        {
            if (s_InFrame) throw new InvalidOperationException("EngineHost.Step called from inside a frame");
            s_InFrame = true;
            try
            {
                double now = s_Clock.Elapsed.TotalSeconds;
                float dt = s_LastFrameReal < 0 ? (float)FrameInterval : (float)(now - s_LastFrameReal);
                s_LastFrameReal = now;
                if (dt > Time.maximumDeltaTime) dt = Time.maximumDeltaTime;
                s_UnscaledDeltaTime = dt;
                s_DeltaTime = dt * s_TimeScale;
                s_Time += s_DeltaTime;
                s_UnscaledTime += dt;
                s_FrameCount++;

                RunLevelLoad();
                RunStarts();
                Input.BeginFrame();
                RunInvokes();
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                    if (Runs(mb)) CallMessage(mb, "Update");
                RunCoroutines(false);
                foreach (Component c in s_Tickers.ToArray())
                    if (!c.m_Destroyed && c.m_GameObject.m_ActiveCached && (!(c is Behaviour b) || b.m_Enabled))
                    {
                        try { c.EngineTick(); } catch (Exception ex) { Debug.LogException(ex); }
                    }
                foreach (MonoBehaviour mb in s_Behaviours.ToArray())
                    if (Runs(mb)) CallMessage(mb, "LateUpdate");
                RunCoroutines(true);
                RunDestroys();
                Input.EndFrame();
            }
            finally { s_InFrame = false; }
        }
        static bool Runs(MonoBehaviour mb) { return !mb.m_Destroyed && mb.m_Started && mb.m_Enabled && mb.m_GameObject.m_ActiveCached; }

        static void RunStarts()
        {
            int guard = 0;
            while (s_PendingStart.Count > 0 && guard++ < 100)
            {
                MonoBehaviour[] batch = s_PendingStart.ToArray();
                s_PendingStart.Clear();
                foreach (MonoBehaviour mb in batch)
                {
                    mb.m_StartQueued = false;
                    if (mb.m_Destroyed || mb.m_Started) continue;
                    if (!mb.m_Enabled || !mb.m_GameObject.m_ActiveCached) continue;
                    mb.m_Started = true;
                    CallMessage(mb, "Start");
                }
            }
        }

        /// <summary>Runs frames in real time at Application.targetFrameRate for the given seconds.</summary>
        public static void RunFor(double seconds)
        {
            RunUntil(() => false, seconds);
        }

        /// <summary>Runs frames in real time until cond() holds (checked before each frame) or the timeout passes; returns whether it held.</summary>
        public static bool RunUntil(Func<bool> cond, double timeoutSeconds)
        {
            Stopwatch sw = Stopwatch.StartNew();
            double next = 0;
            while (true)
            {
                if (cond()) return true;
                double now = sw.Elapsed.TotalSeconds;
                if (now >= timeoutSeconds) return false;
                if (now >= next)
                {
                    Step();
                    next += FrameInterval;
                    if (next < now) next = now + FrameInterval;
                    continue;
                }
                System.Threading.Thread.Sleep(TimeSpan.FromSeconds(Math.Min(next, timeoutSeconds) - now));
            }
        }

        // ---------------- console ----------------
        /// <summary>
        /// One console command: show [panel] | click PANEL METHOD [PATH] | type PATH TEXT | key KEYCODE | tap OBJECT[#N] | tap X Z | wait SECONDS | quit.
        /// Returns the text to print. Call it on the thread that runs the frames.
        /// </summary>
        public static string Execute(string commandLine)
        {
            string line = (commandLine ?? "").Trim();
            if (line.Length == 0) return "";
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            string cmd = words[0].ToLowerInvariant();
            try
            {
                switch (cmd)
                {
                    case "show": return Show(words.Length > 1 ? words[1] : null);
                    case "click":
                        if (words.Length < 3) return "usage: click PANEL METHOD [PATH ...]";
                        return Click(words[1], words[2], words.Length > 3 ? RestAfter(line, 3) : null);
                    case "type":
                        if (words.Length < 2) return "usage: type PATH TEXT";
                        return TypeText(words[1], words.Length > 2 ? RestAfter(line, 2) : "");
                    case "key":
                        KeyCode key;
                        if (words.Length < 2 || !Enum.TryParse(words[1], true, out key)) return "usage: key KEYCODE";
                        Press(key);
                        return "ok";
                    case "tap":
                        if (words.Length < 2) return "usage: tap OBJECT[#N] | tap X Z";
                        return Tap(words);
                    case "wait":
                        double s;
                        if (words.Length < 2 || !double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out s)) return "usage: wait SECONDS";
                        RunFor(s);
                        return "";
                    case "quit":
                    case "exit":
                        s_QuitRequested = true;
                        return "";
                    default:
                        return "unknown command: " + words[0] + " (show [panel] | click PANEL METHOD [PATH] | type PATH TEXT | key KEYCODE | tap OBJECT[#N] | tap X Z | wait SECONDS | quit)";
                }
            }
            catch (Exception ex)
            {
                return "error: " + ex.Message;
            }
        }
        static string RestAfter(string line, int wordCount)
        {
            int i = 0;
            for (int w = 0; w < wordCount; w++)
            {
                while (i < line.Length && char.IsWhiteSpace(line[i])) i++;
                while (i < line.Length && !char.IsWhiteSpace(line[i])) i++;
            }
            while (i < line.Length && char.IsWhiteSpace(line[i])) i++;
            return line.Substring(i);
        }

        /// <summary>The active object carrying the NGUI UIRoot, or null.</summary>
        public static GameObject UIRootObject()
        {
            foreach (GameObject go in AllSceneObjects())
                if (go.activeInHierarchy && go.m_Components.Any(c => !c.m_Destroyed && IsA(c, "UIRoot"))) return go;
            return null;
        }
        static bool IsA(Component c, string typeName)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType) if (t.Name == typeName) return true;
            return false;
        }
        static Component FindComp(GameObject go, string typeName)
        {
            foreach (Component c in go.m_Components) if (!c.m_Destroyed && IsA(c, typeName)) return c;
            return null;
        }
        static object Member(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (p != null && p.GetIndexParameters().Length == 0) return p.GetValue(o);
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            return null;
        }
        static void SetMember(object o, string name, object value)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite) { p.SetValue(o, value); return; }
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (f != null) { f.SetValue(o, value); return; }
            }
            throw new MissingMemberException(o.GetType().Name, name);
        }
        static string Q(object s) { return "\"" + (s == null ? "" : s.ToString().Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n")) + "\""; }
        static string F(object v) { return v is float f ? f.ToString("0.###", CultureInfo.InvariantCulture) : Convert.ToString(v, CultureInfo.InvariantCulture); }

        /// <summary>Describes an object's widget state: label text, sprite name, toggle/input/slider value.</summary>
        public static string Describe(GameObject go)
        {
            StringBuilder sb = new StringBuilder();
            Component c;
            if ((c = FindComp(go, "UILabel")) != null) sb.Append(" label=").Append(Q(Member(c, "text")));
            if ((c = FindComp(go, "UISprite")) != null) sb.Append(" sprite=").Append(Q(Member(c, "spriteName")));
            if ((c = FindComp(go, "UIToggle")) != null) sb.Append(" toggle=").Append(F(Member(c, "value")));
            if ((c = FindComp(go, "UIInput")) != null) sb.Append(" input=").Append(Q(Member(c, "value")));
            if ((c = FindComp(go, "UIProgressBar")) != null) sb.Append(" value=").Append(F(Member(c, "value")));
            return sb.ToString();
        }
        static string PathFrom(Transform root, Transform t)
        {
            List<string> parts = new List<string>();
            for (Transform x = t; x != null && x != root; x = x.m_Parent) parts.Add(x.m_GameObject.GetName());
            parts.Reverse();
            return string.Join("/", parts);
        }
        static GameObject FindActiveUnder(Transform root, string name)
        {
            foreach (Transform t in Subtree(root))
                if (t != root && t.m_GameObject.GetName() == name && t.m_GameObject.activeInHierarchy) return t.m_GameObject;
            return null;
        }
        static GameObject FindPanel(string name)
        {
            GameObject ui = UIRootObject();
            GameObject p = ui != null ? FindActiveUnder(ui.m_Transform, name) : null;
            return p ?? FindActive(name);
        }

        static string Show(string panel)
        {
            GameObject ui = UIRootObject();
            if (ui == null) return "(no UI root)";
            Transform top = ui.m_Transform;
            if (panel != null)
            {
                GameObject p = FindActiveUnder(top, panel);
                if (p == null) return "(no active panel " + panel + ")";
                top = p.m_Transform;
            }
            StringBuilder sb = new StringBuilder();
            foreach (Transform t in Subtree(top))
            {
                if (t == ui.m_Transform || !t.m_GameObject.activeInHierarchy) continue;
                sb.Append(PathFrom(ui.m_Transform, t)).Append(Describe(t.m_GameObject)).Append('\n');
            }
            return sb.ToString().TrimEnd('\n');
        }

        // PATH names the object(s) passed: one path, or one a parameter (split at spaces) where the method takes
        // more; a step `Name#N` is the N-th child of that name (from 1), for rows that share one name.
        static string Click(string panelName, string method, string path)
        {
            GameObject panel = FindPanel(panelName);
            if (panel == null) return "no active panel " + panelName;
            string[] paramPaths = path == null ? new string[0] : path.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            foreach (Component c in panel.m_Components.ToArray())
            {
                if (c.m_Destroyed) continue;
                MethodInfo m = c.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public)
                    .Where(x => x.Name == method && (x.GetParameters().Length <= 1 || x.GetParameters().Length == paramPaths.Length))
                    .OrderBy(x => path != null ? -x.GetParameters().Length : x.GetParameters().Length).FirstOrDefault();
                if (m == null) continue;
                ParameterInfo[] ps = m.GetParameters();
                string[] paths = ps.Length > 1 ? paramPaths : new[] { path };
                object[] args = ps.Length == 0 ? null : new object[ps.Length];
                for (int i = 0; i < ps.Length; i++)
                {
                    Type pt = ps[i].ParameterType;
                    GameObject target = null;
                    if (paths[i] != null)
                    {
                        Transform t = FindStep(panel.m_Transform, paths[i]);
                        if (t == null) return "no object " + paths[i] + " under " + panelName;
                        target = t.m_GameObject;
                    }
                    object arg = target;
                    if (target != null && typeof(Component).IsAssignableFrom(pt)) arg = target.GetComponent(pt);
                    else if (pt == typeof(string)) arg = paths[i];
                    args[i] = arg;
                }
                object r = m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, args, null);
                return m.ReturnType == typeof(void) ? "ok" : "ok: " + F(r);
            }
            return "no public method " + method + " on " + panelName;
        }
        static Transform FindStep(Transform from, string path)
        {
            foreach (string step in path.Split('/'))
            {
                string name;
                int n;
                if (!IndexedStep(step, out name, out n)) from = from == null ? null : from.Find(step);
                else from = from == null ? null : from.m_Children.Where(x => x.m_GameObject.GetName() == name).Skip(n - 1).FirstOrDefault();
            }
            return from;
        }
        // A step `Name#N` (the N-th, from 1): true with the name and N; false, the whole step as the name, where it names no N.
        static bool IndexedStep(string step, out string name, out int n)
        {
            int hash = step.LastIndexOf('#');
            name = step;
            n = 0;
            if (hash < 0 || !int.TryParse(step.Substring(hash + 1), out n)) return false;
            name = step.Substring(0, hash);
            return true;
        }
        // A key or mouse button pressed for one frame and released the next.
        static void Press(KeyCode key) { SetKey(key, true); Step(); SetKey(key, false); Step(); }

        /// <summary>Finds an object by path relative to the UI root, by a path ending in PATH under it, or by a full path from a scene root.</summary>
        public static GameObject FindUI(string path)
        {
            int hash = path.IndexOf('#');
            if (hash > 0)
            {
                // a `Name#N` step, as click's paths take it: the part before its step found as any path, the rest under it
                int cut = path.LastIndexOf('/', hash);
                GameObject head = cut > 0 ? FindUI(path.Substring(0, cut)) : UIRootObject();
                Transform rest = head == null ? null : FindStep(head.m_Transform, path.Substring(cut + 1));
                return rest == null ? null : rest.m_GameObject;
            }
            GameObject ui = UIRootObject();
            if (ui != null)
            {
                Transform t = ui.m_Transform.Find(path);
                if (t != null) return t.m_GameObject;
                string suffix = "/" + path.Trim('/');
                foreach (Transform x in Subtree(ui.m_Transform))
                    if (x.m_GameObject.activeInHierarchy && ("/" + PathFrom(ui.m_Transform, x)).EndsWith(suffix, StringComparison.Ordinal)) return x.m_GameObject;
            }
            string[] parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            foreach (GameObject r in s_Roots.ToArray())
            {
                if (r.GetName() != parts[0]) continue;
                Transform t = parts.Length == 1 ? r.m_Transform : r.m_Transform.Find(string.Join("/", parts, 1, parts.Length - 1));
                if (t != null) return t.m_GameObject;
            }
            return null;
        }

        // A tap on the scene: the pointer is put on the screen point, through the 3D camera, of the N-th (from 1) active
        // scene object with a collider whose name starts with OBJECT (the collider's centre), or of the ground point (X, 0, Z); then a
        // Mouse0 press and release, so that the game's own picking does the rest.
        static string Tap(string[] words)
        {
            Camera cam = Camera.main;
            if (cam == null) return "no 3D camera";
            Vector3 world;
            float x, z;
            if (words.Length > 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
                && float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z))
                world = new Vector3(x, 0f, z);
            else
            {
                string start;
                int n;
                if (!IndexedStep(words[1], out start, out n)) n = 1;
                Collider c = AllSceneObjects().Where(g => g.activeInHierarchy && g.GetName().StartsWith(start, StringComparison.Ordinal))
                    .Select(g => g.GetComponent<Collider>()).Where(col => col != null).Skip(n - 1).FirstOrDefault();
                if (c == null) return "no object " + words[1];
                world = c.bounds.center;
            }
            Vector3 v = cam.WorldToViewportPoint(world);
            if (v.z <= 0f || v.x < 0f || v.x > 1f || v.y < 0f || v.y > 1f) return "not in view: " + string.Join(" ", words, 1, words.Length - 1);
            SetMousePosition(cam.ViewportToScreenPoint(v));
            Press(KeyCode.Mouse0);
            return "ok";
        }

        static string TypeText(string path, string text)
        {
            GameObject go = FindUI(path);
            if (go == null) return "no object " + path;
            Component c = FindComp(go, "UIInput");
            if (c != null) { SetMember(c, "value", text); return "ok"; }
            c = FindComp(go, "UILabel");
            if (c != null) { SetMember(c, "text", text); return "ok"; }
            return "no UIInput or UILabel on " + path;
        }
    }
}

namespace UnityEngine
{
    public static partial class EngineHost
    {
        /// <summary>Driver input: press or release a key (or KeyCode.Mouse0.. for mouse buttons); the game sees it from the next frame.</summary>
        public static void SetKey(KeyCode key, bool down) { Input.Queue(key, down); }
        /// <summary>Driver input: move the mouse to a screen point.</summary>
        public static void SetMousePosition(Vector3 screenPoint) { Input.mousePosition = screenPoint; }
    }
}
