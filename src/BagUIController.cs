using UnityEngine;

/// <summary>
/// The item bag screen; UIBagEnum is the bag it shows.
/// </summary>
public class BagUIController : MonoBehaviour
{
    public static readonly int UIBagEnum = InventoryFormula.MainBag;
}
