/// <summary>
/// The rune slot shown on the heritage screen.
/// </summary>
public class RuneLayInItemCell : ItemCell
{
}
