/*
 * Shows either a star or an empty-star sprite and attaches the display under a given parent.
 */
using UnityEngine;

public class QuestStarDisplay : MonoBehaviour
{
	public UISprite m_Star;
	public UISprite m_NoStar;

	public void displayStar(bool flag, Transform ParentTransform)
	{
		// When flag is false m_Star is shown, and when it is true m_NoStar is shown.
		if (!flag)
		{
			m_Star.gameObject.active = true;
			m_NoStar.gameObject.active = false;
		}
		else
		{
			m_Star.gameObject.active = false;
			m_NoStar.gameObject.active = true;
		}
		
		// After parenting, the scale is set to 1 on all axes and z is set to -1.
		transform.parent = ParentTransform;
		Vector3 newScale = ParentTransform.localScale;
		newScale.x = 1;
		newScale.y = 1;
		newScale.z = 1;
		transform.localScale = newScale;
		transform.localPosition = new Vector3 (transform.position.x , transform.position.y, -1.0f);
	}
}
