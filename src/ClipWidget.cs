/*
 * Each frame, narrows the follower panel's clip window as the tracked transform moves away from a
 * fixed x position, shifting the window toward one side, and then refreshes both panels.
 */
using UnityEngine;

public class ClipWidget : MonoBehaviour {

	public UIPanel PanelLeader;
	public UIPanel PanelFollower;

	public Transform tran;

	private float m_pageX = -910;

	// Use this for initialization
	void Start () {
		
	}

	void OnEnable()
	{
	}

	void OnDisable()
	{
	}
	// Update is called once per frame
	void Update () 
	{
		Vector3 pos = tran.localPosition;
		float delta = pos.x - m_pageX;
		Vector4 clipRange = PanelFollower.clipRange;
		//failsafe
		if (Mathf.Abs (delta) > 400.0f)
		{
			return;
		}

		// Example: an x of -1010 gives delta -100, a width of 300 and, below, a centre of 50.
		clipRange.z = 400.0f - Mathf.Abs (delta);

		if (delta < 0)
		{
			clipRange.x = (400.0f-clipRange.z)/2;
		}
		else
		{
			clipRange.x = -(400.0f - clipRange.z)/2;
		}
		PanelFollower.clipRange = clipRange;

		PanelFollower.UpdateTransforms();
		PanelFollower.UpdateWidgets();
		PanelFollower.UpdateDrawcalls();

		PanelLeader.UpdateTransforms();
		PanelLeader.UpdateWidgets();
		PanelLeader.UpdateDrawcalls();
	}
}
