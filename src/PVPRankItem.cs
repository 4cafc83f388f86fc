/*
 * Holds the labels and sprite of one ranking row, with no logic.
 */
using UnityEngine;

public class PVPRankItem : MonoBehaviour
{
    public UILabel name;
    public UILabel level;
    public UILabel fight;
    public UISprite trend;
}
