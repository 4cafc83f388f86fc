/*
 * Runs one reel of three stacked image cells that scroll upward. The top cell is moved back to the
 * bottom and relabelled from a table of twelve sprite cells. BeginRoll and StopRoll drive the
 * state through AddSpeed, Loop, DecSpeed and End. Each frame, UpdateState changes the speed and
 * UpdateSprites moves the cells. After the reel slows to LimitEnd, the next recycled cell gets the
 * target sprite. When that cell reaches y 0, the reel stops, resets positions and reports the
 * stop.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class GroupMoving : MonoBehaviour {
	
	public GameObject[] mImages = new GameObject[3];

	/// states
	public enum State
	{
		Stop = 0,
		AddSpeed = 1,
		Loop = 2,
		DecSpeed = 3,
		End = 4,
	};

	public float R = 12f;
	public float H = 182f;

	/// <summary>
	/// Gap between cells, set in InitGroupPosition and reused when a cell wraps to the bottom.
	/// </summary>
	private float t;              // one image height
	public float ASpeed;   // accelerate speed
	public float DesSpeed; // descelerate speed
	public float MaxSpeed = 500.0f;

	public UnityEngine.GameObject Notice;

	public UnityEngine.AudioClip StopSound;

	private int mTargetSpriteId ;
	private State mState;
	private float mSpeed;

	public float LimitEnd;
	private GameObject mEndTarget ;

	/// <summary>
	/// Maps a cell id from 0 to 11 to its item count and sprite name, and is filled by
	/// InitSpriteCell.
	/// </summary>
	private Dictionary<int, KeyValuePair<int,string> > mSpriteCells = new Dictionary<int, KeyValuePair<int,string> >();

	public float RollSpeed
	{
		get { return mSpeed; }
	}	

	public State RollState
	{
		get { return mState; }
	}

	public bool MessageFlag = true;

	/// <summary>
	/// Must run once before rolling, because a second call makes Dictionary.Add throw for ids that
	/// already exist. Ids 0-2, 3-5, 6-8 and 9-11 take the four sprite names in that order.
	/// </summary>
	public void InitSpriteCell ()
	{
		string[] texture = {"starstone_big","moneypocket_big","bluediamond_big","credit_big_n"};
		for(int i = 0; i < 12; i++)
		{
			int iCount = GetLuckyItemCount(i);
			string sTexture = null ;
			if(i >= 0 && i < 3)
			{
				sTexture = texture[0];
			}
			else if(i >= 3 && i < 6)
			{
				sTexture = texture[1];
			}
			else if(	i >= 6 && i < 9)
			{
				sTexture = texture[2];
			}
			else
			{
				sTexture = texture[3];
			}
			KeyValuePair<int,string> sPair = new KeyValuePair<int, string>(iCount, sTexture);
			mSpriteCells.Add(i,sPair);
		}

		for(int i = 0; i < 3; i++)
		{
			mImages[i] = RandomSpriteCell(mImages[i], -1) ;
		}
	}

	private void ReferenceSlotCount(int slot)
	{
		mImages [1] = RandomSpriteCell(mImages [1], slot);
	}

	private int GetLuckyItemCount(int idx)
	{
		// Reads row idx at the column found for the "Count" field, and iField stays 0 when the
		// data object is null.
		int iField = 0 ;
		WDBData data = CDataMgr.TigerMachine;
		if (null != data) {
			data.GetFieldByName("Count",out iField);
		}
		return CDataMgr.TigerMachine.GetDataByNumber<int>(idx,iField) ;
	}

	public void InitGroupPosition ()
	{
		// With H 182 and R 12, t = (182 - 48) / 3 ≈ 44.67 and d ≈ 68.67, so the cells sit at y ≈
		// 68.67, 0 and -68.67 from top to bottom.
		t = (H - 4f * R) / 3.0f;
		float d = 2.0f * R + t;  
		Vector3 p = mImages[0].transform.localPosition;
		p.y = 2.0f * R + t;
		mImages[0].transform.localPosition = p;
		
		for(int i = 1; i < 3; ++i)
		{
			Vector3 np = mImages[i].transform.localPosition;
			np.y = mImages[i-1].transform.localPosition.y - d;
			mImages[i].transform.localPosition = np;
		}
	}

	void Update()
	{
		// State runs first so that a speed change applies to this frame's movement.
		UpdateState();
		UpdateSprites();
	}

	private void UpdateSprites()
	{
		if(mState != State.Stop)
		{
			for(int i = 0; i < 3; i++)
			{
				Vector3 np = mImages[i].transform.localPosition;
				np.y += mSpeed * Time. deltaTime;
				mImages[i].transform.localPosition = np;
			}

			if(mState == State.End && mEndTarget != null)
			{
				Vector3 p = mEndTarget.transform.localPosition;

				// The target cell at y 0 is where the middle cell rests after the reset below.
				if(p.y >= 0)
				{
					mSpeed = 0;
					mState = State.Stop;
					mEndTarget = null;
					InitGroupPosition();
					// Positions were just reset, so the middle cell is relabelled with the target
					// to show the result.
					mImages [1] = RandomSpriteCell(mImages [1], mTargetSpriteId);
					if (MessageFlag) {
						if (null != Notice) {
							Notice.SendMessage ("RollStop", SendMessageOptions. DontRequireReceiver);
						}
					} else {
						Client.DoTigerStopRoll();
					}

					if(null != StopSound)
					{
						NGUITools.PlaySound(StopSound,Helper.GetMusicEffectVal());
					}
					return ;
				}				
			}

			Vector3 v = mImages[0].transform.localPosition;

			// With the defaults, logicH = 91 + 12 = 103. Past that point the top cell moves one
			// spacing below the bottom cell, and the array rotates so that index 0 is again the
			// top.
			float logicH = H / 2 + R;

			if(v.y > logicH)
			{
				v.y = mImages[2].transform.localPosition.y - 2 * R - t;

				mImages[0].transform.localPosition = v;

				mImages[0] = RandomSpriteCell(mImages[0], -1);
				
				GameObject tmp = mImages[0];
				
				for(int i = 0; i < 2; i++)
				{
					mImages[i] = mImages[i+1];
				}
				
				mImages[2] = tmp;

				// The target is set once, on the first wrap where the speed is at or below
				// LimitEnd and no target exists yet.
				if(mSpeed <= LimitEnd && mEndTarget == null)
				{
					mImages[2] = RandomSpriteCell(mImages[2], mTargetSpriteId);
					mEndTarget = mImages[2];
				}
			}
		}
	}
	
	private GameObject RandomSpriteCell(GameObject go, int spriteIdx)
	{
		KeyValuePair<int, string> sprite = new KeyValuePair<int, string> () ;
		if (spriteIdx < 0) {
			// The int Range overload excludes its upper bound, so random picks fall on ids 0 to
			// 10. An id missing from the table leaves the default pair, which shows 0 and a null
			// sprite name.
			mSpriteCells.TryGetValue (UnityEngine.Random.Range (0, 11), out sprite);
		} else {
			mSpriteCells.TryGetValue (spriteIdx, out sprite);
		}
		TigerSpriteController tc = go.GetComponent<TigerSpriteController>();
		tc.spriteLable.text = sprite.Key.ToString();
		tc.spriteCell.spriteName = sprite.Value;
		return go;
	}

	private void UpdateState()
	{
		// Speed changes by a fixed step each frame, with no deltaTime scaling, and Loop, End and
		// Stop leave it unchanged.
		switch(mState)
		{
		case State.AddSpeed:
			mSpeed += ASpeed;
			if(mSpeed >= MaxSpeed)
			{
				mSpeed = MaxSpeed;
				mState = State.Loop;
			}
			break;
		case State.DecSpeed:
			mSpeed -= DesSpeed;
			if(mSpeed <= LimitEnd)
			{
				mSpeed = LimitEnd;
				mState = State.End ;
			}
			break;
		}
	}
	
	public void BeginRoll()
	{
		if (IsStop ()) {
			mState = State.AddSpeed;
			// Stop notifications go through Notice until something clears this flag.
			MessageFlag = true;
		}
	}

	public bool IsStop()
	{
		return mState == State.Stop ;
	}
	
	public void StopRoll()
	{
		if (CanStopMove()) {
			mState = State.DecSpeed;
		}
	}
	
	public bool CanStopMove()
	{
		return mState == State.Loop ;
	}
	
	private void StopTargetUISprite(int targetIdx)
	{
		// Used both when the last cell is recycled and when the reel stops.
		mTargetSpriteId = targetIdx;
	}
}
