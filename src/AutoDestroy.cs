/*
 * Destroys its GameObject whenever this component is disabled, which includes the object being
 * deactivated.
 */
using UnityEngine;

public class AutoDestroy : MonoBehaviour {
	
	void OnDisable()
	{
		GameObject.Destroy(this.gameObject);
	}
}
