/// <summary>
/// RenderMode column of the bullets table, from 1.
/// </summary>
public enum EM2DRenderMode
{
    ADD = 1,
    ALPHA = 2
}
