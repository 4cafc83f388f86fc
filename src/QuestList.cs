/*
 * Both reposition methods have empty bodies, so calling them changes nothing.
 */
using UnityEngine;

//任务列表
public class QuestList : MonoBehaviour
{
	public void Reposition()
	{
	}

	public void RepositionForDailyItem()
	{
	}
}
