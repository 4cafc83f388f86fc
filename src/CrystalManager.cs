/*
 * Stores three client-side flags: a state ID, an animation-pause flag that starts true, and an
 * enchant call-up switch that starts at 1. Init does nothing.
 */
using UnityEngine;
/// <summary>
/// Crystal manager.
/// 水晶管理器
/// </summary>
public class CryStalManager
{
    private int mStateID;
	
	private bool mIsArmmurAnimPause = true;

    private int mEnchantCallUp = 1;//藏宝图开关 1 打开  2关闭

    public CryStalManager()
    {

    }

    public int StateID
    {
        get { return mStateID; }
        set { mStateID = value; }
    }

    public bool IsArmmurAnimPause
    {
        get { return mIsArmmurAnimPause; }
        set { mIsArmmurAnimPause = value; }
    }

    public int enchantCallUp
    {
        get { return mEnchantCallUp; }
        set { mEnchantCallUp = value; }
    }

    public void Init()
    {

    }
}
