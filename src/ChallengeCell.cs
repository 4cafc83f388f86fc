/*
 * Two list-row views for the challenge screen. ChallengeCell shows one quest title with a finished
 * or normal sprite and colour. On click it stores its quest index in the challenge manager and
 * opens the QuestDetail node. ChallengeConditionCell shows one condition line, with a tick object
 * toggled by completion.
 */
using UnityEngine;

public class ChallengeCell : MonoBehaviour
{
    public UILabel m_label;
    public UISprite m_spirte;

    public string finish_spName;
    public string normal_spName;

    public static Color finish_color = new Color(104.0f / 255.0f,104.0f / 255.0f,104.0f / 255.0f, 1);
    public static Color normal_color = new Color(227.0f / 255.0f, 191 / 255.0f, 143 / 255.0f, 1);

    /// <summary>
    /// -1 means no data has been set yet; OnClick ignores clicks until SetData gives a non-negative
    /// index.
    /// </summary>
    public int questIndex = -1;
    void Start()
    {
    }

    void Update()
    {
     
    }

    public void SetData(string questName, int index, bool isFinished)
    {
        m_label.text = questName;
        questIndex = index;

        m_spirte.spriteName = isFinished ? finish_spName : normal_spName;
        // Resizes the sprite to the native size of whichever sprite name was just chosen.
        m_spirte.MakePixelPerfect();
        m_label.color = isFinished ? finish_color : normal_color;
    }

    void OnClick()
    {
        if (questIndex < 0)
        {
            return;
        }
        Client.ChallengeMgr.CurIndex = questIndex;
        Client.DoUINodeShow("QuestDetail", true);
    }
}

public class ChallengeConditionCell : MonoBehaviour
{
    public GameObject m_ok;
    public UILabel m_contentLabel;
    
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void SetData(string descContent, bool isFinished)
    {
        if (isFinished)
        {
            m_ok.SetActive(true);
        }
        else
        {
            m_ok.SetActive(false);
        }
        m_contentLabel.text = descContent;
    }
}
