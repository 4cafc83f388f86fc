/*
 * Shows a message box: each Show call instantiates the StoreHouseBox prefab under the given
 * parent. It hands the box's controller two message lines, an optional title and a callback for
 * the OK button. The controller destroys its box when OK is clicked, so this class keeps no
 * reference or state of its own.
 */
using UnityEngine;

/// <summary>
/// 创建访问箱体
/// </summary>
public class StoreHouseBox
{
    public delegate void OnBtnPressed();

    public StoreHouseBox()
    { }
    /// <summary>
    /// 显示箱体——没有标题
    /// </summary>
    /// <param name="message1">第一行</param>
    /// <param name="message2">第二行</param>
    /// <param name="parentGO">父节点</param>
    /// <param name="press">OK按钮按下的代理</param>
    public void Show(string message1, string message2, bool colorGreen, GameObject parentGO, OnBtnPressed press)
    {
        GameObject obj = (GameObject)Resources.Load("Prefab/UI/StoreHouseBox", typeof(GameObject));
        GameObject objExcep = NGUITools.AddChild(parentGO, obj);
        Vector3 pos = objExcep.transform.localPosition;
        // The untitled box gets local z -1; the titled overload uses 0.
        pos.z = -1;
        objExcep.transform.localPosition = pos;

        StoreHouseBoxController boxController = objExcep.GetComponent<StoreHouseBoxController>();

        // Empty lines keep the prefab's own text; colorGreen tints only the second line.
        boxController.SetMessage(message1, message2, colorGreen);

        // The callback is stored on the controller and runs before the box destroys itself.
        boxController.pressed = press;
    }

    /// <summary>
    /// 显示箱体——带标题
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="message1">第一行</param>
    /// <param name="message2">第二行</param>
    /// <param name="parentGO">父节点</param>
    /// <param name="press">OK按钮按下的代理</param>
    public void Show(string title, string message1, string message2, bool colorGreen, GameObject parentGO, OnBtnPressed press)
    {
        GameObject obj = (GameObject)Resources.Load("Prefab/UI/StoreHouseBox", typeof(GameObject));
        GameObject objExcep = NGUITools.AddChild(parentGO, obj);

        Vector3 pos = objExcep.transform.localPosition;
        pos.z = 0;
        objExcep.transform.localPosition = pos;

        StoreHouseBoxController boxController = objExcep.GetComponent<StoreHouseBoxController>();

        boxController.SetMessage(message1, message2, colorGreen);

        // An empty title keeps the prefab's own title text.
        boxController.SetTitle(title);

        boxController.pressed = press;
    }

}
