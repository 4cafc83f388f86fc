/*
 * Forwards press events to the target object by calling the named method with the pressed state,
 * with no error if no receiver exists.
 */
using UnityEngine;

public class FarmCellMsg : MonoBehaviour {

    private void OnPress(bool isPressed)
    {
        if (target != null)
        {
            target.SendMessage(functionName, isPressed, SendMessageOptions.DontRequireReceiver);
        }
    }

    public GameObject target;
    public string functionName;
}
