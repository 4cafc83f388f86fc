/*
 * Opens the enter-hero-scene dialog. Each Show call loads the prefab, adds a copy under the given
 * parent, pushes it to z -10 and writes text 6308 formatted with the scene name into it. The
 * second overload also stores a callback on the dialog. Both need an active object named
 * MainUIPanel that has a UIViewController.
 */
using UnityEngine;

// 进入英雄副本
public class EnterHeroSceneBox 
{
    public delegate void OnPressed();

    public EnterHeroSceneBox()
    {

    }

    void Start()
    {

    }

    public void Show(string scenename, GameObject parentGO)
    {
        // 加载预置对象
        GameObject prefab = (GameObject)Resources.Load("Prefab/UI/EnterHeroSceneBox",
                       typeof(GameObject));

		SimpleUIController sc = prefab.GetComponent<SimpleUIController>();
		// This is set on the loaded prefab before AddChild, so the new copy carries the same
		// controller reference.
		sc.ui_core_controller = GameObject.Find("MainUIPanel").GetComponent<UIViewController>();

        // 产生一个新的对象,作为parentGO的子对象
        GameObject ngo = NGUITools.AddChild(parentGO, prefab);
        
        // 调整对象位置, 让其z轴向下
        Vector3 pos = ngo.transform.localPosition;
        pos.z = -10;
        ngo.transform.localPosition = pos;

        // 设置对象值
        UIEnterHeroScene uie = ngo.GetComponent<UIEnterHeroScene>();

        // 唯一项, 需要传入处决
        string strmsg = string.Format(CDataMgr.GetText(6308), scenename);
        uie.PutData2UI(strmsg);
    }

    // 超载,调用指定回调函数
    public void Show(string scenename, GameObject parentGO, OnPressed press)
    {
        // 加载预置对象
        GameObject prefab = (GameObject)Resources.Load("Prefab/UI/EnterHeroSceneBox",
                       typeof(GameObject));

		SimpleUIController sc = prefab.GetComponent<SimpleUIController>();
		sc.ui_core_controller = GameObject.Find("MainUIPanel").GetComponent<UIViewController>();

        // 产生一个新的对象,作为parentGO的子对象
        GameObject ngo = NGUITools.AddChild(parentGO, prefab);

        // 调整对象位置, 让其z轴向下
        Vector3 pos = ngo.transform.localPosition;
        pos.z = -10;
        ngo.transform.localPosition = pos;

        // 设置对象值
        UIEnterHeroScene uie = ngo.GetComponent<UIEnterHeroScene>();

        // 唯一项, 需要传入处决
        string strmsg = string.Format(CDataMgr.GetText(6308), scenename);
        uie.PutData2UI(strmsg);

        // The dialog keeps the callback in its pressed field. It is set only after the text is
        // filled.
        uie.pressed = press;
    }

}
