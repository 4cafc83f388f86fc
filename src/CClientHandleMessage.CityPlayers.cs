using net_protocol;

public partial class CClientHandleMessage
{
	/// <summary>
	/// Another player came into the city: added to the city player list (or replacing its old entry).
	/// </summary>
	private void HandleCityEnterNotify(CNetRecvMsg msg)
	{
		PlayerAttr player = msg.DeSerializeProtocol<PlayerAttr>();
		PlayerAttr old = Client.GetPlayer(player.role_id);
		if (old != null)
		{
			Client.NetCityPlayerList.Remove(old);
		}
		Client.NetCityPlayerList.Add(player);
		Client.DoCityEnterNotify();
	}

	/// <summary>
	/// Another player left the city.
	/// </summary>
	private void HandleCityQuit(CNetRecvMsg msg)
	{
		PBLong roleId = msg.DeSerializeProtocol<PBLong>();
		PlayerAttr player = Client.GetPlayer(roleId.long_value);
		if (player != null)
		{
			Client.NetCityPlayerList.Remove(player);
		}
		Client.DoCityQuit(roleId.long_value);
	}
}
