/// <summary>
/// Kinds of convoy log entry as the server sends them, from 1.
/// </summary>
public enum ConvoyLogType
{
    CONVOY_SUCCESS = 1,
    CONVOY_WREST_SUCCESS = 2,
    CONVOY_WREST_FAILED = 3,
    CONVOY_ROBBED_SUCCESS = 4,
    CONVOY_ROBBED_FAILED = 5
}
