/*
 * Item cell for the crystal screen whose OnClick(object) does nothing.
 */
using UnityEngine;

public class CrystalEquipItemCell : ItemCell
{
    void OnClick(object o)
    {
    }

}
