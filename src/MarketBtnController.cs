/*
 * Lays out market buttons in one vertical column and shows or hides them on Client's OpenMarketBtn
 * and HideMarketBtn events. goList holds the shown buttons sorted by index. ModifyPos tweens each
 * one to the slot matching its rank in that list, so hiding a button closes the gap. On enable all
 * buttons are hidden and the list is rebuilt from Client.m_OpenMarketBtn.
 */
using UnityEngine;
using System.Collections.Generic;

public class MarketBtnController : MonoBehaviour 
{
    public GameObject[] Btns;        //0.摧财神1.月卡2.成长基金3.竞技排名Boss

    private Vector3[] mPos;

	// Use this for initialization
	void Awake () 
    {
        Singleton<Client>.Instance.OpenMarketBtn += OnOpenMarketBtn;
        Singleton<Client>.Instance.HideMarketBtn += OnHideMarketBtn;

        mPos = new Vector3[Btns.Length];

		for(int i=0; i<mPos.Length; i++)
		{
			// Slots are 100 units apart: slot 0 at y -125, slot 1 at -225, slot 2 at -325. Each
			// button starts at the slot of its own index.
			mPos[i] = new Vector3(50.0f, -125 - i*100, 1);
			Btns[i].transform.localPosition = mPos[i];
		}
	}

    void OnDestroy()
    {
        Singleton<Client>.Instance.OpenMarketBtn -= OnOpenMarketBtn;
        Singleton<Client>.Instance.HideMarketBtn -= OnHideMarketBtn;

        // Disables any position tween still running on a listed button when this controller goes
        // away.
        for (int i = 0; i < goList.Count; i++)
        {
            if (goList[i].go != null)
            {
                TweenPosition tp = goList[i].go.GetComponent<TweenPosition>();
                if (tp != null)
                    tp.enabled = false;
            }
        }
    }

    /// <summary>
    /// Pairs a button index with its GameObject; the index is the sort key that decides the slot.
    /// </summary>
    struct ST_mActive
    {
        public int id;
        public GameObject go;
    }
    private List<ST_mActive> goList = new List<ST_mActive>();

    /// <summary>
    /// Adding an index already present is ignored, and removing an absent index changes nothing.
    /// Sorting after every change keeps goList in ascending index order.
    /// </summary>
    private void SetListdata(int idx, GameObject ge, bool bAdd)
    {
        if (bAdd)
        {
            for (int i = 0; i < goList.Count; i++)
            {
                if (goList[i].id == idx)
                {
                    return;
                }
            }

            ST_mActive data;
            data = new ST_mActive();
            data.id = idx;
            data.go = ge;

            goList.Add(data);
        }
        else
        {
            if (goList.Count > 0)
            {
                for (int i = 0; i < goList.Count; i++)
                {
                    if (goList[i].id == idx)
                    {
                        goList.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        if (goList.Count > 1)
        {
            // For example, with buttons 3 and 1 open the list is [1,3], so button 1 moves to slot
            // 0 and button 3 to slot 1.
            goList.Sort(delegate(ST_mActive p1, ST_mActive p2)
            {
                return p1.id.CompareTo(p2.id);
            });
        }
    }

    private void OnOpenMarketBtn(E_COST_ACTIVE active)
    {
        int value = (int)active;
        // Values at or beyond the button count are ignored.
        if (value >= Btns.Length)
        {
            return;
        }

        Btns[value].SetActive(true);
        SetListdata(value, Btns[value], true);
		ModifyPos();
    }

    private void OnHideMarketBtn(E_COST_ACTIVE active)
    {
        int value = (int)active;
        if (value >= Btns.Length)
        {
            return;
        }

        Btns[value].SetActive(false);
        SetListdata(value, Btns[value], false);
		ModifyPos();
    }

    void OnEnable()
    {
        // The list is cleared and every button hidden first; the open set kept by Client is then
        // replayed through OnOpenMarketBtn.
        goList.Clear();

        for (int i = 0; i < mPos.Length; i++ )
        {
            Btns[i].SetActive(false);
        }
        if (Singleton<Client>.Instance.m_OpenMarketBtn != null && Singleton<Client>.Instance.m_OpenMarketBtn.Count > 0)
        {
            foreach (int key in Singleton<Client>.Instance.m_OpenMarketBtn)
            {
                OnOpenMarketBtn((E_COST_ACTIVE)key);
            }
        }
    }

	private void ModifyPos()
	{
		for (int i = 0; i < goList.Count; i++)
		{
			if (i < mPos.Length)
			{

				if (goList[i].go != null)
				{
					// A button not active in the hierarchy is not moved, but it still takes its
					// rank, so its slot stays empty.
					if (!goList[i].go.activeInHierarchy)
						continue;
					TweenPosition tweenposition = TweenPosition.Begin(goList[i].go, 0.2f, mPos[i]);
					tweenposition.eventReceiver = this.gameObject;
					// NGUI calls ModifyCirclePos by name on this object when the tween ends, and
					// that re-initialises the button's circle effect at its new position.
					tweenposition.callWhenFinished = "ModifyCirclePos";
				}
				
			}
		}
	}
	private void ModifyCirclePos(TweenPosition tp)
	{
		CircleEffectController cec = tp.gameObject.GetComponent<CircleEffectController>();
		if(cec != null)
		{
			cec.initCircle();
		}
	}
    //活动年礼门户入口按钮
    private void OnActivityYearBtn()
    {
        Client.NetWork.SendNetEmptyMessage(NetOpcodes_C2SEnum.C2S_ACTIVITY_APPLY_CONTENT);
    }

}
