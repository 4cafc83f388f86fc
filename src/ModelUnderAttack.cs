/// <summary>
/// Holds an action name, a move speed, a fly name and a fly speed. Each is a public field also
/// exposed through a matching get/set property, and the class adds no logic beyond its ModelBase
/// base.
/// </summary>
public class ModelUnderAttack : ModelBase
{
    #region -- Private Members

    public string m_sAction_Name;
    public float m_fMove_Speed;
    public string m_sFly_Name;
    public float m_fFly_Speed;

    #endregion

    #region --Public Members

    public string Action_Name
    {
        get { return m_sAction_Name; }
        set { m_sAction_Name = value; }
    }

    public float Move_Speed
    {
        get { return m_fMove_Speed; }
        set { m_fMove_Speed = value; }
    }

    public string Fly_Name
    {
        get { return m_sFly_Name; }
        set { m_sFly_Name = value; }
    }

    public float Fly_Speed
    {
        get { return m_fFly_Speed; }
        set { m_fFly_Speed = value; }
    }

    #endregion
}
