/// <summary>
/// Numbers player properties as bytes in declaration order, from GUID at 0 to MAX at 91. Combat, at
/// 55, begins the stat block under the property list comment, and four more entries follow Blade at
/// 86. Every entry takes its number from its position, so any insertion renumbers all later entries
/// and MAX.
/// </summary>
public enum ePlayerDynPropert : byte
{
    GUID,
    HP,
    NAME,
    SEX , 
    Profession,
    ProfessionList,
    ProfessionSkill,
    GuildSkillList,
    Level,
    Exp,
    ExpMax,    
    Gold,
    Diamond,
    Love,
    Title,
    TitleList,
    Mobility,
    PosLevel,
    LoginTime,
    IsMagic,
    NewGuideRoot,
    HightPlayer,
    MajorCityID,
    talkfreenum,
    /// <summary>
    /// The entries from coin_amount at 24 to day_killmonster_num at 54 are contiguous, 31 values in
    /// all.
    /// </summary>
    coin_amount ,          //消耗龙币
    sport_keep_win ,         //竞技场连胜
    sport_rank_order ,       //竞技场排名
	SportsScore,             // 竞技积分
	SportsScoreTime,         // 最近一次获得的时间
	SportsJoinTick,          // 参加竞技场的次数
	SportsWinTick,           // 胜利过的次数
	SportUseTick,            // 使用钻石增加匹配的次数
	SportReward_DayOrder,     //   每日排名帽偕
	SportReward_WeekOrder,   //   每周排名奖励
	SportReward_JoinOrder,   //   战斗场次奖励
	SportReward_DayState,     //   每日排名奖励领取状态
	SportReward_WeekState,   //   每周排名奖励领取状态
	SportReward_JoinState,   //   战斗场次奖励领取状态
    unlmtdef_rank_order,     // 无尽排名
	unlmtdef_keep_kill,      //  无尽杀戮
    unlmtdef_passnum,        //  无尽通关
    babel_rank_order,   //  巴别杀戮
    babel_kill_amount,   //  巴别杀戮
	babel_passnum,       //  巴别通关
	hero30s_rank_order,  //  30妙杀限排行
	hero30s_dmg_max,     //  30妙杀限
	gemsynt,          // 宝石合成
	gempickup,        // 宝石捡取
	gemmallbuy,       // 宝石购买
	glodequip_gainnum, // 获取金色品质装备数量
	kill_monster,      // 击杀怪数量
    PassNum,
    GateList,
    Forge,
    day_killmonster_num,

    //////////////////////// property list /////////////////
    Combat,
    /// <summary>
    /// Strengt is 56 here but 17 in eEquipDataPropert and 2 in eEquipReCastDataPropert, so stats
    /// must be matched by name rather than by cast.
    /// </summary>
    Strengt,
    Dexterity,
    Intellect,
    Constitution,
    HP_MAX ,
    PhysicalAttacks ,
    MagicAttack ,
    PhysicalDefense ,
    MagicDefense ,
    Evade ,
    Critical ,
    Restore ,
    PhysicalImmunity ,
    MagicImmunity ,
    HitRate , 
    CritDamage ,
    Break ,
    Resilience ,
    BlockRate ,
    BlockValue,       
    FireDamage ,
    IceDamage ,
    LightningDamage ,
    FireResistance ,
    IceResistance , 
    LightningResistance , 
    CoolDown, 
    AttackSpeed,
    MovingSpeed,
    AllResistance, 
    Blade,    //半数护盾值

    /// <summary>
    /// GuildPvpCount is 87, directly after Blade at 86, so adding a stat above it renumbers it,
    /// testflag, UpgradeTitleTimes and PosLock.
    /// </summary>
    GuildPvpCount,  // 军团战人数
    testflag,
    UpgradeTitleTimes,
    PosLock,
    /// <summary>
    /// MAX is 91, one past PosLock at 90, so it equals the number of entries declared before it.
    /// </summary>
    MAX
}
