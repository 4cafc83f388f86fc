using UnityEngine;

/// <summary>
/// The star-award strip of a battle map page: shows the stars won of the stars there are.
/// </summary>
public class BattleAwardSubController : MonoBehaviour
{
    public UILabel StarNumLable;
}
