/*
 * Forwards each Unity frame's Update to the Client singleton's Update.
 */
using UnityEngine;

public class AngelUIControl : MonoBehaviour
{

    private void Update()
    {
        Singleton<Client>.Instance.Update();
    }
}
