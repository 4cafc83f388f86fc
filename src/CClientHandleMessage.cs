using ProtoBuf;

public partial class CClientHandleMessage : ILogicHandleMessage
{
    /// <summary>
    /// Signature every entry in m_HandleMap must match to receive a message as it arrived.
    /// </summary>
    public delegate void OnHandleOneMessage(CNetRecvMsg msg);
    /// <summary>
    /// Indexed by message opcode; a null slot means no handler.
    /// </summary>
    private OnHandleOneMessage[] m_HandleMap;


    private SceneControl m_sceneControl = null;
    private CityControl m_CityControl = null;
}
