/// <summary>
/// An int kept in a wrapper (life and damage totals); it converts to and from int both ways.
/// </summary>
public struct SafeInteger
{
    private int m_Value;

    private SafeInteger(int value)
    {
        m_Value = value;
    }

    public static implicit operator SafeInteger(int value)
    {
        return new SafeInteger(value);
    }

    public static implicit operator int(SafeInteger value)
    {
        return value.m_Value;
    }
}
