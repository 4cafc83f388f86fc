using UnityEngine;

/// <summary>
/// The farm of a resource city; CurFarmId is the city whose farm is shown.
/// </summary>
public class GvgFarmUI : MonoBehaviour
{
    public int CurFarmId;
}
