/// <summary>
/// 道具功能表
/// </summary>
public class WDB_ItemFunction
{
    public static readonly int ID; // 功能ID
    /// <summary>
    /// From here on, each int is the number GetFieldByName reports for one column named after a
    /// bag, equipment slot, shop or similar place, not that column's content for any row.
    /// </summary>
    public static readonly int Bag;
    public static readonly int Equip;
    public static readonly int GodBag;
    public static readonly int GodEquip;
    public static readonly int Gem;
    public static readonly int GemLayin;
    public static readonly int Rune;      // 符文
    public static readonly int RuneEquip; // 符文
    public static readonly int luck;  
    public static readonly int offshop;
    public static readonly int MapShop;
    public static readonly int Mystery;
    public static readonly int GemShop;
    public static readonly int EquipShop;
    public static readonly int FariyFeed;
    public static readonly int Usable;
    public static readonly int BookShop;
    /// <summary>
    /// GodWeapon reads the column 'Godweapon' with a lower-case w, while GodweaponUnload reads a
    /// column spelled like the field itself.
    /// </summary>
    public static readonly int GodWeapon;
    public static readonly int GodweaponUnload;
    public static readonly int MagicboxLayin;
    public static readonly int MagicboxUnload;
    public static readonly int RuneShop;
    public static readonly int PVSShop;
    public static readonly int EnchantBag; 
    /// <summary>
    /// GvGShop reads the upper-case column 'GVGShop'.
    /// </summary>
    public static readonly int GvGShop; 
    /// <summary>
    /// ShopHG names a column of this table; it is separate from CDataMgr.ShopHG, the table that
    /// WDB_KoreanShopField reads.
    /// </summary>
    public static readonly int ShopHG;
    public static readonly int PetBag;
    public static readonly int PetActiveBag;
    public static readonly int RingBag;
    /// <summary>
    /// TotemMergeBag reads the column 'TotemMerge', without the Bag suffix.
    /// </summary>
    public static readonly int TotemMergeBag;

    /// <summary>
    /// Runs once, before the first read of any field; if CDataMgr.ItemFunction is null at that
    /// time, all thirty-one fields keep 0 and are never looked up again, so the table must be
    /// loaded before this class is touched.
    /// </summary>
    static WDB_ItemFunction()
    {
        WDBData Data = CDataMgr.ItemFunction;
        if (null != Data)
        {
            Data.GetFieldByName("ID", out ID);
            Data.GetFieldByName("Bag", out Bag);
            Data.GetFieldByName("Equip", out Equip);
            Data.GetFieldByName("GodBag", out GodBag);
            Data.GetFieldByName("GodEquip", out GodEquip);
            Data.GetFieldByName("Gem", out Gem);
            Data.GetFieldByName("GemLayin", out GemLayin);
            Data.GetFieldByName("Rune", out Rune);
            Data.GetFieldByName("RuneEquip", out RuneEquip);
            Data.GetFieldByName("luck", out luck);
            Data.GetFieldByName("offshop", out offshop);
            Data.GetFieldByName("MapShop", out MapShop);
            Data.GetFieldByName("Mystery", out Mystery);
            Data.GetFieldByName("GemShop", out GemShop);
            Data.GetFieldByName("EquipShop", out EquipShop);
            Data.GetFieldByName("FariyFeed", out FariyFeed);
            Data.GetFieldByName("Usable", out Usable);
            Data.GetFieldByName("BookShop", out BookShop);
            Data.GetFieldByName("Godweapon", out GodWeapon);
            Data.GetFieldByName("GodweaponUnload", out GodweaponUnload);
            Data.GetFieldByName("MagicboxLayin", out MagicboxLayin);
            Data.GetFieldByName("MagicboxUnload", out MagicboxUnload);
            Data.GetFieldByName("RuneShop", out RuneShop);
            Data.GetFieldByName("PVSShop", out PVSShop);
            Data.GetFieldByName("EnchantBag", out EnchantBag);
            Data.GetFieldByName("GVGShop", out GvGShop);
            Data.GetFieldByName("ShopHG", out ShopHG);
            Data.GetFieldByName("PetBag", out PetBag);
            Data.GetFieldByName("PetActiveBag", out PetActiveBag);
            Data.GetFieldByName("RingBag", out RingBag);
            Data.GetFieldByName("TotemMerge", out TotemMergeBag);
        }
    }
}
