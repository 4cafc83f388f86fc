using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The ping label of a room seat.
/// </summary>
public class PVPPing : MonoBehaviour
{
	public UILabel m_Label;

	/// <summary>
	/// Shows the ping on the seat of the player with the given role id.
	/// </summary>
	public static void changeText(List<PVPRoomPlayer> players, long roleid, int time)
	{
		for (int i = 0; i < players.Count; i++)
		{
			PVPRoomPlayer player = players[i];
			if (player != null && player.m_Attr != null && player.m_Attr.role_id == roleid)
			{
				PVPPing ping = player.GetComponentInChildren<PVPPing>();
				if (ping != null)
				{
					ping.m_Label.text = time + "ms";
				}
			}
		}
	}
}
