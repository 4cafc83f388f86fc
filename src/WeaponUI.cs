/*
 * One weapon slot. SetData stores the weapon id and whether it is unlocked. Clicking an unlocked
 * weapon hides the WeaponController view, sets the weapon as current in GodWeaponMgr and shows
 * WeaponBagUI. Clicking a locked one shows a message and points the first UIAnchor under the slot
 * at the scene's UICamera.
 */
using UnityEngine;

public class WeaponUI : MonoBehaviour
{
    public UILabel m_nameLabel;

    private int weaponID;
    private bool isOpen;

    
    public void SetData(int wid, bool open)
    { 
        weaponID = wid;
        isOpen = open;
    }

    void OnClick()
    {
        // The id stays 0 until SetData runs, so such clicks do nothing.
        if (weaponID > 0)
        {
            if (isOpen)
            {
                WeaponController.Instance().Visiable = false;
                // The current id is set before WeaponBagUI is shown.
                Client.GodWeaponMgr.CurWeaponID = weaponID;
                Client.DoUINodeShow("WeaponBagUI", true);
            }
            else
            {
                MessageBox mb = new MessageBox();
                mb.ShowSingleBtn(CDataMgr.GetText(EClientText.E_CT_3140), this.gameObject);
                // Takes the first UIAnchor under this slot, inactive ones included.
                UIAnchor ach = this.gameObject.GetComponentsInChildren<UIAnchor>(true)[0];
                if (ach != null) 
                { 
                    // Uses the first UICamera object found in the scene and gives its Unity camera
                    // to the anchor.
                    UICamera camera = FindObjectOfType(typeof(UICamera)) as UICamera; 
                    if (camera != null) 
                    { 
                        ach.uiCamera = camera.camera; 
                    } 
                }
            }
        }
    }
}
