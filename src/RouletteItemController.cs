/*
 * One roulette cell: holds its tooltip name, description and type, shows an item icon, uses its
 * cursor as the light, and plays the landing pulse. SetData fills the cell only when the given
 * position equals its own m_gridID. DisplayScale stores the result and direction and starts a
 * ping-pong scale tween whose finish calls SendResult, which passes them to
 * Client.DoRouletteResult. OnClick builds XML-like markup of name and description for the tooltip.
 */
using UnityEngine;

public class RouletteItemController : MonoBehaviour
{
    public int m_gridID;
    public GameObject m_cursor;
    public UITexture m_logo;
    private string m_tipsName;
    private string m_tipsDes;
    private int m_type;
    private string m_result;
    private int m_direction;
    
    void OnEnable()
    {
        m_cursor.SetActive(false);
    }

    void OnDestroy()
    {
        if (m_logo != null)
            m_logo.material = null;
    }

    public void SetData(int itemID, string name, string des, int type, int pos)
    {
        if (pos == m_gridID)
        {
            m_tipsName = name;
            m_tipsDes = des;
            m_type = type;
            string pic = CDataMgr.Item.GetData<string>(itemID, CItemTableField.Icon);
            m_logo.material = Singleton<TextureMgr>.Instance.GetMaterial(pic, m_logo);
        }
    }

    public void LightOn()
    {
        m_cursor.SetActive(true);
    }

    public void StopGrid()
    {
        // Types 2 and 1 each post a different message; any other type posts nothing.
        if (m_type == 2)
            Client.DoRouletteAwardMessage(CDataMgr.GetText(EClientText.E_CT_3245));
        if (m_type == 1)
            Client.DoRouletteAwardMessage(CDataMgr.GetText(EClientText.E_CT_3248));
    }

    public void DisplayScale(int direction, string result)
    {
        m_result = result;
        m_direction = direction;
        // A 0.2 s tween from scale 1 to 1.2; PingPong grows and then shrinks the cell.
        TweenScale tween = UITweener.Begin<TweenScale>(base.gameObject, 0.2f);
        tween.from = Vector3.one;
        tween.to = new Vector3(1.2f, 1.2f, 1.2f);
        tween.method = UITweener.Method.EaseInOut;
        tween.style = UITweener.Style.PingPong;
        tween.eventReceiver = base.gameObject;
        // SendResult is reached by its name, so renaming it breaks the callback.
        tween.callWhenFinished = "SendResult";
        tween.Init();
    }

    private void SendResult()
    {
        Client.DoRouletteResult(m_gridID, m_direction, m_result);
    }

    public void LightOff()
    {
        m_cursor.SetActive(false);
    }

    void OnClick()
    {
        string text = MakeXMLLable(Color.white, 24, m_tipsName, 0, 0);
        text += MakeXMLLable(Color.white, 20, m_tipsDes, 0, 0);
        Client.DoLoginAwardToolTips(MakeXMLLast(text), base.gameObject.transform.position, 0.0f);
    }

    private string MakeXMLLable(Color color, int fontSize, string content, int Separator = 0, int Compose = 0)
    {
        // Colour parts use the "f" format, e.g. white gives r="1.00".
        return string.Format("<Lable font=\"{0:d}\" content=\"{1}\" r=\"{2:f}\" g=\"{3:f}\" b=\"{4:f}\" a=\"{5:f}\" Separator=\"{6:d}\"  Compose=\"{7:d}\" />\n", new object[8]
        {
            fontSize, 
            content, 
            color.r, 
            color.g, 
            color.b, 
            color.a, 
            Separator, 
            Compose
        });
    }

    private string MakeXMLLast(string nodes)
    {
        return string.Format("<root>\n{0}</root>\n", nodes);
    }
}
