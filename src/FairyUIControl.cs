using UnityEngine;

public class FairyUIControl : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
	// Update is called once per frame
	void Update () {
        // Drives the client's per-frame update from this component.
        Singleton<Client>.Instance.Update();
	}
}
