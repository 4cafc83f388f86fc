/*
 * Drives a box panel whose slots and compose slot mirror the Client.MagicBoxManager data. OnEnable
 * resets the panel, subscribes to four Client events and sends an open request. Open and drag
 * events redraw every slot, an add event redraws only the diamond row, and compose also plays an
 * effect and a sound. Button handlers only send network messages and leave the UI to those events.
 * OnDisable removes the same handlers and stops the effect coroutine.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using net_protocol;

public class MagicBoxUIController : MonoBehaviour
{
    public GameObject AddInputBtn;
    public GameObject CancleBtn;
    public UILabel Lbl_AddCount;
    public GameObject[] Items;
    public GameObject ComposeItem;
    public AudioClip ComposeClip;

    public UILabel Lbl_AddBtn;
    public GameObject RuleGo;

    public UITexture backGround;
	void OnEnable()
    {
        InitUI();
        Singleton<Client>.Instance.MagicBoxOpen += OnMagicBoxOpen;
        Singleton<Client>.Instance.MagicItemDrag += OnMagicItemDrag;
        Singleton<Client>.Instance.MagicBoxAdd += OnMagicBoxAdd;
        Singleton<Client>.Instance.MagicBoxCompose += OnMagicBoxCompose;
        // Subscribing first puts OnMagicBoxOpen in place before the open reply can arrive.
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_PANDORABOX_OPEN);
    }

    void OnDisable()
    {
        Singleton<Client>.Instance.MagicBoxOpen -= OnMagicBoxOpen;
        Singleton<Client>.Instance.MagicItemDrag -= OnMagicItemDrag;
        Singleton<Client>.Instance.MagicBoxAdd -= OnMagicBoxAdd;
        Singleton<Client>.Instance.MagicBoxCompose -= OnMagicBoxCompose;
        // This is stopped by name because OnMagicBoxCompose starts it with the string overload.
        StopCoroutine("PlayEffect");
        if (WeaponController.Instance() != null)
        {
            WeaponController.Instance().RefreshAnimation();
        }
        
    }

    void InitUI()
    {
        // A mismatch is only logged. RefreshUI indexes Items up to ItemCount, so fewer Items than
        // that would throw there.
        if (Items.Length != Client.MagicBoxManager.ItemCount)
        {
            Debug.Log(" data error !!! ");
        }

        Lbl_AddCount.gameObject.SetActive(false);
        AddInputBtn.SetActive(false);
        CancleBtn.SetActive(true);
        RuleGo.SetActive(false);

        backGround.material.mainTexture = backGround.AysnLoadTex("Textures/UITexture/MagicMox/magicbox", ".png");
    }

    //刷新魔匣界面
    void RefreshUI()
    {
		
        // A slot with itemId <= 0 is drawn with a null item. Clicking any slot stores its pos in
        // CurDragPos.
        for (int i = 0; i < Client.MagicBoxManager.ItemCount; i++)
        {
            int pos = Client.MagicBoxManager.MagicData[i].pos;
            int cnt = Client.MagicBoxManager.MagicData[i].count;
            if (Client.MagicBoxManager.MagicData[i].itemId <= 0)
            {
                Items[i].GetComponent<MagicBoxItemCell>().SetData(pos, null, cnt, new MagicBoxItemCell.OnItemClickHandle((p)=>
                {
                    Client.MagicBoxManager.CurDragPos = p;
                }));
            }
            else
            {
                CItem item = new CItem();
                item.Init(Client.MagicBoxManager.MagicData[i].itemId, 0, 0, Client.MagicBoxManager.MagicData[i].itemStr);
                Items[i].GetComponent<MagicBoxItemCell>().SetData(pos, item, cnt, new MagicBoxItemCell.OnItemClickHandle((p) =>
                {
                    Client.MagicBoxManager.CurDragPos = p;
                }));
            }
        }
        // The compose slot follows the same rule: ComposeItemId <= 0 shows no item, but the count
        // is still passed.
        if (Client.MagicBoxManager.ComposeItemId <= 0)
        {
            ComposeItem.GetComponent<MagicBoxItemCell>().SetData(null, Client.MagicBoxManager.ComposeItemCount);
        }
        else
        {
            CItem item =new CItem();
            item.Init(Client.MagicBoxManager.ComposeItemId, 0, 0, Client.MagicBoxManager.ComposeStr);
            ComposeItem.GetComponent<MagicBoxItemCell>().SetData(item, Client.MagicBoxManager.ComposeItemCount);
        }
        SetDiomindLbl();
    }
    /// <summary>
    /// 设置钻石增加lbl
    /// </summary>
    void SetDiomindLbl()
    {
        AddInputBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        CancleBtn.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        // If BShowDiomind is false, the count and button are hidden. If CanOpenMagicbox is false,
        // they keep their earlier state, which InitUI hides. Otherwise the button shows a price
        // and the count shows unless AddDiomind is 0.
        if (!Client.MagicBoxManager.BShowDiomind())
        {
            Lbl_AddCount.gameObject.SetActive(false);
            AddInputBtn.SetActive(false);
        }
        else
        {
            if (Client.VipMgr.CanOpenMagicbox())
            {
                AddInputBtn.SetActive(true);
                // The price is for the next add: with AddTimes at 2, GetCostNum(3) is shown.
                int cost = Client.MagicBoxManager.GetCostNum(Client.MagicBoxManager.AddTimes + 1);
                Lbl_AddBtn.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7193), cost);

                Lbl_AddCount.gameObject.SetActive(true);
                // Wraps the amount in a colour tag, so 150 becomes "[00ff00]150[-]".
                string diomind = string.Format("[{0:s}]{1:s}{2:s}", "00ff00", Client.MagicBoxManager.AddDiomind.ToString(), "[-]");
                Lbl_AddCount.text = string.Format(CDataMgr.GetText(EClientText.E_CT_7194), diomind);

                if (Client.MagicBoxManager.AddDiomind == 0)
                {
                    Lbl_AddCount.gameObject.SetActive(false);
                }
            }
        }
    }
    #region 数据回归点
    void OnMagicBoxOpen()
    {
        RefreshUI();
    }

    void OnMagicItemDrag()
    {
        RefreshUI();
    }

    void OnMagicBoxAdd()
    {
        SetDiomindLbl();
    }

    void OnMagicBoxCompose()
    {
        // Started by name so that OnDisable can stop it with StopCoroutine("PlayEffect").
        StartCoroutine("PlayEffect");
        RefreshUI();
        //合成声音
        NGUITools.PlaySound(ComposeClip, Helper.GetMusicEffectVal());
    }
    #endregion

    #region 按钮按下
    void OnAddInputBtn()
    {
        net_protocol.PBInt val = new net_protocol.PBInt();
        val.int_value = 0;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_PANDORABOX_ADD_DIAMOND, val);
    }

    void OnCancleBtn()
    {
        C2SPandoraBoxAddItem msg = new C2SPandoraBoxAddItem();
        msg.pos = -1;
        msg.item_id = -1;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_PANDORABOX_CHANGE, msg);
    }

    void OnComposeBtn()
    {
        // When bShowTips is set, the smelt request is sent only after the message box is
        // confirmed.
        if (Client.MagicBoxManager.bShowTips)
        {
            var mb = new MessageBox();
            mb.Show(CDataMgr.GetText(EClientText.E_CT_7198), gameObject, () =>
            {
                Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_PANDORABOX_SMELT);
            }, null);
        }
        else
            Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_PANDORABOX_SMELT);
    }

    void OnGhostGemBtn()
    {
        // From the GameHall scene this loads the GodWeapon scene. Anywhere else it hides this
        // panel and brings up the weapon list with the weapon view reset and visible.
        if (Application.loadedLevelName == "GameHall")
        {
            Singleton<Client>.Instance.AsyncLoadLevel("GodWeapon", EClientState.E_CS_GodWeapon);
        }
        else
        {
            gameObject.SetActive(false);
            Client.DoUINodeShow("WeaponListUI", true);
            WeaponController.Instance().PosReset();
            WeaponController.Instance().RefreshAnimation();
            WeaponController.Instance().Visiable = true;
        }
    }

	/// <summary>
	/// 整理背包
	/// </summary>
	void OnTrimBtn()
	{
		// The rearrange request is sent only when the bag reports it needs one.
		if(Client.Inventory.NeedRearrange(BagUIController.UIBagEnum) == true)
		{
			CClientSendMessage.SendInventoryRearrange(BagUIController.UIBagEnum);
		}
	}

    /// <summary>
    /// 播放特效
    /// </summary>
    IEnumerator PlayEffect()
    {
        GameObject gPrefab = (GameObject)Resources.Load("Prefab/UI/GemMergeUIAnim", typeof(GameObject));
        Transform initTrans = gPrefab.transform;
        GameObject gObject = (GameObject)Instantiate(gPrefab, initTrans.position, initTrans.rotation);
        // The effect is placed under the compose slot's parent at the slot's local position, at
        // unit scale. It is destroyed after two seconds.
        gObject.transform.parent = ComposeItem.transform.parent;
        gObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        gObject.transform.localPosition = ComposeItem.transform.localPosition;

        yield return new WaitForSeconds(2f); //保证延迟两秒再执行
        Destroy(gObject);
    }

    void OnRuleBtn()
    {
        RuleGo.SetActive(true);
    }

    void OnCloseRule()
    {
        RuleGo.SetActive(false);
    }
    #endregion

    void OnDestroy()
    {
        if (backGround != null && backGround.material != null && backGround.material.mainTexture != null)
        {
            // Clears the texture reference from the shared material before dropping the backGround
            // field.
            backGround.material.mainTexture = null;
            backGround = null;
        }
        if (Application.loadedLevelName.Equals("GodWeapon") == true)
        {
            GameObject go = GameObject.Find("WeaponController");
            GameObject go1 = GameObject.Find("WeaponListUI");
            // In the GodWeapon scene, when no object named WeaponController is found but an active
            // WeaponListUI is, the weapon view is reset and made visible.
            if (go == null && go1 != null && go1.active)
            {
                WeaponController.Instance().PosReset();
                WeaponController.Instance().Visiable = true;
            }
        }
    }
}
