// Plain stand-in of the Unity engine (written from the callers in src/): Resources, read from json files under <AppContext.BaseDirectory>/Resources; ResourceRequest and TextAsset.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    // Resources/<path>.json is a ScriptableObject: its serialized fields, plus "$type" (the class
    // name) where the caller does not give the type. Resources/<path>.prefab.json is a GameObject
    // (children of a RectTransform get one too):
    //   { "name": "...", "active": true, "layer": 0,
    //     "components": [ "RectTransform", { "type": "HomeScreen", "fields": { "title": "Title/Text" } } ],
    //     "children": [ { ...the same shape... } ] }
    // For Transform and RectTransform, "fields" names properties (localPosition, sizeDelta, ...).
    // A string given for a reference is a path inside the prefab ("." is the root), else a Resources
    // path. References left null (public or [SerializeField], not [HideInInspector]) to a GameObject or
    // component, or arrays and lists of them, get a new child object named after the field, to a
    // depth of three. Any other file, <path>.<extension>, is a TextAsset. Art (Sprite, Texture,
    // AudioClip, Material) is a blank placeholder named after the path, whatever the path.
    public static class Resources
    {
        const int FillDepth = 3;
        static readonly Dictionary<string, Object> s_Assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Type> s_Types = new Dictionary<string, Type>();
        static GameObject s_Building;

        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            Object asset = LoadAsset(path.Replace('\\', '/'), systemTypeInstance);
            if (asset == null)
                return null;
            if (systemTypeInstance.IsInstanceOfType(asset))
                return asset;
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance))
                return go.GetComponent(systemTypeInstance);
            return null;
        }

        public static ResourceRequest LoadAsync(string path) => new ResourceRequest(path, typeof(Object));

        public static ResourceRequest LoadAsync<T>(string path) where T : Object => new ResourceRequest(path, typeof(T));

        internal static void Forget() => s_Assets.Clear();

        static Object LoadAsset(string path, Type type)
        {
            string file = Path.Combine(Root, path);
            bool text = type == typeof(TextAsset);
            string key = (text ? "text:" : IsArt(type) ? "art:" : "") + path;
            if (s_Assets.TryGetValue(key, out Object cached) && cached != null)
                return cached;
            Object asset = null;
            if (text)
                asset = LoadText(file);
            else if (IsArt(type))
            {
                asset = (Object)Activator.CreateInstance(type, true);
                asset.name = Path.GetFileName(path);
            }
            else if (File.Exists(file + ".prefab.json") && !typeof(ScriptableObject).IsAssignableFrom(type))
                asset = LoadPrefab(file + ".prefab.json", path);
            else if (File.Exists(file + ".json") && !typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
                asset = LoadScriptableObject(file + ".json", path, type);
            if (asset == null && type == typeof(Object))
                asset = LoadText(file);
            if (asset != null)
                s_Assets[key] = asset;
            return asset;
        }

        // The repository holds no art, so any path gives a blank one.
        static bool IsArt(Type type) => type == typeof(Sprite) || type == typeof(Texture) || type == typeof(Texture2D)
            || type == typeof(AudioClip) || type == typeof(Material);

        static TextAsset LoadText(string file)
        {
            string dir = Path.GetDirectoryName(file);
            string name = Path.GetFileName(file);
            if (!Directory.Exists(dir))
                return null;
            string[] files = Directory.GetFiles(dir, name + ".*");
            Array.Sort(files, StringComparer.Ordinal);
            foreach (string f in files)
                if (Path.GetFileNameWithoutExtension(f) == name)
                    return new TextAsset(File.ReadAllText(f)) { name = name };
            return null;
        }

        static ScriptableObject LoadScriptableObject(string file, string path, Type type)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), Serializer.s_Document))
            {
                JsonElement root = doc.RootElement;
                Type soType = root.TryGetProperty("$type", out JsonElement typeName) ? FindType(typeName.GetString()) : type;
                if (soType == null || soType.IsAbstract || !typeof(ScriptableObject).IsAssignableFrom(soType) || !type.IsAssignableFrom(soType))
                    return null;
                ScriptableObject so = ScriptableObject.Create(soType);
                so.name = Path.GetFileName(path);
                s_Assets[path] = so;
                GameObject outer = s_Building;
                s_Building = null;
                try
                {
                    Serializer.Populate(so, root, Serializer.s_Resources);
                }
                finally
                {
                    s_Building = outer;
                }
                PlayerLoop.Send(so, "Awake");
                PlayerLoop.Send(so, "OnEnable");
                return so;
            }
        }

        static GameObject LoadPrefab(string file, string path)
        {
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file), Serializer.s_Document))
            {
                var fields = new List<KeyValuePair<Component, JsonElement>>();
                GameObject root = Build(doc.RootElement, Path.GetFileName(path), null, fields, path);
                s_Assets[path] = root;
                GameObject outer = s_Building;
                s_Building = root;
                try
                {
                    foreach (var entry in fields)
                        SetFields(entry.Key, entry.Value);
                }
                finally
                {
                    s_Building = outer;
                }
                FillTree(root);
                return root;
            }
        }

        static GameObject Build(JsonElement node, string defaultName, GameObject parent, List<KeyValuePair<Component, JsonElement>> fields, string path)
        {
            var go = new GameObject(node.TryGetProperty("name", out JsonElement name) ? name.GetString() : defaultName, true);
            if (parent != null)
                go.transform.Attach(parent.transform);
            if (parent != null && parent.transform is RectTransform)
                go.ReplaceTransform(new RectTransform());
            if (node.TryGetProperty("active", out JsonElement active))
                go.m_ActiveSelf = active.GetBoolean();
            if (node.TryGetProperty("layer", out JsonElement layer))
                go.layer = layer.GetInt32();
            if (node.TryGetProperty("components", out JsonElement components))
                foreach (JsonElement entry in components.EnumerateArray())
                {
                    string typeName = entry.ValueKind == JsonValueKind.String ? entry.GetString() : entry.GetProperty("type").GetString();
                    Type type = FindType(typeName);
                    if (type == null || !typeof(Component).IsAssignableFrom(type))
                    {
                        Debug.LogError("Resources: no component type " + typeName + " for " + path);
                        continue;
                    }
                    // A prefab entry whose type the object already has reuses that component, so
                    // two entries of one type end up as one component with both field sets
                    // applied. A Unity prefab can hold several components of the same type.
                    Component component = go.m_Components.Find(c => c.GetType() == type) ?? go.AddComponent(type);
                    if (entry.ValueKind == JsonValueKind.Object && entry.TryGetProperty("fields", out JsonElement values))
                        fields.Add(new KeyValuePair<Component, JsonElement>(component, values));
                }
            if (node.TryGetProperty("children", out JsonElement children))
                foreach (JsonElement child in children.EnumerateArray())
                    Build(child, "GameObject", go, fields, path);
            return go;
        }

        static void SetFields(Component component, JsonElement values)
        {
            if (!(component is Transform))
            {
                Serializer.Populate(component, values, Serializer.s_Resources);
                return;
            }
            foreach (JsonProperty value in values.EnumerateObject())
            {
                PropertyInfo property = component.GetType().GetProperty(value.Name);
                if (property != null && property.CanWrite)
                    property.SetValue(component, value.Value.Deserialize(property.PropertyType, Serializer.s_Resources));
            }
        }

        // A reference read from json: a path inside the prefab being built, else a Resources path.
        internal static Object Resolve(string path, Type type)
        {
            if (s_Building != null)
            {
                Transform t = path == "." ? s_Building.transform : s_Building.transform.Find(path);
                Object found = t == null ? null : type == typeof(GameObject) ? t.gameObject : (Object)t.gameObject.GetComponent(type);
                if (found != null)
                    return found;
            }
            return Load(path, type);
        }

        static void FillTree(GameObject go)
        {
            foreach (Component c in go.m_Components.ToArray())
                Fill(c, go, 0, 0);
            foreach (GameObject child in go.m_Children.ToArray())
                FillTree(child);
        }

        static void Fill(object target, GameObject go, int depth, int nesting)
        {
            if (depth >= FillDepth || nesting >= 7 || target is Transform)
                return;
            foreach (FieldInfo f in Serializer.Fields(target.GetType()))
                if (!f.IsDefined(typeof(HideInInspector)))
                    f.SetValue(target, Filled(f.GetValue(target), f.FieldType, f.Name, go, depth, nesting));
        }

        // What Unity's prefab would hold: a child object for a reference, "" for a string, an empty
        // array or list (one child for references), a new object for a serializable class.
        static object Filled(object value, Type type, string name, GameObject go, int depth, int nesting)
        {
            if (type.IsValueType || value is Object)
                return value;
            // A new component starts with empty arrays and lists, so an empty one of references is
            // one that the prefab left unset.
            if (value is IList unset && unset.Count == 0 && (type.IsArray ? IsReference(type.GetElementType()) : Serializer.IsList(type) && IsReference(type.GetGenericArguments()[0])))
                value = null;
            if (value != null)
            {
                if (!(value is string) && !(value is IList))
                    Fill(value, go, depth, nesting + 1);
                return value;
            }
            // Unity leaves a reference the prefab never assigned as null. This stub puts a new
            // child object there, named after the field, so code that reads the field finds an
            // object.
            if (IsReference(type))
                return NewChild(go, name, type, depth);
            if (type == typeof(string))
                return "";
            Type element = type.IsArray ? type.GetElementType() : Serializer.IsList(type) ? type.GetGenericArguments()[0] : null;
            if (element != null)
            {
                // For arrays and lists of references this builds one element holding a new child.
                // Unity gives an empty array or list for the same unset field.
                IList list = type.IsArray ? Array.CreateInstance(element, IsReference(element) ? 1 : 0) : (IList)Activator.CreateInstance(type);
                if (IsReference(element))
                {
                    if (type.IsArray)
                        list[0] = NewChild(go, name, element, depth);
                    else
                        list.Add(NewChild(go, name, element, depth));
                }
                return list;
            }
            if (typeof(Object).IsAssignableFrom(type) || nesting >= 7)
                return value;
            object created = Serializer.New(type);
            Fill(created, go, depth, nesting + 1);
            return created;
        }

        static bool IsReference(Type type) => type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type) && !type.IsAbstract
            && type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour);

        static Object NewChild(GameObject parent, string name, Type type, int depth)
        {
            var go = new GameObject(name, true);
            go.transform.Attach(parent.transform);
            if (parent.transform is RectTransform || type == typeof(RectTransform))
                go.ReplaceTransform(new RectTransform());
            if (type == typeof(GameObject))
                return go;
            Component component = go.AddComponent(type);
            foreach (Component c in go.m_Components.ToArray())
                Fill(c, go, depth + 1, 0);
            return component;
        }

        // A class deriving from UnityEngine.Object, by full or simple name.
        static Type FindType(string name)
        {
            if (s_Types.TryGetValue(name, out Type found))
                return found;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                    if (t != null && typeof(Object).IsAssignableFrom(t) && (t.FullName == name || t.Name == name && found == null))
                        found = t;
            }
            return s_Types[name] = found;
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        readonly string m_Path;
        readonly Type m_Type;
        Object m_Asset;
        bool m_Loaded;

        internal ResourceRequest(string path, Type type)
        {
            m_Path = path;
            m_Type = type;
        }

        public Object asset
        {
            get
            {
                if (!m_Loaded)
                {
                    m_Asset = Resources.Load(m_Path, m_Type);
                    m_Loaded = true;
                }
                return m_Asset;
            }
        }

        internal override void Complete()
        {
            _ = asset;
            base.Complete();
        }
    }

    public class TextAsset : Object
    {
        readonly string m_Text;

        /// <summary>
        /// Only the loader can make one here, while Unity also has a public constructor that takes
        /// the text.
        /// </summary>
        internal TextAsset(string text) => m_Text = text;

        public string text => m_Text;
    }
}
