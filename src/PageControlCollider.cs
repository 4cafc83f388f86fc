/*
 * Keeps Controller active only while this object's SpringPosition is running, checked every frame,
 * and switches it off at Start.
 */
using UnityEngine;

public class PageControlCollider : MonoBehaviour 
{
    public GameObject Controller;
	void Start () 
    {
        Controller.SetActive(false);
	}

    void Update()
    {
        SpringPosition spring = gameObject.GetComponent<SpringPosition>();
        if (spring != null && spring.enabled)
        {
            Controller.SetActive(true);
        }
        else
        {
            Controller.SetActive(false);
        }
    }
}
