/*
 * Shows one fairy's name in the fairy list and tracks which cell is selected. SetFairy fills the
 * label from the Numen table and marks the cell if it is the fairy currently on display. A click
 * selects the cell, reports the ID through Client and sends a display-change message. RefreshState
 * is hooked to the client's SelectFairyCell event from Awake until OnDestroy, and it hides the
 * highlight on every cell whose ID differs from the one reported.
 */
using UnityEngine;

public class FairyCell : MonoBehaviour {

    public UILabel m_NameLabel;
    public GameObject m_isSelect;
    public GameObject m_SelectedImage;

    private int m_FairyID;

    void Awake()
    {
        Singleton<Client>.Instance.SelectFairyCell += new Client.OnSelectFairyCell(RefreshState);
    }

    void OnDestroy()
    {
        // Removing a freshly built delegate works because delegates compare equal by target and
        // method.
        Singleton<Client>.Instance.SelectFairyCell -= new Client.OnSelectFairyCell(RefreshState);
    }

    void OnEnable()
    {
        m_SelectedImage.SetActive(false);
        m_isSelect.SetActive(false);
    }

    public void Clear()
    {
        m_NameLabel.text = string.Empty;
        m_SelectedImage.active = false;
        m_isSelect.active = false;
    }

    public void SetFairy(int fairyID)
    {
        if (fairyID != 0)
        {
            m_FairyID = fairyID;
            WDBSheetLine line = CDataMgr.Numen.GetData(fairyID);
            if (line != null)
            {
                m_NameLabel.text = line.GetData<string>(CNumenTableField.FairyName);
            }
            else
            {
                Clear();
            }

            if (fairyID == Client.FairyMgr.DisplaySpriteID)
            {
                m_isSelect.SetActive(true);
                m_SelectedImage.active = true;
            }
        }
    }

    void OnClick()
    {
        if (m_FairyID > 0)
        {
            m_SelectedImage.SetActive(true);
            Client.DoSelectFairyCell(m_FairyID);
            Client.FairyMgr.SelectFairy = m_FairyID;
            CClientSendMessage.SendSpriteDisplayChange(m_FairyID);
        }
    }

    void RefreshState(int id)
    {
        if (m_FairyID != id)
        {
            m_SelectedImage.SetActive(false);
        }
    }
}
