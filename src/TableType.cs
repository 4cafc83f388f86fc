/// <summary>
/// Layout of a table view: Normal cells keep their place, Advance cells can change size and push
/// the cells below them.
/// </summary>
public enum TableType
{
    Normal,
    Advance,
}
