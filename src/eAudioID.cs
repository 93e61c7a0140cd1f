/*
 * Audio clip identifiers, grouped as UI effects, NPC voice lines, and scene and menu music. The
 * byte base allows at most 256 values. No member has an explicit value, so each number is the
 * member's position, and inserting a member shifts every later number.
 */
using UnityEngine;

public enum eAudioID : byte
{
    /// <summary>
    /// None takes the value 0, the default for an unset eAudioID.
    /// </summary>
    None,
    //-------- ui音效 ---------
    ui_Button_Common,
    ui_Button_Login,
    ui_Button_Bag,
    ui_Button_Page,
    ui_Button_Skill,
    ui_Button_Risk,
    ui_Button_BattleStart,
    ui_Button_Shop,
    ui_Button_Close,
    ui_RoleLevelup,
    ui_Success,
    ui_Failure,
    ui_Button_CastMetal,
    ui_Button_GemInlay,
    ui_Button_GemRemove,
    ui_Button_PK,
    ui_Button_Equipment,
    ui_Button_WearSkills,

    //-------- 台词配音 --------
    voice_NPC_Blacksmith01,
    voice_NPC_Blacksmith02,
    voice_NPC_Blacksmith03,
    voice_NPC_GemShop01,
    voice_NPC_GemShop02,
    voice_NPC_GemShop03,
    voice_NPC_Master01,
    voice_NPC_Master02,
    voice_NPC_Master03,

    //--------- 游戏环境音效-------
    //--- title ---
    Music_GameStart_01,

    //--- Howard House ---
    Scene_Rain01,
    Scene_Raytheon01,
    Scene_Raytheon02,

    //--- Mian ---
    Scene_Mian01,

    //---RoleCreateMap---
    Music_Create_01,
    Music_Create_02,
    /// <summary>
    /// UI sounds listed from here on come after the music entries, so placing them here leaves
    /// every earlier member's number as it is.
    /// </summary>
    ui_RoleChange,
    ui_Button_Chat,
    ui_Button_MetalFire,
    ui_ReceiveMail,
    ui_FriendRequests,
    ui_set ,//设置按钮
    ui_GetTitle,
    ui_Button_Mail,
    ui_Tarot ,  // 通用的卡牌响应
    ui_Button_Cards, // 卡牌按钮
    ui_Talk_Display,//弹出对话框
    ui_Talk_Page,//对话翻页
    ui_Activities,    //  限时活动
    ui_Mercenary,     //  佣兵
    ui_Friends,       //  好友
    ui_Markt,         //  市场
    ui_Association,   //  公会
    ui_Sign,          //  签到
    ui_Mission,       //  任务
    ui_Bar,           //  酒吧
    ui_GetReward,     //  增加奖励
    ui_Victory,       //  胜利声音
}
