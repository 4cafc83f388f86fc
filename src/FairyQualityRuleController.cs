using UnityEngine;

/// <summary>
/// The panel that explains the fairy quality rules; the fairy screen hides it when it opens.
/// </summary>
public class FairyQualityRuleController : MonoBehaviour
{
}
