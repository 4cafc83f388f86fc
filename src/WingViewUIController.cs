/*
 * Previews the player's role with the wing level that follows the current one. It picks body and
 * weapon mesh names, loads the avatar, and then in the load callback sets up the WingController
 * and fills the tip label. This runs on every enable.
 */
using UnityEngine;
using System.IO;

public class WingViewUIController : MonoBehaviour {

    public RoleAvatar Avatar;
    public UILabel Lbl_TiShi;

    void OnEnable()
    {
        InitUI();
    }

    private void InitUI()
    {
        int occu = Client.ClientRole.occupation;
        string bodyMesh = string.Empty;
        string szwqMesh = string.Empty;
        // A RoleBody or RoleWeapon of 0 uses the per-occupation default mesh. The ZB arrays have
        // four entries, so occupation must be 0 to 3.
        if (Client.WingMgr.CurWing.RoleBody == 0)
        {
            bodyMesh = ZB_Body[occu];
        }
        else
        {
            string num = GetEquipName(Client.WingMgr.CurWing.RoleBody);
            // If the equipment lookup returns empty, the mesh name stays empty.
            if (!string.IsNullOrEmpty(num))
            {
                bodyMesh = num;
            }
        }
        if (Client.WingMgr.CurWing.RoleWeapon == 0)
        {
            szwqMesh = ZB_Weapon[occu];
        }
        else
        {
            string num = GetEquipName(Client.WingMgr.CurWing.RoleWeapon);
            if (!string.IsNullOrEmpty(num))
            {
                szwqMesh = num;
            }
        }
        Avatar.InitRoleAvatar(occu, 1, bodyMesh, szwqMesh, () =>
        {
            // Takes the first WingController found under the avatar, inactive ones included.
            WingController wingctrl = Avatar.GetComponentsInChildren<WingController>(true)[0];
            // Shows the next level, clamped to 1 to 9. Current level 0 shows 1, level 3 shows 4,
            // and level 8 or higher shows 9.
            int level = Client.WingMgr.CurWing.Level + 1;
            if (level < 1)
            {
                level = 1;
            }
            if (level >= 9)
            {
                level = 9;
            }
            wingctrl.SetData(Avatar.target_animation.transform, occu, level, true, false);

            WDBData data = CDataMgr.WingWing;
            if (data != null)
            {
                // Level 1 uses a text with the wing name and attributes. Higher levels also insert
                // the virtue-level name looked up from the row's ActLevel.
                if (level == 1)
                {
                    Lbl_TiShi.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7300), data.GetData<string>(level, WDB_WingWing.WingName), WDB_WingWing.GetWingAttr(level));
                }
                else
                {
                    Lbl_TiShi.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7289), WDB_VirtueLevel.GetVirtueLevelName(data.GetData<int>(level, WDB_WingWing.ActLevel)), data.GetData<string>(level, WDB_WingWing.WingName), WDB_WingWing.GetWingAttr(level));
                }
            }
            
        });
    }

    private static string[] ZB_Body = new string[] { "ZS_Body_T01", "YX_Body_T01", "FS_Body_T01", "GNS_Body_T01" };
    private static string[] ZB_Weapon = new string[] { "ZS_Weapon_T01", "YX_Weapon_T01", "FS_Weapon_T01", "GNS_Weapon_T01" };

    /// <summary>
    /// Finds the Model column index, reads that field of the equipment row, and keeps only the file
    /// name, so "a/b/ZS_Body_T02" becomes "ZS_Body_T02". It returns empty when the table or the
    /// column is missing.
    /// </summary>
    private string GetEquipName(int equipId)
    {
        string name = string.Empty;
        var data = CDataMgr.Equip;
        if (data != null)
        {
            int id = 0;
            if (data.GetFieldByName("Model", out id))
            {
                name = data.GetData(equipId).GetData(id).ToString();
                name = Path.GetFileName(name);
            }
        }
        return name;
    }

}
