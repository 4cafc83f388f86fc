/*
 * Collects the Clip elements of the ClipBullet XML into a dictionary keyed by their name
 * attribute, ignoring other root children. When two elements share a name, the one parsed later
 * replaces the earlier one. Loading runs through the base class's Init.
 */
using System.Xml;
using System.Collections.Generic;
using UnityEngine;

public class CClipBulletDB : CXmlBase
{
    Dictionary<string, XmlNode> m_clipNode = new Dictionary<string, XmlNode>();  // 按clipName来做键

    public CClipBulletDB()
        : base()
    {
        mXmlFileNameList.Add(@"Data/ClipBullet");
    }

    protected override void ParseXml(XmlDocument doc, string strFileName)
    {
        // 从xml对象中根据节点名查找xml数据放对应的数据结构中
        XmlElement root = doc.DocumentElement;

        if (m_clipNode == null)
        {
            m_clipNode = new Dictionary<string, XmlNode>();
        }

        foreach (XmlNode node in root)
        {
            string strType = node.Name;

            if (strType == "Clip")
            {
                // A Clip element without a name attribute throws here.
                string strClipName = node.Attributes["name"].Value;
                if (!m_clipNode.ContainsKey(strClipName))
                {
                    m_clipNode.Add(strClipName, node);
                }
                else
                {
                    // 表示这个clipName已经被存储了，做覆盖处理
                    m_clipNode[strClipName] = node;
                }
            }
        }
    }

    public Dictionary<string, XmlNode> ClipNodes
    {
        get { return m_clipNode; }
    }
}
