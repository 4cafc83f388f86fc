/*
 * Groups the game's enumerated codes as int constants inside plain classes. They cover hit-area
 * shapes, commands and actions, portals, monsters, PvP rooms and records, professions, skills,
 * scene goals, scene levels and types, and target sides. Because the values are ints rather than
 * enum members, they compare directly against int fields and table data without casts. Nothing
 * stops a value from one class being used where another class is expected. Most sets start at 1,
 * so 0 is not a member there; EPVPLevelLimit, EPlayerProfession, ESceneType and EPveOneType start
 * at 0 instead.
 */
using UnityEngine;


/// <summary>
/// 检测碰撞范围类型 1矩形 2圆形 3中心矩形
/// </summary>
public class EAreaType
{
    public const int E_RECTANGLE = 1;
    public const int E_ROUND = 2;
    public const int E_CENTER_RECTANGLE = 3;
};

/// <summary>
/// 命令的类型
/// </summary>
public class ECommandType
{
    /// <summary>
    /// These command codes match EPlayerAction for stand through attack (1 to 4) and for death (8),
    /// but differ elsewhere: under-attack is 7 here and 6 in EPlayerAction, so the two sets are not
    /// interchangeable.
    /// </summary>
    public const int E_STAND = 1;
    public const int E_WALK = 2;
    public const int E_RUN = 3;
    public const int E_ATTACK = 4;
    public const int E_SKILL_MOVE = 5;
    public const int E_SKILL_STOP = 6;
    public const int E_UNDER_ATTACK = 7;
    public const int E_DEATH = 8;
}

/// <summary>
///传送门类型
/// </summary>
public class ECrossType
{
    public const int E_NPC = 1;
    public const int E_BLOOD = 2;
    public const int E_BUILD = 3;
    public const int E_MONEY = 4;

    public const int E_CHUANSONG = 5;
    /// <summary>
    /// These aliases add no new values: Monster is 2 like E_BLOOD, Money is 4 and ChuanSong is 5. A
    /// switch therefore cannot list an alias and its original as separate case labels.
    /// </summary>
    public const int Monster = E_BLOOD, Money = E_MONEY, ChuanSong = E_CHUANSONG;
}

/// <summary>
/// 传送门出去的类型
/// </summary>
public class ECrossOutType
{
    public const int E_CROSS = 1;
    public const int E_MONSTER = 2;
    public const int E_SCENE = 3;
}

/// <summary>
/// 传送门进来的类型
/// </summary>
public class ECrossEnterType
{
    public const int E_LOCATION = 1;
    public const int E_MOVE = 2;

    public const int E_BEFORE = 3;
    public const int E_END = 4;
}

/// <summary>
/// 传送门的状态
/// </summary>
public class ECrossStatus
{
    public const int E_INIT = 1;
    public const int E_STAND = 2;
    public const int E_NEXT = 3;
    public const int E_CLEAR = 4;
}

/// <summary>
/// 坐在技能第一次出现时候,效果的类型
/// </summary>
public class EAttackEffectType
{
    public const int E_SHANBI = 1;
    public const int E_BAOJI = 2;
    public const int E_POJIA = 3;
}

/// <summary>
/// 刷怪物的初始化类型
/// </summary>
public class EMonsterInit
{
    public const int E_RIGHT_LEFT = 1;
    public const int E_JUMP_DOWN = 2;
    public const int E_JUMP_TOP = 3;
    public const int E_FIXATION = 4;

    public const int E_BEFORE = 5;

    public const int E_RIGHT = 6;
}

/// <summary>
/// 怪的类型
/// </summary>
public class EMonsterType
{
    public const int E_COMMON = 1;          // 小喽啰
    public const int E_REFINE = 2;          // 精英
    public const int E_BOSS = 3;            // 大BOSS
}


/// <summary>
/// 移动方式的类型
/// </summary>
public class EMoveModeType
{
    public const int E_AVERAGE_MOVE = 1;
    public const int E_INTERMISSION = 2;

    public const int E_FLASH = 3;
}

//PVP类型
public class EPVPType
{
    public const int E_1V1 = 1;
    public const int E_2V2 = 2;
}

public class EPVPLevelLimit
{
    /// <summary>
    /// 0 means no level limit; E_MaxLimit, at 13, is the largest code in this set.
    /// </summary>
    public const int E_NO_Limit = 0;
    public const int E_Level1 = 1;
    public const int E_Level2 = 2;
    public const int E_MaxLimit = 13;
}

public class EPVPMode
{
    public const int E_Melee = 1;		//乱斗
    public const int E_Arena = 2;		//竞技
}

public class EPVPRoomState
{
    public const int E_Waiting = 1;		// 等待
    public const int E_Full = 2;			// 人满
}
//胜败
public class EArenaRecord
{
    public const int E_Win = 1;
    public const int E_Lost = 2;
    public const int E_HitWin = 3;
    public const int E_HitLost = 4;
}
//数据类型
public class EPlayerType
{
    public const int E_ROLE = 1;				// 角色
    public const int E_MONSTER = 2;			// 怪物
    public const int E_BOSS = 3;				// BOSS
}

//------------------------------------------------------------------------------游戏主角信息
//主角的职业类型(剑客 侠客 术士 弓手)
public class EPlayerProfession
{
    /// <summary>
    /// Numbered from 0, with E_MAX equal to the number of professions (4), so these codes can index
    /// an array of length E_MAX or bound a loop from 0 to E_MAX - 1.
    /// </summary>
    public const int E_WARRIOR = 0;
    public const int E_ROBBER = 1;
    public const int E_RABBI = 2;
    public const int E_BOWMAN = 3;
    public const int E_MAX = 4;
};

public class ESkillType
{
    public const int E_INITIATIVE = 1;	//主动
    public const int E_PASSIVE = 2;	    //被动
}

//被打获飞出的数据结构
public class EUnderAttackType
{
    public const int E_BACK = 1;
    public const int E_FLY = 2;
};

//主角的性别分类
public class EPlayerSex
{
    public const int E_MALE = 1;
    public const int E_FEMALE = 2;
};

//------------------------------------------------------------------------------游戏动作信息
//角色动作的类型
public class EPlayerAction
{
    /// <summary>
    /// Action codes run from 1 to 11 without gaps; WingController compares an ActionControl's
    /// CurrStatus against E_STAND, E_WALK and E_RUN from this set.
    /// </summary>
    public const int E_STAND = 1;
    public const int E_WALK  = 2;
    public const int E_RUN	= 3;
    public const int E_ATTACK = 4;
    public const int E_SKILL = 5;
    public const int E_UNDER_ATTACK = 6;
    public const int E_ATTACK_FLY = 7;
    public const int E_DEATH = 8;
    public const int E_INIT = 9;  
    public const int E_WIN = 10; 
    public const int E_INTERMISSION = 11;
};

//技能的攻击分类
public class EAttackType
{
    public const int E_PHYSICS = 1;
    public const int E_MAGIC = 2;
    public const int E_STUNT = 3;
};

//------------------------------------------------------------------------------游戏地图信息
//地图结束类型
public class EGameOverType
{
    public const int E_NORMAL = 1;          // 没有任何条件
};

//地图完成类型
public class EPlayType
{
    public const int E_TIME = 1;			// 在某个时间内过关
    public const int E_MONSTER_COUNT = 2;	// 杀了某些怪物
    public const int E_SCENE_COUNT = 3;	    // 到达某个场景
    public const int E_SCENE_TIMELIVE = 4;	    // 活到某个时间
};

//场景对话的时机
public class ESceneDialogType
{
    public const int E_BEGIN_SCENE = 1;		// 刚进场景
    public const int E_END_SCENE = 2;		// 进入传送门
    public const int E_MONSTER_BEGIN = 3;
};

//地图的等级
public class ESceneLevel
{
    public const int E_COMMON = 1;			     // 普通级
    public const int E_HERO = 2;			         // 精英级
};

public class ESceneStatue
{
    /// <summary>
    /// E_NONE is -1 rather than 0, and the other codes are 1, 2 and 4, with 3 not used.
    /// </summary>
    public const int E_NONE = -1;		    // 表示未知状态
    public const int E_WAITING = 1;         // 等待状态
    public const int E_OVER_TIME = 2;       // 过期状态
    public const int E_DISCONNECT = 4;      // 连接断开状态

};

//地图的类型
public class ESceneType
{
    public const int E_PVE_ONE = 0;			// PVE单机
    public const int E_PVE_MORE = 1;        // PVE多机
    public const int E_PVP = 2;				// PVP竞技
    public const int E_PVPAsync = 3;        // PVP异步
    public const int E_PVSole = 4;          // 单挑
    /// <summary>
    /// Both alias lines map onto the five values above. E_PvE_PVP and CONVOY_PROTECT both equal
    /// E_PVPAsync (3), and E_PvE_ELITE and SOUL_SCENE equal E_PVSole (4), so a test against one
    /// name also matches the other names with the same number.
    /// </summary>
    public const int E_SINGLE = E_PVE_ONE, E_PvE_MORE = E_PVE_MORE, E_PvE_PVP = E_PVPAsync, E_PvE_ELITE = E_PVSole;
    public const int PVE = E_PVE_ONE, TEAM = E_PVE_MORE, ARENA = E_PVP, CONVOY_PROTECT = E_PVPAsync, SOUL_SCENE = E_PVSole;
    
};

public class EPveOneType
{
    public const int E_PVE_ONE_NORMAL = 0;  // 普通关卡
    public const int E_PVE_ONE_GODPOWER = 1;// 神力
    public const int E_PVE_ONE_WING = 2;    // 仙羽
    public const int E_PVE_ONE_GVE = 3;     // 工会
    /// <summary>
    /// GOD_WEAPON, WING and KING_GVE are second names for 1, 2 and 3 respectively.
    /// </summary>
    public const int GOD_WEAPON = E_PVE_ONE_GODPOWER, WING = E_PVE_ONE_WING, KING_GVE = E_PVE_ONE_GVE;
};

public class ETargetType
{
    public const int E_FRIEND = 1;				 // 友方
    public const int E_ENEMY = 2;				 // 敌方
    public const int E_Trap = 3;                  // 陷阱
};
