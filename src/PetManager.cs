/*
 * Keeps the local player's pet state: equipped and viewed pet ids, a display value, the owned pet
 * list, training entries and skill-selection state. It also converts S2CPet messages into Pet
 * objects. The equipped and viewed pets are resolved through Client.PetMgr.FindPet, a linear
 * search over PetList. PetListCompare orders pets by equipped pet, then Level, then the petQua
 * config value. PetSkillItemCompare orders items by quality.
 */
using System.Collections.Generic;
using net_protocol;


public class PetManager
{
    private int m_CurEquipItemID;
    public int CurEquipItemID
    {
        get { return m_CurEquipItemID; }
        set { m_CurEquipItemID = value; }
    }

    private int m_ViewItemID;
    public int ViewItemID
    {
        get { return m_ViewItemID; }
        set { m_ViewItemID = value; }
    }

    private int m_DisPlayPet;
    public int DisplayPet
    {
        get { return m_DisPlayPet; }
        set { m_DisPlayPet = value; }
    }

    /// <summary>
    /// Has no initial value, so PetList must be assigned before FindPet runs; the same holds for
    /// TrainList and FindTraining.
    /// </summary>
    private List<Pet> m_PetList;
    public List<Pet> PetList
    {
        get { return m_PetList; }
        set { m_PetList = value; }
    }

    private List<PBPetTraining> m_TrainList;
    public List<PBPetTraining> TrainList
    {
        get { return m_TrainList; }
        set { m_TrainList = value; }
    }

    private CItem m_curPetSkill;
    private int m_PetSkillActiveSelect = 1;
    public int PetSkillActiveSelect
    {
        get { return m_PetSkillActiveSelect; }
        set { m_PetSkillActiveSelect = value; }
    }

    /// <summary>
    /// ParseToPetList reuses this list: the same instance is cleared and returned on every call, so
    /// a list returned earlier changes on the next call.
    /// </summary>
    List<Pet> m_petList = new List<Pet>();

    private int m_selectPetSkillCell = -1;

    public void Init(int equipID, int displayPet)
    {
        CurEquipItemID = equipID;
        DisplayPet = displayPet;
    }

    //装备的宠物 没有装备返回NULL
    public Pet GetEquipPetItem()
    {
        // An id of 0 or below counts as no equipped pet and returns null without searching.
        if (m_CurEquipItemID > 0)
            return Client.PetMgr.FindPet(m_CurEquipItemID);
        return null;
    }

    //被查看的宠物 没有被查看返回 装备的宠物,null表示没有任何宠物
    public Pet GetViewPetItem()
    {
        // Without a viewed pet (id 0 or below), this falls back to the equipped pet and so can
        // still return null.
        if (m_ViewItemID > 0)
            return Client.PetMgr.FindPet(m_ViewItemID);
        return GetEquipPetItem();
    }

    //根据宠物ID 找到此宠物
    public Pet FindPet(int petID)
    {
        // Matches on PetID, not PetDbID, and returns the first match.
        foreach (var pet in m_PetList)
        {
            if (pet.PetID == petID)
                return pet;
        }
        return null;
    }
    //根据培养ID 找到此培养模型
    public PBPetTraining FindTraining(int trainID)
    {
        // Matches trainID against dbIndex and returns the first match, or null.
        foreach (var train in m_TrainList)
        {
            if (train.dbIndex == trainID)
                return train;
        }
        return null;
    }

    //根据宠物ID 找回宠物 dbid
    public int GetPetDbID(int id)
    {
        // Returns 0 when no pet has that PetID.
        Pet fd = Client.PetMgr.FindPet(id);
        if (fd != null)
            return fd.PetDbID;
        return 0;
    }

    //我的宠物列表parse
    public List<Pet> ParseToPetList(List<S2CPet> petList)
    {
        m_petList.Clear();
        foreach (S2CPet item in petList)
        {
            Pet pet = new Pet();
            pet.PetID = item.petId;
            pet.PetDbID = item.dbIndex;
            pet.CurExp = item.currExp;
            pet.Level = item.petLevel;
            // ParseInteList fills the new pet's own list and returns it, so this assignment keeps
            // the same list.
            pet.InteList = pet.ParseInteList(item.qualifi);
            // Stores the message's list object itself; no new list is built.
            pet.PetSkillList = item.petSkillList;
            m_petList.Add(pet);
        }
        return m_petList;
    }
    
    public CItem CurPetSkill
    {
        get { return m_curPetSkill; }
        set { m_curPetSkill = value; }
    }

    public int SelectPetskillCell
    {
        get { return m_selectPetSkillCell; }
        set { m_selectPetSkillCell = value; }
    }

    //单个宠物parse
    public Pet ParseToPet(S2CPet pet)
    {
        // Does the same conversion as ParseToPetList for one message, but returns a new Pet and
        // leaves m_petList untouched.
        Pet ret = new Pet();
        ret.PetID = pet.petId;
        ret.PetDbID = pet.dbIndex;
        ret.CurExp = pet.currExp;
        ret.Level = pet.petLevel;
        ret.InteList = ret.ParseInteList(pet.qualifi);
        ret.PetSkillList = pet.petSkillList;
        return ret;
    }

    public ModelPlayer GetPetModel(int id)
    {
        // Returns null for an id of 0 or below, a missing Pet table or a missing row; otherwise it
        // returns a new ModelPlayer loaded from that row.
        if (id > 0 && CDataMgr.Pet != null)
        {
            WDBSheetLine petConfig = CDataMgr.Pet.GetData(id);
            if (petConfig != null)
            {
                ModelPlayer model = new ModelPlayer();
                model.LoadConfig(CDataMgr.Pet, petConfig);
                return model;
            }
        }
        return null;
    }

    public string GetActorClipByID(int actorID)
    {
        if (actorID > 0)
        {
            int clipoffset = 0;
            WDBSheetLine petConfig = CDataMgr.Pet.GetData(actorID);
            // Looks up the column index of "Stand" and reads that column's string from the row. It
            // returns null for an id of 0 or below, a missing row or no such column.
            if (petConfig != null && CDataMgr.Pet.GetFieldByName("Stand", out clipoffset))
                return petConfig.GetData<string>(clipoffset);
        }
        return null;
    }
}

public class PetListCompare : System.Collections.IComparer
{
    int System.Collections.IComparer.Compare(object x, object y)
    {
        // PetDbID is the key into the Pet_pet table for the quality value; a missing row counts as
        // quality 0. A non-Pet argument makes the cast null and the property access throws.
        int xDbID = (x as Pet).PetDbID;
        int yDbID = (y as Pet).PetDbID;
        int acount = 0;
        int bcount = 0;            //为添加宠物的品质进行排序而添加的~

        WDBSheetLine WDBConfig = CDataMgr.Pet_pet.GetData(xDbID);
        WDBSheetLine WDBConfig2 = CDataMgr.Pet_pet.GetData(yDbID);
        if (WDBConfig != null)
            acount = WDBConfig.GetData<int>(WDB_Pet_pet.petQua);
        if (WDBConfig2 != null)
            bcount = WDBConfig2.GetData<int>(WDB_Pet_pet.petQua);

        // The equipped pet comes before any pet with a different PetID. Then the higher Level
        // comes first, then the higher petQua. With equipped id 5, comparing x = 5 with y = 8
        // returns XFront.
        if ((x as Pet).PetID == Client.PetMgr.CurEquipItemID && (x as Pet).PetID != (y as Pet).PetID)
        {
            return (int)SortResult.XFront;
        } 
        else if ((y as Pet).PetID == Client.PetMgr.CurEquipItemID && (x as Pet).PetID != (y as Pet).PetID)
        {
            return (int)SortResult.XBack;
        }
        else if ((x as Pet).Level > (y as Pet).Level)
        {
            return (int)SortResult.XFront;
        }
        else if ((x as Pet).Level < (y as Pet).Level)
        {
            return (int)SortResult.XBack;
        }
        else if (acount > bcount)
        {
            return (int)SortResult.XFront;
        }
        else if (acount < bcount)
        {
            return (int)SortResult.XBack;
        }
        return (int)SortResult.Equal;
    }
}

public class PetSkillItemCompare : System.Collections.IComparer
{
    public int Compare(object x, object y)
    {

        // Higher quality returns XBack and lower quality returns XFront, which is the opposite
        // direction from the petQua rule in PetListCompare.
        if ((x as CItem).GetQuality() > (y as CItem).GetQuality())
        {
            return (int)SortResult.XBack;
        }
        else if ((x as CItem).GetQuality() < (y as CItem).GetQuality())
        {
            return (int)SortResult.XFront;
        }

        return (int)SortResult.Equal;
    }
}
