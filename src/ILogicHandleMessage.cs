/// <summary>
/// What CNetWorkGlobal hands each received message to, on the thread that calls its Update.
/// </summary>
public interface ILogicHandleMessage
{
	void HandleMessage(CNetRecvMsg msg);
}
