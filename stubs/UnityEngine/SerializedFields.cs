// Stand-in for Unity's serialization of script fields: which fields a scene or prefab would hold, filling the
// unbound object references with placeholders before Awake, setting a view's values, and copying fields for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
    internal static class SerializedFields
    {
        const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly object Skip = new object();
        static readonly Dictionary<Type, Type> s_Concrete = new Dictionary<Type, Type>();

        // When the stand-ins are their own assembly, their classes keep state in any field; copy all of it.
        static readonly bool s_StubsApart = typeof(Object).Assembly.GetName().Name == "Stubs";

        static bool IsStandIn(Type t) { return s_StubsApart && t.Assembly == typeof(Object).Assembly; }

        static bool IsEngineBase(Type t)
        {
            return t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform);
        }

        // Unity serializes public and [SerializeField] fields that are not [NonSerialized], readonly or delegates.
        static bool Serialized(FieldInfo f, bool allFields)
        {
            if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) return false;
            return allFields || f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        static bool IsReference(Type t) { return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t); }

        static Type ElementType(Type t)
        {
            if (t.IsArray) return t.GetElementType();
            return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        }

        // Each null field of a Component or GameObject type (not [HideInInspector]: no prefab binds those) gets the descendant named after the field, or a new
        // placeholder child of that name carrying a component of the field's type. A null or empty array or list of them gets the children, in order, of the
        // descendant named after the field (each child's component of the element type, or the child itself), else stays or becomes empty.
        internal static void Fill(MonoBehaviour mb)
        {
            for (Type t = mb.GetType(); t != null && !IsEngineBase(t) && !IsStandIn(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (!Serialized(f, false) || f.Name.Contains("<") || f.IsDefined(typeof(HideInInspector), true)) continue;
                    Type ft = f.FieldType;
                    object v = f.GetValue(mb);
                    if (IsReference(ft))
                    {
                        if (Object.IsNull(v as Object))
                        {
                            GameObject host = Descendant(mb, f.Name);
                            if (host == null)
                            {
                                host = new GameObject(f.Name);
                                host.transform.SetParent(mb.transform, false);
                            }
                            f.SetValue(mb, Element(host, ft));
                        }
                        continue;
                    }
                    Type et = ElementType(ft);
                    if (et == null || !IsReference(et) || (v != null && ((ICollection)v).Count > 0)) continue;
                    GameObject holder = Descendant(mb, f.Name);
                    if (holder == null && v != null) continue;
                    List<Object> items = new List<Object>();
                    if (holder != null)
                        foreach (Transform child in holder.transform.m_Children.ToArray()) items.Add(Element(child.gameObject, et));
                    if (ft.IsArray)
                    {
                        Array a = Array.CreateInstance(et, items.Count);
                        for (int i = 0; i < items.Count; i++) a.SetValue(items[i], i);
                        f.SetValue(mb, a);
                    }
                    else
                    {
                        IList l = (IList)Activator.CreateInstance(ft);
                        foreach (Object o in items) l.Add(o);
                        f.SetValue(mb, l);
                    }
                }
        }

        // The first descendant (depth first) of the owner named like the field, or with the field among its '+'-joined names, or null.
        static GameObject Descendant(MonoBehaviour owner, string fieldName)
        {
            foreach (GameObject go in EngineLoop.Subtree(owner.gameObject))
                if (go != owner.gameObject && Array.IndexOf(go.name.Split('+'), fieldName) >= 0) return go;
            return null;
        }

        // The object itself for a GameObject, else its component of the type, added as a placeholder when missing.
        static Object Element(GameObject host, Type type)
        {
            if (type == typeof(GameObject)) return host;
            Component c = host.GetComponent(type);
            if (c != null) return c;
            Type concrete = Concrete(type);
            return concrete == null ? null : EngineLoop.AddComponent(host, concrete, true);
        }

        // A view's "name=value" on an object: sets the serialized field of that name on the first of the object's components that has one
        // (a Component or GameObject field takes "." for the object itself, ".." for its parent, "../a/b" for a path from its parent).
        internal static bool SetValue(GameObject go, string name, string text)
        {
            foreach (Component c in go.m_Components)
                for (Type t = c.GetType(); t != null && !IsEngineBase(t); t = t.BaseType)
                {
                    FieldInfo f = t.GetField(name, Declared);
                    if (f == null || !Serialized(f, false)) continue;
                    f.SetValue(c, text.StartsWith(".") && IsReference(f.FieldType) ? Element(Relative(go, text), f.FieldType) : Parse(f.FieldType, text));
                    return true;
                }
            return false;
        }

        static GameObject Relative(GameObject go, string path)
        {
            Transform t = go.transform;
            foreach (string part in path.Split('/')) t = part == "." ? t : part == ".." ? t.parent : t.Find(part);
            return t.gameObject;
        }

        // int, float and the other numbers, bool, string, an enum by name or number; an array or List of those as a comma list.
        static object Parse(Type t, string text)
        {
            Type et = ElementType(t);
            if (et != null)
            {
                string[] parts = text.Length == 0 ? new string[0] : text.Split(',');
                IList items = t.IsArray ? Array.CreateInstance(et, parts.Length) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < parts.Length; i++)
                {
                    object e = Parse(et, parts[i].Trim());
                    if (t.IsArray) items[i] = e; else items.Add(e);
                }
                return items;
            }
            if (t == typeof(string)) return text;
            if (t.IsEnum) return Enum.Parse(t, text, true);
            if (t == typeof(bool)) return bool.Parse(text);
            return Convert.ChangeType(text, t, CultureInfo.InvariantCulture);
        }

        // The type itself, or for an abstract one the concrete subclass nearest to it among the loaded classes.
        static Type Concrete(Type type)
        {
            if (type == typeof(Component)) return typeof(Transform);
            if (!type.IsAbstract && !type.ContainsGenericParameters) return type;
            Type best;
            if (s_Concrete.TryGetValue(type, out best)) return best;
            int bestDepth = int.MaxValue;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, x => x != null); }
                foreach (Type t in types)
                {
                    if (t.IsAbstract || t.ContainsGenericParameters || !type.IsAssignableFrom(t)) continue;
                    int depth = 0;
                    for (Type b = t; b != type; b = b.BaseType) depth++;
                    if (depth < bestDepth || (depth == bestDepth && string.CompareOrdinal(t.FullName, best.FullName) < 0)) { best = t; bestDepth = depth; }
                }
            }
            s_Concrete[type] = best;
            return best;
        }

        // Instantiate: the copy gets the original's serialized fields; references into the copied tree point to the copies.
        internal static void Copy(object from, object to, Dictionary<Object, Object> map, int depth)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object) && !IsEngineBase(t); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (!Serialized(f, IsStandIn(t))) continue;
                    object v = CopyValue(f.GetValue(from), map, depth);
                    if (v != Skip) f.SetValue(to, v);
                }
        }

        static object CopyValue(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o)
            {
                Object copy;
                return map.TryGetValue(o, out copy) ? copy : o;
            }
            Type t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (v is Delegate || depth > 8) return Skip;
            if (v is Array a)
            {
                Array r = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e = CopyValue(a.GetValue(i), map, depth + 1);
                    r.SetValue(e == Skip ? a.GetValue(i) : e, i);
                }
                return r;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList r = (IList)Activator.CreateInstance(t);
                foreach (object item in (IList)v)
                {
                    object e = CopyValue(item, map, depth + 1);
                    r.Add(e == Skip ? item : e);
                }
                return r;
            }
            if (t.IsDefined(typeof(SerializableAttribute), false) && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object r = Activator.CreateInstance(t);
                Copy(v, r, map, depth + 1);
                return r;
            }
            return Skip;
        }
    }
}
