/// <summary>
/// Event ids go by position, so E_EVENT_SENCE_TOUCH is 0, and they must stay under 256 because the
/// base type is byte. Inserting an event shifts the ids of every event after it, so a listener
/// keyed by a stored number would then see a different event. E_EVENT_MAX stays last and counts the
/// events.
/// </summary>
public enum eEventDef : byte
{
    E_EVENT_SENCE_TOUCH,
    //场景加载结束
    E_EVENT_SENCE_CHANGED,
    //实体移动
    E_EVENT_ENTITY_MOVE,
    //实体状态改变
    E_EVENT_ENTITY_STATES_CHANGE,
    //实体列表删除事件
    E_EVENT_ENTITY_DESTROY_LIST,
    //实体被点击
    E_EVENT_ENTITY_TOUCH,
    E_EVENT_ENTITY_AUTO_PICKUP,
    //实体攻击
    E_EVENT_ENTITY_ATTACK,
    /// <summary>
    /// The two PLAYSKILL events sit together, one for the end of a skill and one for its stop.
    /// </summary>
    E_EVENT_ENTITY_PLAYSKILL_END,
    E_EVENT_ENTITY_PLAYSKILL_STOP,
    E_EVENT_ENTITY_TAUNT_BEGIN,
    E_EVENT_ENTITY_TAUNT_END,
    //玩家属性改变
    E_EVENT_PLAYER_DYNPROPERT_CHANGE,
    E_EVENT_PLAYER_DYNPROPERT_CHANGE_ALL,
    //玩家属性运算完成
    E_EVENT_PLAYER_DYNPROPERT_CALCULATE_END,
    //玩家物品创建
    E_EVENT_PLAYER_ITEM_CREATE,
    //玩家物品销毁
    E_EVENT_PLAYER_ITEM_DESTORY,
    //玩家物品属性改变
    E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE,
    //玩家物品列表改变
    E_EVENT_PLAYER_ITEM_CON_CHANGE,
    //玩家技能改变
    E_EVENT_PLAYER_SKILL_CHANGE,
    //玩家职业改变
    E_EVENT_PLAYER_OCCU_CHANGE,
    //添加佣兵
    E_EVENT_ADD_MERCENARY,
    //删除佣兵
    E_EVENT_DEL_MERCENARY,
    // 玩家转生 ，更换了身体模型
    E_EVENT_MAINPLAYER_REBIRTH,
    /// <summary>
    /// The three monster relive and appear events keep their places in the sequence.
    /// </summary>
    E_EVENT_MONSTER_RELIVE_BEGIN,
    E_EVENT_MONSTER_RELIVE,
    E_EVENT_MONSTER_APPEAR,
    //点击了关卡中BOSS的图片
    E_EVENT_MONSTER_BOSS_CLICK,
    //BOSS销毁
    E_EVENT_MONSTER_BOSS_DESTROY,
    //关闭界面事件
    E_EVENT_GUI_DESTORY_PANEL,
    //激活界面事件
    E_EVENT_GUI_ACTIVE_PANEL,
    //单击控件
    E_EVENT_GUI_CLICK_WIDGET,
    //滚动条物品创建
    E_EVENT_GUI_SCORLLVIEW_ITEM_CREATE,
    //玩家主角死亡
    E_EVENT_MAIN_PLAYER_DEAD,
    //自动传送界面
    E_EVENT_AUTO_ENTERY_TRANSFER,
    //pvp 开始战斗
    E_EVENT_PVP_SINGLE_FIGHTING,
    //主角开始攻击怪物
    E_EVENT_MAIN_ENTITY_BEGIN_ATTACK,
    //销毁地图所有实体
    E_EVENT_BEGIN_DESTROY_ALL_ENTITY,

    //刷新好友界面
    E_EVENT_REFRESH_FRIEND_INFO,
    // 粘连到绑定点
    E_EVENT_ADHERE_REL_POS,

    // 跟随物体
    E_EVENT_FOLLOW_GUID_LIST,

    //　领取参数
    E_EVENT_ACT_GET_REWARD,
    //　记录参数
    E_EVENT_ACT_ADD_RECROD,

    /// <summary>
    /// This member name holds the spelling EVNET, and references must use that spelling.
    /// </summary>
    E_EVNET_ATTACK_SKILLID,
    //好友在线服镝
    E_EVENT_FRIEND_ONLINE,
	//订购信息
    E_EVENT_ORDER_INFOR,
    /// <summary>
    /// It stays last so that it equals the number of events.
    /// </summary>
    E_EVENT_MAX
}
