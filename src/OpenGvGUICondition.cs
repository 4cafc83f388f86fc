using UnityEngine;

/// <summary>
/// A condition a GvG panel checks before it opens; without a subclass the panel always opens.
/// </summary>
public class OpenGvGUICondition : MonoBehaviour
{
    public virtual bool CanOpenUI()
    {
        return true;
    }
}
