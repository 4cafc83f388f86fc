/*
 * One city marker on the GvG resource map. SetData stores the city id and click callback, shows
 * the city's state and name, and loads its icon texture and scale from the model. Clicks on the
 * marker or its auction button report the city id through that callback. Press and hover tween the
 * marker's scale around the size captured in SetData.
 */
using System;
using UnityEngine;

public class GvgResCityUI : MonoBehaviour
{
    public delegate void ClickHandle(int cityid, bool bAuction);

    public UIImageButton AuctionBtn;
    public UILabel Lbl_Time;
    public UILabel Lbl_CityName;
    public GameObject OccuGang;
    public UILabel Lbl_OccuGangName;
    public UITexture Sprite;
    private int mCityID = 0;
    private ClickHandle mHandle = null;

    public Transform tweenTarget;
    public Vector3 hover = new Vector3(1.1f, 1.1f, 1.1f);
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);
    public float duration = 0.2f;
    /// <summary>
    /// Base scale for the press and hover tweens, captured at the end of SetData after the icon is
    /// set up.
    /// </summary>
    private Vector3 mScale = Vector3.one;

    #region Property

    public int CityID
    {
        get { return mCityID; }
    }

    #endregion

    /// <summary>
    /// Detaches the icon material created in SetData.
    /// </summary>
    void OnDestroy()
    {
        if (Sprite != null && Sprite.material != null)
        {
            Sprite.material = null;
            Sprite = null;
        }
    }

    public void SetData(ModelGvgResCity model, ClickHandle handle)
    {
        mCityID = model.Id;
        mHandle = handle;

        RefreshData(model);

        // IconScale is an "x,y" pair of whole numbers; "2,2" sets the icon's local scale to (2, 2,
        // 1).
        string[] temp = model.IconScale.Split(',');
        Shader shader = Shader.Find("Unlit/Transparent Colored");
        Material material = new Material(shader);
        Sprite.material = material;
        Sprite.material.mainTexture = Sprite.AysnLoadTex("Textures/UITexture/GVG/" + model.Icon, ".png");
        Sprite.depth = 4;
        Sprite.transform.localScale = new Vector3(int.Parse(temp[0]), int.Parse(temp[1]), 1);

        if (tweenTarget == null) tweenTarget = transform;
        mScale = tweenTarget.localScale;
    }

    /// <summary>
    /// Lbl_Time is reactivated first because only OCCUPIED hides it, showing the holding union's
    /// name instead. LOCK shows MoneyTime and hides the auction button; the bidding and battle
    /// states keep the button and show fixed texts.
    /// </summary>
    public void RefreshData(ModelGvgResCity model)
    {
        Lbl_Time.gameObject.SetActive(true);
        switch (model.CityState)
        {
            case GvgCityState.LOCK:
                AuctionBtn.gameObject.SetActive(false);
                OccuGang.SetActive(false);
                Lbl_Time.text = model.MoneyTime;
                break;
            case GvgCityState.BIDDING:
                AuctionBtn.gameObject.SetActive(true);
                OccuGang.SetActive(false);
                Lbl_Time.text = CDataMgr.GetText(9045);
                break;
            case GvgCityState.BID_LOCK:
                AuctionBtn.gameObject.SetActive(true);
                OccuGang.SetActive(false);
                Lbl_Time.text = CDataMgr.GetText(7065);
                break;
            case GvgCityState.READY_FOR_BATTLE:
                AuctionBtn.gameObject.SetActive(true);
                OccuGang.SetActive(false);
                Lbl_Time.text = CDataMgr.GetText(7065);
                break;
            case GvgCityState.BATTLE:
                AuctionBtn.gameObject.SetActive(true);
                OccuGang.SetActive(false);
                Lbl_Time.text = CDataMgr.GetText(4109);
                break;
            case GvgCityState.OCCUPIED:
                AuctionBtn.gameObject.SetActive(false);
                OccuGang.SetActive(true);
                Lbl_Time.gameObject.SetActive(false);
                Lbl_OccuGangName.text = model.CityData.unionName;
                break;
        }
        // The name is wrapped in an NGUI color tag that is closed by "[-]".
        Lbl_CityName.text = string.Format("[{0}]{1}{2}", "e3bf8f", model.BuName, "[-]");
    }

    /// <summary>
    /// Plain clicks pass false and the auction button passes true, letting one handler choose
    /// between opening the auction and entering the point.
    /// </summary>
    private void OnClick()
    {
        if (mHandle != null)
            mHandle(mCityID, false);
    }

    private void OnAuctionBtn()
    {
        if (mHandle != null)
            mHandle(mCityID, true);
    }

    void OnPress(bool isPressed)
    {
        if (enabled)
        {
            // On press the target scales to base times pressed, and on release it returns to base.
            // A disabled component does not react.
            TweenScale.Begin(tweenTarget.gameObject, duration, isPressed ? Vector3.Scale(mScale, pressed) : mScale).method = UITweener.Method.EaseInOut;
        }
    }

    void OnHover(bool isOver)
    {
        if (enabled)
        {
            TweenScale.Begin(tweenTarget.gameObject, duration, isOver ? Vector3.Scale(mScale, hover) : mScale).method = UITweener.Method.EaseInOut;
        }
    }
}
