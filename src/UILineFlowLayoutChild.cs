/*
 * Marked serializable so lists of these entries can be edited in the Unity inspector.
 */
using UnityEngine;

/// <summary>
/// 每个条目的属性，是否居中
/// </summary>
[System.Serializable]
public class UILineFlowLayoutChild
{
    public Transform tran;
    public bool isCenter;
}
