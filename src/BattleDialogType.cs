/// <summary>
/// Dialog type for SceneControl.ShowChatDialog: after a OnceNpc dialog the scene moves to the next
/// attack order, as after the dialog of the last cross of an order.
/// </summary>
public class BattleDialogType
{
    public const int NoNpc = 1;
    public const int OnceNpc = 2;
}
