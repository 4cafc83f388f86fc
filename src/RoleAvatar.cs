using System;
using EasyMotion2D;
using UnityEngine;

/// <summary>
/// The local role's standing figure on the equipment and wing screens: the profession's animation
/// tree played on target_animation, wearing the given body and weapon art (the profession's
/// default art where none is given).
/// </summary>
public class RoleAvatar : MonoBehaviour
{
    public GameObject target_animation;

    private int m_iProfession = -1;
    private float m_fScale = 1f;
    private string m_sBody = string.Empty;
    private string m_sWeapon = string.Empty;
    private AnimationTreeIns m_Tree;

    /// <summary>
    /// Shows the profession at a scale wearing body and weapon, then calls loaded.
    /// </summary>
    public void InitRoleAvatar(int profession, int scale, string body, string weapon, Action loaded)
    {
        m_iProfession = profession;
        m_fScale = scale;
        m_sBody = body;
        m_sWeapon = weapon;
        Rebuild();
        if (loaded != null)
        {
            loaded();
        }
    }

    public void SetProfession(int profession)
    {
        if (profession != m_iProfession)
        {
            m_iProfession = profession;
            Rebuild();
        }
    }

    /// <summary>
    /// An empty name puts the default body art back.
    /// </summary>
    public void SetBodyEquip(string body)
    {
        m_sBody = body;
        Rebuild();
    }

    /// <summary>
    /// An empty name puts the default weapon art back.
    /// </summary>
    public void SetWeaponEquip(string weapon)
    {
        m_sWeapon = weapon;
        Rebuild();
    }

    void Update()
    {
        if (m_Tree != null)
        {
            m_Tree.Update();
        }
    }

    private void Rebuild()
    {
        if (target_animation == null || m_iProfession < 0 || CDataMgr.Players == null)
        {
            return;
        }
        int playerId = Client.GetPlayerByProfession(m_iProfession);
        WDBSheetLine line = CDataMgr.Players.GetData(playerId);
        SpriteAnimation animation = target_animation.GetComponent<SpriteAnimation>();
        if (line == null || animation == null)
        {
            return;
        }
        ModelPlayer model = new ModelPlayer();
        model.LoadConfig(CDataMgr.Players, line);
        if (string.IsNullOrEmpty(model.Animation_Tree))
        {
            return;
        }
        m_Tree = Singleton<AnimationTreeMgr>.Instance.Load(model.Animation_Tree);
        m_Tree.m_SpriteAnimation = animation;
        m_Tree.SetDefaultEquip(model.Body, model.Weapon);
        m_Tree.SetEquip(m_sBody, m_sWeapon);
        m_Tree.Start(model.Actor, false);
        m_Tree.Scale = m_fScale;
        SpriteRenderer render = target_animation.GetComponent<SpriteRenderer>();
        if (render != null)
        {
            render.scaleFactor = m_fScale;
        }
    }
}
