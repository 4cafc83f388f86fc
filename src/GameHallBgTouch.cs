using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The touch areas of the hall background. A guide step opens (shows) the area of that name.
/// </summary>
public class GameHallBgTouch : MonoBehaviour
{
    public List<GameHallBtn> Btns = new List<GameHallBtn>();

    public void GuideOpen(string strBtn)
    {
        foreach (GameHallBtn button in Btns)
        {
            if (button != null && button.name == strBtn)
            {
                button.gameObject.SetActive(true);
            }
        }
    }
}
