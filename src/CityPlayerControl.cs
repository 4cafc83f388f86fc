using System.Xml.Serialization;
using UnityEngine;
using EasyMotion2D;


public class CityPlayerControl : MonoBehaviour
{
    private MoveControl m_MoveControl;
    /// <summary>
    /// Uses a MoveControl on the same GameObject to make the character stand at start and to begin
    /// moves in a given direction. PlayerMove ignores its message flag.
    /// </summary>
    void Awake()
    {
        this.m_MoveControl = base.GetComponent<MoveControl>();
    }

    void Start()
    {

        this.m_MoveControl.Stand();

    }

    public void PlayerMove(Vector3 vDir, bool bSendMsg)
    {
        this.m_MoveControl.BeginMove(0, null, vDir, null);
    }

    public void DestoryAll()
    {
        if (this.m_MoveControl != null)
        {
            this.m_MoveControl = null;
        }
    }
}
