// Stand-in for UnityEngine.Resources and TextAsset: reads Resources/<path>.* beside the program
// (.prefab = view file as a GameObject template, .txt/.bytes = TextAsset); missing art comes back as a blank placeholder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        internal byte[] m_Bytes = new byte[0];
        public string text { get { return DecodeText(m_Bytes); } }
        public byte[] bytes { get { return m_Bytes; } }
        public override string ToString() { return text; }
        static string DecodeText(byte[] b)
        {
            if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) return Encoding.UTF8.GetString(b, 3, b.Length - 3);
            return Encoding.UTF8.GetString(b);
        }
    }

    public sealed class Resources
    {
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();
        static Resources() { EngineHost.ResetStatics += () => s_Cache.Clear(); }

        static readonly string[] s_TextExt = { ".txt", ".bytes", ".xml", ".json", ".csv", ".html", ".htm", ".yaml" };

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance ?? typeof(Object);
            string key = path.ToLowerInvariant() + "|" + type.FullName;
            if (s_Cache.TryGetValue(key, out Object cached) && cached != null) return cached;
            Object o = LoadUncached(path, type);
            if (o != null) s_Cache[key] = o;
            return o;
        }

        static Object LoadUncached(string path, Type type)
        {
            List<string> files = FindFiles(path);
            string prefab = files.FirstOrDefault(f => Path.GetExtension(f).Equals(".prefab", StringComparison.OrdinalIgnoreCase));
            string text = files.FirstOrDefault(f => s_TextExt.Contains(Path.GetExtension(f).ToLowerInvariant()));
            string name = path.Replace('\\', '/').Split('/').Last();
            bool wantsGo = type == typeof(GameObject) || type == typeof(Object) || typeof(Component).IsAssignableFrom(type);
            if (prefab != null && wantsGo)
            {
                GameObject go = ViewFile.Load(prefab, name);
                if (typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
                return go;
            }
            if (text != null && (type == typeof(TextAsset) || type == typeof(Object)))
            {
                TextAsset ta = new TextAsset();
                ta.SetName(name);
                ta.m_Bytes = File.ReadAllBytes(text);
                return ta;
            }
            // A path with no matching file gives a blank placeholder here, and null only for
            // TextAsset and abstract types, while Unity's Resources.Load gives null for any path
            // with no asset.
            if (type == typeof(TextAsset) || type.IsAbstract) return null;
            return Placeholder(name, type);
        }

        /// <summary>A blank asset of the asked type named after the path (art that has no file here).</summary>
        internal static Object Placeholder(string name, Type type)
        {
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                GameObject go = new GameObject(name, true);
                // a model would carry its legacy Animation; its clips exist by name (see Animation)
                if (type == typeof(GameObject)) { go.AddComponent<Animation>(); return go; }
                return type == typeof(Transform) ? go.transform : go.AddComponent(type);
            }
            Object o = (Object)Activator.CreateInstance(type, true);
            o.SetName(name);
            return o;
        }

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        // Unity's resource paths ignore case; match each segment case-insensitively.
        static List<string> FindFiles(string path)
        {
            List<string> result = new List<string>();
            string dir = Root;
            if (!Directory.Exists(dir)) return result;
            string[] parts = path.Replace('\\', '/').Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return result;
            for (int i = 0; i < parts.Length - 1; i++)
            {
                string next = Directory.GetDirectories(dir).FirstOrDefault(d => string.Equals(Path.GetFileName(d), parts[i], StringComparison.OrdinalIgnoreCase));
                if (next == null) return result;
                dir = next;
            }
            string last = parts[parts.Length - 1];
            foreach (string f in Directory.GetFiles(dir))
                if (string.Equals(Path.GetFileNameWithoutExtension(f), last, StringComparison.OrdinalIgnoreCase)) result.Add(f);
            return result;
        }

        /// <summary>
        /// Finishes at once here with progress 1 and nothing unloaded, while in Unity the operation
        /// runs over later frames and frees assets that are no longer referenced.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.m_Progress = 1f; op.m_IsDone = true;
            return op;
        }
        /// <summary>
        /// Does nothing here, while Unity unloads the asset from memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
    }

    /// <summary>Reads a view file (DESIGN.md): one object a line, two spaces of indent per level, `Name: Comp1 Comp2`, a leading `-` = saved inactive;
    /// `member=value` after a component sets a saved value on it.</summary>
    internal static class ViewFile
    {
        internal static GameObject Load(string file, string name)
        {
            bool wasCreatingAsset = EngineHost.s_CreatingAsset;
            EngineHost.s_CreatingAsset = true;
            try { return Parse(File.ReadAllLines(file), file); }
            finally { EngineHost.s_CreatingAsset = wasCreatingAsset; }
        }
        static GameObject Parse(string[] lines, string file)
        {
            List<Transform> stack = new List<Transform>();
            List<Action<GameObject>> references = new List<Action<GameObject>>();
            GameObject root = null;
            for (int n = 0; n < lines.Length; n++)
            {
                string raw = lines[n].TrimEnd('\r');
                if (raw.Trim().Length == 0 || raw.TrimStart().StartsWith("#")) continue;
                int spaces = 0;
                while (spaces < raw.Length && raw[spaces] == ' ') spaces++;
                int depth = spaces / 2;
                string body = raw.Substring(spaces);
                bool inactive = body.StartsWith("-");
                if (inactive) body = body.Substring(1);
                string objName = body, comps = "";
                int colon = body.IndexOf(':');
                if (colon >= 0) { objName = body.Substring(0, colon); comps = body.Substring(colon + 1); }
                objName = objName.Trim();
                if (depth > stack.Count || (depth == 0 && root != null))
                    throw new FormatException(file + ":" + (n + 1) + ": bad indent");
                GameObject go = new GameObject(objName, true);
                go.m_ActiveSelf = !inactive;
                if (depth == 0) root = go;
                else
                {
                    Transform p = stack[depth - 1];
                    go.m_Transform.m_Parent = p;
                    p.m_Children.Add(go.m_Transform);
                }
                if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
                stack.Add(go.m_Transform);
                object last = go;
                foreach (string cn in comps.Split((char[])null, StringSplitOptions.RemoveEmptyEntries))
                {
                    int eq = cn.IndexOf('=');
                    if (eq > 0) { SetSaved(last, cn.Substring(0, eq), cn.Substring(eq + 1), file, objName, references); continue; }
                    Type t = EngineHost.FindComponentType(cn);
                    if (t == null) { Debug.LogWarning(Path.GetFileName(file) + ": no component type " + cn + " (on " + objName + ")"); continue; }
                    last = go.AddComponent(t);
                }
            }
            if (root == null) throw new FormatException(file + ": empty view file");
            foreach (Action<GameObject> resolve in references) resolve(root);
            return root;
        }

        // `member=value` after a component name: a value saved in the view, set on that component's public
        // field or property (on the object itself before any component), as a prefab keeps it.
        // A value `@path,@path` names objects of the same view (paths under its root), as a prefab's references
        // do: set once the whole file is read, as a GameObject, a component of the member's type, an array or a list.
        static void SetSaved(object target, string member, string value, string file, string objName, List<Action<GameObject>> references)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                FieldInfo f = t.GetField(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (value.StartsWith("@") && (f != null || p != null))
                {
                    Type type = f != null ? f.FieldType : p.PropertyType;
                    references.Add(root =>
                    {
                        List<GameObject> objs = value.Split(',').Select(x => root.m_Transform.Find(x.Substring(1)).m_GameObject).ToList();
                        Type item = type.IsArray ? type.GetElementType() : type.IsGenericType ? type.GetGenericArguments()[0] : type;
                        System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(item));
                        foreach (GameObject o in objs) list.Add(item == typeof(GameObject) ? (object)o : o.GetComponent(item));
                        object v = type.IsArray ? list.GetType().GetMethod("ToArray").Invoke(list, null) : type.IsGenericType ? list : list[0];
                        if (f != null) f.SetValue(target, v); else p.SetValue(target, v);
                    });
                    return;
                }
                if (p != null && p.CanWrite && p.GetIndexParameters().Length == 0) { p.SetValue(target, Convert(value, p.PropertyType)); return; }
                if (f != null) { f.SetValue(target, Convert(value, f.FieldType)); return; }
            }
            Debug.LogWarning(Path.GetFileName(file) + ": no member " + member + " on " + target.GetType().Name + " (on " + objName + ")");
        }
        static object Convert(string value, Type type)
        {
            if (type == typeof(string)) return value;
            if (type.IsEnum) return Enum.Parse(type, value, true);
            if (type == typeof(bool)) return bool.Parse(value);
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
