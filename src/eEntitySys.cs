/// <summary>
/// Each system gets its position as its index, from E_ES_MOVE at 0 upward; E_ES_MAX stays last so
/// it can size per-system arrays, and a system inserted mid-list shifts all later indices.
/// </summary>
public enum eEntitySys : byte
{
    //实体移动表演系统
    E_ES_MOVE,
    //实体动作状态系统
    E_ES_STATES,
    //技能表演系统
    E_ES_SKILL,
    //属性数据展示层
    E_ES_PROPERTYVIEW,
    //战斗飘字展示层
    E_ES_HURTBLOOD,
    //装备系统表演层
    E_ES_EQUIP,
    //背包系统表演层
    E_ES_BAG,
    //装备特效表现系统
    E_ES_EFFECT,
    //装备锻造系统
    E_ES_EQUIPCAST,
    //宝石相关系统
    E_ES_GEMMIX_MOSAIC,
    //章节选择系统
    E_SELECT_CHAPTER,
    //Buffer系统
    E_ES_BUFFER,
    //用户攻击系统
    E_ES_USER_ATTACK,
    //怪物AI系统
    E_ES_MONSTER_AI,
    //PlayerAI系统
    E_ES_PLAYER_AI,
    //体魄相关系统
    E_ES_BODY_STRENGTH,
    // 装备重铸系统
    E_ES_EQUI_RE_PCAST,
    // 聊天系统
    E_ES_CHAT,
    //好友系统
    E_ES_FRIEND,
    //佣兵系统
    E_ES_MERCENARY,
    //佣兵转生系统
    E_ES_MERCENARY_MIX,
    // 佣兵培养系统
    E_ES_MERCENARY_STRENGTH,
    // npcAi 系统
    E_ES_NPC_AI,
    // 称号系统
    E_ES_TITLE,
    // 仓库系统
    E_ES_DEPOT,
    E_ES_Mail,
    E_ES_AcHouse,
    E_ES_MAX
}
