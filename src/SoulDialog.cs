/*
 * Declares a MonoBehaviour with an int counter and three handlers, all empty.
 */
using UnityEngine;

using net_protocol;

public class SoulDialog : MonoBehaviour
{
    int icount = 0;
    void OnKillOff()
    {
    }

    void OnRefresh()
    {
    }

    void OnSelect()
    {
    }
}
