/// <summary>
/// Death row: the launch angle, speed and extra speed of a killed fighter's flight. Loaded by
/// property name through ModelBase.
/// </summary>
public class ModelDeath : ModelBase
{
    private int m_iAngle;
    private int m_iSpeed;
    private float m_fAddSpeed;

    public ModelDeath()
    {
    }

    public int Angle
    {
        get { return m_iAngle; }
        set { m_iAngle = value; }
    }

    public int Speed
    {
        get { return m_iSpeed; }
        set { m_iSpeed = value; }
    }

    public float Add_Speed
    {
        get { return m_fAddSpeed; }
        set { m_fAddSpeed = value; }
    }
}
