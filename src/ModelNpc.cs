/// <summary>
/// NPC row loaded by field name; ID is distinct from the inherited Id.
/// </summary>
public class ModelNpc : ModelBaseEx
{
    public int ID;
    public string Image_2;
    public ModelNpc()
    {
    }
}
