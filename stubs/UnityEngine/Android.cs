// Stand-in for the Unity engine: the bridge to the phone's Java side. There is no Java side here: calls are
// logged, fields set are kept, and every answer is what an absent method gives (null, 0, false), but for a Java
// object, which is another such stand-in object.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        private string m_className;
        private Dictionary<string, object> m_fields = new Dictionary<string, object>();

        public AndroidJavaObject(string className)
        {
            m_className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Log(methodName, args);
        }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            Log(methodName, args);
            return Answer<ReturnType>(methodName);
        }

        internal static ReturnType Answer<ReturnType>(string name)
        {
            return typeof(ReturnType) == typeof(AndroidJavaObject) ? (ReturnType)(object)new AndroidJavaObject(name) : default(ReturnType);
        }

        public void Set<FieldType>(string fieldName, FieldType val)
        {
            m_fields[fieldName] = val;
        }

        private void Log(string methodName, object[] args)
        {
            Debug.Log("AndroidJavaObject " + m_className + "." + methodName + "(" + (args == null ? string.Empty : string.Join(", ", args)) + ")");
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(className)
        {
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            return Answer<FieldType>(fieldName);
        }
    }
}
