/*
 * Caches animation trees by resource name. The first request for a name reads the TextAsset from
 * Resources and parses it with an XmlReader into an AnimationTree; later requests return the
 * cached tree. Load wraps that shared tree in a new AnimationTreeIns on each call, so all
 * instances use one definition.
 */
using System.IO;
using System.Security;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using System.Collections.Generic;

// This is the animation tree manager
public class AnimationTreeMgr : Singleton<AnimationTreeMgr>
{
    Dictionary<string, AnimationTree> mAllTrees = new Dictionary<string, AnimationTree>();
    /// Load tree

    public AnimationTree LoadTree(string name)
    {
        AnimationTree tree;
        if (!mAllTrees.ContainsKey(name))
        {
            // The name is a Resources path; the parsed tree is kept under that same key.
            TextAsset text = Resources.Load(name, typeof(TextAsset)) as TextAsset;
            XmlReader reader = XmlReader.Create(new StringReader(text.text));
            tree = new AnimationTree();
            tree.LoadXML(reader);
            reader.Close();
            tree.m_Name = name;
            mAllTrees.Add(name, tree);
        }
        else
        {
            tree = mAllTrees[name];
        }
        return tree;
    }

    public AnimationTreeIns Load(string name)
    {
        // Each call makes a separate runtime instance over the cached tree.
        return new AnimationTreeIns(LoadTree(name));
    }

}
