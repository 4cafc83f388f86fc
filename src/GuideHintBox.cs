/*
 * Displays a guide hint popup built from the Resources prefab "Prefab/UI/GuideHintBox" under a
 * given parent. Any existing box found by tag is removed first. The shorter Show overloads fill in
 * defaults and call the full overload.
 */
using UnityEngine;

public class GuideHintBox{

    /// <summary>
    /// Used by every shorter overload as the z position of the box.
    /// </summary>
    static public readonly int DefaultUIDepth = -10;

    public void Show(
        string message,
        string title,
        string iconname,
        string linkbtnname,
        int data,
        GameObject parentGO,
        GameObject cbgo)
    {
        Show(message, title, iconname, linkbtnname, data, parentGO, null, DefaultUIDepth);
    }

    public void Show(
        string message,
        string title,
        string iconname,
        string linkbtnname,
        GameObject parentGO)
    {
        Show(message, title, iconname, linkbtnname,0, parentGO, null, DefaultUIDepth);
    }

    public void Show(
        string message,
        string title,
        string iconname,
        string linkbtnname,
        GameObject parentGO,
        GameObject cbgo)
    {
        Show(message, title, iconname, linkbtnname, 0, parentGO, cbgo, DefaultUIDepth);
    }

    /// <summary>
    /// Removes any earlier box, then adds the prefab as a child of parentGO. It places the box at z
    /// = MBUIDepth and a fixed y of -167, passes the texts, icon, link button name and data to
    /// UIGuideHintBox, and starts the fade-in through UIFade.
    /// </summary>
    public void Show(
        string message,
        string title,
        string iconname,
        string linkbtnname,
        int data,
        GameObject parentGO,
        GameObject cbgo,
        int MBUIDepth)
    {
        UniqueBox();

        GameObject obj = (GameObject)Resources.Load("Prefab/UI/GuideHintBox", typeof(GameObject));
        GameObject boxgo = NGUITools.AddChild(parentGO, obj);

        Vector3 pos = boxgo.transform.localPosition;

        pos.z = (float)MBUIDepth;
        pos.y = -167.0f;

        boxgo.transform.localPosition = pos;

        UIGuideHintBox script = boxgo.GetComponent<UIGuideHintBox>();
        script.PutData2UI(title, message, iconname, linkbtnname, data);

        UIFade uIFade = boxgo.GetComponent<UIFade>();
        uIFade.ShowUI();
    }

    /// <summary>
    /// FindWithTag returns at most one object, so this removes one existing box per call.
    /// </summary>
    private void UniqueBox()
    {
        GameObject obj = GameObject.FindWithTag("GuideHintBox");

        if (obj != null)
        {
            GameObject.Destroy(obj);
        }
    }
}
