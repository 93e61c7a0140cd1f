using UnityEngine;
using System;
// 定义全局结构体 
public enum eAccountType : byte
{
    None = 0,
    Visitor = 1,
    FaceBook = 2,
    Googel = 3,
    UC = 4,
    TX_WeiXin = 5,
    TX_Friend = 6,
    /// <summary>
    /// MAX is one past TX_Friend. A new account kind takes 7 and MAX moves up.
    /// </summary>
    MAX = 7,
}

public enum eActivityType : byte
{
    E_Daily_Check = 0,    //    登陆签到
    E_First_Recharge,     //    首次充值
    E_Count_Recharge,     //    累计充值
    E_Level,              //    成长计划
    E_Hunter,             //    万夫不当
    E_CDKey,              //    激活码
    E_HighDaily_Check,    //    连续签到
    E_MAX,
}

public enum eActivityDisplayType :byte
{
    E_Display_Daily_Check = 0,      // 登陆签到活动
    E_Display_Activity,             // 常规活动
    E_Display_Task,                 // 任务系统
    E_MAX ,
}

public enum eBufferAddStyle : byte
{
    Number = 0,         // 数值
    Percent,            // 百分比
}

/// <summary> 属性类型 </summary>
public enum eAttachStly : byte
{
    /// <summary>
    /// Two members on one line still number as usual: Ordinary is 0 and SkillSuper is 1.
    /// </summary>
    Ordinary = 0,SkillSuper
}

/// <summary>
/// 攻击方 属性类型
/// </summary>
public enum eAttack_PropertyType : byte
{
    E_NONE = 0,
    E_NORMAL,           // 普通攻击
    E_CRITICAL,         // 暴击攻击
    E_NORMAL_BLOCK,     // 普通攻击被减免
    E_CRITICAL_BLOCK,   // 暴击攻击被减免
    E_MISS,             // 未命中
    E_REPLY,            // 回复
    E_ABSORB,           // 吸收
    E_MAX,
}

/// <summary>
/// 主界面  时间类型
/// </summary>
public enum eAcivityTime :int
{
    /// <summary>
    /// Int-backed, unlike the byte enums around it. E_ActTime_NONE is the default value.
    /// </summary>
    E_ActTime_NONE = 0,
    E_ActTime_Crt,          // 当前时间
    E_ActTime_Sys,          // 服务器时间
}

/// <summary>
/// 界面  具体活动子页的  CD 周期定义
/// </summary>
public enum eActCycle: int
{
    E_ActCycle_Once = 0,    // 无限次点击
    E_ActCycle_Day,         // 每天
    E_ActCycle_Wek,         // 每周一
    E_ActCycle_Mon,         // 每月一
    E_ActCycle_Custom,      // 自定义
}


/// <summary>
/// 活动表中奖励属性的  （签到属性）
/// </summary>
public enum eActivityRewardDataPropert : byte
{
    Index = 0,
    Gold_NUM,
    Diamond_NUM,
    love_NUM,
    /// <summary>
    /// Item ids and counts alternate after the currency columns, so item k has its id at 2k+2 and
    /// its count at 2k+3; for example Item3Id is 8 and Item3Id_Num is 9.
    /// </summary>
    Item1Id,
    Item1Id_Num,
    Item2Id,
    Item2Id_Num,
    Item3Id,
    Item3Id_Num,
    Item4Id,
    Item4Id_Num,
    Item5Id,
    Item5IdNum,
}
#region 角色信息
// 玩家背包菜单类型
public enum eBagPanelBagMenueType : byte
{
    E_NONE = 0,
    E_EQUIP,        // 装备
    E_DIAMOND,      // 宝石
    E_ITEM,         // 其他
    E_MAX,
}

// 玩家角色属性菜单类型
public enum eBagPanelPropertyMenueType : byte
{
    E_NONE = 0,
    E_PROPERTY,     // 属性
    E_TITLE,        // 称号
    E_MAX,
}

// 装备表属性
public enum eBodyPartDataPropert : byte
{
    Index_lv = 0,
    MainHand_PropertyAddition,
    SubHand_PropertyAddition,
    Head_PropertyAddition,
    Body_PropertyAddition,
    Necklace_PropertyAddition,
    Ring_PropertyAddition,
    Back_PropertyAddition,
    Artifact_PropertyAddition,
    /// <summary>
    /// Comes after the eight slot columns numbered 1–8, so GoldProbty is 9 and DiamondNeeds is 12.
    /// </summary>
    GoldProbty,
    GoldNeeds,
    DiamondProbty,
    DiamondNeeds,
}

#endregion

#region NGUI 3D特效动画相关
//H_3dWidget的类型
public enum e3DWidgetType : byte
{
    E_NONE = 0,
    E_NPC,
    E_Drop, // 掉落物
    E_Player, // 玩家
    E_Monster,// 怪物
    E_MapNPC, // 城镇NPC
    E_Position, // a screen point (x, y as screen fractions)
}
#endregion
public enum eAcHouseMenueType : byte
{
    E_NONE = 0,
    E_BUY_GEM,
    E_BUY_EQUIP,
    E_SALE_ITEM,
    E_MAX ,
}
