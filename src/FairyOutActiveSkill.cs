/*
 * Clicking stores this slot's index in SkillUI for the next call-up.
 */
using UnityEngine;

public class FairyOutActiveSkill : MonoBehaviour {

    public int index;

    public FairyPassiveSkillUI SkillUI;

    void OnClick()
    {
        SkillUI.SetIndex(index);
    }
}
