using UnityEngine;

/// <summary>
/// Script of the "LoadingScene" level that Client.AsyncLoadLevel passes through: it goes on to Client.NextScene.
/// </summary>
public class LoadingSceneController : MonoBehaviour
{
    void Start()
    {
        Application.LoadLevel(Client.NextScene);
    }
}
