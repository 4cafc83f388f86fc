/*
 * Clicking this city object opens the soul control's dialog. It does nothing when the control or
 * its dialog is missing, or when the dialog is already showing.
 */
using UnityEngine;

public class SoulNpc : CityObject
{
    void OnClick()
    {
        if(SoulControl.GetSoulControl() != null && SoulControl.GetSoulControl().SoulDialog != null)
        {
            if(SoulControl.GetSoulControl().SoulDialog.active == false)
            {
                //显示幸运之魂到访对话框
                SoulControl.GetSoulControl().SoulDialog.SetActive(true);
            }
        }
    }
}
