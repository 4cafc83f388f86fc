using net_protocol;

public partial class CClientHandleMessage : ILogicHandleMessage
{
    /// <summary>
    /// The auto-ride batch is over: the awards of all its rides.
    /// </summary>
    private void HandleAuthurMapEndBatch(CNetRecvMsg msg)
    {
        S2CAuthurMapAwardList list = msg.DeSerializeProtocol<S2CAuthurMapAwardList>();
        Client.DoAutoRideEnd(list.awards);
    }

    private void HandleAuthurMapListAward(CNetRecvMsg msg)
    {
        S2CAuthurMapAwardList list = msg.DeSerializeProtocol<S2CAuthurMapAwardList>();
        Client.DoGetAuthurMapLog(list.awards);
    }

    /// <summary>
    /// The sea-voyage awards summed by type.
    /// </summary>
    private void HandleAuthurMapCountAward(CNetRecvMsg msg)
    {
        S2CAuthurMapAwardList list = msg.DeSerializeProtocol<S2CAuthurMapAwardList>();
        Client.DoGetAuthurMapSumLog(list.awards);
    }
}
