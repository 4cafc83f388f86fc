using UnityEngine;

/// <summary>
/// A craft cell of an equipment page (IEquipPartOwner.GetCraftCells).
/// </summary>
public class EquipDeCraftCellController : MonoBehaviour
{
}
