/// <summary>
/// Plain data holder for one monster entry, with its IDs, name, position, quality and level; it has
/// no behaviour.
/// </summary>
public class SoulMonserInfo
{
    public int SessionID;
    public int ID;
    public string Name;
    public float Height;		// npc头顶名字高度
    public float Pos_X;			// X坐标
    public float Pos_Y;			// Y坐标
    public int quality;
    public int Level;
}
