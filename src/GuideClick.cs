using UnityEngine;

/// <summary>
/// The guide's pointing hand: it is put over the window or button a pop-up names (moved by the
/// pop-up's offset); a click on it is passed to that target and moves the guide on.
/// </summary>
public class GuideClick : MonoBehaviour
{
    private GameObject m_Target;

    public void Open(PopUp pop)
    {
        if (string.IsNullOrEmpty(pop.WindowName))
        {
            return;
        }
        PointAt(GameObject.Find(pop.WindowName), pop);
    }

    /// <summary>
    /// The target is looked for under the PVP main screen.
    /// </summary>
    public void OpenPVPMainUI(PopUp pop)
    {
        PVPMain main = (PVPMain)Object.FindObjectOfType(typeof(PVPMain));
        if (main == null)
        {
            return;
        }
        foreach (Transform child in main.GetComponentsInChildren<Transform>(true))
        {
            if (child.name == pop.WindowName)
            {
                PointAt(child.gameObject, pop);
                return;
            }
        }
    }

    public void OpenGameHallBG(PopUp pop, GameHallBtn button)
    {
        PointAt(button.gameObject, pop);
    }

    public void OnGuideSectionOver()
    {
        m_Target = null;
        gameObject.SetActive(false);
    }

    private void PointAt(GameObject target, PopUp pop)
    {
        if (target == null)
        {
            return;
        }
        m_Target = target;
        gameObject.SetActive(true);
        transform.position = target.transform.position;
        transform.localPosition += new Vector3(pop.OffsetX, pop.OffsetY, 0f);
    }

    void OnClick()
    {
        GameObject target = m_Target;
        m_Target = null;
        gameObject.SetActive(false);
        if (target != null)
        {
            target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }
        Client.GuideMgr.NextPopUp();
    }
}
