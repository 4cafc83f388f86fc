using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

/// <summary>
/// A state node of an animation tree: the clip it plays, whether it loops, how long it lasts at
/// least, how long it waits after the clip, and the colour fade drawn over it.
/// Read from a Node element with type="AnimationStatus" and the attributes anim, loop, smooth,
/// wait, custom, fade (In, Out or Pingpong) and the fade colour r, g, b, a.
/// </summary>
public class AnimationStatus : AnimationNode
{
    public string m_AnimationName;
    public bool m_bLoop;
    public bool m_bSmooth = true;
    public float m_fWaitTime;
    public float m_fCustomTime;
    public FadeColorMode m_eFadeColorMode = FadeColorMode.E_FCM_In;
    public float m_FadeColorR = 1f;
    public float m_FadeColorG = 1f;
    public float m_FadeColorB = 1f;
    public float m_FadeColorA = 1f;

    public override void LoadXML(XmlReader reader)
    {
        m_AnimationName = reader.GetAttribute("anim");
        m_bLoop = reader.GetAttribute("loop") == "1";
        m_bSmooth = reader.GetAttribute("smooth") != "0";
        m_fWaitTime = ReadFloat(reader, "wait", 0f);
        m_fCustomTime = ReadFloat(reader, "custom", 0f);
        string fade = reader.GetAttribute("fade");
        if (!string.IsNullOrEmpty(fade))
        {
            m_eFadeColorMode = (FadeColorMode)Enum.Parse(typeof(FadeColorMode), "E_FCM_" + fade, true);
        }
        m_FadeColorR = ReadFloat(reader, "r", 1f);
        m_FadeColorG = ReadFloat(reader, "g", 1f);
        m_FadeColorB = ReadFloat(reader, "b", 1f);
        m_FadeColorA = ReadFloat(reader, "a", 1f);
        base.LoadXML(reader);
    }

    public override bool IsState()
    {
        return true;
    }

    public override AnimationNodeIns InstanceNode()
    {
        AnimationStatusIns ins = new AnimationStatusIns(this);
        ins.m_AnimationName = m_AnimationName;
        return ins;
    }

    private static float ReadFloat(XmlReader reader, string name, float defaultValue)
    {
        string text = reader.GetAttribute(name);
        if (string.IsNullOrEmpty(text))
        {
            return defaultValue;
        }
        return float.Parse(text, CultureInfo.InvariantCulture);
    }
}
