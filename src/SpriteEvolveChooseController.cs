/*
 * Lets the player pick one of three fairy races with radio buttons, then sends the chosen race and
 * the current fairy's ID through CClientSendMessage and hides the panel.
 */
using UnityEngine;

public class SpriteEvolveChooseController : MonoBehaviour 
{
    public UIRadioButton[] m_FairyList;

    /// <summary>
    /// Starts at 3 and is not reset when the panel is re-enabled.
    /// </summary>
    int m_userSelectRace = 3;

	void OnEnable()
	{
        //init the UIRadioButton
        m_FairyList[0].user_data = FairyRace.FR_Fire;
        m_FairyList[1].user_data = FairyRace.FR_Lake;
        m_FairyList[2].user_data = FairyRace.FR_Dark;

        m_FairyList[0].check = true;
	}

	void Start ()
    {
	    
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnChoosedButton(object data)
    {
        m_userSelectRace = (int)data;
    }

    void OnCancelClick()
    {
        gameObject.SetActive(false);

    }

    void OnOKClick()
    {
        // A race of 0 counts as no choice, so nothing is sent and the panel stays open.
        if (m_userSelectRace == 0)
        {
            return;
        }

        CFairy fairy = Client.FairyMgr.GetFairy();

        // With no current fairy, nothing is sent and the panel stays open.
        if (fairy == null)
        {
            return;
        }

        int spriteFairyId = fairy.ID;

        CClientSendMessage.SendSpriteStirp(spriteFairyId, m_userSelectRace);

        this.gameObject.SetActive(false);
    }
}
