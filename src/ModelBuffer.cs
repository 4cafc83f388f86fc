/*
 * Runtime state of one applied buffer. Table columns land in its public fields through
 * ModelBaseEx.LoadConfig, and its end is measured from BeginTime against Time plus any AddTime
 * extension.
 */
using UnityEngine;
using net_protocol;

public class ModelBuffer : ModelBaseEx
{
    public int Level;		//技能等级
    public int Affect;      //状态类型
    public int Use_Area;	//状态区域
    public float Time;           //持续时间
    public float BeginTime;
    
    //技能使用
    public int Use_Number;		//使用次数
    public int Reduce;      //扣减hp
    public int Interval;	//作用间隔

    public int Param_1;     //附加参数1
    public int Param_2;     //附加参数2
    public int Param_3;     //附加参数3
    public int Param_4;     //附加参数4

    public float AddTime = 0;
	
	public bool IsCheck = true;//是否做属性效果检查

    public ModelBuffer()
    {
        
    }

    /// <summary>
    /// Copies the table values and BeginTime, but not AddTime or IsCheck, which keep the target's
    /// own values.
    /// </summary>
    public void Copy(ModelBuffer buffer)
    {
        Id = buffer.Id;
        Level = buffer.Level;
        Name = buffer.Name;
        Affect = buffer.Affect;
        Use_Area = buffer.Use_Area;
        Time = buffer.Time;
        BeginTime = buffer.BeginTime;
        Use_Number = buffer.Use_Number;
        Reduce = buffer.Reduce;
        Interval = buffer.Interval;
        Param_1 = buffer.Param_1;
        Param_2 = buffer.Param_2;
        Param_3 = buffer.Param_3;
        Param_4 = buffer.Param_4;
    }

    public void Reset()
    {
        AddTime = 0;
    }

    public float TotalTime()
    {
        return Time + AddTime;
    }

    public bool IsBufferEnd
    {
        get
        {
            // Written with the full namespace because the Time field hides UnityEngine.Time here.
            // With BeginTime 10, Time 5 and AddTime 2, the buffer ends once the clock passes 17.
            return (UnityEngine.Time.time - BeginTime) > TotalTime();
        }
    }
}
