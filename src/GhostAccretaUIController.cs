using net_protocol;
using UnityEngine;

/// <summary>
/// The soul accreta screen: when the server reports an accreta result it opens AwardUI.
/// </summary>
public class GhostAccretaUIController : MonoBehaviour
{
    public GhostAccretaAwardUIController AwardUI;

    void OnEnable()
    {
        Singleton<Client>.Instance.GhostAccretaAward += OnAccretaAward;
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.GhostAccretaAward -= OnAccretaAward;
    }

    void OnAccretaAward(S2CSoulPossess data)
    {
        if (AwardUI != null)
        {
            AwardUI.gameObject.SetActive(true);
        }
    }
}
