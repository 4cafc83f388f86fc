/// <summary>
/// ShopType column of the Shop table; the values are those of CItem.m_shopType (the PVP stride
/// shop is opened as 12).
/// </summary>
public enum ShopTypes
{
    ST_Diamond = 1,
    ST_Equip = 2,
    ST_Map = 3,
    ST_Skill = 6,
    ST_RUNE = 11,
    ST_PVPStride = 12
}
