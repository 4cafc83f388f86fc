/// <summary>
/// The moving picture of a pet on the pet screens, shown the same way as a soul's.
/// </summary>
public class PetAvatar : GhostAvatar
{
}
