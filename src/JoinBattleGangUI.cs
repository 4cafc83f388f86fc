/*
 * Deactivates its own GameObject, and with it all children, whenever OnClose runs.
 */
using UnityEngine;

public class JoinBattleGangUI : MonoBehaviour
{
	private void OnClose()
	{
		this.gameObject.SetActive(false);
	}
}
