/// <summary>
/// Receives the connection events of CNetWorkGlobal with the server's address.
/// </summary>
public delegate void dNetWorkStateCallBack(EClientNetWorkState a_eState, string ip, ushort port);
