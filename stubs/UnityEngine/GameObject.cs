// Stand-in for the Unity engine: an object of the scene, holding a Transform and other components.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class GameObject : Object
    {
        [NonSerialized]
        internal List<Component> m_components = new List<Component>();
        [NonSerialized]
        internal bool m_keepOnLoad;
        private bool m_activeSelf = true;
        private int m_layer;
        private string m_tag = "Untagged";
        private Transform m_transform;

        public GameObject()
            : this("New Game Object")
        {
        }

        public GameObject(string name)
        {
            this.name = name;
            m_transform = new Transform();
            m_transform.m_gameObject = this;
            m_components.Add(m_transform);
            Engine.Register(this);
        }

        internal GameObject(string name, bool activeSelf)
        {
            this.name = name;
            m_activeSelf = activeSelf;
        }

        public Transform transform
        {
            get { return m_transform; }
        }

        internal void SetTransform(Transform t)
        {
            m_transform = t;
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        public int layer
        {
            get { return m_layer; }
            set { m_layer = value; }
        }

        public string tag
        {
            get { return m_tag; }
            set { m_tag = value; }
        }

        public bool activeSelf
        {
            get { return m_activeSelf; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!m_activeSelf || m_destroyed)
                {
                    return false;
                }
                Transform parent = m_transform.parent;
                return parent == null || parent.gameObject.activeInHierarchy;
            }
        }

        /// <summary>Reads as activeInHierarchy; setting it is SetActive.</summary>
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (m_activeSelf == value)
            {
                return;
            }
            m_activeSelf = value;
            Engine.Refresh(this);
        }

        public Camera camera
        {
            get { return GetComponent<Camera>(); }
        }

        public Collider collider
        {
            get { return GetComponent<Collider>(); }
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)Engine.AddComponent(this, typeof(T));
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components)
            {
                if (c is T && !c.m_destroyed)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        /// <summary>The first component whose type has this name.</summary>
        public Component GetComponent(string type)
        {
            foreach (Component c in m_components)
            {
                for (Type t = c.GetType(); t != null; t = t.BaseType)
                {
                    if (t.Name == type && !c.m_destroyed)
                    {
                        return c;
                    }
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            T[] found = GetComponentsInChildren<T>(false);
            return found.Length > 0 ? found[0] : default(T);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> result = new List<T>();
            CollectComponents(this, includeInactive, result);
            return result.ToArray();
        }

        private static void CollectComponents<T>(GameObject go, bool includeInactive, List<T> result)
        {
            if (!includeInactive && !go.activeInHierarchy)
            {
                return;
            }
            foreach (Component c in go.m_components)
            {
                if (c is T && !c.m_destroyed)
                {
                    result.Add((T)(object)c);
                }
            }
            for (int i = 0; i < go.m_transform.childCount; i++)
            {
                CollectComponents(go.m_transform.GetChild(i).gameObject, includeInactive, result);
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            Engine.SendMessage(this, methodName, false, null, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            Engine.SendMessage(this, methodName, true, value, options);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = BroadcastTo(this, methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
            }
        }

        private static bool BroadcastTo(GameObject go, string methodName, object parameter)
        {
            bool received = Engine.SendMessage(go, methodName, true, parameter, SendMessageOptions.DontRequireReceiver);
            Transform[] children = go.m_transform.Children();
            foreach (Transform child in children)
            {
                received |= BroadcastTo(child.gameObject, methodName, parameter);
            }
            return received;
        }

        /// <summary>An active object with this name, or at this path of names from a root ("a/b/c").</summary>
        public static GameObject Find(string name)
        {
            if (name.IndexOf('/') >= 0)
            {
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string rootName = slash < 0 ? path : path.Substring(0, slash);
                foreach (GameObject go in Engine.Objects())
                {
                    if (go.m_transform.parent == null && go.name == rootName && go.activeInHierarchy)
                    {
                        Transform found = slash < 0 ? go.m_transform : go.m_transform.Find(path.Substring(slash + 1));
                        if (found != null && found.gameObject.activeInHierarchy)
                        {
                            return found.gameObject;
                        }
                    }
                }
                return null;
            }
            foreach (GameObject go in Engine.Objects())
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject FindWithTag(string tag)
        {
            // A tag that is not defined simply matches nothing and gives null in this stub, unlike
            // Unity, which throws for a tag missing from its tag list.
            foreach (GameObject go in Engine.Objects())
            {
                if (go.m_tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public static void DestroyObject(GameObject obj)
        {
            Destroy(obj);
        }
    }
}
