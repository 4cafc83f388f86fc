/*
 * Tracks totem progress: element currencies, constellation stars and the buff totals for each
 * totem. init fills the elements from the TotemMoney table and the server list, then takes
 * maxTotem from the Type of the last Totem row. It must run before initStarList, because
 * initTotemBuffer makes one buffer list for each totem id from 1 to maxTotem. initStarList builds
 * a star from each Totem row, marks the stars the server reports as open, and adds each open
 * star's bit values into its totem's buffers. UpdateCurTotem then moves curActiveTotem on to the
 * next star's totem.
 */
using net_protocol;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
/// <summary>
/// Display data for one element currency: table id, name, icon and owned count.
/// </summary>
public class FairyElementCount
{
    public FairyElementCount(int id,string name,string icon,int count)
    {
        m_id = id;
        m_name = name;
        m_icon = icon;
        m_count = count;
    }
    public string m_name;
    public string m_icon;
    public int m_count;
    public int m_id;
}
/// <summary>
/// One buff id with a total that grows through AddCount.
/// </summary>
public class FairyTotemBuffer
{
    public FairyTotemBuffer(int id)
    {
        m_bufferID = id;
        m_count = 0;
    }
    public void AddCount(int count)
    {
        m_count += count;
    }
    /// <summary>
    /// Returns a separate object, so later AddCount calls on the copy leave this buffer's count
    /// unchanged.
    /// </summary>
    public FairyTotemBuffer Clone()
    {
        FairyTotemBuffer buffer = new FairyTotemBuffer(m_bufferID);
        buffer.AddCount(m_count);
        return buffer;
    }
    public int m_bufferID;
    public int m_count;
}
public class FairyTotemManager
{
    /// <summary>
    /// Slot index is element type minus 1. Slots stay null when the server list size differs from
    /// the table.
    /// </summary>
    public FairyElementCount[] elements;
    public List<FairyTotemStar> starList = new List<FairyTotemStar>(); //存储所有夺宝星座的数组
    /// <summary>
    /// The newest opened star's id; GetNextStar and GetCurStar look stars up by it.
    /// </summary>
    public int curActiveStarID;//获得最新的一个星座开启时的index
    public int curActiveTotem = 1; //当前开启的
    /// <summary>
    /// Key is the totem type id; the value is that totem's buffs with their summed counts.
    /// </summary>
    public Dictionary<int, List<FairyTotemBuffer>> totemBuffers=new Dictionary<int,List<FairyTotemBuffer>>();//图腾属性
    public bool isShowAlert = true;//当第一次进入图腾界面的时候，有是否开启图腾的提示

    public int curPointRate;//开启第一个点的初始成功率

    /// <summary>
    /// The Type of the last Totem row, used as the highest totem id.
    /// </summary>
    public int maxTotem;
    public void init(List<PBElementElite> list,List<PBSpriteTotem> openStarList,int rate)
    {
        //要素
        int count=CDataMgr.TotemMoney.GetRecordCount();
         elements=new FairyElementCount[count];
             
          // Only a full list is applied. With a size mismatch, every slot stays null.
          if (list.Count==count)
          {
              foreach (PBElementElite elite in list)
              {
                  // Example: element type 1 is read from table row 0 and stored in slot 0.
                  int index = elite.type - 1;
                  WDBSheetLine line = CDataMgr.TotemMoney.GetDataByNumber(index);
                  if (line != null)
                  {
                      string name = line.GetData<string>(FairyTotemMoneyField.Name);
                      string icon = line.GetData<string>(FairyTotemMoneyField.CoinIcon);
                      elements[index] = new FairyElementCount(elite.type, name, icon, elite.count);
                  }
              }
          }
        //开启的夺宝星座
        int totemCount = CDataMgr.Totem.GetRecordCount();
          // Must be set before initStarList, because initTotemBuffer loops up to this value.
          maxTotem = CDataMgr.Totem.GetDataByNumber<int>(totemCount-1, FairyTotemField.Type);
        initStarList(openStarList, rate);
    }
    // 更新某个要素的数量信息
    public void UpdateElementNumber(int type ,int count)
    {
        // Type is 1-based, so type 1 maps to slot 0, and ids outside the array are ignored.
        int id = type - 1;
        if(elements != null && id >= 0 && id<elements.Length)
        {
            FairyElementCount cur = elements[id];
            // A null slot, left when init skipped filling, is not written here.
            if (cur != null)
                cur.m_count = count;
            // The UI is notified whenever the type is in range, even if the slot is null.
            Client.DoTotemElementUpdate(type, count);
        }
    }
    /// <summary>
    /// Rebuilds all buffer lists with zero counts before the open stars add into them.
    /// </summary>
    void initTotemBuffer()
    {
        totemBuffers.Clear();
        // Every totem id from 1 to maxTotem gets a key, with an empty list when its TotemType row
        // is missing. The lookups in UpdateTotemBuffer depend on that key being there.
        for (int i = 1; i <= maxTotem;i++ )
        {
            List<FairyTotemBuffer> list = new List<FairyTotemBuffer>();
            WDBSheetLine line = CDataMgr.TotemType.GetData(i);
            if (line != null)
            {
                int id1 = line.GetData<int>(FairyTotemTypeField.Buffers0);
                int id2 = line.GetData<int>(FairyTotemTypeField.Buffers1);
                int id3 = line.GetData<int>(FairyTotemTypeField.Buffers2);
                int id4 = line.GetData<int>(FairyTotemTypeField.Buffers3);
                // A buff id of 0 or less marks an unused column.
                if (id1 > 0)
                {
                    FairyTotemBuffer buffer = new FairyTotemBuffer(id1);
                    list.Add(buffer);
                }
                if (id2 > 0)
                {
                    FairyTotemBuffer buffer = new FairyTotemBuffer(id2);
                    list.Add(buffer);
                }
                if (id3 > 0)
                {
                    FairyTotemBuffer buffer = new FairyTotemBuffer(id3);
                    list.Add(buffer);
                }
                if (id4 > 0)
                {
                    FairyTotemBuffer buffer = new FairyTotemBuffer(id4);
                    list.Add(buffer);
                }
            }
            
            totemBuffers.Add(i, list);
        }
    }
    /// <summary>
    /// Clears the buffers and the star list, then rebuilds both from the server's open stars, so
    /// calling it again does not double the counts.
    /// </summary>
    public void initStarList(List<PBSpriteTotem> openStarList,int rate)
    {
        initTotemBuffer();
        curPointRate = rate;
        starList.Clear();
        int starCount = CDataMgr.Totem.GetRecordCount();
        // Star ids run from 1 to the Totem row count and are passed to Init as table ids.
        for (int i = 1; i <= starCount; i++)
        {
            FairyTotemStar star = new FairyTotemStar();
            star.Init(i);
            int id = star.GetID();
            int type = star.GetType();
            // A star matched by several entries in openStarList adds its bits once for each entry.
            foreach (PBSpriteTotem open in openStarList)
            {
                if (id == open.totemId)
                {
                    star.m_Active = true;
                    // Table order decides: the last open star in the table becomes the current
                    // one. If nothing is open, the previous value stays.
                    curActiveStarID = id;
                    curActiveTotem = type;
                    UpdateTotemBuffer(type,star);
                }
            }
            starList.Add(star);
        }
        // Runs after the list is complete, so GetNextStar can see every star.
        UpdateCurTotem();
    }
    /// <summary>
    /// starID must be in starList; GetCurStar would return null otherwise.
    /// </summary>
    public void UpdateTotemBuffer(int starID)
    {
        // Written on the global manager, which is the instance that GetCurStar reads.
        Client.FairyTotemMgr.curActiveStarID = starID;
        FairyTotemStar curStar = GetCurStar();
        curStar.m_Active = true;
        UpdateTotemBuffer(curStar.GetType(), curStar);
    }
    //对图腾属性进行相应属性处理
    void UpdateTotemBuffer(int totemID, FairyTotemStar star)
    {
        // TryGetValue replaces this list with the stored one, so the totem id must be a key.
        List<FairyTotemBuffer> buffers=new List<FairyTotemBuffer>();
        totemBuffers.TryGetValue(totemID,out buffers);
        int id1 = star.GetBit_1();
        int value1 = star.GetBit_1_1();
        int id2 = star.GetBit_2();
        int value2 = star.GetBit_2_1();
        int id3 = star.GetBit_3();
        int value3 = star.GetBit_3_1();
        // Each of the star's three bits adds its value to the buff with the same id. Example: bit
        // 1 has id 7 and value 20, so buff 7 goes from 10 to 30.
        foreach (FairyTotemBuffer buffer in buffers)
        {
            if (id1 > 0 && buffer.m_bufferID == id1)
                buffer.AddCount(value1);
            if (id2 > 0 && buffer.m_bufferID == id2)
                buffer.AddCount(value2);
            if (id3 > 0 && buffer.m_bufferID == id3)
                buffer.AddCount(value3);
           
        }

    }
    /// <summary>
    /// 获取指定图腾的图腾属性信息
    /// 如果nextStar不为空，就要把这个星的属性额外的提示出来
    /// </summary>
    /// <returns></returns>
    public string GetTotemBufferInfo(int totemID, FairyTotemStar nextStar)
    {
        // Builds one line per buff of the totem: its name and current total in color tags.
        StringBuilder builder = new StringBuilder();
        List<FairyTotemBuffer> buffers = new List<FairyTotemBuffer>();
        totemBuffers.TryGetValue(totemID, out buffers);
        int id1 = 0;
        int value1 = 0;
        int id2 = 0;
        int value2 = 0;
        int id3 = 0;
        int value3 = 0;
        // With a next star, each of its bits that matches a buff adds a green "+value" after that
        // buff's total.
        if (nextStar != null)
        {
            id1 = nextStar.GetBit_1();
            value1 = nextStar.GetBit_1_1();
            id2 = nextStar.GetBit_2();
            value2 = nextStar.GetBit_2_1();
            id3 = nextStar.GetBit_3();
            value3 = nextStar.GetBit_3_1();
        }
        foreach (FairyTotemBuffer buffer in buffers)
        {
            string name = CDataMgr.MBuffers.GetData<string>(buffer.m_bufferID, WDB_MBuffer.Name);
            builder.AppendFormat("[e3bf8f]{0}[-] [ff6000]{1}[-]", name, buffer.m_count);
            if (id1 > 0 && buffer.m_bufferID == id1)
                builder.AppendFormat(" [6FFF20]+{0}[-]", value1);
            if (id2 > 0 && buffer.m_bufferID == id2)
                builder.AppendFormat(" [6FFF20]+{0}[-]", value2);
            if (id3 > 0 && buffer.m_bufferID == id3)
                builder.AppendFormat(" [6FFF20]+{0}[-]", value3);
            builder.Append("\n");
        }
        return builder.ToString();
    }
    /// <summary>
    /// 获取下一个starID
    /// </summary>
    /// <returns></returns>
    public FairyTotemStar GetNextStar()
    {
        // Finds the index after the star whose id is curActiveStarID. If no star matches,
        // nextIndex stays 0 and the first star is returned.
        int starCount = starList.Count;
        int nextIndex = 0;//index为0的星座为预留位置，无实际含义
        for (int i = 0;  i < starCount; i++)
        {
            FairyTotemStar star = starList[i];
            if (star.GetID() == curActiveStarID)
                nextIndex = i + 1;
        }
        // Null when the current star is the last one or the list is empty. Example: current at
        // index 2 of 5 returns index 3.
        if (nextIndex == starCount)
            return null;
        return starList[nextIndex];
    }
    public FairyTotemStar GetCurStar()
    {
        return GetStar(curActiveStarID);
    }
    /// <summary>
    /// 获取指定featrue
    /// </summary>
    /// <param name="starID"></param>
    /// <returns></returns>
    public FairyTotemStar GetStar(int starID)
    {
        // Linear search by id; returns null when nothing matches.
        int starCount = starList.Count;
        FairyTotemStar star=null;
        for (int i = 0; i < starCount; i++)
        {
            star = starList[i];
            if (star.GetID() == starID)
                return star;
        }
        return null;
    }
    /// <summary>
    /// True once curActiveTotem reaches the highest totem id.
    /// </summary>
    bool isEndTotem()
    {
        return curActiveTotem == maxTotem ;
    }
    bool isFinishAllTotem()
    {
        int totalCount = CDataMgr.Totem.GetRecordCount();
        // Compares against the id column of the last Totem row.
        int endID = CDataMgr.Totem.GetDataByNumber<int>(totalCount-1, WDB_TowerField.Id);
        return curActiveStarID == endID;
    }
    /// <summary>
    /// 判断当前图腾是否开启完成
    /// </summary>
    /// <returns></returns>
    public bool isFinishCurTotem()
    {
        // True when every star of the current totem is active, and also when that totem has no
        // stars.
        int count=starList.Count;
        FairyTotemStar star = null;
        bool isFinish=true;
        for (int i = 0; i < count; i++)
        {
            star = starList[i];
            if (star.GetType() == curActiveTotem )
            {
                if (!star.m_Active)
                {
                    isFinish = false;
                    break;
                }
            }
        }
        return isFinish;
    }
    /// <summary>
    /// 获取一个图腾下所有星座
    /// </summary>
    /// <returns></returns>
    public List<FairyTotemStar> GetStarByCurTotem()
    {
        List<FairyTotemStar> list = new List<FairyTotemStar>();
        int count = starList.Count;
        for (int i = 0; i < count; i++)
        {
            FairyTotemStar star = starList[i];
            if (star.GetType() == curActiveTotem)
                list.Add(star);
        }
        return list;
    }
    public void UpdateCurTotem()
    {
        // Unless already on the last totem, moves curActiveTotem to the totem of the star after
        // the current one.
        if (!isEndTotem())
        {
            FairyTotemStar nextStar = GetNextStar();
            if (nextStar != null)
            {
                int type = nextStar.GetType();
                if (type != curActiveTotem)
                    curActiveTotem = type;
            }
        }
    }
    /// <summary>
    /// Merges buffs across all totems by buff id. Example: buff 7 with 10 in totem 1 and 5 in totem
    /// 2 gives one entry of 15.
    /// </summary>
    public List<FairyTotemBuffer> GetAllBuffers()
    {
        List<FairyTotemBuffer> list = new List<FairyTotemBuffer>();
        foreach (KeyValuePair<int, List<FairyTotemBuffer>> map in totemBuffers)
        {
            foreach (FairyTotemBuffer origin in map.Value)
            {
                bool isexists = false;
                foreach (FairyTotemBuffer newBuffer in list)
                {
                    if (newBuffer.m_bufferID == origin.m_bufferID)
                    {
                        newBuffer.AddCount(origin.m_count);
                        isexists = true;
                        break;
                    }
                }
                // The first occurrence of an id is cloned, so the later AddCount calls leave the
                // stored buffers as they were.
                if (!isexists)
                {
                    list.Add(origin.Clone());
                }
            }
        }
        return list;
    }
}
/// <summary>
/// One Totem table row, read through DBProtoBase; each getter casts one column to int.
/// </summary>
public class FairyTotemStar : DBProtoBase
{
    /// <summary>
    /// Set when the server reports the star as open, or through UpdateTotemBuffer(int).
    /// </summary>
    public bool m_Active;//职位是否开启
    public int StarLevel;//当前星座所在的阶段        
    public FairyTotemStar()
    {
    }
    /// <summary>
    /// Loads the Totem row with this id; the getters below read from it.
    /// </summary>
    public bool Init(int id)
    {
        return InitDB(id, CDataMgr.Totem);
    }
    public int GetID()
    {
        return (int)GetData(FairyTotemField.ID);
    }
    public int GetType()
    {
        return (int)GetData(FairyTotemField.Type);
    }
    public int GetSize()
    {
        return (int)GetData(FairyTotemField.Size);
    }
    public int GetLocation()
    {
        return (int)GetData(FairyTotemField.Location);
    }
    /// <summary>
    /// 获取消耗的货币类型
    /// </summary>
    /// <returns></returns>
    public int GetDepleteType()
    {
        return (int)GetData(FairyTotemField.DepleteType);
    }
    /// <summary>
    /// 获取普通货币的消耗
    /// </summary>
    /// <returns></returns>
    public int GetDeplete()
    {
        return (int)GetData(FairyTotemField.Deplete0);
    }
    /// <summary>
    /// 获取水的消耗
    /// </summary>
    /// <returns></returns>
    public int GetBlueDeplete()
    {
        return (int)GetData(FairyTotemField.Deplete1);
    }
    /// <summary>
    /// 获取火的消耗
    /// </summary>
    /// <returns></returns>
    public int GetRedDeplete()
    {
        return (int)GetData(FairyTotemField.Deplete2);
    }
    /// <summary>
    /// 开启该属性的属性1，减少部分人数
    /// </summary>
    /// <returns></returns>
    public int GetBit_1 ()
    {       
        return (int)GetData(FairyTotemField.Bit_1);
    }
    /// <summary>
    /// 属性1的值
    /// </summary>
    /// <returns></returns>
    public int GetBit_1_1 ()
    {
        return (int)GetData(FairyTotemField.Bit_1_1);
        }
    /// <summary>
     /// 开启该属性的属性2，减少部分人数
     /// </summary>
     /// <returns></returns>
    public int GetBit_2 ()
    {
        return (int)GetData(FairyTotemField.Bit_2);
    }
    /// <summary>
     /// 属性2的值
     /// </summary>
     /// <returns></returns>
    public int GetBit_2_1 ()
     {
        return (int)GetData(FairyTotemField.Bit_2_1);
     }
    /// <summary>
     /// 开启该属性的属性3，减少部分人数
     /// </summary>
     /// <returns></returns>
    public int GetBit_3 ()
         {
        return (int)GetData(FairyTotemField.Bit_3);
    }
    /// <summary>
     /// 属性3的值
     /// </summary>
     /// <returns></returns>
    public int GetBit_3_1 ()
    {
        return (int)GetData(FairyTotemField.Bit_3_1);
    }
    /// <summary>
    /// 获取上一个星座的size，
    /// 如果没有上一个星座，返回-1
    /// </summary>
    /// <returns></returns>
    public int GetParentStarSize()
    {
        // Looks up the parent by its ParentNum id in the global manager's star list; ids that
        // match no star give -1.
        int parentSize = -1;
        FairyTotemStar parent = Client.FairyTotemMgr.GetStar(GetParentNo());
        if (parent != null)
            return parent.GetSize();
        return parentSize;
    }
    /// <summary>
    /// 获取上一个星座的图腾类型
    /// 如果没有上一个星座，返回-1
    /// </summary>
    /// <returns></returns>
    public int GetParentStarType()
    {
        int parentType = -1;
        FairyTotemStar parent = Client.FairyTotemMgr.GetStar(GetParentNo());
        if (parent != null)
            return parent.GetType();
        return parentType;
    }
     /// <summary>
     /// 坐标  X__Z
     /// 当目前为x_=y_ 我们把坐标修改为并存储一个z坐标，用来记录目前在第几个来源上存储。
     /// </summary>
     /// <returns></returns>
	public Vector3 GetCoord ()
    {
        // Only the x and y columns are read; z is always 0.
        int x = (int)GetData(FairyTotemField.XSitZ);
        int y = (int)GetData(FairyTotemField.YSitZ);
        return new Vector3(x, y, 0);
    }
    /// <summary>
     /// 上一个需要的ID  如果没有则为 999 
     /// </summary>
     /// <returns></returns>

    public int GetParentNo ()
    {
        return (int)GetData(FairyTotemField.ParentNum);
    }
    /// <summary>
    /// 得到成功率
    /// </summary>
    /// <returns></returns>
    public int GetScucessRate()
    {
        return (int)GetData(FairyTotemField.Enable);
    }

    /// <summary>
    /// 得到上一个星座的坐标 
    /// 如果没有上一个星座的话返回0，0
    /// </summary>
    /// <returns></returns>
    public Vector3 GetParentStarsCoord()
    {
        // The parent is looked up through the global manager; without a match the result is (0, 0,
        // 0).
        int x = 0;
        int y = 0;
        FairyTotemStar star = Client.FairyTotemMgr.GetStar(GetParentNo());
        if(star != null){
            return star.GetCoord();
        }
        return new Vector3(x,y,0);
    }

}
