using System.Collections.Generic;

/// <summary>
/// Which god power qualities can be split, from the god split table (one row per quality, headers
/// "Quality" and "Desc").
/// </summary>
public class GodSplitManager
{
    List<int> m_Qualities = new List<int>();
    string m_sDiscribe = string.Empty;

    public GodSplitManager()
    {
    }

    /// <summary>
    /// Shown when a god power of another quality is to be split; the first Desc of the table.
    /// </summary>
    public string DiscribeString
    {
        get { return m_sDiscribe; }
    }

    public void Init()
    {
        m_Qualities.Clear();
        m_sDiscribe = string.Empty;
        WDBData table = CDataMgr.GodSplit;
        if (table == null)
            return;
        int qualityCol;
        int descCol;
        bool hasQuality = table.GetFieldByName("Quality", out qualityCol);
        bool hasDesc = table.GetFieldByName("Desc", out descCol);
        for (int i = 0; i < table.GetRecordCount(); i++)
        {
            WDBSheetLine line = table.GetDataByNumber(i);
            if (hasQuality)
            {
                m_Qualities.Add(line.GetData<int>(qualityCol));
            }
            if (hasDesc && string.IsNullOrEmpty(m_sDiscribe))
            {
                string desc = line.GetData<string>(descCol);
                if (!string.IsNullOrEmpty(desc))
                {
                    m_sDiscribe = desc;
                }
            }
        }
    }

    public bool JudgeInGodSplits(int quality)
    {
        return m_Qualities.Contains(quality);
    }
}
