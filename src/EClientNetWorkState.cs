/// <summary>
/// Connection events CNetWorkGlobal reports to its state listener.
/// </summary>
public enum EClientNetWorkState
{
	E_CNWS_ON_CONNECTED,
	E_CNWS_ON_CONNECTED_FAILED,
	E_CNWS_ON_DISCONNECTED,
}
