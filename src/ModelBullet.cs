/*
 * Table row describing a bullet: timing, hit checks, effects and what follows its death, on top of
 * the three buffer slots inherited from ModelBufferBase. ModelBase.LoadConfig or ParseJSON fill it
 * through the public properties, so a column must match a property name.
 */
using UnityEngine;

public class ModelBullet : ModelBufferBase 
{
    public string m_sLabel;	                //说明
    public int m_iIs_Act;                   //是否使用动作变换
    public string m_sEffect_Name;	        //飞行路线
    public int m_iEffect_Id;                //实体特效id
    public float m_fPeriod;		            //持续时间
    public float m_fCheck_Time;             //检测间隔时间
    public int m_iCheck_Count;              //检测次数
    public int m_iCheck_Clear;              //检测范围清除或间隔(0，1，2)
    /// <summary>
    /// These three fields are private yet still loaded, because the reflection walks the public
    /// Move_Type, Stop_Time and Add_Speed properties.
    /// </summary>
    private int m_iMove_Type;
    private float m_fStop_Time;
    private int m_iAdd_Speed;
    public float m_fInterval;               //子弹发射间隔时间
    public int m_iArea_Id;		            //检测范围类型
    public int m_iEnd_Effect_Id;            //受击特效
    public int m_iUA_Effect_Id;		        //十字交界状态下特效
    public int m_iDeadId;                   //死亡效果
    public int m_iNext;                     //死亡弹幕
    public int m_iBullets_clear;            //出敌人层清除

    public int m_iEffectShow;

    public ModelBullet()
    {
    }

    /// <summary>
    /// If a bullet is parsed from JSON, any int or float property missing there becomes 0, and
    /// Label or Effect_Name becomes "0".
    /// </summary>
    public string Label
    {
        get { return m_sLabel; }
        set { m_sLabel = value; }
    }

    public int Is_Act
    {
        get { return m_iIs_Act; }
        set { m_iIs_Act = value; }
    }

    public string Effect_Name
    {
        get { return m_sEffect_Name; }
        set { m_sEffect_Name = value; }
    }

    public int Effect_Id
    {
        get { return m_iEffect_Id; }
        set { m_iEffect_Id = value; }
    }

    public float Period
    {
        get { return m_fPeriod; }
        set { m_fPeriod = value; }
    }

    public float Check_Time
    {
        get { return m_fCheck_Time; }
        set { m_fCheck_Time = value; }
    }

    public int Check_Count
    {
        get { return m_iCheck_Count; }
        set { m_iCheck_Count = value; }
    }

    public int Check_Clear
    {
        get { return m_iCheck_Clear; }
        set { m_iCheck_Clear = value; }
    }

    public int Move_Type
    {
        get { return m_iMove_Type; }
        set { m_iMove_Type = value; }
    }

    public float Stop_Time
    {
        get { return m_fStop_Time; }
        set { m_fStop_Time = value; }
    }

    public int Add_Speed
    {
        get { return m_iAdd_Speed; }
        set { m_iAdd_Speed = value; }
    }

    public float Interval
    {
        get { return m_fInterval; }
        set { m_fInterval = value; }
    }

    public int Area_Id
    {
        get { return m_iArea_Id; }
        set { m_iArea_Id = value; }
    }

    public int End_Effect_Id
    {
        get { return m_iEnd_Effect_Id; }
        set { m_iEnd_Effect_Id = value; }
    }

    public int UA_Effect_Id
    {
        get { return m_iUA_Effect_Id; }
        set { m_iUA_Effect_Id = value; }
    }

    /// <summary>
    /// The column name is Dead_Id, because reflection uses the property name rather than m_iDeadId.
    /// </summary>
    public int Dead_Id
    {
        get { return m_iDeadId; }
        set { m_iDeadId = value; }
    }

    public int Next
    {
        get { return m_iNext; }
        set { m_iNext = value; }
    }

    public int Bullets_clear
    {
        get { return m_iBullets_clear; }
        set { m_iBullets_clear = value; }
    }

    /// <summary>
    /// Likewise read from a column named Effect_Show.
    /// </summary>
    public int Effect_Show
    {
        get { return m_iEffectShow; }
        set { m_iEffectShow = value; }
    }

}
