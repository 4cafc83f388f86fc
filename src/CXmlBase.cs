/*
 * Base for XML data tables. Subclasses add file names to mXmlFileNameList, and Init loads each one
 * through DataLoader as a TextAsset. It decodes the bytes as UTF-8, parses them with the resolver
 * set to null and hands the document to the subclass's ParseXml.
 */
using System.Collections;
using UnityEngine;
using System.Xml;
using System.Text;

/// <summary>
/// 所有Xml数据文件的基础类
/// </summary>
public abstract class CXmlBase
{
    protected CXmlBase()
    {
    }

    public void Init()
    {
        ParseAllXml();
    }

    public void ParseAllXml()
    {
        for (int i = 0; i < mXmlFileNameList.Count; ++i)
        {
            ParseXml((string)mXmlFileNameList[i]);
        }
    }

    protected abstract void ParseXml(XmlDocument doc, string strFileName);

    public void ParseXml(string strXmlFileName)
    {
        Debug.Log("-----strXmlFileName = " + strXmlFileName);
        TextAsset asset = Singleton<DataLoader>.Instance.Load(strXmlFileName) as TextAsset;
        // A missing asset is skipped without an error.
        if (asset == null)
            return;
        byte[] bytes = asset.bytes;
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        string strxml = Encoding.UTF8.GetString(bytes);
        xmlDoc.LoadXml(strxml);
        ParseXml(xmlDoc, strXmlFileName);

        xmlDoc = null;
    }

    protected ArrayList mXmlFileNameList = new ArrayList();
}
