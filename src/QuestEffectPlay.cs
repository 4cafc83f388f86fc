/*
 * Spawns a QuestEffectController child from a prefab for each quest accept or finish event and for
 * the local role's city level-up, and shows or hides the cams object when those children send
 * setcamsVis.
 */
using UnityEngine;

public class QuestEffectPlay : MonoBehaviour
{
    public GameObject cams;
    /// <summary>
    /// Called by SendMessage from child controllers: true when their effect starts, false when it
    /// ends.
    /// </summary>
    void setcamsVis(bool vis)
    {
        Helper.SetGameObjVisibleIfNot(cams,vis);
    }
    void Awake()
    {

    }

    void OnDestroy()
    {

    }

    void Update()
    {
        
    }

    /// <summary>
    /// Each call loads the prefab, creates a new controller at (0, -50, -10) and parents it here,
    /// which lets the child's setcamsVis messages reach this object.
    /// </summary>
    private QuestEffectController LoadAnimationPrefab()
    {
        GameObject prefab = (GameObject)Resources.Load("Prefab/Effects/QuestAnimation");

        QuestEffectController controller =
            ((GameObject)Instantiate(prefab, new Vector3(0.0f, -50.0f, -10.0f), Quaternion.identity)).GetComponent<QuestEffectController>();

        controller.transform.parent = this.transform;

        return controller;
    }

    public void PlayAcceptedEffect( int id )
    {
        QuestEffectController controller = LoadAnimationPrefab();
        controller.PlayAcceptedEffect();
    }

    public void PlayFinishedEffect( int id )
    {
        QuestEffectController controller = LoadAnimationPrefab();
        controller.PlayFinishedEffect();
    }

    public void PlayDailyAcceptedEffect(int id)
    {
        QuestEffectController controller = LoadAnimationPrefab();
        controller.PlayDailyAcceptedEffect();
    }
    
    public void PlayDailyFinishedEffect(int id)
    {
        QuestEffectController controller = LoadAnimationPrefab();
        controller.PlayDailyFinishedEffect();
    }

    public void OnUpdateCityLevel(long roleId, int lv)
    {
        // Only level-ups of the player's own role play the effect.
        if (roleId == Client.ClientRole.role_id)
        {
            QuestEffectController controller = LoadAnimationPrefab();
            controller.PlayLevelUp();
        }
    }
}
