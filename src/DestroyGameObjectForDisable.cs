using UnityEngine;

/// <summary>
/// Destroys its object as soon as the object is disabled (a closed pop-up panel is not kept).
/// </summary>
public class DestroyGameObjectForDisable : MonoBehaviour
{
    void OnDisable()
    {
        Destroy(gameObject);
    }
}
