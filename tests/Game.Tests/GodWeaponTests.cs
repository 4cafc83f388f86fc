using Xunit;

/// <summary>
/// The god weapons: the weapons the server has opened, and a god soul put on a weapon and taken off.
/// No screen of the job lays out the weapon slots, so the job ends at the manager and the
/// RefreshWeaponUI event.
/// </summary>
[Collection("Game singletons")]
public class GodWeaponTests : GrowthSession
{
    public GodWeaponTests() : base(
        "C2S_ENTER:PBLong S2C_ENTER S2CEnterResp {\"result\":0,\"data\":{\"role_attr\":{\"role_id\":\"$request.long_value\",\"name\":\"Ayla\",\"level\":12,\"occupation\":1},\"battle_attr\":{\"life\":1200}," +
            "\"godWeaponList\":{\"open_weapon\":[1]}}}\n" +
        "C2S_ENTER:PBLong S2C_INVENTORY S2CInventory {\"items\":[" + Item(9501, InventoryFormula.MainBag, 0, 35001, 1, "val=320#lvl=2#e=3#r=1") + "]}\n" +
        "C2S_GODWEAPON_EMBED:PBLong S2C_GODWEAPON_EMBED PBLong {\"long_value\":\"$request.long_value\"}\n" +
        "C2S_GODWEAPON_OFFLOAD:PBInt S2C_GODWEAPON_OFFLOAD PBInt {\"int_value\":\"$request.int_value\"}\n")
    {
    }

    [Fact]
    public void TheOpenedWeaponsAndAGodSoulPutOnAndTakenOffReachTheWeaponScreensEvent()
    {
        int refreshes = 0;
        Client.OnRefreshWeaponUI refresh = delegate() { refreshes++; };
        Singleton<Client>.Instance.RefreshWeaponUI += refresh;
        try
        {
            EnterHall();
            RunUntil(delegate() { return Held(9501) != null; });
            Assert.True(Client.GodWeaponMgr.IsOpen(1));
            Assert.False(Client.GodWeaponMgr.IsOpen(2));

            ItemOperator.UseOrder(Held(9501), (int)ItemOperCode.E_IOC_GodSoulEquip);
            RunUntil(delegate() { return refreshes == 1; });
            Assert.Contains("C2S_GODWEAPON_EMBED (100264) PBLong {\"long_value\":9501}", ServerLog());

            ItemOperator.UseOrder(Held(9501), (int)ItemOperCode.E_IOC_GodSoulUnload);
            RunUntil(delegate() { return refreshes == 2; });
            Assert.Contains("C2S_GODWEAPON_OFFLOAD (" + NetOpcodes_C2SEnum.C2S_GODWEAPON_OFFLOAD + ") PBInt {\"int_value\":0}", ServerLog());
        }
        finally
        {
            Singleton<Client>.Instance.RefreshWeaponUI -= refresh;
        }
    }
}
