/*
 * Shows one object once a delay runs out and another once a sound bundle has loaded. Awake or
 * Update activates AwakeObj when WaitTime reaches zero and then disables this component. OnActive
 * downloads a sound bundle, and its callback plays the sound and activates Obj.
 */
using UnityEngine;

public class ActiveUI : MonoBehaviour {

    public GameObject Obj;
    public GameObject AwakeObj;
    /// <summary>
    /// Seconds counted down in Update; zero or less shows AwakeObj in Awake.
    /// </summary>
    public float WaitTime = 0;

	void Awake () {
        if (WaitTime <= 0)
        {
            if (AwakeObj != null)
            {
                AwakeObj.active = true;
            }
            // Disabling the component stops Update, so no countdown runs.
            this.enabled = false;
        }
	}

    void OnActive()
    {
        if (Obj != null)
        {
            string soundStr = "Assets/Resources/Music/Summary/light_short.wav";
            System.Collections.Generic.List<string> files = new System.Collections.Generic.List<string>() { soundStr };
            Client.Instance.BundleManager.DownLoadBundlesAndDependency(files, OnActiveCallBack);
        }
    }

    void OnActiveCallBack(object userData)
    {
        // Unity's overloaded equality is true here if the component was destroyed while the
        // download was pending.
        if (this == null || this.gameObject == null)
        {
            return;
        }
        AudioClip soundObject = Client.Instance.BundleManager.LoadBundleResource("Assets/Resources/Music/Summary/light_short.wav", string.Empty, true, typeof(UnityEngine.Object)) as AudioClip;
        NGUITools.PlaySound(soundObject, Helper.GetMusicEffectVal());
        Obj.SetActive(true);
    }

    void Update()
    {
        if (WaitTime > 0)
        {
            WaitTime -= Time.deltaTime;
            if (WaitTime <= 0)
            {
                if (AwakeObj != null)
                {
                    AwakeObj.active = true;
                }
                this.enabled = false;
            }
        }
    }
}
