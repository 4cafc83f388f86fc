/// <summary>
/// AssetType attribute of a bundle dependency node, from 1; a node without it keeps 0.
/// </summary>
public enum E_DependAssetType
{
    E_Animation = 1,
    E_Equip = 2,
    E_Map = 3
}
