/*
 * Button handlers that turn the shared page controller to page 1 for new year and page 0 for
 * lanterns.
 */
using UnityEngine;

public class ChinaNewYearController : MonoBehaviour
{
    public UIPageController m_UIPageController;

    void OnNewYearBtnActive()
    {
        m_UIPageController.SimulatorOnClickTurnPageWithoutButton(1);
    }

    void OnLanternBtnActive()
    {
        m_UIPageController.SimulatorOnClickTurnPageWithoutButton(0);
    }
}
