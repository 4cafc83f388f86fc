/*
 * Hides or destroys its GameObject after a delay run by the Closing coroutine. Start can arm it
 * from the inspector fields. EnableClose and DisableClose start and cancel that coroutine by its
 * string name.
 */
using UnityEngine;
using System.Collections;

public class AutoClose : MonoBehaviour
{
    public float CloseTime = 1.0f;
    public bool CanAutoClose = false;
    public bool AutoDestroy = false;

    private bool mClosing = false;
    private bool mDestroy = false;
    

    public void EnableClose(float time, bool destroy)
    {
        // While a close is pending, later calls are ignored, so the first delay and destroy flag
        // win.
        if (!mClosing)
        {
            StartCoroutine("Closing", time);
            mClosing = true;

            mDestroy = destroy;
        }
    }

    public void DisableClose()
    {
        if (mClosing)
        {
            // The string-name overload matches the one used in EnableClose; that match is what
            // lets this call cancel the pending close.
            StopCoroutine("Closing");
            mClosing = false;
        }
    }

    IEnumerator Closing(float time)
    {
        yield return new WaitForSeconds(time);
        if(mDestroy)
        {
            GameObject.Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void Start()
    {
        if (CanAutoClose)
        {
            EnableClose(CloseTime, AutoDestroy);
        }
    }

    void OnDestroy()
    {
        DisableClose();
    }

    
}
