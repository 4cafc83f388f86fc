using UnityEngine;

/// <summary>
/// A skill slot of the pet skill screen (slot Slot): skill icon and name, lock marks and the open
/// text. A click selects the slot for the next skill item.
/// </summary>
public class PetSkillCell : MonoBehaviour
{
    public int Slot;
    public UITexture petSkillTex;
    public UILabel SkillName;
    public UILabel OpenLbl;
    public UISprite isLock;
    public UISprite lockSprite;

    void OnClick()
    {
        Client.PetMgr.SelectPetskillCell = Slot;
    }
}
