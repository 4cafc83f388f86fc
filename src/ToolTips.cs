using UnityEngine;

/// <summary>
/// Radio buttons for the four tooltip categories and their name label.
/// </summary>
public class ToolTips : MonoBehaviour
{
	/// <summary> 武将， 装备， 坐骑， 宝石 </summary>
	public UIRadioButton[] btns;
	public UILabel lbl_name;
}
