using UnityEngine;

/// <summary>
/// References for one reel cell: a label and the sprite it shows.
/// </summary>
public class TigerSpriteController : MonoBehaviour
{
	/// <summary> 显示图片文件名 </summary>
	public UILabel spriteLable;
	/// <summary> 显示UISprite </summary>
	public UISprite spriteCell;
}
