/*
 * Clicking loads the PVEMore scene asynchronously in the E_CS_PVEMulity state.
 */
using UnityEngine;

public class Active : MonoBehaviour
{
    void OnClick()
    {
        Client.NextScene = "PVEMore";
        Singleton<Client>.Instance.AsyncLoadLevel(Client.NextScene, EClientState.E_CS_PVEMulity);
    }
}
