/// <summary>
/// The player's own role as the battle controls compare sessions with it (Client.ClientRole).
/// </summary>
public class ClientRole
{
    public static long role_id
    {
        get { return Client.ClientRole.role_id; }
    }
}
