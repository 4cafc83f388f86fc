/*
 * Holds plain records for movement commands and points, plus table rows for cross behaviour,
 * visual effects, elements and events. ModelCross, ModelEffect and ModelEvent load through
 * ModelBase properties, while ModelElement loads through ModelBaseEx fields.
 */
using UnityEngine;

/// <summary>
/// Plain command record with no behaviour; stop_point stays null until a caller assigns a Point.
/// </summary>
public class ModelCommand
{
    public int type;
    public float speed;
    public string action;
    public Vector3 direction;
    public Point stop_point;

    public int attack_type;
    public bool is_move;
    public int move_type;
}

/// <summary>
/// Being a class, a Point assigned to several commands is shared among them.
/// </summary>
public class Point
{
    public float x;
    public float y;
}

public class ModelCross : ModelBase
{
    public int m_iCrossType;			//十字交界AI类型
    public int m_iModel;			//行走模式
    /// <summary>
    /// Despite the m_i prefix, Before and After are strings, so their columns go through
    /// Convert.ToString.
    /// </summary>
    public string m_iBefore;				//交界前动作
    public string m_iAfter;				//交界后动作
    public int m_iHow;		//处理方式
    public int m_iEffect;	//交界后特效
    /// <summary>
    /// The three OutType, Out and Probability triples are loaded independently; nothing here sums
    /// or checks the probabilities.
    /// </summary>
    public int m_iOutType_1;	 //输出方式
    public int m_iOut_1;		 //输出类容
    public int m_iProbability_1; //概率
    public int m_iOutType_2;	 //输出方式
    public int m_iOut_2;		 //输出类容
    public int m_iProbability_2; //概率
    public int m_iOutType_3;	 //输出方式
    public int m_iOut_3;		 //输出类容
    public int m_iProbability_3; //概率

    public int m_iMove;

    public ModelCross()
    {
    }

    /// <summary>
    /// Exposes the inherited m_iId a second time, so a column named either ID or Id fills the same
    /// field. If both columns are present, whichever property reflection visits last wins.
    /// </summary>
    public int ID
    {
        get { return m_iId; }
        set { m_iId = value; }
    }

    public int CrossType
    {
        get { return m_iCrossType; }
        set { m_iCrossType = value; }
    }

    public int Model
    {
        get { return m_iModel; }
        set { m_iModel = value; }
    }

    public string Before
    {
        get { return m_iBefore; }
        set { m_iBefore = value; }
    }

    public string After
    {
        get { return m_iAfter; }
        set { m_iAfter = value; }
    }

    public int How
    {
        get { return m_iHow; }
        set { m_iHow = value; }
    }

    public int Effect
    {
        get { return m_iEffect; }
        set { m_iEffect = value; }
    }

    public int OutType_1
    {
        get { return m_iOutType_1; }
        set { m_iOutType_1 = value; }
    }

    public int Out_1
    {
        get { return m_iOut_1; }
        set { m_iOut_1 = value; }
    }

    public int Probability_1
    {
        get { return m_iProbability_1; }
        set { m_iProbability_1 = value; }
    }

    public int OutType_2
    {
        get { return m_iOutType_2; }
        set { m_iOutType_2 = value; }
    }

    public int Out_2
    {
        get { return m_iOut_2; }
        set { m_iOut_2 = value; }
    }

    public int Probability_2
    {
        get { return m_iProbability_2; }
        set { m_iProbability_2 = value; }
    }

    public int OutType_3
    {
        get { return m_iOutType_3; }
        set { m_iOutType_3 = value; }
    }

    public int Out_3
    {
        get { return m_iOut_3; }
        set { m_iOut_3 = value; }
    }

    public int Probability_3
    {
        get { return m_iProbability_3; }
        set { m_iProbability_3 = value; }
    }

    public int Move
    {
        get { return m_iMove; }
        set { m_iMove = value; }
    }
}

/// <summary>
/// Visual effect row. Its Time, RenderMode, Colligation and offset properties, plus the inherited
/// Id and Name, are the columns LoadConfig looks for.
/// </summary>
public class ModelEffect : ModelBase
{
    public string m_sColligation;		//图集名字
    public float m_fTime;				//存在时间
    public int m_iRenderMode;				//图片方式
    public float m_fX_Dis;				//坐标偏移x
    public float m_fY_Dis;				//坐标偏移y

    public ModelEffect()
    {
    }

    public float Time
    {
        get { return m_fTime; }
        set { m_fTime = value; }
    }

    public int RenderMode
    {
        get { return m_iRenderMode; }
        set { m_iRenderMode = value; }
    }

    public string Colligation
    {
        get { return m_sColligation; }
        set { m_sColligation = value; }
    }

    public float X_Dis
    {
        get { return m_fX_Dis; }
        set { m_fX_Dis = value; }
    }

    public float Y_Dis
    {
        get { return m_fY_Dis; }
        set { m_fY_Dis = value; }
    }
}

/// <summary>
/// Loaded field by field through ModelBaseEx, so the column names are these field names; Param_3 is
/// an int while Param_1 and Param_2 are floats.
/// </summary>
public class ModelElement : ModelBaseEx 
{
	public int EffectID;
	public int BufferID;
	public float Time;
	public float Minspeed;
	public float Param_1;
	public float Param_2;
	public int Param_3;
    public ModelElement()
    {
    }
}

/// <summary>
/// Six int event columns, each wrapped in a property so that ModelBase.LoadConfig and ParseJSON can
/// reach it.
/// </summary>
public class ModelEvent:ModelBase
{
	public int m_iUnder_Attack;		//collider受到攻击
	public int m_iLife;				//消失前存活数量
	public int m_iView;				//范围判定
	public int m_iFell_Down;		//被击落
	public int m_iAttack_Count;		//自身新增攻击数量
	public int m_iFriend_Death;		//自身阵营怪物死亡
			
	public ModelEvent()
	{
	}
	
	public int Under_Attack {
		get { return m_iUnder_Attack; }
		set { m_iUnder_Attack = value; }
	}
	
	public int Life {
		get { return m_iLife; }
		set { m_iLife = value; }
	}
	
	public int View {
		get { return m_iView; }
		set { m_iView = value; }
	}
	
	public int Fell_Down {
		get { return m_iFell_Down; }
		set { m_iFell_Down = value; }
	 }
	
	public int Attack_Count {
		get { return m_iAttack_Count; }
		set { m_iAttack_Count = value; }
	}
	
	public int Friend_Death {
		get { return m_iFriend_Death; }
		set { m_iFriend_Death = value; }
	}
}
