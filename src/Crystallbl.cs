/*
 * Floating label that tweens to a target while fading to transparent green, then destroys itself.
 * The duration is distance divided by 50, so 100 units take 2 seconds.
 */
using UnityEngine;

public class Crystallbl : MonoBehaviour 
{
	public float Speed;
	
	private Vector3 mFromPos;
	private Vector3 mToPos;
	
	public void Init(Vector3 vFromPos, Vector3 vToPos)
	{
		mFromPos = vFromPos;
		mToPos = vToPos;
		
		float dist = Vector3.Distance(mFromPos, mToPos);

		TweenPosition tp = TweenPosition.Begin(gameObject, dist / 50f, mToPos);
		tp.callWhenFinished = "OnMoveFinished";
        TweenColor.Begin(gameObject, dist / 50f, new Color(0, 1, 0, 0));
	}

	void OnMoveFinished()
	{
		Destroy(gameObject);
	}
}
