using System;
using System.Xml.Serialization;

/// <summary>
/// Stored as byte, like most enums here, so values must stay within 0-255.
/// </summary>
public enum eSkillAttactTargetType : byte
{
    TargetSingel = 0,
    TargetRectangle = 1,
    TargetCircle = 2,
    SelfSingel = 3,
    SelfCircle = 4,
}
public enum eSkillPassiveType : byte
{
    Passive = 0,
    Initiative = 1,
}

/// <summary>
/// Slot for a skill in the martial-arts layout. Max is the slot count and must follow the last real
/// slot.
/// </summary>
public enum eSkillPosType : byte
{
    FlatCut = 0,
    Initiative1 = 1,
    Initiative2 = 2,
    Initiative3 = 3,
    Passive1 = 4,
    Passive2 = 5,
    Passive3 = 6,
    Passive4 = 7,
    SuperSkill = 8,
    Max = 9,
}




/// <summary>
/// MAX counts the colours and is not a colour itself.
/// </summary>
public enum eTitleColorType : byte
{
    Gray = 0,																						//TitleColorType_Gray
    Green = 1,																						//TitleColorType_Green
    Black = 2,																						//TitleColorType_Black
    Gold = 3,																						//TitleColorType_Gold
    MAX = 4,																						//TitleColorType_MAX
}

/// <summary>
/// Member names must match the record's property names and the XML element names. The reader maps
/// numeric ids back through these names, and the order sets each id.
/// </summary>
public enum eTitleDataPropert : byte
{
    Index,
    Title_NameId,
    Title_InstrctId,
    Title_Type,
    Val_1Min,
    Val_1Max,
    Val_2Min,
    Val_2Max,
    Val_3Min,
    Val_3Max,
    Strengt,
    Dexterity,
    Intellect,
    Constitution,
    HP_MAX,
    PhysicalAttacks,
    MagicAttack,
    PhysicalDefense,
    MagicDefense,
    Evade,
    Critical,
    Restore,
    PhysicalImmunity,
    MagicImmunity,
    HitRate,
    CritDamage,
    Break,
    Resilience,
    BlockRate,
    BlockValue,
    FireDamage,
    IceDamage,
    LightningDamage,
    FireResistance,
    IceResistance,
    LightningResistance,
    CoolDown,
    AttackSpeed,
    MovingSpeed,
    AllResistance,
}

/// <summary>
/// Index and Vesion must stay in step with the property names of the version record.
/// </summary>
public enum eVesionDataProperty : byte																//需要修改这里才能为DataCenter添加版本信息
{
    Index,
    Vesion,
}


public enum eUITweenerUpdateStly : byte
{
    OnUpdate = 0,
    OnFixUpdate = 1,
}






/// <summary>
/// The order sets the numeric id the reader gives each column, so new columns go at the end.
/// </summary>
public enum eTaskEventDataProperty : byte
{
    Index,                                  //单位行数
    ParentId,                               //父ID
    ChildId,                                //自ID
    After,                                  //后续Parent
    ActiveCondition,                        //激活条件
    BeginAction,                            //开始行为
    SuccesedCondition,                      //完成条件
    FinishedAction,                         //成功后的行为


}

public enum eTaskEventOwner : byte
{
    E_NewGuide = 0,
    E_LogicGuide = 1,
    E_CG = 2,
}
/// <summary>
/// Ordinal positions are the section ids the reader looks up, and names must match the skill
/// record's properties. Inserting a member in the middle shifts the id of every later column.
/// </summary>
public enum eSkillDataPropert : byte
{
    Index,                                      //单位行数
    Name,                                       //技能名字
    NeedEntityProfession,                       //使用此技能的英雄职业
    NeedLevel,                                  //技能解锁需要等级
    Icon,                                    //技能图标
    Info,                                       //技能信息
    CanAttackSameGroupID,                       //能不能攻击同组
    FlatCut,									//平砍
    SuperSkill,									//必杀
    PassiveType,								//被动
    PosType,									//武学摆放位置
    AttackTargetType,							//攻击类型

    AttackTargetTypeVal1,						//类型参数
    AttackTargetTypeVal2,                       //类型参数
    AttackDistance,								//攻击距离
    CouldTime,									//技能CD时间
    SingingTime,								//蓄气时间

    SingingAni,                                 //蓄气动画
    SingingEff,                                 //蓄气特效
    SingingSound,                               //蓄气声音

    DisplacementTime,                           //位移时间

    RunAttackTime,								//攻击次数
    SkillAni1,									//技能动画
    SkillEff1,									//技能特效
    SkillSound1,								//技能声音

    SkillAni2,									//技能动画
    SkillEff2,									//技能特效
    SkillSound2,								//技能声音

    SkillAni3,									//技能动画
    SkillEff3,									//技能特效
    SkillSound3,								//技能声音

    SkillEffBindBone1,							//技能特效绑定骨骼
    SkillEffBindBone2,
    SkillEffBindBone3,

    SkillEffTerrain,							//技能场景特效

    SkillSphere,								//技能球
    SkillSphereEff,								//技能特效
    SkillSphereBronBone,						//特效绑定骨骼

    AttackTargetEff,							//技能命中特效
    AttackTargetSound,							//技能命中声音
    AttackDisplacement,						    //被命中者被击退距离

    FrontSelfBuffer,							//前置释放者自身Buffer
    FrontEnemyBuffer,							//前置被攻击目标Buffer

    SelfBuffer,									//释放者自身Buffer
    FriendBuffer,								//友军Buffer
    EnemyBuffer,								//敌军Buffer

    AniScal1,
    AniScal2,
    AniScal3,
    AniScal4,
    AniScal5,
    AniScal6,
    AniScal7,
    AniScal8,
    AniScal9,
    AniScal10,
    AniScal11,
    AniScal12,
    AniScal13,
    AniScal14,
    AniScal15,
    ModleHide1,
    ModleHide2,
    ModleHide3,
    ModleHide4,
    ModleHide5,
    ModleHide6,
    ModleHide7,
    ModleHide8,
    ModleHide9,
    ModleHide10,

    QuakeSkillBegin,
    QuakeSkillEnd,
    QuakeSkillIng,
    CameraRootAni,                              //任务CameraRoot
    SkyBox,
    ReplaceNormalAttack,
    ForceHurtAni,
}
/// <summary>
/// Success must stay first (0). Callers can then treat any other value as a failure reason.
/// </summary>
public enum eSkillUseResult : byte
{
    Success,
    Erro_UnKonw,
    Erro_SkillExits,
    Erro_States,									//状态导致无法使用
    Erro_BufferStates,								//Buffer状态导致无法使用
    Erro_CD,										//CD中
    Erro_ListTarget,								//目标列表错误
    Erro_Obstacle,									//障碍挡住无法使用
    Erro_Distance,								//距离太远
    Erro_Attack_GM,									//对使用者是GM
}
//$>***************************************************<$

public enum eTweenGroudID : byte
{
    None = 0,//通常对象
    Skill_RunAttackTime,
    Skill_SuperSkillScale,
    Skill_HideModle,
    Skill_AniPlayEnd,
    Skill_QuakeSkillIng,
    Projector_SelectPath,
    Drop_Item,
    Transfer_Point,
    PVP_Single_Wait_End,
    CreatePlayer_1,
    Skill_AttackDisplacement,
    Skill_Displacement,
    Dead_Back,
    Dead_Down,
}
//$>***************************************************<$
//没有负数的级别枚举        
public enum eSearchEquipByQuality : byte
{
    E_EQUIP_QUALITY_ALL      = 0,
    E_EQUIP_QUALITY_NORMAl    = 1,
    E_EQUIP_QUALITY_EXCELLENT = 2,
    E_EQUIP_QUALITY_RARE      = 3,
    E_EQUIP_QUALITY_LEGEND    = 4,
    E_EQUIP_QUALITY_EPIC      = 5,
    E_MAX                    = 6,

}

//$>***************************************************<$
//没有负数的级别枚举        //equip
public enum eSearchEquipByLevel : byte
{
    E_EQUIP_LEVEL_ALL  = 0,                 ///<         只用作显示全部
    E_EQUIP_LEVEL_20   = 1,                 ///<         武器等级 1 - 20
    E_EQUIP_LEVEL_30   = 2,                 ///<           21 - 30    
    E_EQUIP_LEVEL_40   = 3,                 ///<           31 - 40    
    E_EQUIP_LEVEL_50   = 4,                 ///<           41 - 50    
    E_EQUIP_LEVEL_60   = 5,                 ///<           51 - 60    
    E_EQUIP_LEVEL_70   = 6,                 ///<           61 - 70    
    E_EQUIP_LEVEL_80   = 7,                 ///<           71 - 80     
    E_EQUIP_LEVEL_90   = 8,                 ///<           81 - 90_
    E_MAX             = 9,
}

//$>***************************************************<$
//没有负数的级别枚举        
public enum eSearchEquipByRole : byte
{
    E_EQUIP_ROLE_ALL     = 0,                ///<          只用作显示全部
    E_EQUIP_ROLE_QS      = 1,                ///<         //啸王
    E_EQUIP_ROLE_FS      = 2,                ///<         //妖仙       
    E_EQUIP_ROLE_MS      = 3,                ///<         //彩凤
    E_EQUIP_ROLE_GS      = 4,                ///<         //天师
    E_MAX                = 5,
}
//$>***************************************************<$
//没有负数的级别枚举        
public enum eSearchEquipByPart : byte
{
    E_EQUIP_PART_ALL  = 0,              ///<          只用作显示全部
    E_EQUIP_PART_MAINHAND = 1,              ///<          1        
    E_EQUIP_PART_SUBHAND  = 2,              ///<          2                    
    E_EQUIP_PART_HEAD = 3,              ///<          3                    
    E_EQUIP_PART_BODY = 4,           ///<          4                    
    E_EQUIP_PART_BACK = 5,              ///<          5                    
    E_EQUIP_PART_NECK = 6,          ///<          6                    
    E_EQUIP_PART_RING = 7,               ///<          7                    
    E_EQUIP_PART_ARTIFACT = 8,              ///<          8                  
    E_MAX            = 9,              ///< 最大值  

}

//$>***************************************************<$
//没有负数的级别枚举        
public enum eSearchGemByType : byte
{
    E_GEM_TYPE_ALL		= 0,              ///<   只用作显示全部
    E_GEM_TYPE_WHITE    = 1,              ///<   白钻石
    E_GEM_TYPE_GREEN    = 2,              ///<   绿钻石     
    E_GEM_TYPE_PURPLE   = 3,              ///<   紫钻石   
    E_GEM_TYPE_RED      = 4,              ///<   红钻石    
    E_GEM_TYPE_GOLD     = 5,              ///<   金钻石    
    E_MAX               = 6,

}
//$>***************************************************<$
//没有负数的级别枚举        
public enum eSearchGemByLevel : byte
{
    E_GEM_LV_All       = 0,                 ///<    只用作显示全部
    E_GEM_LV_1         = 1,                 ///<    宝石等级1    
    E_GEM_LV_2         = 2,                 ///<    宝石等级2         
    E_GEM_LV_3         = 3,                 ///<    宝石等级3         
    E_GEM_LV_4         = 4,                 ///<    宝石等级4         
    E_GEM_LV_5         = 5,                 ///<    宝石等级5         
    E_GEM_LV_6         = 6,                 ///<    宝石等级6         
    E_GEM_LV_7         = 7,                 ///<    宝石等级7         
    E_GEM_LV_8         = 8,                 ///<    宝石等级8         
    E_GEM_LV_9         = 9,                 ///<    宝石等级9         
    E_MAX        = 10,

}

//$>***************************************************<$
//没有负数的级别枚举
public enum eSalePanelBagScrollType : byte
{
    E_NONE = 0,
    E_EQUIP = 1,
    E_GEM = 2,
    E_MAX = 3,
}


public enum eShopType : byte//商城
{
    E_None = 0,///<空
    E_GemShop = 1,      ///<宝器商城
    E_SameShop = 2,    ///<杂化商城
    E_TavernShop = 3,   ///<酒馆商城


}

//$>***************************************************<$
//没有负数的级别枚举 //酒馆商城枚举
public enum eShopChildPanelType : byte
{
    E_None      = 0,
    E_SameShop_Diamond   = 1,      ///<酒馆出售的东西：钻石
    E_SameShop_Friendly = 1<<1,    ///<酒馆出售的东西：友情点
    E_SameShop_Every = 1<<2,    ///<酒馆出售的东西：所有
    E_SameShop_Recharge = 1<<3,    ///<酒馆出售的东西：充值
    E_GemShop = 1 << 4,     ///<宝器商城
    E_TavernShop = 1 << 5,     ///<酒馆商城
    E_Max               = 33,

}

//$>***************************************************<$
//没有负数的级别枚举
public enum eSourceOpenPanelType : byte
{
    E_None = 0,
    E_Main = 1,
    E_Battle = 2,
    E_Max = 3,
}

//$>***************************************************<$
//没有负数的级别枚举
public enum eWeightInfo : byte
{
    E_Agree_Apply = 0,
    E_Vote_President = 1,
    E_Delete_Persion = 2,
    E_Set_Position = 3,
    E_Edit_Anno = 4,
    E_Upgrade_Skill = 5,
    E_Max = 6,
}



///////////////// 声音背景音游戏设置 枚举开始 ///////////////////////////

public enum eSettingMusicType : byte
{
    Music,
    Sound,
    Max,
}
/// <summary>
/// Ordinal order defines the language index; Max is the count and must stay last.
/// </summary>
public enum eSettingLanguageType : byte
{
    CHINA,
    TraditionalChinese,
    ENGISH,
    JP,
    KR,
    Max,
}
public enum eSettingPageType : byte
{
    Screen,
    Music,
    Language,
    Setting,
    Max,

}
/// <summary>
/// Self must stay after the fixed grades. Max is the count.
/// </summary>
public enum eSettingScreenGrade : byte
{
    Low,
    Midd,
    High,
    Self,
    Max,
}
public enum eSettingScreenType : byte
{
    Floodlight,
    Weather,
    Effect,
    Shadows,
    Max,
}
/// <summary>
/// E_SCENCE_T_NONE stays 0 as the unset scene.
/// </summary>
public enum eScenceType : byte
{
    E_SCENCE_T_NONE = 0,              ///<      占位
    E_SCENCE_T_LOGIN = 1,              ///<      登陆界面                                                            
    E_SCENCE_T_CREATEROLE = 2,              ///<      创建角色界面                                      
    E_SCENCE_T_SELECTEROLE = 3,              ///<      选择角色界面                                     
    E_SCENCE_T_GAME = 4,              ///<      游戏内主界面                                                        
    E_SCENCE_T_BATTEL = 5,              ///<      战场界面                                                            
    E_SCENCE_T_MAX = 6,              ///<      最大值                  

}

//$>***************************************************<$
//没有负数的级别枚举

public enum eRewardPartakeDataPropert : byte
{
    Dan,
    Desc,
}
//$>***************************************************<$
//没有负数的级别枚举

public enum eRewardWeekDataPropert : byte
{
    Dan,
    Desc,
}



namespace GameDef
{
    /// <summary>
    /// socket协议定义
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "FieldType")]
    public enum FieldType
    {
        /// <summary>
        /// Each ProtoEnum Value must match the protocol number shared with the server; renumbering
        /// breaks wire compatibility.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = "DB_INT", Value = 0)]
        DB_INT = 0,
        [ProtoBuf.ProtoEnum(Name = "DB_FLOAT", Value = 1)]
        DB_FLOAT = 1, // 这个只做给lua表格中使用,服务器不要使用它
        [ProtoBuf.ProtoEnum(Name = "DB_CGUID", Value = 2)]
        DB_CGUID = 2,
        [ProtoBuf.ProtoEnum(Name = "DB_INTARRAY", Value = 3)]
        DB_INTARRAY = 3,     // int 型 数据
        [ProtoBuf.ProtoEnum(Name = "DB_CHAR", Value = 4)]
        DB_CHAR = 4,     // char 型 数据 
        [ProtoBuf.ProtoEnum(Name = "DB_CHAR32", Value = 5)]
        DB_CHAR32 = 5,     // char 型 数据 
        [ProtoBuf.ProtoEnum(Name = "DB_CHAR64", Value = 6)]
        DB_CHAR64 = 6,     // char 型 数据 
        [ProtoBuf.ProtoEnum(Name = "DB_VARCHAR32", Value = 7)]
        DB_VARCHAR32 = 7,     // varchar型 数据
        [ProtoBuf.ProtoEnum(Name = "DB_VARCHAR64", Value = 8)]
        DB_VARCHAR64 = 8,     // varchar型 数据
        [ProtoBuf.ProtoEnum(Name = "DB_VARCHAR128", Value = 9)]
        DB_VARCHAR128 = 9,     // varchar型 数据        
        [ProtoBuf.ProtoEnum(Name = "DB_VARCHAR256", Value = 10)]
        DB_VARCHAR256 = 10,     // varchar型 数据        
        [ProtoBuf.ProtoEnum(Name = "DB_TINYTEXT", Value = 11)]
        DB_TINYTEXT = 11,     // tinytext型 数据        
        [ProtoBuf.ProtoEnum(Name = "DB_TEXT", Value = 12)]
        DB_TEXT = 12,     // text型 数据        
        [ProtoBuf.ProtoEnum(Name = "DB_MEDIUMTEXT", Value = 13)]
        DB_MEDIUMTEXT = 13,     // mediumtext型 数据        
        [ProtoBuf.ProtoEnum(Name = "DB_LONGTEXT", Value = 14)]
        DB_LONGTEXT = 14,     // longtext型 数据        
        [ProtoBuf.ProtoEnum(Name = "DB_TINYBLOB", Value = 15)]
        DB_TINYBLOB = 15,     // tinyblob型 数据
        [ProtoBuf.ProtoEnum(Name = "DB_BLOB", Value = 16)]
        DB_BLOB = 16,     // blob型 数据
        [ProtoBuf.ProtoEnum(Name = "DB_MEDIUMBLOB", Value = 17)]
        DB_MEDIUMBLOB = 17,     // mediumblob型 数据
        [ProtoBuf.ProtoEnum(Name = "DB_LONGBLOB", Value = 18)]
        DB_LONGBLOB = 18,     // longblob型 数据
        [ProtoBuf.ProtoEnum(Name = "DB_U16", Value = 19)]
        DB_U16 = 19,		// 16位 unsigned int 型 数据
        [ProtoBuf.ProtoEnum(Name = "DB_U8", Value = 20)]
        DB_U8 = 20,		// 8位 unsigned int 型 数据        
        [ProtoBuf.ProtoEnum(Name = "DB_DATETIME", Value = 21)]
        DB_DATETIME = 21,
        [ProtoBuf.ProtoEnum(Name = "DB_BIGINT", Value = 22)]
        DB_BIGINT = 22,
        [ProtoBuf.ProtoEnum(Name = "DB_VARCHAR512", Value = 23)]
        DB_VARCHAR512 = 23,     // varchar型 数据
    };
    /// <summary>
    /// No member is 0, so a protobuf default of 0 matches no named card type.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "TarotCardType")]
    public enum TarotCardType
    {
        [ProtoBuf.ProtoEnum(Name = "TCT_MONEY", Value = 1)]
        TCT_MONEY = 1,
        [ProtoBuf.ProtoEnum(Name = "TCT_DIAM", Value = 2)]
        TCT_DIAM = 2,
        [ProtoBuf.ProtoEnum(Name = "TCT_LOVE", Value = 3)]
        TCT_LOVE = 3,
        [ProtoBuf.ProtoEnum(Name = "TCT_VIT", Value = 4)]
        TCT_VIT = 4,
        [ProtoBuf.ProtoEnum(Name = "TCT_GEM", Value = 5)]
        TCT_GEM = 5,	// 宝石
        [ProtoBuf.ProtoEnum(Name = "TCT_EQUIP", Value = 6)]
        TCT_EQUIP = 6,	// 装备
        [ProtoBuf.ProtoEnum(Name = "TCT_ITEM", Value = 7)]
        TCT_ITEM = 7,	// 道具
        [ProtoBuf.ProtoEnum(Name = "TCT_TAROT", Value = 8)]
        TCT_TAROT = 8,	// 塔罗牌
        [ProtoBuf.ProtoEnum(Name = "TCT_NPC", Value = 9)]
        TCT_NPC = 9,	// NPC伙伴
    };
    /// <summary>
    /// 货币来源
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "MoneySrc")]
    public enum MoneySrc
    {
        [ProtoBuf.ProtoEnum(Name = "RobBeen", Value = 1)]
        RobBeen = 1,
        [ProtoBuf.ProtoEnum(Name = "RobWin", Value = 2)]
        RobWin = 2,
        [ProtoBuf.ProtoEnum(Name = "RobRefreshTarget", Value = 3)]
        RobRefreshTarget = 3,
        [ProtoBuf.ProtoEnum(Name = "Script", Value = 4)]
        Script = 4,
    };

    /// <summary>
    /// Starts at 1; 0 is not a valid state on the wire.
    /// </summary>
    [ProtoBuf.ProtoContract(Name = "WorldBossState")]
    public enum WorldBossState
    {
        [ProtoBuf.ProtoEnum(Name = "WBS_NotOpen", Value = 1)]
        WBS_NotOpen = 1,	//不在开启时间
        [ProtoBuf.ProtoEnum(Name = "WBS_Opening", Value = 2)]
        WBS_Opening = 2,	//开启中
        [ProtoBuf.ProtoEnum(Name = "WBS_BossDead", Value = 3)]
        WBS_BossDead = 3,	//已挂
    };

    [ProtoBuf.ProtoContract(Name = "eAPP")]
    public enum eAPP
    {
        [ProtoBuf.ProtoEnum(Name = "eAPP_GS", Value = 1)]
        eAPP_GS = 1,
        [ProtoBuf.ProtoEnum(Name = "eAPP_DBS", Value = 2)]
        eAPP_DBS = 2,
        [ProtoBuf.ProtoEnum(Name = "eAPP_Client", Value = 3)]
        eAPP_Client = 3,
        [ProtoBuf.ProtoEnum(Name = "eAPP_LS", Value = 4)]
        eAPP_LS = 4,
        [ProtoBuf.ProtoEnum(Name = "eAPP_LOGS", Value = 5)]
        eAPP_LOGS = 5,
        [ProtoBuf.ProtoEnum(Name = "eAPP_GSC", Value = 6)]
        eAPP_GSC = 6,
    };

    [ProtoBuf.ProtoContract(Name = "eAcivityTime")]
    public enum eAcivityTime
    {
        [ProtoBuf.ProtoEnum(Name = "eActTime_Crt", Value = 1)]
        eActTime_Crt = 1,	///<自定义时间
        [ProtoBuf.ProtoEnum(Name = "eActTime_Sys", Value = 2)]
        eActTime_Sys = 2,	///<系统时间
    };

    ///定时类型的种类
    [ProtoBuf.ProtoContract(Name = "eActCycle")]
    public enum eActCycle
    {
        [ProtoBuf.ProtoEnum(Name = "eActCycle_Once", Value = 0)]
        eActCycle_Once = 0,	///<不循环
        [ProtoBuf.ProtoEnum(Name = "eActCycle_Day", Value = 1)]
        eActCycle_Day = 1,	///<每天
        [ProtoBuf.ProtoEnum(Name = "eActCycle_Wek", Value = 2)]
        eActCycle_Wek = 2,	///<每周
        [ProtoBuf.ProtoEnum(Name = "eActCycle_Mon", Value = 3)]
        eActCycle_Mon = 3,	///<每月
        [ProtoBuf.ProtoEnum(Name = "eActCycle_Custom", Value = 4)]
        eActCycle_Custom = 4,	///<自定义
    };

    [ProtoBuf.ProtoContract(Name = "eActType")]
    public enum eActType
    {
        /// <summary>
        /// Members after the first have no explicit value but follow in order, so they match their
        /// ProtoEnum values 1-5; reordering would break that.
        /// </summary>
        [ProtoBuf.ProtoEnum(Name = "eActType_Login", Value = 0)]
        eActType_Login = 0,			//登录
        [ProtoBuf.ProtoEnum(Name = "eActType_CoinFirst", Value = 1)]
        eActType_CoinFirst,	//首充
        [ProtoBuf.ProtoEnum(Name = "eActType_CoinAmoun", Value = 2)]
        eActType_CoinAmoun,	//充值总额
        [ProtoBuf.ProtoEnum(Name = "eActType_Uplv", Value = 3)]
        eActType_Uplv,			//升级
        [ProtoBuf.ProtoEnum(Name = "eActType_DayQuert", Value = 4)]
        eActType_DayQuert,	//日常任务
        [ProtoBuf.ProtoEnum(Name = "eActType_Max", Value = 5)]
        eActType_Max,				//MAX
    };


}

namespace AnimationOrTween
{
    /// <summary>
    /// Direction enum.
    /// </summary>
    public enum Direction
    {
        /// <summary>
        /// Animate in reverse.
        /// </summary>
        Reverse = -1,
        
        /// <summary>
        /// Toggle the animation based on its current direction.
        /// </summary>
        Toggle  = 0,
        
        /// <summary>
        /// Animate forward.
        /// </summary>
        Forward = 1,
    }
    
    /// <summary>
    /// Whether the tweened object gets disabled after playing.
    /// </summary>
    public enum DisableCondition
    {
        /// <summary>
        /// Do not disable after playing.
        /// </summary>
        DoNotDisable = 0,
        
        /// <summary>
        /// Disable after reverse animation.
        /// </summary>
        DisableAfterReverse = -1,
        
        /// <summary>
        /// Disable after forward animation.
        /// </summary>
        DisableAfterForward = 1,
    }
    
    /// <summary>
    /// What to do if the tweened object is disabled.
    /// </summary>
    public enum EnableCondition
    {
        /// <summary>
        /// Do nothing.
        /// </summary>
        DoNothing,
        
        /// <summary>
        /// Enable the game object before animating.
        /// </summary>
        EnableThenPlay,
    }
    
    /// <summary>
    /// Animation event trigger.
    /// </summary>
    public enum Trigger
    {
        /// <summary>
        /// Play when the collider gets clicked on.
        /// </summary>
        OnClick,
        
        /// <summary>
        /// When the collider gets hovered over, play the tween forward.
        /// When the collider is no longer hovered on, play it in reverse.
        /// </summary>
        OnHover,
        
        /// <summary>
        /// When the collider gets pressed, play the tween forward.
        /// When the collider gets released, play it in reverse.
        /// </summary>
        OnPress,
        
        /// <summary>
        /// Play the tween forward when the mouse hovers over the collider.
        /// </summary>
        OnHoverTrue,
        
        /// <summary>
        /// Play the tween forward when the mouse hovers off the collider.
        /// </summary>
        OnHoverFalse,
        
        /// <summary>
        /// Play the tween forward when the object is being pressed, and reverse when it's released.
        /// </summary>
        OnPressTrue,
        
        /// <summary>
        /// Play the tween forward when the object is no longer being pressed, and reverse when it's gets pressed.
        /// </summary>
        OnPressFalse,
        
        /// <summary>
        /// Play the tween when the 'checked' state changes.
        /// </summary>
        OnActivate,
        
        /// <summary>
        /// Play the tween forward when the 'checked' state gets activated.
        /// </summary>
        OnActivateTrue,
        
        /// <summary>
        /// Play the tween forward when the 'checked' state gets deactivated.
        /// </summary>
        OnActivateFalse,
        
        /// <summary>
        /// Play the tween when the collider gets double-clicked.
        /// </summary>
        OnDoubleClick,
        
        /// <summary>
        /// Play the tween forward when the collider gets selected.
        /// Play it in reverse when the selection is lost.
        /// </summary>
        OnSelect,

        /// <summary>
        /// Play the tween forward when the collider gets selected.
        /// </summary>
        OnSelectTrue,

        /// <summary>
        /// Play the tween forward when the collider gets deselected.
        /// </summary>
        OnSelectFalse,
    }
}
