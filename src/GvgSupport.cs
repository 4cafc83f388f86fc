/*
 * One union row in the support list. SetData fills the labels and stores the union id and
 * callback, and the two buttons report the id to that callback with type 0 for support and 1 for
 * hide.
 */
using UnityEngine;

public class GvgSupport : MonoBehaviour
{
    public delegate void OnClickHandle(int type, int idx);

    public UILabel Lbl_UnionName;
    public UILabel Lbl_UnionBoss;
    public UILabel Lbl_UnionPrestige;
    public UILabel Lbl_SupportCount;
    public UIImageButton SupportBtn;
    public int mUnionId = 0;
    private OnClickHandle mHandle;


    public void SetData(int unionId, string name, string boss, int prestige, int supNum, bool bSupport, OnClickHandle handle)
    {
        RefreshData(name, boss, prestige, supNum, bSupport);
        mUnionId = unionId;
        mHandle = handle;
    }

    public void RefreshData(string name, string boss, int prestige, int supNum, bool bSupport)
    {
        Lbl_UnionName.text = name;
        Lbl_UnionBoss.text = boss;
        Lbl_UnionPrestige.text = prestige.ToString();
        Lbl_SupportCount.text = supNum.ToString();
        // The support button is disabled when bSupport is true.
        SupportBtn.enable = !bSupport;
    }

    private void OnSupportBtn()
    {
        if (mHandle != null)
        {
            mHandle(0, mUnionId);
        }
    }

    private void OnHideBtn()
    {
        if (mHandle != null)
        {
            mHandle(1, mUnionId);
        }
        this.gameObject.SetActive(false);
    }
}
