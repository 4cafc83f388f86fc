/*
 * Hides the attribute page each time this object is enabled.
 */
using UnityEngine;

public class FairyTotemController : MonoBehaviour
{
    public GameObject m_AttrPage;

    void OnEnable()
    {
        m_AttrPage.SetActive(false);
    }
}
