/*
 * Client-side pet record built from protocol messages: ids, level, experience, a list of
 * qualification entries and the skill lists. ParseInteList rebuilds the pet's own qualification
 * list in place and returns that same list object, so assigning the result back to InteList keeps
 * the same list. The two skill helpers look for the first skill list flagged isActivited.
 */
using System.Collections.Generic;
using net_protocol;

public class IntelligentModel
{
    private int m_intelID;
    private int m_intelNum;

    public int IntelID
    {
        get { return m_intelID; }
        set { m_intelID = value; }
    }

    public int IntelNum
    {
        get { return m_intelNum; }
        set { m_intelNum = value; }
    }
}

public class Pet
{
    private int m_petID;
    private int m_petDbID;
    private int m_level;
    private int m_curExp;
    private List<IntelligentModel> m_inteList = new List<IntelligentModel>();
    private List<PBPetSkillList> m_petSkillList = new List<PBPetSkillList>();

    public int PetID
    {
        get { return m_petID; }
        set { m_petID = value; }
    }

    public int PetDbID
    {
        get { return m_petDbID; }
        set { m_petDbID = value; }
    }

    public int Level
    {
        get { return m_level; }
        set { m_level = value; }
    }

    public int CurExp
    {
        get { return m_curExp; }
        set { m_curExp = value; }
    }

    public List<IntelligentModel> InteList
    {
        get { return m_inteList; }
        set { m_inteList = value; }
    }

    /// <summary>
    /// The list is cleared first, so a second call replaces the entries instead of adding more.
    /// Empty input leaves an empty list, and each PBPetQualifi becomes one IntelligentModel
    /// carrying effectId and currQualifi.
    /// </summary>
    public List<IntelligentModel> ParseInteList(List<PBPetQualifi> inteList)
    {
        m_inteList.Clear();
        foreach (PBPetQualifi inte in inteList)
        {
            IntelligentModel intelligent = new IntelligentModel();
            intelligent.IntelID = inte.effectId;
            intelligent.IntelNum = inte.currQualifi;
            m_inteList.Add(intelligent);
        }
        return m_inteList;
    }

    public List<PBPetSkillList> PetSkillList
    {
        get { return m_petSkillList; }
        set { m_petSkillList = value; }
    }

    /// <summary>
    /// Returns the first activated list, or null if none is flagged.
    /// </summary>
    public PBPetSkillList  GetActivePetSkillList()
    {
        for (int i = 0, count = PetSkillList.Count; i < count; ++i)
        {
            if (PetSkillList[i].isActivited)
            {
                return PetSkillList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the index of the first activated list, or -1. For example, flags false, true, true
    /// give 1.
    /// </summary>
    public int GetActivePetSkillListNum()
    {
        for (int i = 0, count = PetSkillList.Count; i < count; ++i)
        {
            if (PetSkillList[i].isActivited)
            {
                return i;
            }
        }
        return -1;
    }
}
