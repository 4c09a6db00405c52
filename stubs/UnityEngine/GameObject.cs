// Plain stand-in of the Unity engine (written from the callers in src/): GameObject, Component and Behaviour, with the component store and the active state.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal bool m_ActiveSelf = true;
        internal bool m_KeptOnLoad;
        // An asset (a prefab loaded from Resources, or a clone being built) is outside the scene:
        // it gets no messages and Find does not see it.
        internal bool m_IsAsset;
        internal GameObject m_Parent;
        internal readonly List<GameObject> m_Children = new List<GameObject>();
        internal readonly List<Component> m_Components = new List<Component>();

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type type in components)
                AddComponent(type);
        }

        internal GameObject(string name, bool asset)
        {
            m_Name = name;
            m_IsAsset = asset;
            Attach(new Transform());
            if (!asset)
                PlayerLoop.s_Roots.Add(this);
        }

        public Transform transform => (Transform)m_Components[0];
        public GameObject gameObject => this;
        /// <summary>
        /// Any int is kept here. Unity accepts only layers 0 to 31 and logs an error for other
        /// values.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => m_ActiveSelf;
        public bool activeInHierarchy => m_ActiveSelf && (m_Parent == null || m_Parent.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
                return;
            m_ActiveSelf = value;
            PlayerLoop.Refresh(this);
        }

        // A name, or a path with '/' (a leading '/' starts at a root); only active objects are found.
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject root in PlayerLoop.s_Roots.ToArray())
            {
                GameObject found = root.FindActive(parts, name.StartsWith("/"));
                if (found != null)
                    return found;
            }
            return null;
        }

        GameObject FindActive(string[] parts, bool fromRoot)
        {
            if (!m_ActiveSelf)
                return null;
            if (MatchesPath(parts, fromRoot))
                return this;
            foreach (GameObject child in m_Children.ToArray())
            {
                GameObject found = child.FindActive(parts, fromRoot);
                if (found != null)
                    return found;
            }
            return null;
        }

        bool MatchesPath(string[] parts, bool fromRoot)
        {
            GameObject go = this;
            for (int i = parts.Length - 1; i >= 0; i--, go = go.m_Parent)
                if (go == null || go.m_Name != parts[i])
                    return false;
            return !fromRoot || go == null;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        // Adds the [RequireComponent] types first, fills the serialized fields as Unity's serializer
        // does, then runs Awake and OnEnable when active.
        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
                return transform;
            if (componentType == typeof(RectTransform))
            {
                if (!(transform is RectTransform))
                    ReplaceTransform(new RectTransform());
                return transform;
            }
            foreach (RequireComponent require in componentType.GetCustomAttributes<RequireComponent>(true))
                foreach (Type required in new[] { require.m_Type0, require.m_Type1, require.m_Type2 })
                    if (required != null && !required.IsAbstract && GetComponent(required) == null)
                        AddComponent(required);
            Component component = Attach((Component)Activator.CreateInstance(componentType, true));
            Serializer.Initialize(component);
            if (component is Behaviour b)
                PlayerLoop.Refresh(b);
            return component;
        }

        internal Component Attach(Component component)
        {
            component.m_GameObject = this;
            m_Components.Add(component);
            return component;
        }

        internal void ReplaceTransform(RectTransform rect)
        {
            Transform old = transform;
            rect.m_GameObject = this;
            rect.CopyLocal(old);
            m_Components[0] = rect;
            old.m_Destroyed = true;
        }

        internal void SetScene(bool inScene)
        {
            m_IsAsset = !inScene;
            foreach (GameObject child in m_Children)
                child.SetScene(inScene);
            if (m_Parent == null && inScene && !PlayerLoop.s_Roots.Contains(this))
                PlayerLoop.s_Roots.Add(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_Components)
                if (c is T t)
                    return t;
            return default;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
                if (type.IsInstanceOfType(c))
                    return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in m_Components)
                if (c is T t)
                    list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive, true);
            return list.Count > 0 ? list[0] : default;
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            CollectInChildren(list, includeInactive, false);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list, bool includeInactive, bool firstOnly)
        {
            if (!includeInactive && !activeInHierarchy)
                return;
            foreach (Component c in m_Components)
                if (c is T t)
                {
                    list.Add(t);
                    if (firstOnly)
                        return;
                }
            foreach (GameObject child in m_Children)
            {
                child.CollectInChildren(list, includeInactive, firstOnly);
                if (firstOnly && list.Count > 0)
                    return;
            }
        }

        /// <summary>
        /// Inactive objects are searched too. Unity's GetComponentInParent without includeInactive
        /// skips components on inactive GameObjects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (GameObject go = this; go != null; go = go.m_Parent)
            {
                T found = go.GetComponent<T>();
                if (found != null)
                    return found;
            }
            return default;
        }

        internal T FindInTree<T>() where T : Object
        {
            if (!m_ActiveSelf)
                return null;
            if (this is T me)
                return me;
            foreach (Component c in m_Components)
                if (c is T t)
                    return t;
            foreach (GameObject child in m_Children.ToArray())
            {
                T found = child.FindInTree<T>();
                if (found != null)
                    return found;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject m_GameObject;

        public GameObject gameObject => m_GameObject;
        public Transform transform => m_GameObject.transform;

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        internal bool m_Enabled = true;
        internal bool m_Awoken;
        internal bool m_Live;
        internal bool m_Started;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                PlayerLoop.Refresh(this);
            }
        }
    }
}
