/*
 * Plays one sprite-animation effect as a child of a QuestEffectPlay object, then destroys itself.
 * Each public Play method first places a DisplayQuestEffect next to the local player in the city
 * or on the object named Quest for daily quests, loads its clip through BundleManager, and hands
 * it to PlayEffect. PlayEffect plays the clip on the first child SpriteAnimation and sends
 * setcamsVis true to the parent. Update then polls until the animation stops, sends setcamsVis
 * false and destroys the object. The parent must exist, since both messages go to
 * transform.parent.
 */
using UnityEngine;
using EasyMotion2D;

public class QuestEffectController : MonoBehaviour
{
    private SpriteAnimation effectAnimation;//UI动画
    private EasyMotion2D.SpriteAnimationClip clip;
    private GameObject effectPrefab;

    private DisplayQuestEffect displayEffec;
    /// <summary>
    /// Set by PlayEffect; until then Update does nothing.
    /// </summary>
    private bool isCheckPlay = false;

    void Update()
    {
        if (isCheckPlay == true)
        {
            if (effectAnimation.isPlaying == false)
            {
                // Sends setcamsVis false to the parent, then destroys this effect object.
                gameObject.transform.parent.SendMessage("setcamsVis", false, SendMessageOptions.DontRequireReceiver);
                isCheckPlay = false;
                Destroy(this.gameObject);
            }
        }
    }

    /// <summary>
    /// City placement: loads the prefab once per controller and spawns one DisplayQuestEffect at
    /// the local player's position, then passes the player and the LeftBottom transform to
    /// SetPosition.
    /// </summary>
    void LoadUITexture()
    {
        CityControl cityControl = CityControl.CityControlInstance();//城市UI
        Transform transform = cityControl.LocalPlayer.GObject.transform;

        if (effectPrefab == null)
        {
            effectPrefab = (GameObject)Resources.Load("Prefab/Player/QuestEffectAnimation");
        }

        if (displayEffec == null)
        {
            displayEffec = ((GameObject)Instantiate(effectPrefab, transform.position, transform.rotation)).GetComponent<DisplayQuestEffect>();
        }

        displayEffec.SetPosition(cityControl.LocalPlayer, cityControl.LeftBottom.GetComponent<Transform>());
    }

    /// <summary>
    /// Daily placement: spawns the DisplayQuestEffect at the origin and lets DisplayForDaily place
    /// it using the active object named Quest.
    /// </summary>
    void LoadUITextureForDaily()
    {
        if (effectPrefab == null)
        {
            effectPrefab = (GameObject)Resources.Load("Prefab/Player/QuestEffectAnimation");
        }

        if (displayEffec == null)
        {
            GameObject temp = Instantiate(effectPrefab, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;
            displayEffec = temp.GetComponent<DisplayQuestEffect>();
        }

        Transform quest = GameObject.Find("Quest").GetComponent<Transform>();
        displayEffec.DisplayForDaily(quest);
    }

    public void PlayAcceptedEffect()
    {
        LoadUITexture();

        // If the bundle yields no clip, nothing plays and isCheckPlay stays false, so Update never
        // destroys this object.
        string path = "Assets/Resources/Effects/UI/fx_ui_quest_01.asset";
        EasyMotion2D.SpriteAnimationClip cheer =
            Singleton<Client>.Instance.BundleManager
            .LoadBundleResource(path, string.Empty, true, typeof(UnityEngine.Object)) as EasyMotion2D.SpriteAnimationClip;

        if (cheer != null)
        {
            PlayEffect(cheer);
        }
    }

    public void PlayFinishedEffect()
    {
        LoadUITexture();

        string path = "Assets/Resources/Effects/UI/fx_ui_quest_02.asset";
        EasyMotion2D.SpriteAnimationClip cheer =
            Singleton<Client>.Instance.BundleManager
            .LoadBundleResource(path, string.Empty, true, typeof(UnityEngine.Object)) as EasyMotion2D.SpriteAnimationClip;

        if (cheer != null)
        {
            PlayEffect(cheer);
        }
    }

    public void PlayDailyAcceptedEffect()
    {
        LoadUITextureForDaily();

        // Same clip as PlayAcceptedEffect; only the placement differs.
        string path = "Assets/Resources/Effects/UI/fx_ui_quest_01.asset";
        EasyMotion2D.SpriteAnimationClip cheer =
            Singleton<Client>.Instance.BundleManager
            .LoadBundleResource(path, string.Empty, true, typeof(UnityEngine.Object)) as EasyMotion2D.SpriteAnimationClip;

        if (cheer != null)
        {
            PlayEffect(cheer);
        }
    }

    public void PlayDailyFinishedEffect()
    {
        LoadUITextureForDaily();

        string path = "Assets/Resources/Effects/UI/fx_ui_quest_02.asset";
        EasyMotion2D.SpriteAnimationClip cheer =
            Singleton<Client>.Instance.BundleManager
            .LoadBundleResource(path, string.Empty, true, typeof(UnityEngine.Object)) as EasyMotion2D.SpriteAnimationClip;

        if (cheer != null)
        {
            PlayEffect(cheer);
        }
    }

    public void PlayLevelUp()
    {
        LoadUITexture();

        string path = "Assets/Resources/Effects/UI/fx_ui_up_01.asset";
        EasyMotion2D.SpriteAnimationClip cheer =
            Singleton<Client>.Instance.BundleManager
            .LoadBundleResource(path, string.Empty, true, typeof(UnityEngine.Object)) as EasyMotion2D.SpriteAnimationClip;

        if (cheer != null)
        {
            PlayEffect(cheer);
        }   
    }

    //播放UI动画
    public void PlayEffect(string clipName)
    {
        clip = Resources.Load(clipName) as SpriteAnimationClip;
        // Uses the first SpriteAnimation among the children, inactive ones included.
        effectAnimation = base.gameObject.GetComponentsInChildren<SpriteAnimation>(true)[0];
        if (clip == null)
        {
            return;
        }
        effectAnimation.AddClip(clip);
        effectAnimation.Play(clip.name);
        isCheckPlay = true;
        // QuestEffectPlay receives this and shows its cams object while the effect plays.
        gameObject.transform.parent.SendMessage("setcamsVis", true, SendMessageOptions.DontRequireReceiver);
    }

    /// <summary>
    /// Same steps as the string overload, with a clip already loaded.
    /// </summary>
    public void PlayEffect(EasyMotion2D.SpriteAnimationClip clip)
    {
        effectAnimation = base.gameObject.GetComponentsInChildren<SpriteAnimation>(true)[0];

        if (clip == null)
        {
            return;
        }

        effectAnimation.AddClip(clip);
        effectAnimation.Play(clip.name);
        isCheckPlay = true;
        transform.parent.SendMessage("setcamsVis", true, SendMessageOptions.DontRequireReceiver);
    }

    public void ClearSpriteAnimationTexture(EasyMotion2D.SpriteAnimationClip clip)
    {
        SpriteAnimationClipUtility.ComponentDelegate qe = delegate(SpriteAnimationComponent component)
        {
            SpriteAnimationKeyFrame[] keyFrames = component.keyFrames;
            foreach (SpriteAnimationKeyFrame keyFrame in keyFrames)
            {
                if (keyFrame.sprite == null)
                {
                    continue;
                }

                Texture texture = keyFrame.sprite.image;
            }
   
            return true;
        };

        SpriteAnimationClipUtility.EnumComponent(clip, qe, true);
    }

    void OnDestroy()
    {
        effectAnimation = null;
    }
}
