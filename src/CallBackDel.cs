/*
 * Declares the callback signatures shared by the game's UI and network code: auction-house buying
 * and selling, shop and sale countdowns, guild data, item and gem panels, tips and mail. Each line
 * only fixes a delegate type's parameters and return type. Nothing here stores, subscribes to or
 * invokes a delegate, so which handlers run and when is decided wherever these types are used.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Receives the item's GUID string and a quantity. ReceiveOtherBuyItem below has the same
/// parameters, but it is a distinct delegate type, so a variable of one cannot be assigned to the
/// other without wrapping.
/// </summary>
public delegate void ReceiveBuyItem(string strGuid, int num);

public delegate void ReceiveSaleItem(GameDef.DBVendueGoods goods);

public delegate void ReceiveSaleItemTakeDown(string strGuid);

public delegate void ReceiveSaleList();

public delegate void ReceiveSaleListAllTakeDown();

public delegate void ReceiveOtherBuyItem(string strGuid, int num);

/// <summary>
/// Carries a menu tab from eAcHouseMenueType in GlobalVariables.cs and a page number, naming which
/// tab and page of the list to reset.
/// </summary>
public delegate void ReceiveResetBuyScrollPanel( eAcHouseMenueType type,int nPage );

public delegate void OnShopItemCounstDown(List<GameDef.GuildActivityDropDataForClient> activityShopData);
public delegate void OnBattleTeamChangeCallBack(string strGuid, bool flag);
public delegate void OnMessageBoxCallBack(AnyPlay.tagBaseEvent baseEvent);

/// <summary>
/// The single-item and all-item callbacks share the List&lt;string&gt; of GUIDs signature but
/// remain separate delegate types.
/// </summary>
public delegate void OnOutSingleItemCallBack(List<string> strListGuid);
public delegate void OnOutAllItemCallBack(List<string> strListGuid);
public delegate void OnUseItemCallBack( string strSid );
public delegate void OnAddFriendAns(string strGuid);
public delegate void OnDelMecenaryCallBack(string strGuid);
public delegate void OnGemMixPanelOpen(int Diamond);
public delegate void OnReCastPanelOpen(int Gold, int Diamond);
public delegate void OnMessageBoxShow(string showInfo);

public delegate void OnReCastNewPanelOpen(int Gold, int Diamond);

/// <summary>
/// Handlers get the whole countdown list rather than one entry; OnRecommedBtnCountOver takes the
/// same list type.
/// </summary>
public delegate void OnCountOneSecondOver(List<tagCountTimeInfor> m_ListCountTime);
public delegate void OnGemMosaicAddCallBack();
public delegate void OnGemMosaicDelCallBack();
public delegate void OnDKPSurplusTime();
public delegate void OnTransferSurplus();
public delegate void OnParentTaskEventFinish(TaskEvent taskEvent);

[ExecuteInEditMode]
public delegate void OnItemUpdateFuc();
/// <summary>
/// This is the only delegate here with a non-void result: the handler returns a bool worked out
/// from the Hashtable it is given.
/// </summary>
public delegate bool OnItemUpdateFucParams(Hashtable hash);
public delegate void OnItemUpdateFucAutoInit(GameObject objItem);
[AddComponentMenu("NGUI/Interaction/Center Scroll View on Click")]
public delegate void OnCenterFinished(GameObject objMove);
public delegate void GuildCallBack(tagSelfGuildInfo selfInfo);

//工会
//改变工会基本信息
public delegate void OnGuildBaseDataChanged(tagSelfGuildInfo info);
//帮派个人信息
public delegate void OnGuildSelfDataChanged(tagPersonInfo info);

//成功查询到了公会信息
public delegate void OnQueryGuildResoult(List<tagOtherGuildInfo> guildList);

//有关帮主的选举
public delegate void OnRecveChangePresidentInfo(List<tagPersonInfo> candidates,  tagSelfGuildInfo info);

//帮派小喇叭
public delegate void OnHelperChanged(tagHelperInfo info);

//更新贩售界面针对时间的控制
public delegate void OnTavernCounstDownUpdataEvent(Dictionary<int,int> updataSeconds);

//黑市管理更新等待时间控制
public delegate void OnSaleListCounstDownUpdataEvent(Dictionary<string,int> updataSeconds);

//更新子界面时间的传递
public delegate void OnChildShopPanelUpdataEvent(int updataPanelType);

//获取游戏服务器列表
public delegate void OnGetGameSvrListSuccess();

// 更新子界面成功响应事件
public delegate void OnShopPanelBuyResoultEvent(int childType, tagShopItem shopItem, int count, List<int> result);

// 更新催化剂信息
public delegate void OnCardStateChanged(tagCardsInfo info);

// 重新设置佣兵强化的预测属性
public delegate void MercenaryStrengthResultCallBack();

// 更新称号信息
public delegate void OnUseTitleCallBack(int nSid);

//更新玩家信息
public delegate void OnUpdateSinglePlayer(tagOwnFriendInfor tagItem);

//更新推荐页面的时间控制
public delegate void OnRecommedBtnCountOver(List<tagCountTimeInfor> m_ListCountTime);

// 幸运卡牌信息改变
public delegate void OnLuckInfoChanged(tagLuckCardsInfo info, bool bNeedAnimation);

/// <summary>
/// The button type comes from TipBtnType in ShowTipType.cs.
/// </summary>
public delegate void OnCheckedCallBack(TipBtnType BtnType);

public delegate void OnCheckTrsCallBack(bool Val);

public delegate void OnAdventReward(GameDef.PublicRewardData data);

public delegate void MixResultCallBack(int result);


//新邮件系统
public delegate void OnMailSystemChangedEvent(eMailChangedType changeType, tagMailItem mailItem);
/// <summary>
/// Reports only a success flag for sending a mail, while the event above carries a change type and
/// the affected mail item.
/// </summary>
public delegate void OnMailSystemSendMailEvent(bool bSucces);
