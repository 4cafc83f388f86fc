/*
 * Holds the editable, serialisable data of an animation graph. An AnimationNode keeps outgoing
 * AnimationConnect edges keyed by input string, each with a target node, an accept time, a fade
 * time and an immediate-switch flag. In XML each edge stores its target as an index into the
 * tree's node list; EndLoadXML turns that index back into a reference, so LoadXML must have run
 * for every node before any EndLoadXML. Editor Rects are NonSerialized and are copied to and from
 * plain floats by OnLoad and OnSave. The virtual Init, Start, Update, ChangeClip and InstanceNode
 * are hooks for derived node types.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Globalization;
using EasyMotion2D;
using System;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class AnimationConnect
{
    /// <summary>
    /// -1 means no target; LoadXML sets it and EndLoadXML turns it into m_ConnectNode.
    /// </summary>
    public int mConnectNodeIdx = -1;
    public AnimationNode m_ConnectNode;
    public float m_fAcceptTime;
    public bool m_bChangeImmediate = true;
    [NonSerialized]
    public Rect m_Rect = new Rect(0, 0, 10, 10);


    float x;
    float y;
    float width = 10;
    float height = 10;
    public float m_fFadeTime;

    /// <summary>
    /// Restores the non-serialised Rect from the stored floats after deserialisation.
    /// </summary>
    public void OnLoad()
    {
        m_Rect.x = x;
        m_Rect.y = y;
        m_Rect.width = width;
        m_Rect.height = height;
    }

    /// <summary>
    /// Copies the Rect back into the serialisable floats before saving.
    /// </summary>
    public void OnSave()
    {
        x = m_Rect.x;
        y = m_Rect.y;
        width = m_Rect.width;
        height = m_Rect.height;
    }
}

[Serializable]
public class AnimationNode
{
    [NonSerialized]
    public Rect m_Rect = new Rect(0, 0, 100, 50);

    float x;
    float y;
    float width = 10;
    float height = 10;

    /// <summary>
    /// All connect animation node.
    /// </summary>
    public Dictionary<string, AnimationConnect> m_Connects = new Dictionary<string, AnimationConnect>();

    /// <summary>
    /// All inputs list.
    /// </summary>
    [NonSerialized]
    public List<string> m_Inputs = new List<string>();
    /// <summary>
    /// The current accept index.
    /// </summary>
    [NonSerialized]
    public int m_nCurrentAccept = -1;

    // for xml load
    public string m_Name
    {
        get;
        set;
    }
    /// <summary>
    /// Optional; SaveXML writes it only when it is not null.
    /// </summary>
    public string m_strOutput;
    [NonSerialized]
    public AnimationTrigger m_NextAnimationStart;
    // vertual function
    public virtual void OnLoad()
    {
        if (m_Inputs == null)
        {
            m_Inputs = new List<string>();
        }
        foreach (string input in m_Connects.Keys)
        {
            m_Inputs.Add(input);
        }

        m_Rect.x = x;
        m_Rect.y = y;
        m_Rect.width = width;
        m_Rect.height = height;
        foreach (AnimationConnect connect in m_Connects.Values)
        {
            connect.OnLoad();
        }
    }

    public virtual void OnSave()
    {
        x = m_Rect.x;
        y = m_Rect.y;
        width = m_Rect.width;
        height = m_Rect.height;
        foreach (AnimationConnect connect in m_Connects.Values)
        {
            connect.OnSave();
        }
    }

    /// Save and load sml
    public virtual void SaveXML(XmlWriter textWriter, List<AnimationNode> nodes)
    {
        textWriter.WriteAttributeString("name", m_Name);
        textWriter.WriteAttributeString("x", x.ToString(CultureInfo.InvariantCulture));
        textWriter.WriteAttributeString("y", y.ToString(CultureInfo.InvariantCulture));
        textWriter.WriteAttributeString("w", width.ToString(CultureInfo.InvariantCulture));
        textWriter.WriteAttributeString("h", height.ToString(CultureInfo.InvariantCulture));

        if (m_strOutput != null)
        {
            textWriter.WriteAttributeString("output", m_strOutput);
        }


        foreach (KeyValuePair<string, AnimationConnect> p in m_Connects)
        {
            AnimationConnect connect = p.Value;
            textWriter.WriteStartElement("Connect");
            textWriter.WriteAttributeString("name", p.Key);

            // Set id to xml file
            int nConnectId = -1;
            for (int i = 0; i < nodes.Count; ++i)
            {
                if (connect.m_ConnectNode == nodes[i])
                {
                    nConnectId = i;
                    break;
                }
            }
            textWriter.WriteAttributeString("id", nConnectId.ToString());
            textWriter.WriteAttributeString("acctime", connect.m_fAcceptTime.ToString(CultureInfo.InvariantCulture));
            textWriter.WriteAttributeString("immediate", connect.m_bChangeImmediate ? "1" : "0");

            textWriter.WriteAttributeString("fadetime", connect.m_fFadeTime.ToString(CultureInfo.InvariantCulture));
            textWriter.WriteEndElement();
        }
    }

    /// <summary>
    /// The reader must be on a Node element. Its attributes are read first, then children are
    /// consumed up to the matching end tag; a missing x, y, w or h attribute makes float.Parse
    /// throw.
    /// </summary>
    public virtual void LoadXML(XmlReader reader)
    {
        m_Name = reader.GetAttribute("name");
        x = float.Parse(reader.GetAttribute("x"), CultureInfo.InvariantCulture);
        y = float.Parse(reader.GetAttribute("y"), CultureInfo.InvariantCulture);
        width = float.Parse(reader.GetAttribute("w"), CultureInfo.InvariantCulture);
        height = float.Parse(reader.GetAttribute("h"), CultureInfo.InvariantCulture);
        m_strOutput = reader.GetAttribute("output");
        // Replaces any existing connections instead of merging with them.
        m_Connects.Clear();
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element && reader.Name == "Connect")
            {
                string name = reader.GetAttribute("name");
                AnimationConnect connect = new AnimationConnect();
                connect.mConnectNodeIdx = int.Parse(reader.GetAttribute("id"));
                connect.m_fAcceptTime = float.Parse(reader.GetAttribute("acctime"), CultureInfo.InvariantCulture);
                // Only the exact string "1" counts as true.
                connect.m_bChangeImmediate = reader.GetAttribute("immediate") == "1" ? true : false;


                connect.m_fFadeTime = float.Parse(reader.GetAttribute("fadetime"), CultureInfo.InvariantCulture);
                m_Connects.Add(name, connect);
            }
            // Stops at the node's closing tag, leaving the reader there for the caller to continue
            // with the next node.
            if (reader.NodeType == XmlNodeType.EndElement && reader.Name == "Node")
            {
                break;
            }
        }
    }

    public virtual void EndLoadXML(List<AnimationNode> nodes)
    {
        foreach (AnimationConnect connect in m_Connects.Values)
        {
            if (connect.mConnectNodeIdx != -1)
            {
                // Uses the stored index directly; an index outside nodes throws.
                connect.m_ConnectNode = nodes[connect.mConnectNodeIdx];
            }
        }
    }

    public virtual void Init(AnimationTree aniTree, int index)
    {
    }
    public virtual void Init(AnimationTree aniTree, int index, SpriteAnimationClip clip, List<SpriteAnimationClip> effectClips)
    {
    }


    public virtual void ChangeClip()
    {

    }
    public virtual bool IsState()
    {
        return false;
    }
    public virtual void Update()
    {

    }

    public virtual void Start(string strInput)
    {


    }

    /// <summary>
    /// The base node yields a plain AnimationNodeIns; derived types can return richer instances.
    /// </summary>
    public virtual AnimationNodeIns InstanceNode()
    {
        return new AnimationNodeIns(this);
    }
    /// <summary>
    /// Adds a connection for the given input, or returns the existing one.
    /// </summary>
    /// <param name="strInput">Input name.</param>
    public virtual AnimationConnect AddConnect(string strInput)
    {
        if (m_Connects.ContainsKey(strInput))
        {
            return m_Connects[strInput];
        }
        AnimationConnect connect = new AnimationConnect();
        m_Connects.Add(strInput, connect);
        m_Inputs.Add(strInput);
        return connect;
    }

    public virtual void RemoveConnect()
    {
        // Refuses the first connection and an empty selection, so index 0 can never be removed
        // here.
        if (m_nCurrentAccept == -1 || m_nCurrentAccept == 0)
        {
            return;
        }
        int i = 0;
        // m_nCurrentAccept is a position in dictionary enumeration order, and the same position is
        // removed from m_Inputs.
        foreach (KeyValuePair<string, AnimationConnect> p in m_Connects)
        {
            if (i == m_nCurrentAccept)
            {
                m_Connects.Remove(p.Key);
                // The dictionary is rebuilt from the remaining entries, and the selection is
                // cleared afterwards.
                m_Connects = new Dictionary<string, AnimationConnect>(m_Connects);
                m_Inputs.RemoveAt(i);
                m_nCurrentAccept = -1;
                m_Rect.height = 0;
                break;
            }
            ++i;
        }
    }
    /// <summary>
    /// Clears only the target of the selected edge and keeps its input entry; unlike RemoveConnect,
    /// index 0 is allowed.
    /// </summary>
    public virtual void DisConnect()
    {
        if (m_nCurrentAccept == -1)
        {
            return;
        }
        int i = 0;
        foreach (KeyValuePair<string, AnimationConnect> p in m_Connects)
        {
            if (i == m_nCurrentAccept)
            {
                p.Value.m_ConnectNode = null;
                break;
            }
            ++i;
        }
    }

}


/// <summary>
/// Its fields match the parameters of AnimationTreeIns.PlayEffect; a zero m_fTime there means the
/// clip's own length.
/// </summary>
public class EffectClip
{
    public SpriteAnimationClip m_Clip;
    public string m_strName;
    public float m_fTime;
    public SpriteRenderMode m_RenderMode;
    public int m_DepthOffset;
    public string m_strBone;
    public float m_fOffsetX;
    public float m_fOffsetY;
}
