/// <summary>
/// A monster (or crossable) of a scene and how many of it the scene holds.
/// </summary>
public class MonsterInfo
{
    public int ID;
    public string name;
    public int num;
    public int sceneid;

    public MonsterInfo()
    {
    }
}
