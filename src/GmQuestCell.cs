/*
 * Fills one question row's labels and shortens long answers for display. The tip button passes the
 * full, untruncated answer to the handler given in SetData.
 */
using UnityEngine;

public class GmQuestCell : MonoBehaviour 
{
    public delegate void OnTipBtn(string text);
    private event OnTipBtn mHandle;

    const int LIMITLENGTH = 70;
    public UILabel Lbl_Type;
    public UILabel Lbl_Title;
    public UILabel Lbl_Quest;
    public UILabel Lbl_Resoult;
    public UIImageButton TipBtn;

    private string mResoult;

    public void SetData(string type, string title, string quest, string resoult, OnTipBtn handle)
    {
        Lbl_Type.text = type;
        Lbl_Title.text = title;
        Lbl_Quest.text = quest;
        Lbl_Resoult.text = resoult;

        mResoult = resoult;
        // An answer of 70 characters stays whole and hides the button. One of 71 characters shows
        // its first 70 plus "...".
        TipBtn.gameObject.SetActive(mResoult.Length > LIMITLENGTH);
        if (mResoult.Length > LIMITLENGTH)
        {
            Lbl_Resoult.text = resoult.Substring(0, LIMITLENGTH) + "...";
        }       
        // Assigning replaces any handler from an earlier SetData call instead of adding to it.
        mHandle = handle;
    }

    void OnBtnClick()
    {
        if(mHandle != null) mHandle(mResoult);
    }
}
