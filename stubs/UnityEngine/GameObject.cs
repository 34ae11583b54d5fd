// Stand-in for UnityEngine.GameObject: components, activation (Unity 4 rules, with the old active/SetActiveRecursively),
// messages by reflection, and the static Find by name or path.
using System;
using System.Collections.Generic;
using UnityEngine.Hosting;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_Components = new List<Component>();
        internal Transform m_Transform;
        internal bool m_ActiveSelf = true;
        internal bool m_KeepOnLoad;
        internal bool m_IsAsset;
        internal bool m_Placeholder;

        /// <summary>
        /// Any int is kept here; Unity accepts only layers 0 to 31 and logs an error otherwise.
        /// </summary>
        public int layer;
        /// <summary>
        /// Any string is accepted; Unity throws when it is set to a tag that is not defined.
        /// </summary>
        public string tag = "Untagged";

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, new Type[0])
        {
        }

        public GameObject(string name, params Type[] components)
        {
            m_Name = name;
            m_IsAsset = EngineLoop.CreatingAsset;
            m_Transform = new Transform();
            m_Transform.m_GameObject = this;
            m_Components.Add(m_Transform);
            if (!m_IsAsset)
            {
                EngineLoop.AddRoot(this);
            }
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        public Transform transform
        {
            get { return m_Transform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return m_ActiveSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_ActiveSelf || m_Destroyed)
                {
                    return false;
                }
                Transform p = m_Transform.m_Parent;
                return p == null || p.m_GameObject.activeInHierarchy;
            }
        }

        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value)
            {
                return;
            }
            bool before = activeInHierarchy;
            m_ActiveSelf = value;
            if (before != activeInHierarchy)
            {
                EngineLoop.ActiveChanged(this);
            }
        }

        public void SetActiveRecursively(bool state)
        {
            SetActiveNoNotify(state);
            EngineLoop.ActiveChanged(this);
        }

        void SetActiveNoNotify(bool state)
        {
            m_ActiveSelf = state;
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                child.m_GameObject.SetActiveNoNotify(state);
            }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(string className)
        {
            Type t = Placeholder.FindType(className, typeof(Component));
            if (t == null)
            {
                Debug.LogError("AddComponent: the class '" + className + "' does not exist");
                return null;
            }
            return AddComponent(t);
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return m_Transform;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.m_GameObject = this;
            c.m_Name = m_Name;
            m_Components.Add(c);
            if (m_Placeholder)
            {
                Placeholder.FillFields(c);
            }
            EngineLoop.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() where T : class
        {
            return GetComponent(typeof(T)) as T;
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    return c;
                }
            }
            // On a placeholder object, a component type it lacks is supplied by
            // Placeholder.Provide instead of null, so scripts that expect prefab parts still find
            // them; Unity returns null.
            if (m_Placeholder && !m_Destroyed)
            {
                return Placeholder.Provide(this, type);
            }
            return null;
        }

        public Component GetComponent(string type)
        {
            foreach (Component c in m_Components)
            {
                if (c.GetType().Name == type && !c.m_Destroyed)
                {
                    return c;
                }
            }
            if (m_Placeholder)
            {
                Type t = Placeholder.FindType(type, typeof(Component));
                return t == null ? null : Placeholder.Provide(this, t);
            }
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            return GetComponentInChildren(typeof(T)) as T;
        }

        /// <summary>
        /// The placeholder fallback applies here too: when neither this object nor an active child
        /// holds the type, a placeholder supplies one, where Unity would return null.
        /// </summary>
        public Component GetComponentInChildren(Type type)
        {
            Component found = FindInChildren(type);
            if (found == null && m_Placeholder)
            {
                return Placeholder.Provide(this, type);
            }
            return found;
        }

        Component FindInChildren(Type type)
        {
            if (!activeInHierarchy && !m_IsAsset)
            {
                return null;
            }
            foreach (Component c in m_Components)
            {
                if (type.IsInstanceOfType(c) && !c.m_Destroyed)
                {
                    return c;
                }
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                Component c = child.m_GameObject.FindInChildren(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T[] GetComponents<T>() where T : class
        {
            List<T> list = new List<T>();
            foreach (Component c in m_Components)
            {
                T t = c as T;
                if (t != null && !c.m_Destroyed)
                {
                    list.Add(t);
                }
            }
            return list.ToArray();
        }

        public Component[] GetComponents(Type type)
        {
            return m_Components.FindAll(c => type.IsInstanceOfType(c) && !c.m_Destroyed).ToArray();
        }

        public T[] GetComponentsInChildren<T>() where T : class
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
        {
            List<T> list = new List<T>();
            CollectInChildren(list, includeInactive);
            return list.ToArray();
        }

        void CollectInChildren<T>(List<T> list, bool includeInactive) where T : class
        {
            if (!includeInactive && !m_ActiveSelf)
            {
                return;
            }
            foreach (Component c in m_Components)
            {
                T t = c as T;
                if (t != null && !c.m_Destroyed)
                {
                    list.Add(t);
                }
            }
            foreach (Transform child in m_Transform.m_Children)
            {
                child.m_GameObject.CollectInChildren(list, includeInactive);
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Messages.Send(this, methodName, value) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            for (Transform t = m_Transform; t != null; t = t.m_Parent)
            {
                received |= Messages.Send(t.m_GameObject, methodName, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
            }
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            if (!Broadcast(methodName, parameter) && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        bool Broadcast(string methodName, object parameter)
        {
            bool received = Messages.Send(this, methodName, parameter);
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                if (child.m_GameObject.activeInHierarchy)
                {
                    received |= child.m_GameObject.Broadcast(methodName, parameter);
                }
            }
            return received;
        }

        public Renderer renderer
        {
            get { return GetComponent<Renderer>(); }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (name.IndexOf('/') >= 0)
            {
                // As in Unity, a path with a leading '/' starts at a root; without it, at any object.
                bool fromRoot = name[0] == '/';
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in fromRoot ? new List<GameObject>(EngineLoop.Roots()) : EngineLoop.AllSceneObjects())
                {
                    if (go.m_Name != first || !go.activeInHierarchy)
                    {
                        continue;
                    }
                    if (slash < 0)
                    {
                        return go;
                    }
                    Transform t = go.m_Transform.Find(path.Substring(slash + 1));
                    if (t != null && t.gameObject.activeInHierarchy)
                    {
                        return t.gameObject;
                    }
                }
                return null;
            }
            foreach (GameObject go in EngineLoop.AllSceneObjects())
            {
                if (go.m_Name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        internal override void DestroyNow()
        {
            if (m_Destroyed)
            {
                return;
            }
            foreach (Transform child in m_Transform.m_Children.ToArray())
            {
                child.m_GameObject.DestroyNow();
            }
            bool wasActive = activeInHierarchy;
            foreach (Component c in m_Components.ToArray())
            {
                EngineLoop.ComponentDestroyed(c, wasActive);
                c.m_Destroyed = true;
            }
            m_Destroyed = true;
            if (m_Transform.m_Parent != null)
            {
                m_Transform.m_Parent.m_Children.Remove(m_Transform);
                m_Transform.m_Parent = null;
            }
            else
            {
                EngineLoop.RemoveRoot(this);
            }
        }
    }

    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }
}
