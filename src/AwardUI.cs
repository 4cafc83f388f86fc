/*
 * Fills a two-row award panel with text built from the server's award list, then sends the player
 * to the next scene. Awake caches six labels into mAwardInfos and blanks them. A SetAward overload
 * then turns each award into label text through BuildStrByAAward, which writes experience, gold
 * and item strings through ref parameters. The exit button calls Dis, which unsubscribes from
 * SceneControl, fires DestroyCallback and loads RoomScene or GameHall depending on
 * Client.PveState. TowerNumber is a separate counter label that advances each time SceneControl
 * raises OnNextScene.
 */
using UnityEngine;

public class TowerAward : MonoBehaviour 
{
    public GameObject exitButton;
    /// <summary>
    /// Raised from Dis before the level load is requested; it may be left null.
    /// </summary>
    public AwardDestroy DestroyCallback;
    public GameObject Player1AwardLable;
    public GameObject Player1AwardExp;
    public GameObject Player1Name;

    public GameObject Player2AwardLable;
    public GameObject Player2AwardExp;
    public GameObject Player2Name;

    private string mDefaultTowerItemString = string.Empty;
    private string mDefaultMonsterItemString = string.Empty;
    
    // row: player [0] or [1]
    // column [0] player name, [1] player exp, [2] player gold and item
    UILabel[,] mAwardInfos = new UILabel[2,3];

    public void ShowButton(bool bShow , Button.OnClick okclick = null)
    {
        exitButton.SetActive(bShow);
    }
    private void Dis()
    {
        // This pairs with the subscription in Awake; without it the scene controller keeps a
        // reference to this component after the panel is gone.
        SceneControl.mSelf.OnNextScene -= OnNextScene;
        if (DestroyCallback != null)
            DestroyCallback();

        // Tower and gang runs return to RoomScene in the room client state; every other PVE state
        // goes back to GameHall.
        if (Client.PveState == E_PVE_STATE.E_PVE_STATE_TOWER || Client.PveState == E_PVE_STATE.E_PVE_STATE_GANG)
        {
            Singleton<Client>.Instance.AsyncLoadLevel("RoomScene", EClientState.E_CS_RoomScene);
        }
        else
        {
            Singleton<Client>.Instance.AsyncLoadLevel("GameHall", EClientState.E_CS_Hall);
        }
    }

    void Awake()
    {
        // Subscribing here means the panel destroys itself on the next scene change even if the
        // exit button is never pressed.
        SceneControl.mSelf.OnNextScene += OnNextScene;
        mAwardInfos[0,0] = Player1Name.GetComponent<UILabel>();
        mAwardInfos[0,1] = Player1AwardExp.GetComponent<UILabel>();
        mAwardInfos[0,2] = Player1AwardLable.GetComponent<UILabel>();

        mAwardInfos[1,0] = Player2Name.GetComponent<UILabel>();
        mAwardInfos[1,1] = Player2AwardExp.GetComponent<UILabel>();
        mAwardInfos[1,2] = Player2AwardLable.GetComponent<UILabel>();

        // Design-time texts are read before the loop below clears every label; the tower string is
        // later passed to FillLableString.
        mDefaultTowerItemString = mAwardInfos[0,2].text;
        mDefaultMonsterItemString = mAwardInfos[1,0].text;

        // All six labels start empty, so a row that receives no award shows nothing.
        for( int i = 0; i < 2; ++i)
        {
            for( int j = 0; j < 3; ++j)
            {
                mAwardInfos[i,j].text = string.Empty;
            }
        }
    }

    void OnNextScene()
    {
        // Unity's overloaded null check is false once this component is destroyed, so a late event
        // call does not destroy it again.
        if (this != null) 
            Destroy(gameObject);
    }

	void OnEnable() 
    {
        // The click handler is bound again on every enable and only runs Dis.
        Button.SetDelegateToButton(exitButton, () =>
        {
            Dis();
        });
	}

    /// <summary>
    /// Overwrites destStr from startIndex with srcStr and pads with spaces once srcStr runs out,
    /// stopping at endIndex or the array end. Example: a 10-char array, start 2, end 6 and source
    /// "ab" give charLength 4, so indices 2 to 5 become 'a', 'b', ' ', ' '. A start outside the
    /// array changes nothing.
    /// </summary>
    void replaceChar( ref char[] destStr , string srcStr, int startIndex, int endIndex)
    {
        if (startIndex < 0 || startIndex > destStr.Length -1) return;
        int charLength = (endIndex > destStr.Length) ? destStr.Length - startIndex : endIndex-startIndex;
        for( int i = startIndex, j = 0; i < startIndex+charLength; ++i, ++j)
        {
            Debug.Log("loop "+ i + ' ' + j);
            if (j < srcStr.Length)
            {
                destStr[i] = srcStr[j];
            }
            else
            {
                destStr[i] = ' ';
            }
        }
    }

    string FillLableString(string defaultString , string gold , string item)
    {
        // Gold always appears through localized text 8428; the item clause from text 8429 is
        // appended after one space only when item is non-empty.
        string finalString = string.Format( CDataMgr.GetText(EClientText.E_CT_8428), gold);
        if (!string.IsNullOrEmpty(item))
        {
            finalString +=  " "+string.Format(CDataMgr.GetText(EClientText.E_CT_8429), item);
        }
        return finalString;
    }

    /// <summary>
    /// Counts characters outside square-bracket markup such as NGUI color tags. Example:
    /// "[FF0000]+5[-]" yields 2, for '+' and '5'. An unclosed '[' hides the rest of the string.
    /// </summary>
    int GetEffectiveLength(string str)
    {
        char[] strArray = str.ToCharArray();
        int length = 0;
        bool bIsInComment = false;
        for(int i = 0; i < strArray.Length ;++i)
        {
            if (strArray[i] == '[')
            {
                bIsInComment = true;
            }
            else if (!bIsInComment)
            {
                length++;
            }
            else if (strArray[i] == ']')
            {
                bIsInComment = false;
            }
            else
            {
                continue;
            }
        }
        return length;
    }

    public void SetAward(net_protocol.S2CActivityOutScene req)
    {
        if (req == null)
        {
            return;
        }
        string exp = string.Empty;
        string gold = "0";
        string item = string.Empty;

        // Awards are merged: a later experience or gold award overwrites an earlier one while
        // items accumulate. The joined text goes only into player 1's first label and still
        // carries the initial "0" when there is no gold award.
        int awardCount = req.awards.Count;
        for( int i = 0 ; i < awardCount; ++i)
        {
            BuildStrByAAward(req.awards[i],ref exp, ref gold, ref item);
        }
        mAwardInfos[0,0].text = exp+gold+item;
    }



    public void SetAward(net_protocol.S2CRooomSceneAward req)
    {
        if (req == null)
        {
            return;
        }

        string exp = string.Empty;
        string gold = "0";
        string item = string.Empty;

        // Entry j fills row j of mAwardInfos, which has two rows, so room_award must hold no more
        // than two entries.
        int awardCount = req.room_award.Count;
        for( int j = 0; j < awardCount; ++j)
        {
            // Each player starts from a zero-experience line, so a player with no experience award
            // shows +0.
            exp = "   " + CDataMgr.GetText(3003) + Singleton<InnerLocalization>.Instance.Blank + "[FF0000]+0[-]";
            // gold is reset per player, so a player with no gold award shows zero.
            gold = "0";
            item = string.Empty;

            int innerCount = req.room_award[j].awards.Count;
            for( int i = 0 ; i < innerCount; ++i)
            {
                BuildStrByAAward(req.room_award[j].awards[i],ref exp, ref gold, ref item);
            }
            
            // Column 2 gets the gold and item summary built by FillLableString.
            mAwardInfos[j,0].text = "[6fff20]"+req.room_award[j].player.name+"[-]";
            mAwardInfos[j,1].text = exp;
            mAwardInfos[j,2].text = FillLableString(mDefaultTowerItemString , gold, item);
        }
    }

    /// <summary>
    /// Folds one award into the running strings by aw.type: 1 replaces exp, 2 replaces gold and 3
    /// appends to item; any other type leaves all three unchanged. Example: a type 1 award with
    /// param1 50 sets exp to text 3003, the localized blank and "+50" in color markup.
    /// </summary>
    public static void BuildStrByAAward(net_protocol.PBAward aw, ref string exp, ref string gold, ref string item)
    {
        switch (aw.type)
        {
            case 1:
                exp = CDataMgr.GetText(3003) + Singleton<InnerLocalization>.Instance.Blank + "[FF0000]+" + aw.param1 + "[-] ";
                break;
            case 2:
                // In the tower state gold is the bare number, the form FillLableString formats
                // into its text; in other states it is a complete labelled string.
                if (Singleton<Client>.Instance.CurrentState == EClientState.E_CS_Tower)
                {
                    long tem = aw.param1;
                    gold = tem.ToString();
                }
                else
                {
                    gold = CDataMgr.GetText(3004) + Singleton<InnerLocalization>.Instance.Blank + "[FF0000]+" + aw.param1 + "[-] ";
                }
                break;
            case 3:
                // param1 is used as the item id. In the tower state its quality picks a color from
                // QuanlityColorString for the name; in other states the name is followed by '*'
                // and the count in param2.
                if (Singleton<Client>.Instance.CurrentState == EClientState.E_CS_Tower)
                {
                    item += CDataMgr.GetText(3049) + 
                        "[" + CItemProto.QuanlityColorString[CDataMgr.Item.GetData<int>((int)aw.param1,CItemTableField.Quality)] + "]" + CDataMgr.Item.GetData<string>((int)aw.param1,CItemTableField.ItemName) + "[-]";
                }
                else
                {
                    item += " [007eff]" + CDataMgr.Item.GetData<string>((int)aw.param1, CItemTableField.ItemName) + "*" + aw.param2 + "[-]";
                }
                break;
        }
    }
    public delegate void AwardDestroy();
}

/// <summary>
/// Starts at 1 and shows the next number each time SceneControl raises OnNextScene, so after two
/// scene changes the label reads 3.
/// </summary>
public class TowerNumber : MonoBehaviour
{
    UILabel mCurNumberLable;
    int mCurTowerNumber = 1;

    void Awake()
    {
        SceneControl.mSelf.OnNextScene += OnNextScene;
        // Takes the first UILabel and the first UIAnchor under this object, inactive ones
        // included, and points the anchor at the camera found at UIRoot/Camera.
        mCurNumberLable = gameObject.GetComponentsInChildren<UILabel>(true)[0];
        gameObject.GetComponentsInChildren<UIAnchor>(true)[0].uiCamera = GameObject.Find("UIRoot/Camera").camera;
        gameObject.transform.localScale = Vector3.one;
    }

    void OnDestroy()
    {
        // The guard keeps teardown from touching a scene controller that no longer exists.
        if (SceneControl.mSelf != null && SceneControl.mSelf.OnNextScene != null)
        {
            SceneControl.mSelf.OnNextScene -= OnNextScene;
        }
    }

    void OnNextScene()
    {
        mCurTowerNumber++;
        if (mCurNumberLable != null)
        {
            mCurNumberLable.text = mCurTowerNumber.ToString();
        }
    }
}
