/*
 * On click, loads the rules tip prefab, adds it under TransParent and asks its controller to
 * display; the callback destroys the tip whatever type it reports.
 */
using UnityEngine;

public class PVPOpenZSZZRule : MonoBehaviour
{
    public GameObject TransParent;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnClick()
    {
        // Nothing opens when no parent is assigned.
        if (TransParent == null)
            return;

        GameObject pre = (GameObject)Resources.Load("Prefab/UI/PVP_ZSZZRuleTip", typeof(GameObject));
        if (pre != null)
        {
            GameObject GO = NGUITools.AddChild(TransParent, pre);
            // Only z is changed, to -10; x and y keep the values the prefab came with.
            GO.transform.localPosition = new Vector3(GO.transform.localPosition.x,
                                                        GO.transform.localPosition.y,
                                                        -10f);
            PVPZSZZTipController contro = GO.GetComponent<PVPZSZZTipController>();
            contro.DisPlay((int type) =>
            {
                contro.DestroyAll();
            });
        }
    }
}
