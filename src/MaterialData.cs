using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A cached icon material of TextureMgr: load is false until its texture has arrived, and needs
/// holds the textures to refresh then.
/// </summary>
public class MaterialData
{
    public Material material;
    public bool load;
    public List<UITexture> needs;
}
