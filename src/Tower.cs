/*
 * Represents one tower entry. Update resizes BackSpr once to the pixel size of its texture region
 * and moves it up to half that height. A click asks for confirmation, then records the tower Id,
 * sets the PVE state and loads RoomScene.
 */
using UnityEngine;

public class Tower : MonoBehaviour 
{
	public UISprite NameSpr;
	public UILabel lbl_name;
	public UISprite BackSpr;
	private St_Tower mTower;

	private bool m_bInit;

	void Update()
	{
		Texture2D tex = BackSpr.mainTexture as Texture2D;
		// The check repeats every frame until a texture is present, and m_bInit then stops further
		// resizing.
		if ((null != tex) && (null != BackSpr) && (!m_bInit))
		{
			// Width is the UV width times the texture width: an outerUV width of 0.25 on a
			// 512-pixel texture gives 128.
			float w = Mathf.Abs(BackSpr.outerUV.width * tex.width);
			float h = Mathf.Abs(BackSpr.outerUV.height * tex.height);
			float z = this.BackSpr.gameObject.transform.localScale.z;
			this.BackSpr.gameObject.transform.localScale = new Vector3(w, h, z);

			w = this.BackSpr.gameObject.transform.localPosition.x;
			h = h / 2;
			z = this.BackSpr.gameObject.transform.localPosition.z;
			this.BackSpr.gameObject.transform.localPosition = new Vector3(w, h, z);

			m_bInit = true;
		}
	}

	public St_Tower STower
	{
		get
		{
			return mTower;
		}
		set
		{
			mTower = value;
		}
	}

	void OnClick()
	{
		// Without an assigned St_Tower, clicks do nothing.
		if(mTower != null)
		{
			MessageBox mMessageBox = new MessageBox();
			mMessageBox.Show(CDataMgr.GetText(EClientText.E_CT_10010), gameObject, delegate {
				Client.TowerMgr.TowerEnterID = mTower.Id;
				Singleton<Client>.Instance.AsyncLoadLevel("RoomScene", EClientState.E_CS_RoomScene);
                Client.PveState = E_PVE_STATE.E_PVE_STATE_TOWER;
			}, null);
		}
	}
}
