/*
 * A click adds the chip exchange panel as a child of AngelUI, keeping its x and y and setting its
 * local z to -0.01.
 */
using UnityEngine;

public class AngelMainChipCash : MonoBehaviour {
    public GameObject AngelUI;
    public GameObject AngelChipPrefab;

    private void OnClick()
    {
        GameObject item = NGUITools.AddChild(AngelUI, AngelChipPrefab);
        Vector3 localPosition = new Vector3(item.transform.localPosition.x,item.transform.localPosition.y,-0.01f);
        item.transform.localPosition = localPosition;
    }
}
