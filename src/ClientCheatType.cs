/// <summary>
/// Kind of cheat the client has recorded (Client.cheatType).
/// </summary>
public enum ClientCheatType
{
}
