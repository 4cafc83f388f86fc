/*
 * Runs in edit mode too; on Start it finds the scene object named Near and keeps its NearRange
 * component if that object exists.
 */
using EasyMotion2D;
using UnityEngine;

#pragma warning disable 0414
[ExecuteInEditMode]
public class DepthModify : MonoBehaviour 
{
    private NearRange m_NearRange;

	void Start () 
    {
        GameObject objNear = null;
        if ((objNear = GameObject.Find("Near")) != null)
        {
            m_NearRange = objNear.GetComponent<NearRange>();
        }
    }
}
#pragma warning restore 0414
