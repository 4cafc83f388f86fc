/*
 * Holds four inspector-assigned textures for a role display: background, portrait, blood bar and
 * experience bar.
 */
using UnityEngine;

public class RoleInfo : MonoBehaviour 
{
    public Texture m_BackGround = null;
    public Texture m_RoleImg = null;
    public Texture m_BloodBar = null;
    public Texture m_ExpBar = null;
    void Start() 
    {
    }

    public void SetBlood()
    {
    }

    public void SetExp()
    {
    }
    
}
