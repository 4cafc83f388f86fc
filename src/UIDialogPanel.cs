using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The talk shown in a battle: the lines of a Dialog table entry, one per click, each with the
/// speaker of its flag (speakers[flag]). After the last line the battle goes on (CScene.DialogEnd)
/// and the panel goes away.
/// </summary>
public class UIDialogPanel : MonoBehaviour
{
    public UILabel m_Content;
    public GameObject[] speakers;

    public SceneControl CScene;

    private List<QuestDialogItem> m_Lines = new List<QuestDialogItem>();
    private int m_Index;

    public void DisplayDialog(int dialogID)
    {
        string text = CDataMgr.Dialog.GetData<string>(dialogID, 1);
        m_Lines = string.IsNullOrEmpty(text) ? new List<QuestDialogItem>() : QuestData.ParseDialogList(text.Replace("\n", string.Empty));
        m_Index = 0;
        ShowLine();
    }

    void OnClick()
    {
        m_Index++;
        ShowLine();
    }

    private void ShowLine()
    {
        if (m_Index >= m_Lines.Count)
        {
            if (CScene != null)
            {
                CScene.DialogEnd();
            }
            Destroy(gameObject);
            return;
        }
        QuestDialogItem line = m_Lines[m_Index];
        m_Content.text = line.m_strDialog;
        if (speakers != null)
        {
            for (int i = 0; i < speakers.Length; i++)
            {
                if (speakers[i] != null)
                {
                    speakers[i].SetActive(i == line.m_Flag);
                }
            }
        }
    }
}
