/*
 * Button that shows its normal sprite when the shared activity check passes on enable, and its
 * checked sprite otherwise; a click sends the enter request only in the normal state.
 */
using UnityEngine;

public class PVPOpenZSZZ : MonoBehaviour
{    
    public GameObject TargetUI;
    public GameObject NormalSprite;
    public GameObject CheckSprite;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnEnable()
    {
        if (Client.ActivityMgr.HasRunActivity(9) || Client.ActivityMgr.PvpZSZZBeDoing)
        {
            SetEnable(true);
        }
        else
        {
            SetEnable(false);
        }
    }
    void OnClick()
    {
        if (NormalSprite.active)
        {
            CClientSendMessage.SendPvpEnterZSZZ();
        }
    }
    public void SetEnable(bool bEnable)
    {
        // Both sprites are hidden first, so exactly one is visible afterwards.
        NormalSprite.SetActive(false);
        CheckSprite.SetActive(false);
        if (bEnable)
        {
            NormalSprite.SetActive(bEnable);
        }
        else
        {
            CheckSprite.SetActive(!bEnable);
        }
    }
}
