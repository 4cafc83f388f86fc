/*
 * Shows or hides a highlight circle for one activity type. The type is matched by integer against
 * the one carried by the client's CircleEffectStart and CircleEffectEnd events. initCircle places
 * the circle at this object's position and sets its first visibility from the activity state, and
 * disabling hides it.
 */
using UnityEngine;

public class CircleEffectController : MonoBehaviour
{

    public GameObject m_Circle;

    public CircleType m_showType;

    void Awake()
    {
        Client.Instance.CircleEffectStart += showCircle;
        Client.Instance.CircleEffectEnd += hideCircle;
    }

    void OnDestroy()
    {
        Client.Instance.CircleEffectStart -= showCircle;
        Client.Instance.CircleEffectEnd -= hideCircle;
    }

    /**
    * 显示光圈
    */
    void showCircle(int type)
    {
        if ((int)m_showType == type)
        {
            m_Circle.SetActive(true);
        }
    }

    /**
    * 关闭光圈
    */
    void hideCircle(int type)
    {
        if ((int)m_showType == type)
        {
            m_Circle.SetActive(false);
        }
    }

    public void initCircle()
    {
        Vector3 vec3 = transform.localPosition;
        // Only z is changed, so the circle keeps this object's x and y.
        vec3.z = -1.0f;
        m_Circle.transform.localPosition = vec3;
        m_Circle.SetActive(CanShowCircle());
    }

    /**
    * 是否可以显示光圈
    */
    private bool CanShowCircle()
    {
        bool a = false;
        // Both gift types show unconditionally, and the level and seven-day types show when the
        // activity manager has an award with status 1. Any other type stays hidden.
        switch (m_showType)
        {
            case CircleType.CT_BigGift:
                a = true;
                break;
            case CircleType.CT_DoubleBigGift:
                a = true;
                break;
            case CircleType.CT_LevelAward:
                a = Client.LeftActivityMgr.hasAwardWithLevel();
                break;
            case CircleType.CT_SevenDayAward:
                a = Client.LeftActivityMgr.hasAwardWithSevenDay();
                break;
        }
        return a;
    }

    void OnDisable()
    {
        if (m_Circle != null)
        {
            m_Circle.SetActive(false);

        }
    }
}
