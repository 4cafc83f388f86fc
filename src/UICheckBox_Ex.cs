using UnityEngine;

/// <summary>
/// Ex为2014.04.05修改后的NGUI代码
/// </summary>
public class UICheckBox_Ex : MonoBehaviour
{

// Whether the check box is currently checked.		 
	/// <summary>
	/// 当前是否被选中.
	/// </summary>
	bool mChecked;

	/// <summary>
	/// 是否启用
	/// </summary>
	public bool mIsEnable = true;

	public UISprite normalSprite;
	public UISprite checkSprite;
	public UISprite disableSprite;

	/// <summary>
	/// 			Gameobject that will get notification events.
	/// 			NOTE: This variable is a static member, so it can not be modified per instance of a script.
	/// </summary>
	/// <summary>
	/// 显示心界面事件通知.
	/// 注意: 这个变量是一个静态成员,所以它不能被修改每个脚本实例.
	/// </summary>
	public static UICheckBox_Ex current;

	/// <summary>
	/// Object that will get the OnActivate() notification event.
	/// </summary>
	/// <summary>
	/// 物体的事件显示 the OnActivate() notification.激活通知
	/// </summary>
	public GameObject eventReceiver;
	/// <summary>
	/// Function to call when the playback finishes
	/// </summary>
	/// <summary>
	/// 调用该功能当播放完成后
	/// </summary>
	public string functionName = "OnActivate";

    /// <summary>
    /// Whether the check box is currently checked.
    /// </summary>
    public bool isChecked
    {
        get { return mChecked; }
        set { Set(value); }
    }

    /// <summary>
    /// Toggling goes through Set, so a disabled box ignores clicks.
    /// </summary>
    void OnClick() { isChecked = !isChecked; }

    /// <summary>
    /// Applies the stored state to the sprites and notifies the receiver once at start.
    /// </summary>
    void Start() { Set(mChecked); }
    /// <summary>
    /// 设置是否启用
    /// </summary>
    /// <param name="bEnable">True if 启用.</param>
    public void SetEnable(bool bEnable)
    {
        mIsEnable = bEnable;

        if (!bEnable)
        {
            // With no disable sprite set, disabling only blocks changes and the visuals stay as
            // they are.
            if (disableSprite != null)
            {
                disableSprite.gameObject.SetActive(true);
                //隐藏
                if (normalSprite != null)
                {
                    normalSprite.gameObject.SetActive(false);
                }
                if (checkSprite != null)
                {
                    checkSprite.gameObject.SetActive(false);
                }
            }
        }
        else
        {
            if (disableSprite != null)
            {
                disableSprite.gameObject.SetActive(false);
            }

            //显示
            if (normalSprite != null)
            {
                normalSprite.gameObject.SetActive(!mChecked);
            }
            if (checkSprite != null)
            {
                // Shows the normal or the check sprite according to the stored state.
                checkSprite.gameObject.SetActive(mChecked);
            }
        }
    }

    /// <summary>
    /// 				Set the checkbox state, optionally notifying the listeners.
    /// </summary>
    /// <param name="state">			If set to <c>true</c> mark it enabled.</param>
    /// <summary>
    /// 设置选择框状态,可选择通知监听器
    /// </summary>
    /// <param name="state">如果设置为true,则标记它启用.</param>
    public void Set(bool state)
    {
        // While disabled, both the state change and the notification are skipped.
        if (mIsEnable)
        {
            mChecked = state;

            // Both sprites are hidden first, so exactly one of them ends up shown.
            normalSprite.gameObject.SetActive(false);
            checkSprite.gameObject.SetActive(false);
            if (mChecked)
            {
                checkSprite.gameObject.SetActive(true);
            }
            else
            {
                normalSprite.gameObject.SetActive(true);
            }

            if (eventReceiver != null && !string.IsNullOrEmpty(functionName))
            {
                // Set just before the message is sent, so the receiver can read which box fired;
                // it stays set afterwards.
                current = this;
                eventReceiver.SendMessage(functionName, mChecked, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
