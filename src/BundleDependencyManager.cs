/*
 * Loads a two-level bundle dependency table from XML, taken either from a local file or from a
 * string. It answers lookups on that table: leaf dependency names, referenced clips and asset
 * type. It also writes the table back to XML. Start fills bdList and End serializes and then
 * clears it, so lookups made after End find nothing. GetAttachAsset reattaches loaded textures to
 * animation clip sprites or equip sprites by matching texture names. SetRefClips places child
 * clips into a parent clip's keyframes by their flat keyframe position.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using EasyMotion2D;

public class BundleDependencyManager : Singleton<BundleDependencyManager>
{
    const string DirectName = "Assets/VersionData/";
    const string FileName = "Assets/VersionData/bundleDepend.xml";
    /// <summary>
    /// Top-level keys are node names; each node value carries its own child map of Leaf or
    /// Reference entries, so the table is at most two levels deep when built by Start.
    /// </summary>
    Dictionary<string, BundleDepend> bdList = new Dictionary<string, BundleDepend>();

    /// <summary>
    /// When isStarFromLocal is true the table is read from FileName, otherwise from the xml string;
    /// a missing local file logs the path and returns with the table left empty.
    /// </summary>
    public void Start(bool isStarFromLocal, string xml = "")
    {
        bdList.Clear();

        XmlReader reader = null;

        if (isStarFromLocal)
        {
            if (File.Exists(FileName))
            {
                reader = XmlReader.Create(FileName);
            }
            else
            {
                UnityEngine.Debug.LogError(FileName);
                return;
            }
        }
        else
        {
            reader = XmlReader.Create(new StringReader(xml));
        }

        BundleDepend currentNode = null;

        using (reader)
        while (reader.Read())
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                // Both element names are accepted, while End writes only "File", so files written
                // by End load back through the same branch.
                if (reader.Name == "FileName" || reader.Name == "File")
                {
                    //如果是节点
                    if (reader.GetAttribute("Type") == "Node")
                    {
                        string name = reader.GetAttribute("Name");

                        currentNode = null;
                        currentNode = new BundleDepend();
                        currentNode.bundleDependType = "Node";
                        // Add throws on a duplicate node name, which aborts the parse and leaves
                        // the entries read so far in the table.
                        bdList.Add(name, currentNode);

                        string assetType = reader.GetAttribute("AssetType");

                        if (!string.IsNullOrEmpty(assetType))
                        {
                            currentNode.AssetType = (E_DependAssetType)int.Parse(assetType);
                        }

                        string refClips = reader.GetAttribute("RefClip");

                        if(!string.IsNullOrEmpty(refClips))
                        {
                            // RefClip holds "name,pos" pairs joined by ';', so "run,3;jump,7"
                            // yields two RefClips with Pos 3 and 7; an entry without a comma
                            // throws at data[1].
                            string[] clips = refClips.Split(';');

                            foreach(string clip in clips)
                            {
                                string[] data = clip.Split(',');

                                RefClip refClip = new RefClip();
                                refClip.Name = data[0];
                                refClip.Pos = int.Parse(data[1]);
                                currentNode.refClipList.Add(refClip);
                            }
                        }
                    }
                    else
                    {
                        //子节点
                        string leafType = reader.GetAttribute("Type");

                        // Children attach to the most recent Node element, so a Leaf or Reference
                        // before any Node throws on the null currentNode; any other Type value is
                        // ignored.
                        if (leafType == "Leaf" || leafType == "Reference")
                        {
                            string name = reader.GetAttribute("Name");

                            // A repeated child name within one node keeps the first entry.
                            if (!currentNode.bdList.ContainsKey(name))
                            {
                                BundleDepend leaf = new BundleDepend();
                                leaf.bundleDependType = reader.GetAttribute("Type");
                                currentNode.bdList.Add(name, leaf);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Overwrites FileName with Root, then one File element per node carrying its attributes, with
    /// its children nested as File elements that have only Name and Type; the table is cleared
    /// afterwards.
    /// </summary>
    public void End()
    {
        UnityEngine.Debug.Log("BundleDependencyManager End");

        if (!Directory.Exists(DirectName))
        {
            Directory.CreateDirectory(DirectName);
        }

        FileStream fileStream = new FileStream(FileName, FileMode.Create);

        XmlWriter writer = XmlWriter.Create(fileStream);

        writer.WriteStartDocument(true);
        writer.WriteStartElement("Root");

        foreach (KeyValuePair<string, BundleDepend> pairLevel1 in bdList)
        {
            BundleDepend nodeDepend = pairLevel1.Value;

            writer.WriteStartElement("File");
            writer.WriteAttributeString("Name", pairLevel1.Key);
            writer.WriteAttributeString("Type", nodeDepend.bundleDependType);
            writer.WriteAttributeString("AssetType", ((int)nodeDepend.AssetType).ToString());

            // The RefClip attribute is written only when clips exist, which matches Start skipping
            // an absent or empty attribute.
            if (nodeDepend.refClipList.Count > 0)
            {
                List<string> clipEntries = new List<string>();

                foreach (RefClip refClip in nodeDepend.refClipList)
                {
                    clipEntries.Add(refClip.Name + "," + refClip.Pos);
                }

                writer.WriteAttributeString("RefClip", string.Join(";", clipEntries.ToArray()));
            }

            foreach (KeyValuePair<string, BundleDepend> pairLevel2 in nodeDepend.bdList)
            {
                BundleDepend bd = pairLevel2.Value;

                writer.WriteStartElement("File");
                writer.WriteAttributeString("Name", pairLevel2.Key);
                writer.WriteAttributeString("Type", bd.bundleDependType);

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        writer.WriteEndElement();
        writer.WriteEndDocument();

        bdList.Clear();

        writer.Close();
        fileStream.Close();
    }


    /// <summary>
    /// Returns distinct clip names in first-seen order; an unknown name or a node without clips
    /// gives an empty list.
    /// </summary>
    public List<string> GetRefClip(string name)
    {
        List<string> list = new List<string>();

        if (bdList.ContainsKey(name))
        {
            if (bdList[name].refClipList.Count > 0)
            {
                foreach (RefClip refClip in bdList[name].refClipList)
                {
                    if (!list.Contains(refClip.Name))
                    {
                        list.Add(refClip.Name);
                    }
                }
            }
        }

        return list;
    }

    /// <summary>
    /// The returned list is the node's own refClipList, so changes made by the caller alter the
    /// table.
    /// </summary>
    public List<RefClip> AttachRefAnimationClip(string name)
    {
        List<RefClip> list = new List<RefClip>();

        if (bdList.ContainsKey(name))
        {
            list = bdList[name].refClipList;
        }

        return list;
    }

    /// <summary>
    /// Returns null for an unknown name, but an empty list for a known node that has no leaves.
    /// </summary>
    public List<string> GetDependencyList(string name)
    {
        List<string> list = null;

        if (bdList.ContainsKey(name))
        {
            list = new List<string>();
            BundleDepend et = bdList[name];
            GetDependencyList(et, list);
        }

        return list;
    }

    /// <summary>
    /// Leaf names are added once each; any other type is recursed into, but children created by
    /// Start have empty child maps, so loaded Reference entries add no names.
    /// </summary>
    private void GetDependencyList(BundleDepend bd, List<string> bds)
    {
        foreach (KeyValuePair<string, BundleDepend> pair in bd.bdList)
        {
            if (pair.Value.bundleDependType == "Leaf")
            {
                if (!bds.Contains(pair.Key))
                {
                    bds.Add(pair.Key);
                }
            }
            else
            {
                GetDependencyList(pair.Value, bds);
            }
        }
    }

    /// <summary>
    /// For each child i, walks the keyframes of every component that EnumComponent reports on the
    /// parent, counting one flat index, and sets the child on the frame where that index equals
    /// pos[i]. For example, with components of 3 and 4 frames, pos[i] = 5 hits the third frame of
    /// the second component. pos needs at least childList.Count entries.
    /// </summary>
    public UnityEngine.Object SetRefClips(UnityEngine.Object parent, List<UnityEngine.Object> childList, List<int> pos)
    {
        SpriteAnimationClip parentClip = parent as SpriteAnimationClip;

        for (int i = 0; i < childList.Count; i++)
        {
            // The index restarts for each child, so every position counts from the first keyframe.
            int index = 0;
            SpriteAnimationClip childClip = childList[i] as SpriteAnimationClip;

            SpriteAnimationClipUtility.EnumComponent(parentClip, (SpriteAnimationComponent com) =>
            {
                SpriteAnimationKeyFrame[] keyFrame =  com.keyFrames;

                foreach (SpriteAnimationKeyFrame frame in keyFrame)
                {
                    if (index == pos[i])
                    {
                        frame.SetClip(childClip);
                    }

                    index++;
                }

                return true;
            },
            false);
        }

        return parentClip;
    }

	public UnityEngine.Object GetAttachAsset(string assetName, UnityEngine.Object asset, List<Texture2D> textures)
    {
        // Assets absent from the table are returned unchanged, with a warning.
        if (!bdList.ContainsKey(assetName))
        {
            UnityEngine.Debug.LogWarning("the asset Is Not dependcy asset + " + assetName);
            return asset;
        }

        switch (bdList[assetName].AssetType)
        {
            case E_DependAssetType.E_Animation:
                {
                    SpriteAnimationClip animationClip;
                    animationClip = asset as SpriteAnimationClip;

                    // An asset of the wrong type is returned as given, without any textures
                    // attached.
                    if (animationClip == null)
                    {
                        return asset;
                    }

                    // The clip is changed in place and the same object is returned.
                    ReConnectSpriteAnimationTexture(animationClip, textures);

                    return animationClip;
                }			
			case E_DependAssetType.E_Equip:
				{
					EquipAsset equipAsset = asset as EquipAsset;
					
					if(equipAsset == null)
					{
						return asset;
					}

					// Every equip sprite goes through the same texture matching as animation
					// keyframes.
					EasyMotion2D.Sprite[] sprites = equipAsset.m_Sprites;

					for(int i = 0; i < sprites.Length; ++i)
					{
						SetSpriteImg(sprites[i], textures);
					}

					return equipAsset;
				}
            case E_DependAssetType.E_Map:
                {
                    return asset;
                }
			default:
                UnityEngine.Debug.LogWarning("Attach Animation Error !!! + " + assetName);
				return asset;
        }
    }

    /// <summary>
    /// Root component first, then each sub-component; every keyframe sprite is matched against the
    /// same texture list.
    /// </summary>
    private void ReConnectSpriteAnimationTexture(SpriteAnimationClip clip, List<Texture2D> textures )
    {
        SetSpriteComponentTexture(clip.root, textures);

        foreach(SpriteAnimationComponent com in clip.subComponents)
        {
            SetSpriteComponentTexture(com, textures);
        }
    }

    private void SetSpriteComponentTexture(SpriteAnimationComponent component, List<Texture2D> textures)
    {
        foreach(SpriteAnimationKeyFrame frame in component.keyFrames)
        {
            SetSpriteImg(frame.sprite, textures);
        }
    }

    /// <summary>
    /// Sprites that are null or already hold an image are left alone, so calling this again keeps
    /// the earlier assignments.
    /// </summary>
    private void SetSpriteImg(EasyMotion2D.Sprite sprite, List<Texture2D> textures)
    {
        if (sprite == null || sprite.image != null)
        {
            return;
        }

        // A single texture is assigned without checking its name.
        if (textures.Count == 1)
        {
            sprite.image = textures[0];
            sprite.Init();
        }
        else
        {
            string name = string.Empty;

            if (sprite.atlas != null)
            {
                name = sprite.atlas.name;
            }

            // The texture name to match is the atlas name, or linkedTexturePath when there is no
            // atlas or its name is empty.
            if (string.IsNullOrEmpty(name))
            {
                name = sprite.linkedTexturePath;
            }

            // The first texture whose name matches exactly is used; with no match the sprite keeps
            // a null image and Init is not called.
            for (int i = 0; i < textures.Count; i++ )
            {
                if (textures[i].name.Equals(name))
                {
                    sprite.image = textures[i];
                    sprite.Init();
                    break;
                }
            }
        }
    }
}

/// <summary>
/// One class serves both levels: nodes have type "Node" and may carry AssetType and clips, while
/// children have type "Leaf" or "Reference" and only a type.
/// </summary>
public class BundleDepend
{
    public string bundleDependType;

    public E_DependAssetType AssetType;

    public List<RefClip> refClipList = new List<RefClip>();
	
	public Dictionary<string, BundleDepend> bdList = new Dictionary<string, BundleDepend>();
}
