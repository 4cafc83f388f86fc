/// <summary>
/// Wing actions; each name begins a wing table offset column name.
/// </summary>
public enum WingActionState
{
    Stand,
    Run,
    WingAway
}
