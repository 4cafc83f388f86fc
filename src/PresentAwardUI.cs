using UnityEngine;

/// <summary>
/// The panel of a friend row that shows the award for a present.
/// </summary>
public class PresentAwardUI : MonoBehaviour
{
}
