/*
 * Holds a player title as an ID plus an order number, and provides a non-generic IComparer, usable
 * with Array.Sort or ArrayList.Sort, that puts titles in ascending m_titleOrder.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 玩家称号排序比较
/// </summary>
public class PlayerTitleComparer : IComparer
{
    public int Compare(object arg0, object arg1)
    {
        int result = 0;
        // Both arguments are cast directly, so an object of another type throws
        // InvalidCastException. Example: orders 3 and 5 give -1, so order 3 sorts first.
        PlayerTitleModel tArg0 = (PlayerTitleModel)arg0;
        PlayerTitleModel tArg1 = (PlayerTitleModel)arg1;

        if (tArg0.m_titleOrder == tArg1.m_titleOrder)
        {
            result = 0;
        }
        else if (tArg0.m_titleOrder > tArg1.m_titleOrder)
        {
            result = 1;
        }
        else if (tArg0.m_titleOrder < tArg1.m_titleOrder)
        {
            result = -1;
        }
        return result;
    }
}

/// <summary>
/// 玩家称号
/// </summary>
public class PlayerTitleModel
{
    /// <summary>
    /// 玩家称号ID
    /// </summary>
    public int m_titleID;

    /// <summary>
    /// 称号序号ID
    /// </summary>
    public int m_titleOrder;

    public PlayerTitleModel(int titleid, int order)
    {
        m_titleID = titleid;
        m_titleOrder = order;
    }
}
