/// <summary>
/// Screen edges a LayoutTool position is measured from; flags, 0 is the screen centre.
/// </summary>
public enum LayoutType
{
    Layout_top = 1,
    Layout_left = 2,
    Layout_right = 4,
    Layout_bottom = 8
}
