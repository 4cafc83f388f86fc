/// <summary>
/// One attribute of an equipment or god power: a public effect id and its value. ParamID is the
/// effect slot of the table row the value is read from.
/// </summary>
public class ConstantEquipAttribOne
{
    int m_nEffect;
    int m_nParamID;
    int m_nValue;

    public ConstantEquipAttribOne(int effect, int paramID)
    {
        m_nEffect = effect;
        m_nParamID = paramID;
    }

    public int Effect
    {
        get { return m_nEffect; }
    }

    public int ParamID
    {
        get { return m_nParamID; }
    }

    public int Value
    {
        get { return m_nValue; }
        set { m_nValue = value; }
    }
}
