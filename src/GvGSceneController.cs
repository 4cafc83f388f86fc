using UnityEngine;

/// <summary>
/// Root script of the kingdom war scene: drives the client's per frame update and has the mode menu
/// build its buttons for the scene's panels (one per GvGFace record, in ID order).
/// </summary>
public class GvGSceneController : MonoBehaviour
{
    public GvGMain m_Main;
    public GameObject[] m_UIs;

    void Start()
    {
        m_Main.CreateUI(m_UIs);
    }

    void Update()
    {
        Singleton<Client>.Instance.Update();
    }
}
