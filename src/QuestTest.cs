using UnityEngine;

public class QuestTest : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnClick()
    {
        // NextScene is set before the load call and the same value is passed in, so both the
        // stored target and the requested level name the same scene.
        Client.NextScene = "PVEMore";
        Client.Instance.AsyncLoadLevel(Client.NextScene, EClientState.E_CS_PVEMulity);
    }
}
