/// <summary>
/// Shows a rank name sprite between two wing sprites that share one sprite name.
/// </summary>
public class PlayerRank : UnityEngine.MonoBehaviour
{
    public UISprite m_RankName;
    public UISprite m_WingLeft;
    public UISprite m_WingRight;

    public void SetRankName(string rankName,string wingName)
    {
        // If either name is null or empty, all three sprites keep their current names.
        if (string.IsNullOrEmpty(rankName) || string.IsNullOrEmpty(wingName))
        {
            return;
        }
        m_RankName.spriteName = rankName;
        m_WingLeft.spriteName = wingName;
        m_WingRight.spriteName = wingName;
    }
}
