/*
 * Holds a rank entry (rank, type and display flag) whose Order is read from the CDataMgr.RankOrder
 * table instead of being stored. RankComparer sorts entries in ascending Order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public class RankComparer : System.Collections.IComparer
{
    public int Compare(object arg0, object arg1)
    {
        int result = 0;
        // Each comparison reads Order twice, so every compare makes two table lookups.
        RankModel tArg0 = (RankModel)arg0;
        RankModel tArg1 = (RankModel)arg1;

        if (tArg0.Order == tArg1.Order)
        {
            result = 0;
        }
        else if (tArg0.Order > tArg1.Order)
        {
            result = 1;
        }
        else if (tArg0.Order < tArg1.Order)
        {
            result = -1;
        }
        return result;
    }
}

public class RankModel
{
    private int m_rank;
    private int m_type;
    private bool m_Diaplay;

    private int m_order;
    public int Order
    {
        get 
        {   
            // Type 1 reads row index 0, column 1, so Order changes only when Type or the table
            // changes.
            return CDataMgr.RankOrder.GetDataByNumber<int>(m_type-1, 1);
        }
    }

    public int Rank
    {
        get { return m_rank; }
        set { m_rank = value; }
    }

    public int Type
    {
        get { return m_type; }
        set { m_type = value; }
    }

    public bool IsDiaplay
    {
        get { return m_Diaplay; }
        set { m_Diaplay = value; }
    }
}
