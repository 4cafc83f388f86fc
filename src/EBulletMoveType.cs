/// <summary>
/// Bullet move type
/// </summary>
public class EBulletMoveType 	 
{
	/// <summary>
	/// enemy's bullets move in a fixed direction, usually, downwards. 
	/// </summary>
	public const int       E_COMMON               = 1;
	/// <summary>
	/// pick the first direction randomly
	/// </summary>
	public const int       E_RANDOM_TARGET        = 2;
	/// <summary>
	/// pick the first direction by targeting to hero
	/// </summary>
	public const int       E_TARGET               = 3;    

}
