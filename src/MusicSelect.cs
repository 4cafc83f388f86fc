/*
 * Holds a background clip name and a BackMusic reference.
 */
using UnityEngine;

public class MusicSelect : MonoBehaviour
{
    public string BackClipStr;
    private BackMusic m_BackMusic;
    void Start()
    {
    }
}
