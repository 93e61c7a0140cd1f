/// <summary>
/// 全局信息枚举
/// 
/// </summary>
public enum GlobalSys:byte
{
    /// <summary>
    /// Login is 0 and values follow declaration order, so add new systems after Pay to keep
    /// existing values.
    /// </summary>
    Login,          //  登陆
    Map,            //  地图
    Project,        //  PRO文件
    PVP,            //  PVP
    Setting,        //  系统
    PlayerInfor,    //  角色信息
    Activity,       //  活动界面
    RewardPond,     //  奖励池
    Shop,           //  商店
    ActivityDungeon,//  限时副本
    CampaignMap,    //  战役界面
    Guide,          //  游戏提示
    Member,         //  会员
    LuckCards,      //  塔罗牌界面
    Joystick,       //  摇杆界面
    Polt,           //  剧情系统
    LevelGuide, // 新手引导
    Guild,      //  公会系统
    Pay,//支付界面
}
