/*
 * Builds the tower selection screen. Awake creates one hidden Tower prefab instance per St_Tower
 * in Client.TowerMgr.TowerList and loads the background texture. Each OnEnable then shows only the
 * towers whose unlock level the player's role has reached. mTowerObjList holds the Tower
 * components in creation order for Refresh, and Update ticks the client singleton each frame.
 */
using UnityEngine;
using System.Collections;

public class TowerUI : MonoBehaviour
{
    public UITexture Back_tex;

    System.Collections.ArrayList mTowerObjList = new System.Collections.ArrayList();

    void Awake()
    {
        Init();
    }

    void OnEnable()
    {
        Refresh();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init()
    {
        for (int i = 0; i < Client.TowerMgr.TowerList.Count; ++i)
        {
            St_Tower tower = Client.TowerMgr.TowerList[i] as St_Tower;
            CreateTower(tower);
        }
        Texture2D tex = Singleton<Client>.Instance.BundleManager.SyncLoadTex("UITexture/Tower/tower_back.jpg", false);	
        if (tex != null)
        {
            // If the texture is missing, the material keeps its current texture.
            Back_tex.material.mainTexture = tex;
        } 
    }
    /// <summary>
    /// 创建镇妖塔
    /// </summary>
    /// <param name="tower"></param>
    void CreateTower(St_Tower tower)
    {
        GameObject prefab = (GameObject)Resources.Load("Prefab/UI/Tower/Tower", typeof(GameObject));
        Transform tran = prefab.transform;
        GameObject obj = (GameObject)GameObject.Instantiate(prefab, tran.position, tran.rotation);
        obj.transform.parent = this.gameObject.transform;
        obj.name = "tower_" + tower.Id;
        obj.transform.localScale = new Vector3(1f, 1f, 1f);
        // Position comes from the tower data, with z fixed at 1 in the parent's local space.
        obj.transform.localPosition = new Vector3(tower.Pos_X, tower.Pos_Y, 1);
        Tower tower_obj = obj.GetComponent<Tower>();
        if (tower_obj != null)
        {
            tower_obj.lbl_name.text = tower.NameX;
            tower_obj.STower = tower;
        }

        UIRadioButton btn = obj.GetComponent<UIRadioButton>();
        if (btn != null)
        {
            btn.ActiveSprite = tower.Icon_Active;
            btn.UnactiveSprite = tower.Icon_UnActive;
        }

        // Refresh reads STower from every entry, so the prefab must carry a Tower component.
        mTowerObjList.Add(tower_obj);

        // New towers stay hidden until Refresh decides from the role level.
        obj.SetActive(false);
    }

    /// <summary>
    /// 更新
    /// </summary>
    void Refresh()
    {
        for (int i = 0; i < mTowerObjList.Count; ++i)
        {
            Tower obj = mTowerObjList[i] as Tower;
            // A tower is unlocked when level is at least UnLockLevel: a level 10 role sees a tower
            // with UnLockLevel 10 but not one with 12.
            if (Client.ClientRole.level >= obj.STower.UnLockLevel)
            {
                obj.gameObject.SetActive(true);
            }
            else
            {
                obj.gameObject.SetActive(false);
            }        
        }        
    }

    /// <summary>
    /// 每帧调用
    /// </summary>
    void Update()
    {
        Singleton<Client>.Instance.Update();
    }
}
