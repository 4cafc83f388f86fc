/*
 * Hides the log panel on enable; a click shows it and requests the log data.
 */
using UnityEngine;

public class LogClickBtn : MonoBehaviour {
	
	public GameObject m_Logs;
	
	void OnEnable(){
		m_Logs.SetActive(false);
	}
	
	void Start () {
	
	}

	void OnClick()
	{
		//向服务器获取数据
		m_Logs.SetActive(true);
		CClientSendMessage.SendGetTigerLog();
	}

}
