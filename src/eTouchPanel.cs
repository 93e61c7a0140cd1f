#region eTouchPanel
/// <summary>
///
/// 触屏事件PANEL表 
/// 
/// </summary>
public enum eTouchPanel: byte
{
    /// <summary>
    /// No values are given, so E_Persion is 0 and each later panel is one more.
    /// </summary>
    E_Persion,
    E_Depots,
    E_Task,
    E_Achieve,
    E_UnLock,
    E_Skill,
    E_PK,
    E_Faltered ,
    E_Mark,
    E_SLBay, // 钻石兑换面板
    E_KownWx,// FaceBook分享面板，
    E_GemForeges,//宝石合成
    E_MercenarySetting,
    E_Mail,
    E_FriendMryContorl,
    E_FriendAddContorl,
    E_FriendMailContorl,
    E_Login,
    E_CardsPanel,
    E_CardsMainPanel,
    E_MercenarySelfContorl,
    E_MercenaryHelperContorl,
    E_STBoxPanel,
    E_ActivityPanel,
    E_MercenaryBar,
    E_MercenaryDescript,
    /// <summary>
    /// E_MAX is 26, the number of panels above it.
    /// </summary>
    E_MAX
}
#endregion
