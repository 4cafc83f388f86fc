/// <summary>
/// Item function ids (the item table's Function column) besides those the code writes as numbers
/// (200, 505-527).
/// </summary>
public enum EItemFunction
{
    ITEM_FUNCTION_FAIRYTOTEM = 530
}
