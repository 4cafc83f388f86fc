// Stand-in for the Unity engine: message calls by name, invokes and coroutines of the player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>The method a message of this name reaches on the type: one taking the value if given, else one taking nothing.</summary>
        internal static MethodInfo FindMethod(Type type, string name, bool hasValue, object value)
        {
            List<MethodInfo> methods = MethodsNamed(type, name);
            MethodInfo noParameters = null;
            foreach (MethodInfo m in methods)
            {
                ParameterInfo[] parameters = m.GetParameters();
                if (parameters.Length == 0)
                {
                    if (noParameters == null)
                    {
                        noParameters = m;
                    }
                    if (!hasValue)
                    {
                        return m;
                    }
                }
                else if (parameters.Length == 1 && hasValue)
                {
                    Type p = parameters[0].ParameterType;
                    if (value == null ? !p.IsValueType : p.IsInstanceOfType(value))
                    {
                        return m;
                    }
                }
            }
            return noParameters;
        }

        private static List<MethodInfo> MethodsNamed(Type type, string name)
        {
            Dictionary<string, List<MethodInfo>> byName;
            if (!s_methods.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, List<MethodInfo>>();
                for (Type t = type; t != null && t.Namespace != "UnityEngine" && t != typeof(object); t = t.BaseType)
                {
                    foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (m.IsGenericMethodDefinition)
                        {
                            continue;
                        }
                        List<MethodInfo> list;
                        if (!byName.TryGetValue(m.Name, out list))
                        {
                            list = new List<MethodInfo>();
                            byName[m.Name] = list;
                        }
                        list.Add(m);
                    }
                }
                s_methods[type] = byName;
            }
            List<MethodInfo> found;
            return byName.TryGetValue(name, out found) ? found : new List<MethodInfo>();
        }

        /// <summary>Calls the method on the behaviour; an exception is logged as the engine does; a returned IEnumerator runs as a coroutine.</summary>
        private static bool Call(Behaviour target, MethodInfo method, object value)
        {
            object[] args = method.GetParameters().Length == 1 ? new object[] { value } : null;
            try
            {
                IEnumerator routine = method.Invoke(target, args) as IEnumerator;
                if (routine != null && target is MonoBehaviour)
                {
                    StartCoroutine((MonoBehaviour)target, routine, null);
                }
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException);
            }
            return true;
        }

        private static void CallMessage(Behaviour target, string name)
        {
            MethodInfo method = FindMethod(target.GetType(), name, false, null);
            if (method != null)
            {
                Call(target, method, null);
            }
        }

        internal static void LogException(Exception e)
        {
            Debug.LogException(e);
        }

        /// <summary>Calls the named method on every behaviour of an active object; says whether one had it.</summary>
        internal static bool SendMessage(GameObject go, string name, bool hasValue, object value, SendMessageOptions options)
        {
            bool received = false;
            if (go.activeInHierarchy)
            {
                foreach (Component c in go.m_components.ToArray())
                {
                    Behaviour b = c as Behaviour;
                    if (b == null || b.m_destroyed)
                    {
                        continue;
                    }
                    MethodInfo method = FindMethod(b.GetType(), name, hasValue, value);
                    if (method != null)
                    {
                        received = Call(b, method, value);
                    }
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + name + " has no receiver!");
            }
            return received;
        }

        internal static void AddInvoke(MonoBehaviour target, string name, float time, float repeatRate)
        {
            InvokeEntry entry = new InvokeEntry();
            entry.m_target = target;
            entry.m_methodName = name;
            entry.m_time = Time.time + time;
            entry.m_repeatRate = repeatRate;
            s_invokes.Add(entry);
        }

        internal static void CancelInvoke(MonoBehaviour target, string name)
        {
            s_invokes.RemoveAll(delegate(InvokeEntry e) { return ReferenceEquals(e.m_target, target) && (name == null || e.m_methodName == name); });
        }

        internal static bool IsInvoking(MonoBehaviour target, string name)
        {
            return s_invokes.Exists(delegate(InvokeEntry e) { return ReferenceEquals(e.m_target, target) && e.m_methodName == name; });
        }

        private static void RunInvokes()
        {
            foreach (InvokeEntry e in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(e) || Time.time < e.m_time)
                {
                    continue;
                }
                if (e.m_repeatRate > 0f)
                {
                    e.m_time += e.m_repeatRate;
                }
                else
                {
                    s_invokes.Remove(e);
                }
                if (e.m_target == null)
                {
                    s_invokes.Remove(e);
                    continue;
                }
                MethodInfo method = FindMethod(e.m_target.GetType(), e.m_methodName, false, null);
                if (method == null)
                {
                    Debug.LogError("Trying to Invoke method: " + e.m_target.GetType().Name + "." + e.m_methodName + " couldn't be called.");
                    continue;
                }
                Call(e.m_target, method, null);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            Coroutine co = new Coroutine();
            co.m_owner = owner;
            co.m_routine = routine;
            co.m_methodName = methodName;
            s_coroutines.Add(co);
            StepCoroutine(co);
            return co;
        }

        private static void StepCoroutine(Coroutine co)
        {
            try
            {
                co.Step();
            }
            catch (Exception e)
            {
                co.m_done = true;
                LogException(e);
            }
            if (co.m_done)
            {
                s_coroutines.Remove(co);
            }
        }

        internal static void StopCoroutines(Behaviour owner, string methodName)
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (ReferenceEquals(co.m_owner, owner) && (methodName == null || co.m_methodName == methodName))
                {
                    co.m_done = true;
                    s_coroutines.Remove(co);
                }
            }
        }

        private static void StepCoroutines()
        {
            foreach (Coroutine co in s_coroutines.ToArray())
            {
                if (!co.m_done && co.IsReady())
                {
                    StepCoroutine(co);
                }
            }
        }
    }
}
