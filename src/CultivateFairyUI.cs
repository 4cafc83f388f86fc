using UnityEngine;

/// <summary>
/// The fairy training screen.
/// </summary>
public class CultivateFairyUI : MonoBehaviour
{
    /// <summary>
    /// Whether one of the player's fairies has been trained to the quality tier given.
    /// </summary>
    public static bool BFairyProprety(int quality)
    {
        foreach (CFairy fairy in Client.FairyMgr.GetFairyOrdeyByBag())
        {
            if (fairy.TrainingAttr.FairyQuality >= quality)
            {
                return true;
            }
        }
        return false;
    }
}
