/// <summary>
/// Kind of a wing virtue (wing virtue table, Type column); 0 is a virtue not yet reached.
/// </summary>
public enum VirtueType
{
    Virtue = 1
}
