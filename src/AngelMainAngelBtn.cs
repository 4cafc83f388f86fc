/*
 * One angel button on the main screen. Init copies the angel's active and inactive sprite names,
 * money and name, and starts the button with the inactive look. SetActive switches between the two
 * looks and the effect sprite. A click sends a power-create request with the button's index, but
 * only while the active value is 1.
 */
using System;
using UnityEngine;

public class AngelMainAngelBtn : MonoBehaviour
{
    public UISprite mSprite;
    public Gold mMoney;
    public UILabel mLblName;
    public UISprite mEffectSprite;
    private string mStrActiveSpriteName;
    private string mStrUnactiveSprteName;

    private int mIndex;
    public int Index
    {
        get { return mIndex; }
        set { mIndex = value; }
    }

    private int mActive;
    public int Active
    {
        get { return mActive; }
    }

    public void Init(Angel angle,int k)
    {
        if ( angle != null )
        {
            mStrActiveSpriteName = angle.GetActiveImage();
            mStrUnactiveSprteName = angle.GetUnActiveImage();
            mSprite.spriteName = mStrUnactiveSprteName;
            mMoney.Money = angle.GetMoney();
            mLblName.text = angle.GetName();
            // The index is set only when an angel is given; a null angel leaves every field at its
            // default.
            mIndex = k;
            mEffectSprite.gameObject.SetActive(false);
        }
    }

    public void HideName()
    {
        if (mLblName != null)
        {
            mLblName.gameObject.SetActive(false);
        }
        if (mMoney != null)
        {
            mMoney.gameObject.SetActive(false);
        }
    }

    public bool isNameActive()
    {
        if (mLblName != null)
        {
            return mLblName.gameObject.active;
        }
        return false;
    }

    public void SetActive(int active)
    {
        if ( active == 1 )  // 解锁
        {
            mSprite.spriteName = mStrActiveSpriteName;
            mEffectSprite.gameObject.SetActive(true);
        }
        else    // 未解锁
        {
            mSprite.spriteName = mStrUnactiveSprteName;
            mEffectSprite.gameObject.SetActive(false);
        }
        // Resizes the sprite to the native pixel size of the image just chosen.
        mSprite.MakePixelPerfect();
        mActive = active;
    }

    public void OnClick()
    {
        if ( mActive == 1 )
        {
            CClientSendMessage.SendRequestPowerCreate(mIndex );
        }

    }
}
