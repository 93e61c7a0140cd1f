// Stand-in for Unity's object cloning (Object.Instantiate): deep copy of an object tree and its components' fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Instantiate copies a GameObject tree in two passes. CopyTree builds new objects and
    /// components and records each original against its copy in an identity map. Each non-Transform
    /// component's chosen fields are then copied through CloneValue, which swaps in copies for
    /// engine objects found in the map and leaves the rest shared. The root is then parented or
    /// placed, and unless it goes under an asset, it is added as a root when unparented and passed
    /// to RefreshActive. Fields caches, per type, which fields get copied.
    /// </summary>
    internal static class Cloner
    {
        internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.m_GameObject;
            if (srcGo == null)
            {
                Object o = original.CloneShallow();
                o.SetName(original.GetName() + "(Clone)");
                return o;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy;
            bool wasCreatingAsset = EngineHost.s_CreatingAsset;
            EngineHost.s_CreatingAsset = true;
            try { copy = CopyTree(srcGo.m_Transform, null, map).m_GameObject; }
            finally { EngineHost.s_CreatingAsset = wasCreatingAsset; }
            copy.SetName(srcGo.GetName() + "(Clone)");
            foreach (var kv in new List<KeyValuePair<object, object>>(map))
                if (kv.Key is Component sc && !(sc is Transform)) CopyFields(sc, (Component)kv.Value, map);
            Transform root = copy.m_Transform;
            if (parent != null) { root.m_Parent = parent; parent.m_Children.Add(root); }
            if (!position.HasValue && parent == null && srcGo.m_Transform.m_Parent != null) { position = srcGo.m_Transform.position; rotation = srcGo.m_Transform.rotation; }
            if (position.HasValue) root.position = position.Value;
            if (rotation.HasValue) root.rotation = rotation.Value;
            bool asset = parent != null && parent.m_GameObject.m_IsAsset;
            if (!asset)
            {
                if (parent == null) EngineHost.AddRoot(copy);
                EngineHost.SetAssetFlag(copy, false);
                EngineHost.RefreshActive(copy);
            }
            return original is GameObject ? copy : (Object)map[original];
        }

        static Transform CopyTree(Transform src, Transform parent, Dictionary<object, object> map)
        {
            GameObject sg = src.m_GameObject;
            GameObject g = new GameObject(sg.GetName(), true);
            g.tag = sg.tag; g.layer = sg.layer; g.isStatic = sg.isStatic; g.hideFlags = sg.hideFlags;
            g.m_ActiveSelf = sg.m_ActiveSelf;
            Transform t = g.m_Transform;
            t.m_LocalPosition = src.m_LocalPosition; t.m_LocalRotation = src.m_LocalRotation; t.m_LocalScale = src.m_LocalScale;
            if (parent != null) { t.m_Parent = parent; parent.m_Children.Add(t); }
            map[sg] = g; map[src] = t;
            foreach (Component c in sg.m_Components)
            {
                if (c is Transform || c.m_Destroyed) continue;
                Component nc = (Component)Activator.CreateInstance(c.GetType(), true);
                nc.m_GameObject = g;
                if (c is Behaviour b) ((Behaviour)nc).m_Enabled = b.m_Enabled;
                g.m_Components.Add(nc);
                map[c] = nc;
            }
            foreach (Transform ch in src.m_Children) CopyTree(ch, t, map);
            return t;
        }

        static readonly Assembly s_Engine = typeof(Object).Assembly;
        static readonly Dictionary<Type, FieldInfo[]> s_Fields = new Dictionary<Type, FieldInfo[]>();

        // Fields copied on a clone: for the stand-in's own types every instance field not marked [NonSerialized];
        // for the game's types the fields Unity serializes (public or [SerializeField], of a serializable type).
        static FieldInfo[] Fields(Type type)
        {
            lock (s_Fields)
            {
                if (s_Fields.TryGetValue(type, out FieldInfo[] fs)) return fs;
                List<FieldInfo> l = new List<FieldInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (NotSerialized(f) || f.IsInitOnly && t.Assembly != s_Engine) continue;
                        if (t.Assembly == s_Engine) { if (!f.IsInitOnly) l.Add(f); continue; }
                        bool ser = f.IsPublic || f.IsDefined(typeof(SerializeField), true);
                        if (ser && Serializable(f.FieldType, 0)) l.Add(f);
                    }
                fs = l.ToArray();
                s_Fields[type] = fs;
                return fs;
            }
        }
        static bool Serializable(Type t, int depth)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsValueType && t.Assembly == s_Engine) return true;
            if (depth > 0) { if (t.IsArray || t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return false; }
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType(), depth + 1);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0], depth + 1);
            if (t.IsGenericType || t.IsAbstract || t.IsInterface || typeof(Delegate).IsAssignableFrom(t)) return false;
            return SerializableType(t) && !t.IsPointer;
        }

#pragma warning disable SYSLIB0050 // [NonSerialized]/[Serializable] are what Unity's serializer reads too
        static bool NotSerialized(FieldInfo f) { return (f.Attributes & FieldAttributes.NotSerialized) != 0; }
        static bool SerializableType(Type t) { return (t.Attributes & TypeAttributes.Serializable) != 0 || t.IsEnum; }
#pragma warning restore SYSLIB0050

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Fields(src.GetType()))
                f.SetValue(dst, CloneValue(f.GetValue(src), map, 0));
        }

        static object CloneValue(object v, Dictionary<object, object> map, int depth)
        {
            if (v == null) return null;
            Type t = v.GetType();
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return v;
            if (v is Object uo) return map.TryGetValue(uo, out object m) ? m : uo;
            if (map.TryGetValue(v, out object done)) return done;
            if (v is Delegate d) return Rebind(d, map);
            // Past this depth the original reference is kept and shared, whereas Unity's
            // serializer copies nothing below its depth limit of 7.
            if (depth > 7) return v;
            if (v is Array a)
            {
                Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = na;
                for (int i = 0; i < a.Length; i++) na.SetValue(CloneValue(a.GetValue(i), map, depth + 1), i);
                return na;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList nl = (IList)Activator.CreateInstance(t);
                map[v] = nl;
                foreach (object e in (IList)v) nl.Add(CloneValue(e, map, depth + 1));
                return nl;
            }
            if (SerializableType(t) && !t.IsGenericType && !(v is IEnumerable))
            {
                object n;
                try { n = Activator.CreateInstance(t, true); } catch (MissingMethodException) { n = RuntimeHelpers.GetUninitializedObject(t); }
                map[v] = n;
                for (Type x = t; x != null && x != typeof(object); x = x.BaseType)
                    foreach (FieldInfo f in x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!NotSerialized(f) && !f.IsInitOnly) f.SetValue(n, CloneValue(f.GetValue(v), map, depth + 1));
                return n;
            }
            return v;
        }

        static Delegate Rebind(Delegate d, Dictionary<object, object> map)
        {
            Delegate result = null;
            foreach (Delegate inv in d.GetInvocationList())
            {
                Delegate nd = inv;
                if (inv.Target is Object o && map.TryGetValue(o, out object target))
                    nd = Delegate.CreateDelegate(d.GetType(), target, inv.Method, false) ?? inv;
                result = Delegate.Combine(result, nd);
            }
            return result;
        }
    }
}
