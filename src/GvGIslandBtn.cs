/*
 * Drives one clickable island on the kingdom-war map. SetData fills the label, collider, texture
 * and flag from a GvGLand table row, preferring the kingdom name from the manager's list. The row
 * id it stores is reused by the rename callback (subscribed in Awake, removed in OnDestroy) and by
 * OnClick.
 */
using net_protocol;
using System.Collections.Generic;
using UnityEngine;

public class GvGIslandBtn : MonoBehaviour
{
    public UITexture m_IslandSprite;
    public UISprite m_Flag;
    public UILabel lbl_name;

    /// <summary>
    /// Row ID taken in SetData; it stays 0 until SetData runs, so the rename and click handlers
    /// compare against that default before then.
    /// </summary>
    private int kingID;

    void Awake()
    {
        Client.Instance.UpdateKingDomName += UpdateKingDomName;
    }

    void OnDestroy()
    {
        Client.Instance.UpdateKingDomName -= UpdateKingDomName;
        if (m_IslandSprite != null && m_IslandSprite.material != null)
        {
            m_IslandSprite.material = null;
            m_IslandSprite = null;
        }
    }

    void UpdateKingDomName(string name)
    {
        // A rename event only changes this button when it shows the player's own kingdom, and the
        // color comes from the table row, not from the event.
        if (Client.GVGMgr.m_MyKingDom != null && kingID == Client.GVGMgr.m_MyKingDom.id)
        {
            string nameColor = CDataMgr.GvGLand.GetData<string>(kingID, WDB_GvGLand.NameColor);
            lbl_name.text = string.Format("[{0}]{1}[-]", nameColor, name);
        }
    }

    public void SetData(WDBSheetLine line, bool isMyIsland)
    {
        kingID = line.GetData<int>(WDB_GvGLand.ID);
        string name = line.GetData<string>(WDB_GvGLand.Name);

        List<PBKingdom> kingDomList = Client.GVGMgr.m_AllKingdom;
        // With no kingdom list yet the method stops here, leaving the label, collider, texture and
        // flag untouched.
        if (kingDomList == null)
            return;
        foreach (PBKingdom domInfo in kingDomList)
        {
            // There is no break, so if several entries share the id, the last entry's name wins.
            if (domInfo.id == kingID)
            {
                name = domInfo.name;
            }
        }

        string nameColor = line.GetData<string>(WDB_GvGLand.NameColor);
        int isKing = line.GetData<int>(WDB_GvGLand.King);

        string iconName = line.GetData<string>(WDB_GvGLand.Icon);
        if (isMyIsland)
        {
            lbl_name.text = string.Format("[{0}]{1}[-]", nameColor, name);
        }
        else
        {
            lbl_name.text = string.Format("[909090]{0}[-]", name); ;
        }

        string scale = line.GetData<string>(WDB_GvGLand.IconScale);
        BoxCollider boxColl = this.gameObject.collider as BoxCollider;
        // IconScale holds "w,h", e.g. "120,80" gives a 120x80 collider with its depth zeroed, and
        // the same pair, with z of 1, scales the texture below.
        Vector3 collSize = SplitScale(scale);
        collSize.z = 0;
        boxColl.size = collSize;

        Shader shader = Shader.Find("Unlit/Transparent Colored");
        Material mat = new Material(shader);
        m_IslandSprite.material = mat;
        m_IslandSprite.material.mainTexture = m_IslandSprite.AysnLoadTex("Textures/UITexture/GVG/" + iconName, ".png");
        m_IslandSprite.depth = 3;
        m_IslandSprite.transform.localScale = SplitScale(scale);

        if (isKing == 1)
        {
            m_Flag.enabled = false;
            lbl_name.transform.localScale = new Vector3(24, 24, 0);
        }
        else
        {
            m_Flag.enabled = true;
            string flagName = line.GetData<string>(WDB_GvGLand.Flag);
            float flagX = line.GetData<int>(WDB_GvGLand.Flag_X);
            float flagY = line.GetData<int>(WDB_GvGLand.Flag_Y);

            m_Flag.spriteName = flagName;
            m_Flag.transform.localPosition = new Vector3(flagX, flagY, 0);
            lbl_name.transform.localScale = new Vector3(20, 20, 0);
        }
    }

    Vector3 SplitScale(string scaleStr)
    {
        // Anything other than exactly two comma-separated parts yields Vector3.zero, which
        // collapses both the collider and the texture; a part that is not an integer makes
        // int.Parse throw.
        string[] strA = scaleStr.Split(',');
        if (strA.Length == 2)
        {
            return new Vector3(int.Parse(strA[0]), int.Parse(strA[1]), 1);
        }
        return Vector3.zero;
    }


    void OnClick()
    {
        // King status is read back from the table by id, so a king island shows the notice even
        // when it is the player's own island.
        int isKing = CDataMgr.GvGLand.GetData<int>(kingID, WDB_GvGLand.King);
        if (isKing == 1)
        {
            Client.DoTishiCentre(0, CDataMgr.GetText(EClientText.E_CT_3293), 1);
        }
        else if (kingID == Client.GVGMgr.m_MyKingDom.id)
        {
            CClientSendMessage.SendGetOpenGvgPageData();
        }
    }
}
