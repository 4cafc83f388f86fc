// Stand-in for the Unity engine: Instantiate, copying an object with its children and components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Engine
    {
        /// <summary>
        /// Copies the object (a GameObject with its children, or the GameObject of a component). As the engine's
        /// serializer does, a script keeps its public and [SerializeField] fields; the stand-ins keep all but
        /// [NonSerialized] ones; references into the copied hierarchy point at the copies.
        /// </summary>
        internal static Object Clone(Object original, bool place, Vector3 position, Quaternion rotation)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject source = original as GameObject;
            if (source == null && original is Component)
            {
                source = ((Component)original).gameObject;
            }
            if (source == null)
            {
                Object copy = original.CopyFields();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            List<GameObject> created = new List<GameObject>();
            GameObject root = CreateCopies(source, map, created);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component)
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            root.name = source.name + "(Clone)";
            root.transform.localPosition = place ? position : source.transform.position;
            root.transform.localRotation = place ? rotation : source.transform.rotation;
            foreach (GameObject go in created)
            {
                Register(go);
            }
            Refresh(root);
            return map[original];
        }

        private static GameObject CreateCopies(GameObject source, Dictionary<Object, Object> map, List<GameObject> created)
        {
            GameObject copy = (GameObject)source.CopyFields();
            copy.m_components = new List<Component>();
            copy.m_keepOnLoad = false;
            map[source] = copy;
            created.Add(copy);
            foreach (Component c in source.m_components)
            {
                if (c.m_destroyed)
                {
                    continue;
                }
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc.m_gameObject = copy;
                copy.m_components.Add(cc);
                if (cc is Transform)
                {
                    copy.SetTransform((Transform)cc);
                }
                map[c] = cc;
            }
            foreach (Transform child in source.transform.Children())
            {
                GameObject childCopy = CreateCopies(child.gameObject, map, created);
                childCopy.transform.AttachClone(copy.transform);
            }
            return copy;
        }

        private static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            Assembly engine = typeof(Engine).Assembly;
            for (Type t = from.GetType(); t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized)
                    {
                        continue;
                    }
                    if (t.Assembly != engine && ((!f.IsPublic && !f.IsDefined(typeof(SerializeField), false)) || !Serialized(f.FieldType)))
                    {
                        continue;
                    }
                    f.SetValue(to, MapValue(f.GetValue(from), map));
                }
            }
        }

        /// <summary>
        /// The serializer leaves out collections other than arrays and List&lt;T&gt; (ArrayList, dictionaries, sets):
        /// a script's copy keeps what its own field initializers give.
        /// </summary>
        private static bool Serialized(Type type)
        {
            if (type.IsArray || type == typeof(string) || !typeof(IEnumerable).IsAssignableFrom(type))
            {
                return true;
            }
            return type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
        }

        private static object MapValue(object value, Dictionary<Object, Object> map)
        {
            Object o = value as Object;
            if (o != null)
            {
                Object copy;
                return map.TryGetValue(o, out copy) ? copy : value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array result = (Array)array.Clone();
                for (int i = 0; i < result.Length; i++)
                {
                    result.SetValue(MapValue(array.GetValue(i), map), i);
                }
                return result;
            }
            IList list = value as IList;
            if (list != null && value.GetType().IsGenericType)
            {
                IList result = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list)
                {
                    result.Add(MapValue(item, map));
                }
                return result;
            }
            // A value of a plain class type comes back as the same instance, so the original and
            // the copy share it, unlike Unity, whose serializer gives the copy its own instance of
            // a [Serializable] class.
            return value;
        }
    }
}
