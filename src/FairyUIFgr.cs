/*
 * Declares two plain data holders. STR_FairyTraining has grow, strength, intelligence, stunt,
 * quality, colour, percent and expend values, and STR_MaterialDes pairs an ID with a count.
 * Neither type has logic: every property reads or writes its backing field directly. Values
 * therefore keep the C# defaults until assigned, which is 0, 0f, or null for the colour string.
 */
using System;
using net_protocol;
using UnityEngine;
using Random = UnityEngine.Random;

public class STR_FairyTraining
{
    /// <summary>
    /// The only fractional value in the type; every other numeric stat is an int.
    /// </summary>
    private float m_Grow;
    private int m_iStrength;
    private int m_iIntelligence;
    private int m_iStunt;
    private int mFairyQuality;
    private string mFairyQualityColor;
    private int mFairyQualityPercent;
    private int mFairyExpend;

    public float Grow
    {
        get { return m_Grow; }
        set { m_Grow = value; }
    }
    public int Strength
    {
        get { return m_iStrength; }
        set { m_iStrength = value; }
    }
    public int Intelligence
    {
        get { return m_iIntelligence; }
        set { m_iIntelligence = value; }
    }
    public int Stunt
    {
        get { return m_iStunt; }
        set { m_iStunt = value; }
    }
    /// <summary>
    /// 资质
    /// </summary>
    public int FairyQuality
    {
        get { return mFairyQuality; }
        set { mFairyQuality = value; }
    }
    /// <summary>
    /// 颜色
    /// </summary>
    public string FairyQualityColor
    {
        get { return mFairyQualityColor; }
        set { mFairyQualityColor = value; }
    }
    /// <summary>
    /// 资质百分比
    /// </summary>
    public int FairyQualityPercent
    {
        get { return mFairyQualityPercent; }
        set { mFairyQualityPercent = value; }
    }
    /// <summary>
    /// 消耗
    /// </summary>
    public int FairyExpend
    {
        get { return mFairyExpend; }
        set { mFairyExpend = value; }
    }
}

/// <summary>
/// Pairs an item ID with a count; both read 0 until set.
/// </summary>
public class STR_MaterialDes
{
    private int m_iID;
    private int m_iCount;
    public int ID
    {
        get { return m_iID; }
        set { m_iID = value; }
    }
    public int Count
    {
        get { return m_iCount; }
        set { m_iCount = value; }
    }
}
