/// <summary>
/// A rune of the heritage bag strip.
/// </summary>
public class RuneItemCell : ItemCell
{
}
