/*
 * Fills one buff cell: it looks up the buff name by ID in the buffer table and shows it together
 * with the count.
 */
using UnityEngine;

public class FairyTotemBufferCellController : MonoBehaviour 
{

    public UILabel m_bufferName;

    public UILabel m_bufferCount;

    public void SetData(int bufferID,int count)
    {
        string  buffername = CDataMgr.MBuffers.GetData<string>(bufferID,WDB_MBuffer.Name);
        m_bufferName.text = buffername;
        m_bufferCount.text = count.ToString();
    }
}
