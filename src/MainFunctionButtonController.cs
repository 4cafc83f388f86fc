using UnityEngine;

/// <summary>
/// The foldable main function bar: a button opened by a guide step is shown, and the bar unfolds
/// first (mover) if it is folded in.
/// </summary>
public class MainFunctionButtonController : SimpleButtonController
{
    public MainFunctionButtonMove mover;

    public override void GuideOpen(string strBtn)
    {
        if (mover != null && mover.Inside)
        {
            mover.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
        base.GuideOpen(strBtn);
    }
}
