/*
 * Base for table rows that carry up to three buffer slots, each a buffer id with three parameters.
 * ModelBufferParams is a plain parameter record filled from either of two buffer messages.
 */
using UnityEngine;

public class ModelBufferBase : ModelBase
{
    /// <summary>
    /// Slot fields are read and written through the Buffer_n and Param_n_m properties below, so
    /// ModelBase.LoadConfig matches table columns by those property names, not by these field
    /// names.
    /// </summary>
    public int m_iBuffer_1;		//BUFFER编号
    public int m_iParam_1_1;	//BUFFER参数1
    public int m_iParam_1_2;	//BUFFER参数2
    public int m_iParam_1_3;	//BUFFER参数3
	
    public int m_iBuffer_2;		//BUFFER编号
    public int m_iParam_2_1;	//BUFFER参数1
    public int m_iParam_2_2;	//BUFFER参数2
    public int m_iParam_2_3;	//BUFFER参数3
	
    public int m_iBuffer_3;		//BUFFER编号
    public int m_iParam_3_1;	//BUFFER参数1
    public int m_iParam_3_2;	//BUFFER参数2
    public int m_iParam_3_3;	//BUFFER参数3

    public ModelBufferBase()
    {
    }

    public int Buffer_1
    {
        get { return m_iBuffer_1; }
        set { m_iBuffer_1 = value; }
    }

    public int Param_1_1
    {
        get { return m_iParam_1_1; }
        set { m_iParam_1_1 = value; }
    }

    public int Param_1_2
    {
        get { return m_iParam_1_2; }
        set { m_iParam_1_2 = value; }
    }

    public int Param_1_3
    {
        get { return m_iParam_1_3; }
        set { m_iParam_1_3 = value; }
    }

    public int Buffer_2
    {
        get { return m_iBuffer_2; }
        set { m_iBuffer_2 = value; }
    }

    public int Param_2_1
    {
        get { return m_iParam_2_1; }
        set { m_iParam_2_1 = value; }
    }

    public int Param_2_2
    {
        get { return m_iParam_2_2; }
        set { m_iParam_2_2 = value; }
    }

    public int Param_2_3
    {
        get { return m_iParam_2_3; }
        set { m_iParam_2_3 = value; }
    }

    public int Buffer_3
    {
        get { return m_iBuffer_3; }
        set { m_iBuffer_3 = value; }
    }

    public int Param_3_1
    {
        get { return m_iParam_3_1; }
        set { m_iParam_3_1 = value; }
    }

    public int Param_3_2
    {
        get { return m_iParam_3_2; }
        set { m_iParam_3_2 = value; }
    }

    public int Param_3_3
    {
        get { return m_iParam_3_3; }
        set { m_iParam_3_3 = value; }
    }
}
/// <summary>
/// Buffer description copied from a message; it does not derive from the model bases and is not
/// filled by reflection.
/// </summary>
public class ModelBufferParams
{
	public int EffectId;
	public int Param1;
	public int Param2;
	public int Param3;
	public int Level;
	public int Time;
	
	/// <summary>
	/// Defaults to true, and neither parse method changes it.
	/// </summary>
	public bool IsCheck = true;//是否做属性效果检查
	
	public ModelBufferParams()
	{}
		
	/// <summary>
	/// A null message leaves every field unchanged; otherwise the six values are copied one to one,
	/// with Effect_Id landing in EffectId.
	/// </summary>
	public void ParsePbBuffer(net_protocol.PBBuffer pbBuffer)
	{
		if(pbBuffer != null)
        {	
			this.EffectId = pbBuffer.Effect_Id;
			this.Param1 = pbBuffer.Param1;
			this.Param2 = pbBuffer.Param2;
			this.Param3 = pbBuffer.Param3;
			this.Level = pbBuffer.Level;
			this.Time = pbBuffer.Time;
		}
	}
	
	/// <summary>
	/// Copies the same six values as ParsePbBuffer, from a UsBuffer argument.
	/// </summary>
	public void ParseBuffer(UsBuffer buffer)
	{
		this.EffectId = buffer.Effect_Id;
		this.Param1 = buffer.Param1;
		this.Param2 = buffer.Param2;
		this.Param3 = buffer.Param3;
		this.Level = buffer.Level;
		this.Time = buffer.Time;
	}
}
