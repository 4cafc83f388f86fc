using System;
using UnityEngine;

/// <summary>
/// The how-to-play pages shown once in the first battle: each click shows the next page (steps);
/// after the last, the battle is told (the handler given to Display) and the pages go away.
/// </summary>
public class UIOperate : MonoBehaviour
{
    public GameObject[] steps;

    private Action m_OnEnd;
    private int m_Step;

    public void Display(Action onEnd)
    {
        m_OnEnd = onEnd;
        m_Step = 0;
        ShowStep();
    }

    void OnClick()
    {
        m_Step++;
        ShowStep();
    }

    private void ShowStep()
    {
        int count = steps != null ? steps.Length : 0;
        if (m_Step >= count)
        {
            if (m_OnEnd != null)
            {
                m_OnEnd();
            }
            Destroy(gameObject);
            return;
        }
        for (int i = 0; i < count; i++)
        {
            if (steps[i] != null)
            {
                steps[i].SetActive(i == m_Step);
            }
        }
    }
}
