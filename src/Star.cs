/// <summary>
/// One star of the constellation (a row of the star table) with its level on the role.
/// </summary>
public class Star
{
    private int m_Number;
    private int m_Type;
    private int m_StarLevel;

    public Star(int number)
    {
        m_Number = number;
        m_Type = CDataMgr.Star.GetData<int>(number, CStarTableField.Type);
    }

    public int StarLevel
    {
        get { return m_StarLevel; }
        set { m_StarLevel = value; }
    }

    public int GetNumber()
    {
        return m_Number;
    }

    /// <summary>
    /// The constellation the star belongs to.
    /// </summary>
    public new int GetType()
    {
        return m_Type;
    }

    /// <summary>
    /// Base success rate of a level up, in ten-thousandths.
    /// </summary>
    public float GetPro1()
    {
        return CDataMgr.Star.GetData<float>(m_Number, CStarTableField.Pro1);
    }

    /// <summary>
    /// What the success rate loses per level, in ten-thousandths.
    /// </summary>
    public float GetPro2()
    {
        return CDataMgr.Star.GetData<float>(m_Number, CStarTableField.Pro2);
    }

    /// <summary>
    /// The lowest success rate, in ten-thousandths.
    /// </summary>
    public int GetPro3()
    {
        return CDataMgr.Star.GetData<int>(m_Number, CStarTableField.Pro3);
    }
}
