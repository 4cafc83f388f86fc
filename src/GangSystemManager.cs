/// <summary>
/// The gang battle (one gang against another); the king battle is KingSystemManager.
/// </summary>
public class GangSystemManager : GangBaseSystem
{
    public GangSystemManager()
    {
    }
}
