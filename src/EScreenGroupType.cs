/// <summary>
/// The out_scene field of a cross in a scene file, from 1.
/// </summary>
public enum EScreenGroupType
{
    Add = 1,
    Sub = 2
}
