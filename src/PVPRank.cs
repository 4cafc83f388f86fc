/*
 * Holds references to ranking rows; enabling it does nothing.
 */
using UnityEngine;

public class PVPRank : MonoBehaviour
{
    public PVPRankItem[] items;

	void OnEnable()
    {
 
    }


}
