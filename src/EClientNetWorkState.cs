public enum EClientNetWorkState
{
    E_CNWS_ON_CONNECTED_FAILED,
    E_CNWS_ON_DISCONNECTED
}
