using UnityEngine;

/// <summary>
/// The pet skill bag screen; UIBagEnum is the bag it shows.
/// </summary>
public class PetBagUIController : MonoBehaviour
{
    public static readonly int UIBagEnum = InventoryFormula.PetBag;
}
