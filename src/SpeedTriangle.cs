/*
 * Lights one matching pair of left and right triangle sprites at a time. In the all state the lit
 * pair advances one step for every LengthNext units accumulated from Speed times deltaTime. Any
 * other group state stops that progress and jumps the light to the group's index. StopTriangle
 * casts an int straight to the group state.
 */
using UnityEngine;
using System;

public class SpeedTriangle : MonoBehaviour {
	
	public UISprite[] left;
	public UISprite[] right;
	public float Speed = 500;
	public float LengthNext = 100;

	private static string[] LightImage = {"triangle_no", "triangle_on"} ;

	public GroupMoving MovingRoll;

	private enum mMoveGroupNum 
	{
		first = 0,
		second = 1,
		third = 2,
		fourth = 3,
		all = 4
	}
	private mMoveGroupNum mCurrentMoveGroup = mMoveGroupNum.all ;

	// Use this for initialization
	void Start () {
		SetLightOn(0);
	}
	
	// Update is called once per frame
	void Update () {

		float speed = 0.0f;

		switch(mCurrentMoveGroup)
		{
		case mMoveGroupNum.first:
			if(!left[0].spriteName.Equals(LightImage[1]))
			{
				speed = 0.0f;
				SetLightOn(0);
			}
			break;
		case mMoveGroupNum.second:
			if(!left[1].spriteName.Equals(LightImage[1]))
			{
				speed = 0.0f;
				SetLightOn(1);
			}
			break;
		case mMoveGroupNum.third:
			if(!left[2].spriteName.Equals(LightImage[1]))
			{
				speed = 0.0f;
				SetLightOn(2);
			}
			break;
		case mMoveGroupNum.fourth:
			if(!left[3].spriteName.Equals(LightImage[1]))
			{
				speed = 0.0f;
				SetLightOn(3);
			}
			break;
		case mMoveGroupNum.all:
			speed = Speed;
			break;
		}
		
		// With Speed 500 and LengthNext 100 this is five steps a second, and subtracting instead
		// of zeroing keeps the leftover distance.
		mCurrLength += speed * Time.deltaTime;
		if(mCurrLength > LengthNext)
		{
			SetLightOn(mLight + 1);
			mCurrLength -= LengthNext;
		}
	}

	private void StopTriangle( int groupIdx )
	{
		mCurrentMoveGroup = (mMoveGroupNum)groupIdx ;
	}

	/// <summary>
	/// set the idx to light
	/// </summary>
	/// <param name="n">The index.</param>
	private void SetLightOn(int n)
	{
		// Wraps the index by the length of left, so right must have at least that many entries.
		// The previous pair is turned off before the new pair is lit.
		n %= left.Length;
		left[mLight].spriteName = LightImage[0];
		left[mLight].MakePixelPerfect(); 
		right[mLight].spriteName = LightImage[0];
		right[mLight].MakePixelPerfect(); 
		
		mLight = n;
		
		left[mLight].spriteName = LightImage[1];
		left[mLight].MakePixelPerfect();
		right[mLight].spriteName = LightImage[1];
		right[mLight].MakePixelPerfect();
	}
	
	private float mCurrLength;
	/// <summary>
	/// Starts at 0, matching the pair that Start lights.
	/// </summary>
	private int mLight;
}
