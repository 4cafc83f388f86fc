/*
 * Fills game data objects by reflection, either from a row of a config table or from a JSON
 * object. ModelBase writes public properties, so its subclasses wrap their fields in properties,
 * while ModelBaseEx writes public fields directly. ModelMonsterObj ties a spawned monster's scene
 * object to its AI controller.
 */
using System;
using UnityEngine;
/// <summary>
/// Model层次结构
/// </summary>


public class ModelBase
{
    /// <summary>
    /// Backing fields for Id and Name; subclasses such as ModelCross also expose m_iId through a
    /// property of their own.
    /// </summary>
    protected int m_iId;         //编号
    protected String m_sName;    //名字

    public ModelBase()
    {
    }

    public int Id 
    {
        get{return m_iId;}
        set{m_iId = value;}
    }

    public String Name
    {
        get { return m_sName; }
        set { m_sName = value; }
    }

    //远程读表
    public void LoadConfig(WDBData data, WDBSheetLine line)
    {
        if (data != null && line != null)
        {
            // Lists the public properties of the runtime type, so a subclass's properties are
            // found too. A property is filled only when the sheet reports a column with exactly
            // its name, and iIndex is that column.
            System.Reflection.PropertyInfo[] PropertyList = this.GetType().GetProperties();
            int iIndex = 0;
            foreach(System.Reflection.PropertyInfo property in PropertyList)
            {
                string strName = property.Name;
                if(data.GetFieldByName(strName, out iIndex))
                {
                    object itemValue = line.GetData(iIndex);
                    // Only float, double, int, long and string properties are converted; a
                    // matching column for any other type is skipped and the property keeps its
                    // value.
                    if (property.PropertyType == typeof(float))
                    {
                        property.SetValue(this, Convert.ToSingle(itemValue),null);
                    }
                    else if (property.PropertyType == typeof(double))
                    {
                        property.SetValue(this, Convert.ToDouble(itemValue),null);
                    }
                    else if (property.PropertyType == typeof(int))
                    {
                        property.SetValue(this, Convert.ToInt32(itemValue),null);
                    }
                    else if (property.PropertyType == typeof(long))
                    {
                        property.SetValue(this, Convert.ToInt64(itemValue),null);
                    }
                    else if (property.PropertyType == typeof(string))
                    {
                        property.SetValue(this, Convert.ToString(itemValue),null);
                    }
                    
                }
            }
        }
    }

    //网络获取
    public void ParseJSON(JSONObject jObj)
    {
        if (jObj != null)
        {
            // Every supported property is first reset to zero ("0" for strings) and then
            // overwritten only when the JSON has a key of the same name. A missing key therefore
            // yields 0 or "0" rather than leaving the old value, and a present string key takes
            // the value's ToString text.
            System.Reflection.PropertyInfo[] PropertyList = this.GetType().GetProperties();
            foreach (System.Reflection.PropertyInfo property in PropertyList)
            {
                string strName = property.Name;
                // Unlike LoadConfig, long properties are not handled here and keep their value.
                if (property.PropertyType == typeof(float))
                {
                    property.SetValue(this,Convert.ToSingle("0"),null);
                    if(jObj.ContainsKey(strName))
                        property.SetValue(this, Convert.ToSingle(jObj[strName]),null);  
                }
                else if (property.PropertyType == typeof(double))
                {
                    property.SetValue(this, Convert.ToDouble("0"),null);
                    if (jObj.ContainsKey(strName))
                        property.SetValue(this, Convert.ToDouble(jObj[strName]),null);  
                }
                else if (property.PropertyType == typeof(int))
                {
                    property.SetValue(this, Convert.ToInt32("0"),null);
                    if (jObj.ContainsKey(strName))
                        property.SetValue(this, Convert.ToInt32(jObj[strName]),null);  
                }
                else if (property.PropertyType == typeof(string))
                {
                    property.SetValue(this, Convert.ToString("0"),null);
                    if (jObj.ContainsKey(strName))
                        property.SetValue(this, jObj[strName].ToString(),null);  
                }
                
            }
        }
    }
}
/// <summary>
/// Field-based counterpart of ModelBase. Id and Name are public fields, and LoadConfig walks the
/// public fields of the runtime type, so subclasses can declare columns as plain fields.
/// </summary>
public class ModelBaseEx
{
    public int Id;         //编号
    public String Name;    //名字
    public ModelBaseEx()
    {
    }

    

    //远程读表
    public void LoadConfig(WDBData data, WDBSheetLine line)
    {
        if (data != null && line != null)
        {
            // Uses the same name matching and type rules as ModelBase.LoadConfig; fields of other
            // types are skipped.
            System.Reflection.FieldInfo[] list = this.GetType().GetFields();
            int iIndex = 0;
            foreach (System.Reflection.FieldInfo field in list)
            {
                string strName = field.Name;
                if (data.GetFieldByName(strName, out iIndex))
                {
                    object itemValue = line.GetData(iIndex);
                    if (field.FieldType == typeof(float))
                    {
                        field.SetValue(this, Convert.ToSingle(itemValue));
                    }
                    else if (field.FieldType == typeof(double))
                    {
                        field.SetValue(this, Convert.ToDouble(itemValue));
                    }
                    else if (field.FieldType == typeof(int))
                    {
                        field.SetValue(this, Convert.ToInt32(itemValue));
                    }
                    else if (field.FieldType == typeof(long))
                    {
                        field.SetValue(this, Convert.ToInt64(itemValue));
                    }
                    else if (field.FieldType == typeof(string))
                    {
                        field.SetValue(this, Convert.ToString(itemValue));
                    }

                }
            }
        }
    }
}
/// <summary>
/// Table row for monster behaviour, filled through the properties below. ProcessedEventCount has no
/// property, so it is never set from the table and starts at 0.
/// </summary>
public class ModelMonsterAI : ModelBase 
{
    public int m_iType;		        //类型
    public string m_sLabel;	        //说明
    public float m_fRoundRadius;	//绕圈圈半径
    public int m_iAttackCount;		//攻击次数
    public int m_iProbability;		//概率
    public int m_iEvent_Probability;//事件概率
    public float m_fMinTime;		    //冷却时间
    public float m_fMaxTime;
    public int m_iEvent;			//事件
    public int m_iEvent_Count;		//事件触发次数
    /// <summary>
    /// Runtime counter kept alongside the table values; nothing in this class changes it.
    /// </summary>
    public int ProcessedEventCount = 0;     //已经触发的次数
    public int m_iMove;
    public ModelMonsterAI() 
    {
    }

    public int Type
    {
        get { return m_iType; }
        set { m_iType = value; }
    }

    public string Label
    {
        get { return m_sLabel; }
        set { m_sLabel = value; }
    }

    public float RoundRadius
    {
        get { return m_fRoundRadius; }
        set { m_fRoundRadius = value; }
    }

    public int AttackCount
    {
        get { return m_iAttackCount; }
        set { m_iAttackCount = value; }
    }

    public int Probability
    {
        get { return m_iProbability; }
        set { m_iProbability = value; }
    }

    public int Event_Probability
    {
        get { return m_iEvent_Probability; }
        set { m_iEvent_Probability = value; }
    }

    public float MinTime
    {
        get { return m_fMinTime; }
        set { m_fMinTime = value; }
    }

    public float MaxTime
    {
        get { return m_fMaxTime; }
        set { m_fMaxTime = value; }
    }

    public int Event
    {
        get { return m_iEvent; }
        set { m_iEvent = value; }
    }

    public int Event_Count
    {
        get { return m_iEvent_Count; }
        set { m_iEvent_Count = value; }
    }

    public int Move
    {
        get { return m_iMove; }
        set { m_iMove = value; }
    }
}
/// <summary>
/// Runtime pairing of one spawned monster's scene object with its AI controller; id, MonsterId and
/// UnderTime are plain public values.
/// </summary>
public class ModelMonsterObj
{
    public long  id;
    public int MonsterId;
    public GameObject GameObject;
    public MonsterAIControl AIControl;
    public long UnderTime = 0;

    public ModelMonsterObj()
    {
    }

    public bool Visible
    {
        get
        {
            return AIControl.Visible;
        }
        // Setting Visible updates the AI controller and activates or deactivates the GameObject
        // together, while reading it only consults the controller. Both references must be
        // assigned first.
        set
        {
            AIControl.Visible = value;
            GameObject.active = value;
        }
    }
}
