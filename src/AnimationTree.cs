using System.Collections.Generic;
using System.Xml;

/// <summary>
/// A character's animation tree as loaded from its XML text: the nodes in file order, each with
/// the named inputs that lead to other nodes. A Node element with type="AnimationStatus" is a
/// state; any other Node only passes on to its "none" connection. Every Node carries the layout
/// attributes x, y, w and h, and its Connect children name the inputs.
/// </summary>
public class AnimationTree
{
    public string m_Name;
    public List<AnimationNode> m_AnimationNodes = new List<AnimationNode>();

    public AnimationTree()
    {
    }

    public void LoadXML(XmlReader reader)
    {
        m_AnimationNodes.Clear();
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element && reader.Name == "Node")
            {
                AnimationNode node;
                if (reader.GetAttribute("type") == "AnimationStatus")
                {
                    node = new AnimationStatus();
                }
                else
                {
                    node = new AnimationNode();
                }
                XmlReader nodeReader = reader.ReadSubtree();
                nodeReader.Read();
                node.LoadXML(nodeReader);
                nodeReader.Close();
                m_AnimationNodes.Add(node);
            }
        }
        foreach (AnimationNode node in m_AnimationNodes)
        {
            node.EndLoadXML(m_AnimationNodes);
            node.OnLoad();
        }
    }
}
