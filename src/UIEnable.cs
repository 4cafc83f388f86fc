/*
 * Ties mGameObject's active state to this component's: enabling this shows the target, disabling
 * hides it, and a null target is ignored.
 */
using UnityEngine;

public class UIEnable : MonoBehaviour
{
    public GameObject mGameObject;

    void OnEnable()
    {
        if (mGameObject != null)
        {
            mGameObject.SetActive(true);
        }
    }

    void OnDisable()
    {
        if (mGameObject != null)
        {
            mGameObject.SetActive(false);
        }
    }
}
