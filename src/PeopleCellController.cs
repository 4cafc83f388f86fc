using net_protocol;
using UnityEngine;

/// <summary>
/// One convoy target of the picker (row index of the ConvoyPeople table): its life and fight time.
/// A click marks it chosen among the picker's cells and starts the convoy with it.
/// </summary>
public class PeopleCellController : MonoBehaviour
{
    public UILabel Lbl_Life;
    public UILabel Lbl_FightTime;
    public GameObject chooseMark;

    private int m_PeopleId;
    private GameObject m_Owner;

    public void SetData(int index, GameObject owner)
    {
        m_Owner = owner;
        WDBSheetLine line = CDataMgr.ConvoyPeople.GetDataByNumber(index);
        if (line == null)
        {
            return;
        }
        m_PeopleId = line.GetData<int>(0);
        Lbl_Life.text = line.GetData<int>(WDB_ConvoyPeopleField.life).ToString();
        Lbl_FightTime.text = line.GetData<int>(WDB_ConvoyPeopleField.FightTime).ToString();
        if (chooseMark != null)
        {
            chooseMark.SetActive(false);
        }
    }

    void OnClick()
    {
        if (m_Owner != null)
        {
            foreach (PeopleCellController cell in m_Owner.GetComponentsInChildren<PeopleCellController>(true))
            {
                if (cell.chooseMark != null)
                {
                    cell.chooseMark.SetActive(cell == this);
                }
            }
        }
        PBInt people = new PBInt();
        people.int_value = m_PeopleId;
        Client.NetWork.SendNetMessage(NetOpcodes_C2SEnum.C2S_CONVOY_BEGIN, people);
    }
}
