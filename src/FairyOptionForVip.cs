using UnityEngine;


/// <summary>
/// Hides this option unless the player's fairy VIP level is at least m_number, checked again each
/// time it is enabled.
/// </summary>
public class FairyOptionForVip : MonoBehaviour 
{
	public int m_number;
	// Use this for initialization
	void Start () 
	{
	
	}

	void OnEnable()
	{
		if (Client.VipMgr.Vip.Fairy >= m_number)
		{
			gameObject.SetActive(true);
		}
		else
		{
			gameObject.SetActive(false);
		}
	}	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
