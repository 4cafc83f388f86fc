/// <summary>
/// CItem.m_shopType of an item shown from the pet bag (CItem picks the PetBag column of the
/// ItemFunction table for 15).
/// </summary>
public enum EShopType
{
    E_SHOP_TYPE_PET_BAG = 15
}
