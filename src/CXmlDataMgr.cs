/*
 * Singleton that holds the XML tables. The ClipBullet table is created empty and filled only by
 * Init, so Init must run before XClipBullet data is read.
 */
using UnityEngine;

/// <summary>
/// Xml数据总入口。
/// </summary>
public class CXmlDataMgr : Singleton<CXmlDataMgr>
{
    #region 代码中使用的接口

    public static CClipBulletDB XClipBullet
    {
        get
        {
            return Singleton<CXmlDataMgr>.instance.m_xClipBullet;
        }
    }

    #endregion 代码中使用的接口


    private CClipBulletDB m_xClipBullet = new CClipBulletDB();



    public CXmlDataMgr()
    {
    }


    public void                             Init()
    {
        m_xClipBullet.Init();
    }
}
