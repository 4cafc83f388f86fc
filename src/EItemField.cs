/// <summary>
/// Item id of an empty reward slot in the GameScene table.
/// </summary>
public enum EItemField
{
    RECORD_NO_INIT = -1
}
