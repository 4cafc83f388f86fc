/*
 * Counts visible enemies in the scene control's enemy table and draws an empty boxed GUI area.
 */
using UnityEngine;

public class DetectScenes : MonoBehaviour 
{
	private int GetActiveMomster()
	{
		int num = 0;
		
		foreach(ModelGameObject modelGameObject in SceneControl.mSelf.EnemyGamObjs.Values)
		{
			if(modelGameObject.Visible)
			{
				num++;
			}
		}

        return num;
	}
	
	void OnGUI () 
	{
		
		GUILayout.BeginArea(new Rect(50,50,300, 350), GUI.skin.box);

		GUILayout.EndArea();
	}
}
