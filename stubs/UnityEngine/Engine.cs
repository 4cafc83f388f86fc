// Stand-in for the Unity engine: the player loop, object lifetime and the messages found by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Runs frames (Engine.Tick) as the engine's player loop does.</summary>
    public static partial class Engine
    {
        private class InvokeEntry
        {
            public MonoBehaviour m_target;
            public string m_methodName;
            public float m_time;
            public float m_repeatRate;
        }

        private static List<GameObject> s_objects = new List<GameObject>();
        private static List<Behaviour> s_behaviours = new List<Behaviour>();
        private static List<Object> s_pendingDestroy = new List<Object>();
        private static List<Coroutine> s_coroutines = new List<Coroutine>();
        private static List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        private static Dictionary<Type, Dictionary<string, List<MethodInfo>>> s_methods = new Dictionary<Type, Dictionary<string, List<MethodInfo>>>();
        private static bool s_inTick;
        private static string s_pendingLevel;
        private static bool s_quitRequested;

        /// <summary>Set by Application.Quit; the host stops running frames.</summary>
        public static bool QuitRequested
        {
            get { return s_quitRequested; }
        }

        /// <summary>One frame: Start for new behaviours, Update, invokes, coroutines, LateUpdate, OnRenderObject, then pending destroys and level load.</summary>
        public static void Tick(float deltaTime)
        {
            s_inTick = true;
            try
            {
                Time.Advance(deltaTime);
                Behaviour[] behaviours = s_behaviours.ToArray();
                foreach (Behaviour b in behaviours)
                {
                    if (b.m_live && !b.m_started && !b.m_destroyed)
                    {
                        b.m_started = true;
                        CallMessage(b, "Start");
                    }
                }
                foreach (Behaviour b in behaviours)
                {
                    if (b.m_live && b.m_started && !b.m_destroyed)
                    {
                        CallMessage(b, "Update");
                    }
                }
                RunInvokes();
                StepCoroutines();
                foreach (Behaviour b in behaviours)
                {
                    if (b.m_live && b.m_started && !b.m_destroyed)
                    {
                        CallMessage(b, "LateUpdate");
                    }
                }
                // Unity calls OnRenderObject after a camera has drawn the scene, once for each
                // rendering camera; here every started, live behaviour gets it once per frame,
                // with or without a camera.
                foreach (Behaviour b in behaviours)
                {
                    if (b.m_live && b.m_started && !b.m_destroyed)
                    {
                        CallMessage(b, "OnRenderObject");
                    }
                }
                Input.EndFrame();
                while (s_pendingDestroy.Count > 0)
                {
                    Object[] pending = s_pendingDestroy.ToArray();
                    s_pendingDestroy.Clear();
                    foreach (Object o in pending)
                    {
                        DestroyNow(o);
                    }
                }
            }
            finally
            {
                s_inTick = false;
            }
            if (s_pendingLevel != null)
            {
                string level = s_pendingLevel;
                s_pendingLevel = null;
                DoLoadLevel(level);
            }
        }

        internal static void Quit()
        {
            s_quitRequested = true;
        }

        internal static void Register(GameObject go)
        {
            s_objects.Add(go);
        }

        /// <summary>Takes an object and its children out of the scene, as an asset: they are no longer found or updated.</summary>
        internal static void MakeAsset(GameObject go)
        {
            foreach (Transform child in go.transform.Children())
            {
                MakeAsset(child.gameObject);
            }
            foreach (Component c in go.m_components)
            {
                s_behaviours.Remove(c as Behaviour);
            }
            s_objects.Remove(go);
        }

        internal static GameObject[] Objects()
        {
            return s_objects.ToArray();
        }

        internal static Component AddComponent(GameObject go, Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (go.GetComponent(required.m_Type.Name) == null)
                {
                    AddComponent(go, required.m_Type);
                }
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            c.m_gameObject = go;
            go.m_components.Add(c);
            if (c is Behaviour)
            {
                Refresh((Behaviour)c);
            }
            return c;
        }

        /// <summary>Brings the behaviours of go and its children up to date with their active and enabled flags.</summary>
        internal static void Refresh(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                if (c is Behaviour)
                {
                    Refresh((Behaviour)c);
                }
            }
            foreach (Transform child in go.transform.Children())
            {
                Refresh(child.gameObject);
            }
        }

        internal static void Refresh(Behaviour b)
        {
            if (b.m_destroyed || b.m_gameObject == null)
            {
                return;
            }
            if (!b.m_awoken && b.m_gameObject.activeInHierarchy)
            {
                b.m_awoken = true;
                s_behaviours.Add(b);
                CallMessage(b, "Awake");
            }
            bool live = b.isActiveAndEnabled && !b.m_destroyed;
            if (live && !b.m_live)
            {
                b.m_live = true;
                CallMessage(b, "OnEnable");
            }
            else if (!live && b.m_live)
            {
                b.m_live = false;
                CallMessage(b, "OnDisable");
            }
            if (!b.m_gameObject.activeInHierarchy)
            {
                StopCoroutines(b, null);
            }
        }

        internal static void Destroy(Object obj, bool immediate)
        {
            if (obj == null)
            {
                return;
            }
            if (immediate)
            {
                DestroyNow(obj);
            }
            else if (!s_pendingDestroy.Contains(obj))
            {
                s_pendingDestroy.Add(obj);
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj == null)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy)
                {
                    NotifyDisable(go);
                }
                DestroyTree(go);
                go.transform.DetachFromParent();
                return;
            }
            Component c = obj as Component;
            if (c is Transform)
            {
                Debug.LogError("Destroying the Transform of '" + c.name + "' is not permitted; destroy its GameObject.");
                return;
            }
            if (c != null)
            {
                DestroyComponent(c);
                c.m_gameObject.m_components.Remove(c);
                return;
            }
            obj.m_destroyed = true;
        }

        private static void NotifyDisable(GameObject go)
        {
            foreach (Component c in go.m_components.ToArray())
            {
                Behaviour b = c as Behaviour;
                if (b != null && b.m_live)
                {
                    b.m_live = false;
                    CallMessage(b, "OnDisable");
                }
            }
            foreach (Transform child in go.transform.Children())
            {
                NotifyDisable(child.gameObject);
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.Children())
            {
                DestroyTree(child.gameObject);
            }
            foreach (Component c in go.m_components.ToArray())
            {
                DestroyComponent(c);
            }
            go.m_destroyed = true;
            s_objects.Remove(go);
        }

        private static void DestroyComponent(Component c)
        {
            if (c.m_destroyed)
            {
                return;
            }
            Behaviour b = c as Behaviour;
            if (b != null)
            {
                if (b.m_live)
                {
                    b.m_live = false;
                    CallMessage(b, "OnDisable");
                }
                if (b.m_awoken)
                {
                    CallMessage(b, "OnDestroy");
                }
                s_behaviours.Remove(b);
                MonoBehaviour mb = b as MonoBehaviour;
                if (mb != null)
                {
                    CancelInvoke(mb, null);
                }
                StopCoroutines(b, null);
            }
            c.m_destroyed = true;
        }

        internal static void KeepOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                go.transform.root.gameObject.m_keepOnLoad = true;
            }
        }

        internal static void LoadLevel(string name)
        {
            if (s_inTick)
            {
                s_pendingLevel = name;
            }
            else
            {
                DoLoadLevel(name);
            }
        }

        private static void DoLoadLevel(string name)
        {
            foreach (GameObject go in Objects())
            {
                if (!go.m_destroyed && go.transform.parent == null && !go.m_keepOnLoad)
                {
                    DestroyNow(go);
                }
            }
            Time.LevelLoaded();
            Application.LevelLoaded(name);
        }

        internal static Object FindObjectOfType(Type type, bool includeInactive)
        {
            Object[] found = FindObjectsOfType(type, includeInactive);
            return found.Length > 0 ? found[0] : null;
        }

        internal static Object[] FindObjectsOfType(Type type, bool includeInactive)
        {
            List<Object> result = new List<Object>();
            foreach (GameObject go in Objects())
            {
                if (!includeInactive && !go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    result.Add(go);
                }
                foreach (Component c in go.m_components)
                {
                    if (type.IsInstanceOfType(c) && !c.m_destroyed)
                    {
                        result.Add(c);
                    }
                }
            }
            Object[] typed = (Object[])Array.CreateInstance(type, result.Count);
            result.CopyTo(typed);
            return typed;
        }
    }
}
