/*
 * Shows the client's enchant power in two labels and keeps both labels and Client.enchantPower
 * updated from the EnchantPower event, which stays subscribed for the object's lifetime. Page
 * turns store the page number in CryStalMgr.StateID, which CrystalEquipController.stoneEmbed
 * checks.
 */
using UnityEngine;

public class CrystalUI : MonoBehaviour 
{
    public UILabel enchantPowerNum;
    public UILabel enchantPowerNum2;

	void Start () 
    {
        enchantPowerNum.text = Singleton<Client>.Instance.enchantPower.ToString();
        enchantPowerNum2.text = Singleton<Client>.Instance.enchantPower.ToString();
	}
	
	void Update () 
    {
	
	}

    void Awake()
    {
        Singleton<Client>.Instance.EnchantPower += EnchantPower;
    }

    void OnDestroy()
    {
        Singleton<Client>.Instance.EnchantPower -= EnchantPower;
    }

    void EnchantPower(int process,int enchantPower,int type)
    {
        enchantPowerNum.text = enchantPower.ToString();
        enchantPowerNum2.text = enchantPower.ToString();

        Singleton<Client>.Instance.enchantPower = enchantPower;
    }

    void OnTurnPage(int page)
    {
        Client.CryStalMgr.StateID = page;
    }
    
}
