/// <summary>
/// How the login screen logs in.
/// </summary>
public enum EClientLoginType
{
}
