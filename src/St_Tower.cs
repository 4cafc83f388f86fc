/// <summary>
/// A tower of the tower screen, read from its tower table row by field name: its name, place on
/// the map, active and locked icons and the role level that unlocks it.
/// </summary>
public class St_Tower : ModelBaseEx
{
    public string NameX;
    public float Pos_X;
    public float Pos_Y;
    public string Icon_Active;
    public string Icon_UnActive;
    public int UnLockLevel;
}
