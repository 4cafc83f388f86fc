/*
 * Sets a town button's name label and chooses its logo sprite by name in SetData.
 */
using UnityEngine;

public class GvGTownBtnController : MonoBehaviour {

    // 领地图片
    public UISprite m_townLogo;
    // 占领旗帜
    public UISprite m_FightFlag;
    // 国家旗帜
    public UISprite m_CountryFlag;

    // 领地名字
    public UILabel m_name;

    // 设置领地占领情况
    public void SetData( string name, string logoName, int fightEnum, int CountryID )
    {
        m_name.text = name;
        m_townLogo.spriteName = logoName;
    }

    void OnClick()
    {

    }
}
