/*
 * Table row for a bullet emitter: an offset from the firing point, two bullet ids with their
 * counts, and speed and angle settings. All of them are loaded by ModelBase through the properties
 * that wrap each field.
 */
using UnityEngine;

public class ModelEmitter : ModelBase
{
    public float m_fX_Dis;		//发射点 x轴偏移
    public float m_fY_Dis;		//发射点 y轴偏移
    /// <summary>
    /// Bullet_Id_1 and Bullet_Id_2 pair with Count_1 and Count_2; this class itself never reads
    /// them.
    /// </summary>
    public int m_iBullet_Id_1;	//子弹编号A
    public int m_iCount_1;		//子弹A数量

    public int m_iBullet_Id_2;	//子弹编号B
    public int m_iCount_2;		//子弹B数量

    /// <summary>
    /// Float columns are converted with Convert.ToSingle on load, so integer cells become
    /// whole-number floats.
    /// </summary>
    public float m_fSpeed;		//子弹速度
    public float m_fAngle;		//子弹射击角度
    public float m_fAngle_Reduce; //子弹角度缩减

    public ModelEmitter()
    {
    }

    public float X_Dis
    {
        get { return m_fX_Dis; }
        set { m_fX_Dis = value; }
    }

    public float Y_Dis
    {
        get { return m_fY_Dis; }
        set { m_fY_Dis = value; }
    }

    public int Bullet_Id_1
    {
        get { return m_iBullet_Id_1; }
        set { m_iBullet_Id_1 = value; }
    }

    public int Count_1
    {
        get { return m_iCount_1; }
        set { m_iCount_1 = value; }
    }

    public int Bullet_Id_2
    {
        get { return m_iBullet_Id_2; }
        set { m_iBullet_Id_2 = value; }
    }

    public int Count_2
    {
        get { return m_iCount_2; }
        set { m_iCount_2 = value; }
    }

    public float Speed
    {
        get { return m_fSpeed; }
        set { m_fSpeed = value; }
    }

    public float Angle
    {
        get { return m_fAngle; }
        set { m_fAngle = value; }
    }

    public float Angle_Reduce
    {
        get { return m_fAngle_Reduce; }
        set { m_fAngle_Reduce = value; }
    }
}
