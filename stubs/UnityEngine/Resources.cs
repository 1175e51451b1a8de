// Stand-in for UnityEngine.Resources: loads assets from the folder Resources/ beside the program.
//
// What a path gives (path is relative to Resources/, without extension; a case-insensitive match is used when
// the exact one is missing):
//   path.txt .bytes .json .xml .csv .html .htm .yaml .fnt  -> TextAsset (text and bytes of the file)
//   path.view                                              -> GameObject template built from the view file below
//   anything else missing or not a text asset              -> a blank placeholder of the asked type (a Texture
//                                                             asked for is a Texture2D), a blank GameObject named
//                                                             after the path when no type is asked; a missing text
//                                                             asset is null.
//   path.anim / .png .jpg / .wav .mp3 .ogg / .mat           -> with no type asked: a blank AnimationClip /
//                                                             Texture2D / AudioClip / Material named after the path.
// An asset is loaded once and the same object returned after (UnloadAsset forgets it).
//
// View file format (path.view), a panel or prefab in its plainest form, one object per line:
//     # comment                         blank lines and lines starting with '#' are ignored
//     .  ClassA ClassB                  the root object ('.'), named after the file, and its component classes
//     Child/Sub  ClassC -template       a child by slash path under the root (missing parents are made, bare)
//                                       and its component classes
// A path alone makes a bare object. Class names are looked up across the loaded assemblies (full name first,
// then the simple name, "Game" preferred). Words starting with '-' are flags:
//     -inactive   the object starts with activeSelf false
//     -template   the object is a template like a prefab: it stays out of the scene (no Awake/Update, not found by
//                 GameObject.Find or GetComponentsInChildren) and each Instantiate of it gives a live, active copy.
// Words of the form name=value set a serialized (public or [SerializeField]) field of a value type on the first of
// that object's components that has it (applied after the line's classes are added; a value has no spaces):
//     Maps  PVEHomeNormalItem  m_MapType=MAP_Normal      numbers, true/false, strings, enums by name or number;
//     .  TopChatObj  m_TypeList=1,2,3                    a List or array of those as a comma list (empty after '=': none)
//     m_List/0  NGUICheckbox  radioButtonRoot=..         a Component or GameObject field: ".." is the object's parent, "." the
//                                                        object itself, "../a/b" a path from the parent (a line above made it)
// A script's field of a Component or GameObject type that is still null before its Awake is bound to the
// descendant named like the field (e.g. "m_ItemPrefab"), so a panel's row prefab is written as
//     m_ItemPrefab  MailItem -template
// A List or array field of a Component or GameObject type that is null or empty before its Awake gets the children,
// in order, of the descendant named like the field: each child's component of the element type (or the child for
// GameObject), so the four tabs of "NGUICheckbox[] m_Tabs" are written as
//     m_Tabs/0  NGUICheckbox
//     m_Tabs/1  NGUICheckbox       (and so on; the children's names only keep them apart, their order is the index)
// A descendant named with several field names joined by '+' serves each of them, so two lists can hold the same objects:
//     m_HolderList+m_BtnList/0  BagShowItem NGUICheckbox
// The loaded root is itself a template: Resources.Load returns it outside the scene; Instantiate makes the
// live copy. No art and no layout are described.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly string[] s_TextExtensions = { ".txt", ".bytes", ".json", ".xml", ".csv", ".html", ".htm", ".yaml", ".fnt" };
        static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, null); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path, Type systemTypeInstance)
        {
            Type type = systemTypeInstance;
            string key = path + "|" + (type == null ? "" : type.FullName);
            Object cached;
            if (s_Cache.TryGetValue(key, out cached) && !Object.IsNull(cached)) return cached;
            Object asset = Find(path, type);
            if (asset != null) s_Cache[key] = asset;
            return asset;
        }

        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (KeyValuePair<string, Object> p in new List<KeyValuePair<string, Object>>(s_Cache))
                if (ReferenceEquals(p.Value, assetToUnload)) s_Cache.Remove(p.Key);
        }

        internal static void ClearCache() { s_Cache.Clear(); }

        static Object Find(string path, Type type)
        {
            string name = Path.GetFileName(path);
            bool any = type == null || type == typeof(Object);
            if (any || type == typeof(TextAsset))
                foreach (string ext in s_TextExtensions)
                {
                    string file = Locate(path + ext);
                    if (file != null) return new TextAsset(File.ReadAllBytes(file)) { name = name };
                }
            if (any || type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                string view = Locate(path + ".view");
                if (view != null)
                {
                    GameObject go = LoadView(view, name);
                    return any || type == typeof(GameObject) ? go : go.GetComponent(type);
                }
            }
            if (type == typeof(TextAsset)) return null;
            if (any)
            {
                if (Locate(path + ".anim") != null) type = typeof(AnimationClip);
                else if (Locate(path + ".png") != null || Locate(path + ".jpg") != null) type = typeof(Texture2D);
                else if (Locate(path + ".wav") != null || Locate(path + ".mp3") != null || Locate(path + ".ogg") != null) type = typeof(AudioClip);
                else if (Locate(path + ".mat") != null) type = typeof(Material);
                else type = typeof(GameObject);
            }
            if (type == typeof(GameObject)) return new GameObject(name, true);
            if (typeof(Component).IsAssignableFrom(type)) return new GameObject(name, true).AddComponent(type);
            if (type == typeof(Texture)) type = typeof(Texture2D);
            if (type.IsAbstract || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
                return null;
            Object blank = (Object)Activator.CreateInstance(type, true);
            blank.name = name;
            return blank;
        }

        // The file under Resources/ for a relative path, matched exactly or else ignoring case; null if none.
        static string Locate(string relative)
        {
            string exact = Path.Combine(Root, relative);
            if (File.Exists(exact)) return exact;
            string dir = Root;
            string[] parts = relative.Split('/', '\\');
            for (int i = 0; i < parts.Length; i++)
            {
                if (!Directory.Exists(dir)) return null;
                string found = null;
                IEnumerable<string> entries = i == parts.Length - 1 ? Directory.EnumerateFiles(dir) : Directory.EnumerateDirectories(dir);
                foreach (string e in entries)
                    if (string.Equals(Path.GetFileName(e), parts[i], StringComparison.OrdinalIgnoreCase)) { found = e; break; }
                if (found == null) return null;
                dir = found;
            }
            return dir;
        }

        static GameObject LoadView(string file, string name)
        {
            GameObject root = new GameObject(name, true);
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                GameObject go = words[0] == "." ? root : Child(root, words[0]);
                List<string> values = new List<string>();
                for (int i = 1; i < words.Length; i++)
                {
                    if (words[i].IndexOf('=') > 0) values.Add(words[i]);
                    else if (words[i] == "-inactive") go.m_ActiveSelf = false;
                    else if (words[i] == "-template") go.m_IsTemplate = true;
                    else if (words[i].StartsWith("-")) Debug.LogWarning(file + ": unknown flag " + words[i]);
                    else
                    {
                        Type t = FindType(words[i]);
                        if (t == null || !typeof(Component).IsAssignableFrom(t)) Debug.LogError(file + ": no component class " + words[i]);
                        else if (t == typeof(Transform)) continue;
                        else if (go.GetComponent(t) == null) EngineLoop.AddComponent(go, t, false);
                    }
                }
                foreach (string v in values)
                {
                    int eq = v.IndexOf('=');
                    try
                    {
                        if (!SerializedFields.SetValue(go, v.Substring(0, eq), v.Substring(eq + 1)))
                            Debug.LogError(file + ": no serialized field " + v.Substring(0, eq) + " on " + words[0]);
                    }
                    catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException || e is InvalidCastException)
                    {
                        Debug.LogError(file + ": bad value " + v + ": " + e.Message);
                    }
                }
            }
            return root;
        }

        static GameObject Child(GameObject root, string path)
        {
            Transform t = root.transform;
            foreach (string part in path.Split('/'))
            {
                Transform next = t.Find(part);
                if (next == null)
                {
                    next = new GameObject(part).transform;
                    next.SetParent(t, false);
                }
                t = next;
            }
            return t.gameObject;
        }

        // A class by full or simple name across the loaded assemblies, the game's own first.
        internal static Type FindType(string name)
        {
            List<Assembly> assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            if (!assemblies.Exists(a => a.GetName().Name == "Game"))
            {
                try { assemblies.Add(Assembly.Load("Game")); } catch (Exception) { }
            }
            assemblies.Sort((a, b) => (b.GetName().Name == "Game").CompareTo(a.GetName().Name == "Game"));
            foreach (Assembly a in assemblies)
            {
                Type t = a.GetType(name, false);
                if (t != null) return t;
            }
            foreach (Assembly a in assemblies)
            {
                Type[] types;
                try { types = a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, x => x != null); }
                foreach (Type t in types) if (t.Name == name) return t;
            }
            return null;
        }
    }
}
