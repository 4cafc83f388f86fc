/// <summary>
/// Result flags sent with a scene end: OPEN for a win, CLOSE for a loss.
/// </summary>
public class ConstInt
{
    public const int CLOSE = 0;
    public const int OPEN = 1;
}
