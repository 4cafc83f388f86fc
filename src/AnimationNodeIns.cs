/*
 * Per-instance runtime wrapper around a shared AnimationNode. It holds the node, input names, an
 * accept index and a pending start callback. Its virtual Init, ChangeClip, IsState, Update and
 * Start hooks either succeed, return false or do nothing until a subclass overrides them.
 */
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

public class AnimationNodeIns
{
    public List<string> m_Inputs = new List<string>();

    public AnimationNode mNode;

    public int m_nCurrentAccept = -1;

    public AnimationTrigger m_NextAnimationStart;

    public void AttachNode(AnimationNode node)
    {
        mNode = node;
    }

    public AnimationNodeIns(AnimationNode node)
    {
        mNode = node;
    }

    public virtual bool Init(AnimationTreeIns aniTree, int index, bool bEffect)
    {
        return true;
    }

    public virtual bool ChangeClip()
    {
        return true;
    }

    public virtual bool IsState()
    {
        return false;
    }

    public virtual void Update()
    {

    }

    public virtual void Start(string strInput)
    {

    }
}
