using UnityEngine;

/// <summary>
/// A touch area on the hall background that opens the window Target.
/// </summary>
public class GameHallBtn : MonoBehaviour
{
    public GameObject Target;

    void OnClick()
    {
        if (Target != null)
        {
            Target.SetActive(true);
        }
    }
}
