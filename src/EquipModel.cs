/// <summary>
/// Where the equipment models are.
/// </summary>
public class EquipModel
{
    /// <summary>
    /// The asset path of a model by its name; empty for no name.
    /// </summary>
    public static string GetModelName(string name)
    {
        if (string.IsNullOrEmpty(name))
            return string.Empty;
        return "Prefab/Equip/" + name;
    }
}
