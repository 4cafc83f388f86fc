/// <summary>
/// One lazily created instance per type, reached as Singleton&lt;T&gt;.Instance (or .instance).
/// </summary>
public class Singleton<T> where T : new()
{
    private static T m_Instance;

    public static T Instance
    {
        get
        {
            if (m_Instance == null)
            {
                m_Instance = new T();
            }
            return m_Instance;
        }
    }

    public static T instance
    {
        get { return Instance; }
    }
}
