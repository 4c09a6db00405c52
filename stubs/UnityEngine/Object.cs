// Plain stand-in of the Unity engine (written from the callers in src/): Object with fake null, Instantiate, Destroy and DontDestroyOnLoad; ScriptableObject.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates UnityEngine.Object. Equality treats a destroyed object as null. Destroy hands the
    /// object, with its delay, to PlayerLoop.QueueDestroy. Instantiate clones a ScriptableObject as
    /// a new instance with copied fields plus Awake and OnEnable, or clones a whole game object
    /// tree. In a cloned tree, the component copies get their fields through Serializer.CopyFields,
    /// which maps references inside the tree to the clones. ScriptableObject.CreateInstance builds
    /// through Create, which also runs Serializer.Initialize.
    /// </summary>
    public class Object
    {
        internal string m_Name = "";
        internal bool m_Destroyed;
        internal bool m_Destroying;

        public string name
        {
            get => this is Component c && c.m_GameObject != null ? c.m_GameObject.m_Name : m_Name;
            set
            {
                if (this is Component c && c.m_GameObject != null)
                    c.m_GameObject.m_Name = value;
                else
                    m_Name = value;
            }
        }

        // A destroyed object compares equal to null, like Unity's.
        public static bool operator ==(Object x, Object y)
        {
            bool xNull = (object)x == null || x.m_Destroyed;
            bool yNull = (object)y == null || y.m_Destroyed;
            if (xNull || yNull)
                return xNull && yNull;
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y) => !(x == y);

        public static implicit operator bool(Object exists) => exists != null;

        public override bool Equals(object other) => other is Object o ? this == o : other == null && m_Destroyed;

        public override int GetHashCode() => base.GetHashCode();

        public override string ToString() => name + " (" + GetType().FullName + ")";

        public static Object Instantiate(Object original) => Clone(original, null, false, null, null);

        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, null, null);

        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) =>
            Clone(original, parent, instantiateInWorldSpace, null, null);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Clone(original, null, false, position, rotation);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) =>
            Clone(original, parent, false, position, rotation);

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null, null);

        public static T Instantiate<T>(T original, Transform parent) where T : Object =>
            (T)Clone(original, parent, false, null, null);

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object =>
            (T)Clone(original, parent, worldPositionStays, null, null);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            (T)Clone(original, null, false, position, rotation);

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            (T)Clone(original, parent, false, position, rotation);

        // Destruction takes effect at the end of the frame (after the delay, in scaled time).
        public static void Destroy(Object obj) => Destroy(obj, 0f);

        public static void Destroy(Object obj, float t)
        {
            if (obj != null)
                PlayerLoop.QueueDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go == null)
                return;
            while (go.m_Parent != null)
                go = go.m_Parent;
            go.m_KeptOnLoad = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject root in PlayerLoop.s_Roots.ToArray())
            {
                T found = root.FindInTree<T>();
                if (found != null)
                    return found;
            }
            return null;
        }

        // The clone copies the serialized fields (public or [SerializeField]); references to objects
        // inside the cloned hierarchy point to their clones.
        static Object Clone(Object original, Transform parent, bool worldStays, Vector3? position, Quaternion? rotation)
        {
            if (original == null)
                throw new ArgumentException("The Object you want to instantiate is null.");
            if (original is ScriptableObject so)
            {
                var copy = ScriptableObject.Create(so.GetType());
                Serializer.CopyFields(so, copy, null);
                copy.name = so.name + "(Clone)";
                PlayerLoop.Send(copy, "Awake");
                PlayerLoop.Send(copy, "OnEnable");
                return copy;
            }
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject clone = CloneTree(source, map);
            foreach (var pair in map)
                if (pair.Key is Component && !(pair.Key is Transform))
                    Serializer.CopyFields(pair.Key, pair.Value, map);
            clone.name = source.name + "(Clone)";

            Transform t = clone.transform;
            Vector3 worldPosition = source.transform.position;
            Quaternion worldRotation = source.transform.rotation;
            t.Attach(parent);
            if (position.HasValue)
            {
                t.position = position.Value;
                t.rotation = rotation.Value;
            }
            else if (parent == null || worldStays)
            {
                t.position = worldPosition;
                t.rotation = worldRotation;
            }
            clone.SetScene(true);
            PlayerLoop.Refresh(clone);
            return map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name, true);
            go.m_ActiveSelf = source.m_ActiveSelf;
            go.layer = source.layer;
            if (source.transform is RectTransform)
                go.ReplaceTransform(new RectTransform());
            go.transform.CopyLocal(source.transform);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (Component c in source.m_Components)
            {
                if (c is Transform)
                    continue;
                var copy = go.Attach((Component)Activator.CreateInstance(c.GetType(), true));
                if (c is Behaviour b)
                    ((Behaviour)copy).m_Enabled = b.m_Enabled;
                map[c] = copy;
            }
            foreach (GameObject child in source.m_Children)
                CloneTree(child, map).transform.Attach(go.transform);
            return go;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));

        // Runs Awake and OnEnable, like Unity's.
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = Create(type);
            PlayerLoop.Send(so, "Awake");
            PlayerLoop.Send(so, "OnEnable");
            return so;
        }

        internal static ScriptableObject Create(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            Serializer.Initialize(so);
            so.name = "";
            return so;
        }
    }
}
