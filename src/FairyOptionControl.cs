/*
 * Forwards a click to CultivateBtn with this option's ID, but only while the component is enabled
 * and the button is assigned.
 */
using UnityEngine;

public class FairyOptionControl : MonoBehaviour {
    public CultivateBtnControl CultivateBtn;

    public int OptionID =-1;

    void OnClick()
    {
        if (this.enabled && CultivateBtn)
        {
            CultivateBtn.OnOptionChange(OptionID);
        }
    }

}
