using System;
using UnityEngine;

/// <summary>
/// The talk window of a city NPC: its name, portrait and greeting (the first paragraph of its
/// dialog row).
/// </summary>
public class NpcDialog : MonoBehaviour
{
    public UILabel NameLabel;
    public UILabel DialogLabel;
    public UITexture Portrait;
    public GameObject CloseButton;

    void Awake()
    {
        if (CloseButton != null)
        {
            Button.SetDelegateToButton(CloseButton, OnCloseClick);
        }
    }

    public void OnOpen(int npcId)
    {
        gameObject.SetActive(true);
        WDBData npcs = CDataMgr.NPC;
        if (npcs == null || npcs.GetData(npcId) == null)
        {
            return;
        }
        if (NameLabel != null)
        {
            NameLabel.text = npcs.GetData<string>(npcId, WDB_NpcField.Name);
        }
        if (DialogLabel != null)
        {
            DialogLabel.text = Greeting(npcs.GetData<int>(npcId, WDB_NpcField.Dialog));
        }
        if (Portrait != null)
        {
            Texture2D texture = Portrait.AysnLoadTex(npcs.GetData<string>(npcId, WDB_NpcField.Image_1));
            if (texture != null)
            {
                Portrait.material.mainTexture = texture;
                Portrait.MakePixelPerfect();
            }
        }
    }

    private void OnCloseClick()
    {
        gameObject.SetActive(false);
    }

    private static string Greeting(int dialogId)
    {
        if (dialogId <= 0 || CDataMgr.Dialog == null || CDataMgr.Dialog.GetData(dialogId) == null)
        {
            return string.Empty;
        }
        string text = CDataMgr.Dialog.GetData<string>(dialogId, 1);
        if (string.IsNullOrEmpty(text))
        {
            return string.Empty;
        }
        string[] paragraphs = text.Replace("\n", string.Empty).Split(new string[] { "#Paragraph" }, StringSplitOptions.RemoveEmptyEntries);
        return paragraphs.Length > 0 ? paragraphs[0] : string.Empty;
    }
}
