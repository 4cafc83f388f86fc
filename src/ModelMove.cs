/// <summary>
/// Move row: the speed and, for pulsed moves, the range of move and pause lengths in
/// milliseconds. Loaded by property name through ModelBase.
/// </summary>
public class ModelMove : ModelBase
{
    private int m_iType;
    private int m_iMoveSpeed;
    private long m_lMinTime;
    private long m_lMaxTime;
    private float m_fWaitMinTime;
    private float m_fWaitMaxTime;

    public ModelMove()
    {
    }

    public int Type
    {
        get { return m_iType; }
        set { m_iType = value; }
    }

    public int Move_Speed
    {
        get { return m_iMoveSpeed; }
        set { m_iMoveSpeed = value; }
    }

    public long Min_Time
    {
        get { return m_lMinTime; }
        set { m_lMinTime = value; }
    }

    public long Max_Time
    {
        get { return m_lMaxTime; }
        set { m_lMaxTime = value; }
    }

    public float Wait_Min_Time
    {
        get { return m_fWaitMinTime; }
        set { m_fWaitMinTime = value; }
    }

    public float Wait_Max_Time
    {
        get { return m_fWaitMaxTime; }
        set { m_fWaitMaxTime = value; }
    }
}
