/*
 * Plain data holder pairing a string key with a UITexture and a UIAtlas.
 */
using UnityEngine;
using System;

public class AtlasInfo
{

    public String Key;

    public UITexture Tex;

    public UIAtlas Atlas;
}
