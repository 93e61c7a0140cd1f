/*
 * Keeps the client-side copy of the shop and tavern data: the list of shop sub-panels, the goods
 * in each, and the tavern's free-recruit countdowns. After the player-login message it asks the
 * server for the sub-panel types, and ResS2CGetPanlTypeList rebuilds the panel list with empty
 * item lists and marks each type stale. The first query through CurShowShopTypePanelItemList or
 * IsCurChildShopUpdata then requests that panel's contents. Content replies replace the panel at
 * its existing index, clear the stale and in-flight markers and raise OnChildPanelUpdataEvent.
 * Purchases go out through ReqC2SBuyItem; buy and recruit replies raise OnShopBuyResoultEvent, and
 * a timer callback counts the tavern timers down.
 */
using AnyPlay;
using System.Collections.Generic;
using GameMsg;
using GameDef;
using System.Linq;
using System;

/// <summary>
/// 商店酒馆系统
/// </summary>
public class ShopSys : BaseSystem
{
    //有未更新数据的types
    private List<int> m_hasUpdataType;
    //更新中的数据types
    private List<int> m_listUpdataingType;
    //所有商店子界面列表
    private List<tagShopChildPanelItem> m_listShopChildPanel;

    /// <summary>
    /// Raised with the child panel type after that panel's item list has been replaced by a server
    /// reply; handlers can query the panel again to get the new items.
    /// </summary>
    public OnChildShopPanelUpdataEvent OnChildPanelUpdataEvent;
    /// <summary>
    /// Raised with (child type, item, count, ids): normal shops pass the bought item, the reply's
    /// num and null ids; the tavern passes its type, a null item, 0 and the server's id list.
    /// </summary>
    public OnShopPanelBuyResoultEvent OnShopBuyResoultEvent;
    /// <summary>
    /// Raised once per timer tick with the live countdown dictionary after all values have been
    /// decremented and expired keys removed.
    /// </summary>
    public OnTavernCounstDownUpdataEvent OnCounstDownUpdataEvent;

    //酒馆倒计时map：itemType  
    Dictionary<int, int> m_dicCounstDown;
    //驱使中字典
    Dictionary<int, int> m_dicTemp;
    //驱使中移除key
    List<int> m_listRemoveKeys;
    bool m_bTimerMgrSub = false;
    /// <summary>
    /// Returns the same dictionary instance the timer callback mutates, so callers see each later
    /// decrement and removal.
    /// </summary>
    public Dictionary<int, int> itfCounstDown
    {
        get { return m_dicCounstDown; }
    }

    /// <summary>
    /// Creates every collection before subscribing to the server messages, because any handler
    /// reads these fields; each subscription here is matched by an unsubscribe in Destory.
    /// </summary>
    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        m_dicCounstDown = new Dictionary<int, int>();
        m_dicTemp = new Dictionary<int, int>();
        m_listRemoveKeys = new List<int>();
        m_hasUpdataType = new List<int>();
        m_listUpdataingType = new List<int>();

        //添加酒馆商店类型,特殊性直接可见
        m_hasUpdataType.Add((int)eShopChildPanelType.E_GemShop);
        m_hasUpdataType.Add((int)eShopChildPanelType.E_TavernShop);

        m_listShopChildPanel = new List<tagShopChildPanelItem>();
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Shop_AnswerRecruitData, ResS2CTavernContext);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Shop_Recruit, ResS2CTavernGoodLuck);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Shop_Buy, ResS2CShopBuyResult);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Shop_AnswerData, ResS2CShopPanelTypeContext);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Shop_AnswerFlag, ResS2CGetPanlTypeList);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK, OnRecevMainPlayerInfo);
        return true;
    }

    #region  ****************************消息响应请求****************************
    /// <summary>
    /// 请求买入道具
    /// </summary>
    /// <param name="itemSid">在各自商店系统中的Sid</param>
    /// <param name="itemCount"></param>
    public void ReqC2SBuyItem(eShopChildPanelType childPane, int itemSid, int itemCount)
    {
        // The tavern goes through a separate recruit message whose type is the tavern item id (1,
        // 2 or 3, as built in ResS2CTavernContext); every other shop sends a buy message carrying
        // the child panel type and the item's shop id.
        if (childPane == eShopChildPanelType.E_TavernShop)
        {
            MsgC2S_Shop_Recruit data = new MsgC2S_Shop_Recruit();
            data.type = itemSid;
            MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Shop_Recruit, data);
        }
        else
        {
            MsgC2S_Shop_Buy data = new MsgC2S_Shop_Buy();
            data.flag = (byte)childPane;
            data.id = itemSid;
            MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Shop_Buy, data);
        }
    }

    /// <summary>
    /// 收到主角数据后请求初始化商店相关数据
    /// </summary>
    /// <param name="baseEvent"></param>
    private void OnRecevMainPlayerInfo(tagBaseEvent baseEvent)
    {
        // Login completion starts the chain: sub-panel type list first, then each panel's contents
        // on demand.
        InitPanelTitles();
    }

    /// <summary>
    /// 请求标题type
    /// </summary>
    void InitPanelTitles()
    {
        // The reply is handled by ResS2CGetPanlTypeList, which builds the panel list that every
        // other lookup here searches.
        MsgC2S_Shop_RequestFlag data = new MsgC2S_Shop_RequestFlag();
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Shop_RequestFlag    , data);

    }

    /// <summary>
    /// 酒馆倒计时消息回调
    /// </summary>
    void OnTimerEventCounstDonwnCallBack()
    {
        // Stops ticking once every countdown has expired and been removed; the flag keeps this
        // from unsubscribing a callback this system did not register.
        if (m_dicCounstDown.Count <= 0 && m_bTimerMgrSub)
        {
            TimerMgr.GetSingel().UnSubscribeTimer(OnTimerEventCounstDonwnCallBack);
            m_bTimerMgrSub = false;
            return;
        }

        m_listRemoveKeys.Clear();
        m_dicTemp.Clear();
        int tempTime = 0;
        // The dictionary cannot be modified while it is enumerated, so new values go to m_dicTemp
        // and expired keys to m_listRemoveKeys and are applied after the loop. Example: a value of
        // 2 becomes 1, then 0, and on the third tick 0 - 1 = -1, so the key is removed and the
        // matching item's countdown is set to 0.
        foreach (var kvp in m_dicCounstDown)
        {
            tempTime = m_dicCounstDown[kvp.Key] - 1;
            if (tempTime < 0)
            {
                m_listRemoveKeys.Add(kvp.Key);
                SetCounstDownSucces(kvp.Key);
                continue;
            }
            m_dicTemp.Add(kvp.Key, tempTime);
        }

        foreach (var key in m_listRemoveKeys)
        {
            m_dicCounstDown.Remove(key);
        }

        m_listRemoveKeys.Clear();
        foreach (var key in m_dicTemp.Keys)
        {

            m_dicCounstDown[key] = m_dicTemp[key];
        }
        m_dicTemp.Clear();

        // Fires on every tick that reaches this point, including the one where the last key was
        // removed and the dictionary is empty.
        if (OnCounstDownUpdataEvent != null)
        {
            OnCounstDownUpdataEvent(m_dicCounstDown);
        }
    }

    /// <summary>
    /// 根据本地存储的子类型获取主界面开关类型
    /// </summary>
    /// <param name="childType"></param>
    /// <returns></returns>
    public eShopType GetShopTypeByChild(eShopChildPanelType childType)
    {
        // Gem and tavern each have their own main-panel type; every other child type, E_None
        // included, maps to E_SameShop, so all ordinary sub-shops share one main panel.
        eShopType type = eShopType.E_None;
        if (childType == eShopChildPanelType.E_GemShop)
        {
            type = eShopType.E_GemShop;
        }
        else if (childType == eShopChildPanelType.E_TavernShop)
        {
            type = eShopType.E_TavernShop;
        }
        else
        {
            type = eShopType.E_SameShop;
        }
        return type;
    }

    /// <summary>
    /// 获取Item tagShopItem和type调用时候注意
    /// 获取item时候如需加载资源需锁定界面或等待加载完成使数据处于稳定状态
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public tagShopItem GetShopItemById(int itemId, out int childType)
    {
        // Searches panels in list order and returns the first item whose id matches, with
        // childType set to that panel's type; returns null with childType 0 when nothing matches.
        // Panels whose contents have not arrived yet have a null item list and are skipped.
        tagShopItem tempItem = null;
        foreach (var panelItem in m_listShopChildPanel)
        {
            if (panelItem.itfItemList == null) continue;
            foreach (var item in panelItem.itfItemList)
            {
                if (item.itfItemId == itemId)
                {
                    childType = panelItem.itfChildType;
                    return item;
                }
            }
        }
        childType = 0;
        return tempItem;
    }
    /// <summary>
    /// Like GetShopItemById but returns the panel and gives the item as the out value. For tavern
    /// and gem types the search is limited to the panel of exactly that type, because their item
    /// ids can match ids in other shops. Other types search every panel and take the first match.
    /// </summary>
    public tagShopChildPanelItem GetShopPanelItemById(eShopChildPanelType childType, int itemId,out tagShopItem item)
    {
        tagShopChildPanelItem tempItem = null;
        foreach (var panel in m_listShopChildPanel)
        {
            if (panel.itfItemList == null) continue;
            //酒馆和元宝需要特殊处理
            if ((childType == eShopChildPanelType.E_TavernShop || childType == eShopChildPanelType.E_GemShop) && panel.itfChildType != (byte)childType)
                continue;
            foreach (var tempitem in panel.itfItemList)
            {
                if (tempitem.itfItemId == itemId)
                {
                    item = tempitem;
                    return panel;
                }
            }
        }
        item = null;
        return tempItem;
    }

    /// <summary>
    /// 指定成功
    /// </summary>
    /// <param name="itemId"></param>
    void SetCounstDownSucces(int itemId)
    {
        // Setting both loop indexes to their limits ends both loops after the first matching item,
        // so only one item's countdown is reset even if several panels hold the same id.
        for (int i = 0; i < m_listShopChildPanel.Count; i++)
        {
            List<tagShopItem> items = m_listShopChildPanel[i].itfItemList;
            if (items != null)
            {
                for (int j = 0; j < items.Count; j++)
                {
                    if (itemId == items[j].itfItemId)
                    {
                        items[j].itfCountDwon = 0;
                        j = items.Count;
                        i = m_listShopChildPanel.Count;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true while the type's contents are stale. On the first stale query a content request
    /// is sent and the type is recorded as in flight, so repeated queries do not resend until a
    /// reply removes it from both lists.
    /// </summary>
    public bool IsCurChildShopUpdata(int childPanelType)
    {
        bool bTemp = m_hasUpdataType.Contains(childPanelType);
        if (bTemp && !m_listUpdataingType.Contains(childPanelType))
        {
            if (childPanelType == (int)eShopChildPanelType.E_TavernShop)
            {
                MsgC2S_Shop_RequestRecruitData data = new MsgC2S_Shop_RequestRecruitData();
                MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Shop_RequestRecruitData, data);
            }
            else
            {
                ReqC2SGetPanelTypeContext(childPanelType);
            }
           
            m_listUpdataingType.Add(childPanelType);

        }
        return bTemp;
    }
    /// <summary>
    /// 接收所有模块类型Type
    /// </summary>
    /// <param name="baseEvent"></param>
    private void ResS2CGetPanlTypeList(tagBaseEvent baseEvent)
    {
        // Replaces the stale list with exactly the types the server reports, so each of them is
        // fetched again on its next query.
        tagProtoMsg tempMsg = baseEvent as tagProtoMsg;
        if (tempMsg != null)
        {
            MsgS2C_Shop_AnswerFlag data = tempMsg.GetMsg<MsgS2C_Shop_AnswerFlag>();
            if (data != null && data.data != null)
            {
                m_hasUpdataType.Clear();
                foreach (var item in data.data)
                {
                    m_hasUpdataType.Add(item.id);
                    // Each reported type gets a new panel entry with a null item list, which drops
                    // any old items. A type already present keeps its list position and new types
                    // are appended, so the display order follows first appearance; entries the
                    // server no longer reports stay in the list.
                    tagShopChildPanelItem temp = GetShopChildPanelByChildType(item.id, false);
                    int index = -1;
                    if (temp != null)
                    {
                        index = m_listShopChildPanel.IndexOf(temp);
                    }

                    eShopType type = GetShopTypeByChild((eShopChildPanelType)item.id);
                    temp = new tagShopChildPanelItem(type, item.id, item.name, null);
                    //保证商店item顺序，重新发更新时候使用原有Index替换
                    if (index >= 0)
                    {
                        m_listShopChildPanel[index] = temp;
                    }
                    else
                    {
                        m_listShopChildPanel.Add(temp);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 响应所有商店子类数据
    /// </summary>
    /// <param name="baseEvent"></param>
    private void ResS2CShopPanelTypeContext(tagBaseEvent baseEvent)
    {
        tagProtoMsg tempMsg = baseEvent as tagProtoMsg;
        if (tempMsg != null)
        {
            MsgS2C_Shop_AnswerData data = tempMsg.GetMsg<MsgS2C_Shop_AnswerData>();
            if (data != null && data.data != null)
            {
                // The stale and in-flight markers are cleared before the panel check, so a reply
                // for a type with no panel entry still clears them and then returns without
                // storing items.
                m_hasUpdataType.Remove(data.flag);
                m_listUpdataingType.Remove(data.flag);
                tagShopChildPanelItem childPanel = GetShopChildPanelByChildType(data.flag, false);
                int index = -1;
                if (childPanel != null)
                {
                    index = m_listShopChildPanel.IndexOf(childPanel);
                }
                else return;

                // Gem goods get the gem shop type and everything else the shared type; the panel's
                // name language id is carried over from the entry created from the type list.
                eShopType type = eShopType.E_SameShop;
                if (data.flag == (int)eShopChildPanelType.E_GemShop) type = eShopType.E_GemShop;
                int langId = childPanel.itfNameLanguage;
                List<tagShopItem> tempItems = new List<tagShopItem>();
                foreach (var item in data.data)
                {
                    //创建商城tagshopitem
                    tagShopItem tempItem = CrateShopItem(data.flag, type, item);
                    tempItems.Add(tempItem);
                }
                childPanel = new tagShopChildPanelItem(type, data.flag, langId, tempItems);
                //保证商店item顺序，重新发更新时候使用原有Index替换
                if (index >= 0)
                {
                    m_listShopChildPanel[index] = childPanel;
                }
                if (OnChildPanelUpdataEvent != null)
                {
                    OnChildPanelUpdataEvent(childPanel.itfChildType);
                }
            }
        }
    }
    /// <summary>
    /// 重置tagShopItme
    /// </summary>
    public tagShopItem RestShopItem(tagShopItem oldItem)
    {
        // Rebuilds the item from its stored ShopData and flag, so a remaining count that
        // ResS2CShopBuyResult wrote back into data.leftnum shows in the new item. The old item
        // must carry non-null data; tavern items carry an empty ShopData and flag -1.
        tagShopItem restItem = CrateShopItem(oldItem.flag, oldItem.itfBelongShopType, oldItem.data);
        return restItem;
    }

    /// <summary>
    /// Turns one server goods record into a display item. Equipment, gem and general goods read
    /// name, icon, quality and info from their config tables by data.item, and if the lookup
    /// returns null those fields stay empty with quality 0. Currency-like goods use fixed language
    /// ids and sprite names, and their descriptions are format strings filled with the per-purchase
    /// amount.
    /// </summary>
    private tagShopItem CrateShopItem(int flag, eShopType curShopType, ShopData data)
    {
        
        int itemSid = data.id;
        int itemId = data.item;
        int descLanId = 0;
        eShopMoneyType moneyType = (eShopMoneyType)data.unit;

        int moneyCount = data.cost;
        int oneBuyCount = data.num;
        int qualityLevl = 0;
        string itemName = string.Empty;
        string spriteName = string.Empty;
        string descriptorLanid = string.Empty;
        int continueBuyMax = 0;

        eGoodsTypeForShop itemType = (eGoodsTypeForShop)data.type ;
        int canBuyCount = data.leftnum;
        if (itemType == eGoodsTypeForShop.eGTFS_Equip)
        {
            Property<eEquipDataPropert> temp = DataManager.GetSingel().itfEquipDataPropert.GetProperty(data.item);
            if (temp != null)
            {
                qualityLevl = temp.ToInt(eEquipDataPropert.Quality);
                itemName = DataManager.GetSingel().GetLanguageString(temp.ToInt(eEquipDataPropert.Name));
                AdNameColor(qualityLevl, ref itemName);
                spriteName = temp.ToString(eEquipDataPropert.Icon);
				descriptorLanid = DataManager.GetSingel().GetLanguageString(temp.ToInt(eEquipDataPropert.Info));
            }
        }
        else if (itemType == eGoodsTypeForShop.eGTFS_Gem)
        {
            Property<eGemDataPropert> temp = DataManager.GetSingel().itfGemDataPropert.GetProperty(data.item);
            if (temp != null)
            {
                qualityLevl = temp.ToInt(eGemDataPropert.Quality);
                itemName = DataManager.GetSingel().GetLanguageString(temp.ToInt(eGemDataPropert.Name));
                AdNameColor(qualityLevl, ref itemName);
                spriteName = temp.ToString(eGemDataPropert.Icon);
                descriptorLanid = DataManager.GetSingel().GetLanguageString(temp.ToInt(eGemDataPropert.Info));
                // Only gem goods set a continuous-buy maximum, taken from the gem's level; all
                // other goods pass 0.
                continueBuyMax = temp.ToInt(eGemDataPropert.Level);
            }
        }
        else if (itemType == eGoodsTypeForShop.eGTFS_Item)
        {
            Property<eGoodsDataPropert> temp = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(data.item);
            if (temp != null)
            {
                qualityLevl = temp.ToInt(eGoodsDataPropert.Quality);
                itemName = DataManager.GetSingel().GetLanguageString(temp.ToInt(eGoodsDataPropert.Name));
                AdNameColor(qualityLevl, ref itemName);
                spriteName = temp.ToString(eGoodsDataPropert.Icon);
                descriptorLanid = DataManager.GetSingel().GetLanguageString(temp.ToInt(eGoodsDataPropert.Info));
            }
        }
        else if (itemType == eGoodsTypeForShop.eGTFS_Money)
        {
            itemName = DataManager.GetSingel().GetLanguageString(28410);
            spriteName = "icon_ShopGold";
            // The description text depends on which sub-shop the goods came from, so the same
            // goods type can read differently in E_SameShop_Every than elsewhere.
            if (flag == (int)eShopChildPanelType.E_SameShop_Every)
            {
                descriptorLanid = DataManager.GetSingel().GetLanguageString(28494);
            }
            else
            {
                descriptorLanid = DataManager.GetSingel().GetLanguageString(28500);
            }
            DataManager.GetSingel().AdaptationLabelLanguage(ref descriptorLanid);
            descriptorLanid = string.Format(descriptorLanid, oneBuyCount);
        }
        else if (itemType == eGoodsTypeForShop.eGTFS_Diam)
        {
            itemName = DataManager.GetSingel().GetLanguageString(28411);
            spriteName = "icon_BigDiamond";
            descriptorLanid = DataManager.GetSingel().GetLanguageString(28386);
            DataManager.GetSingel().AdaptationLabelLanguage(ref descriptorLanid);
            descriptorLanid = string.Format(descriptorLanid, oneBuyCount);
        }
        else if (itemType == eGoodsTypeForShop.eGTFS_Love)
        {
            itemName = DataManager.GetSingel().GetLanguageString(28412);
            spriteName = "icon_heart";
            descriptorLanid ="28412";
        }
        else if (itemType == eGoodsTypeForShop.eGTFS_Vit)
        {
            itemName = DataManager.GetSingel().GetLanguageString(28528);
            spriteName = "icon_ShopMove";
            // Only this branch sets descLanId, and ResS2CShopBuyResult updates the remaining count
            // only for items with a non-zero descLanId, so stamina goods are the only ones whose
            // count and text are refreshed locally after a purchase. The count is wrapped in one
            // markup tag when it is zero or less and in another when it is positive.
            if (flag == (int)eShopChildPanelType.E_SameShop_Every)
            {
                descLanId = 28503;
                descriptorLanid = DataManager.GetSingel().GetLanguageString(descLanId);
                DataManager.GetSingel().AdaptationLabelLanguage(ref descriptorLanid);
                descriptorLanid = string.Format(descriptorLanid, oneBuyCount, (canBuyCount <= 0 ? "[ff0000]" + canBuyCount + "[-]" : "[00ff00]" + canBuyCount + "[-]"));
            }
            else if (flag == (int)eShopChildPanelType.E_SameShop_Friendly)
            {
                descLanId = 28503;
                descriptorLanid = DataManager.GetSingel().GetLanguageString(descLanId);
                DataManager.GetSingel().AdaptationLabelLanguage(ref descriptorLanid);
                descriptorLanid = string.Format(descriptorLanid, oneBuyCount, (canBuyCount<=0?"[ff0000]"+canBuyCount+"[-]":"[00ff00]"+canBuyCount+"[-]"));
            }
            else
            {
                descLanId = 28499;
                descriptorLanid = DataManager.GetSingel().GetLanguageString(descLanId);
                DataManager.GetSingel().AdaptationLabelLanguage(ref descriptorLanid);
                descriptorLanid = string.Format(descriptorLanid, oneBuyCount, (canBuyCount <= 0 ? "[ff0000]" + canBuyCount + "[-]" : "[00ff00]" + canBuyCount + "[-]"));
            }
        }
        else if (itemType == eGoodsTypeForShop.eGTFS_Illusion)
        {
            itemName = DataManager.GetSingel().GetLanguageString(28497);
            spriteName = "icon_ShopDress";
            if (flag == (int)eShopChildPanelType.E_SameShop_Every)
            {
                descriptorLanid = DataManager.GetSingel().GetLanguageString(28493);
            }
            else
            {
                descriptorLanid = DataManager.GetSingel().GetLanguageString(28570);
            }
        }
        else if (itemType == eGoodsTypeForShop.eGTFS_BackFashion)
        {
            itemName = DataManager.GetSingel().GetLanguageString(28502);
            spriteName = "icon_ShopBack";
            descriptorLanid = DataManager.GetSingel().GetLanguageString(28504);
        }
        // The countdown argument is 0 for all shop goods; only tavern items get a countdown. The
        // raw record and flag are kept on the item so RestShopItem can rebuild it later.
        tagShopItem mShopDataItem = new tagShopItem(itemSid, spriteName, descriptorLanid, moneyType, moneyCount, curShopType, canBuyCount, oneBuyCount, 0, itemName,continueBuyMax, false, descLanId, qualityLevl);
        mShopDataItem.data = data;
        mShopDataItem.flag = flag;
        return mShopDataItem;
    }
    /// <summary>
    /// 接收购买数据
    /// </summary>
    /// <param name="baseEvent"></param>
    private void ResS2CShopBuyResult(tagBaseEvent baseEvent)
    {
        tagProtoMsg tempMsg = baseEvent as tagProtoMsg;
        if (tempMsg != null)
        {
            MsgS2C_Shop_Buy data = tempMsg.GetMsg<MsgS2C_Shop_Buy>();
            if (data != null)
            {
                // Every matching item in any non-tavern panel is updated and reported, because the
                // loops do not stop at the first match.
                for (int i = 0; i < m_listShopChildPanel.Count; i++)
                {
                    tagShopChildPanelItem tempChildPanel = m_listShopChildPanel[i];
                    if (tempChildPanel.itfItemList == null) continue;
                    for (int j = 0; j < tempChildPanel.itfItemList.Count; j++)
                    {
                        tagShopItem tempItem = tempChildPanel.itfItemList[j];
                        if (tempItem.itfItemId == data.id &&tempChildPanel.itfChildType != (int)eShopChildPanelType.E_TavernShop)
                        {
                            int descLanId = tempItem.itfDescLanId;
                            // Only items with a description language id have a displayed remaining
                            // count to refresh. The count drops by one but never below 0: 3
                            // becomes 2, 1 becomes 0, and 0 stays 0. It is written to both the
                            // item and its ShopData so that a later RestShopItem keeps it.
                            if (descLanId > 0)
                            {
                                int restCount = 0;
                                if (tempItem.itfCanBuyCount > 0)
                                {
                                    restCount = tempItem.itfCanBuyCount - 1;
                                    tempItem.itfCanBuyCount = restCount;
                                    tempItem.data.leftnum = restCount;
                                }
                                int oneBuyCount = tempItem.itfBuyOneCount;
                                string descriptorLanid = DataManager.GetSingel().GetLanguageString(descLanId);
                                DataManager.GetSingel().AdaptationLabelLanguage(ref descriptorLanid);
                                descriptorLanid = string.Format(descriptorLanid, oneBuyCount, restCount <= 0 ? "[ff0000]" + restCount + "[-]" : "[00ff00]" + restCount + "[-]");
                                tempItem.itfDescriptionId = descriptorLanid;
                                tempChildPanel.itfItemList[j] = tempItem;

                            }
                            if (tempItem != null && OnShopBuyResoultEvent != null)
                            {
                                OnShopBuyResoultEvent(tempChildPanel.itfChildType, tempItem, data.num, null);
                            }
                        }
                    }
                }

            }
        }
    }
    /// <summary>
    /// 接收酒馆购买event
    /// </summary>
    /// <param name="baseEvent"></param>
    private void ResS2CTavernGoodLuck(tagBaseEvent baseEvent)
    {
        tagProtoMsg tempMsg = baseEvent as tagProtoMsg;
        if (tempMsg != null)
        {
            MsgS2C_Shop_Recruit data = tempMsg.GetMsg<MsgS2C_Shop_Recruit>();
            if (data != null)
            {
                // An error code of 2 ends handling silently with no result event; any other value,
                // success included, is reported with the ids from the reply.
                if (data.err == 2)
                {
                    return;
                }
                List<int> tempIds = data.id;
                
                if (OnShopBuyResoultEvent != null)
                {
                    OnShopBuyResoultEvent((int)eShopChildPanelType.E_TavernShop, null, 0, tempIds);
                }
            }
        }
    }
    /// <summary>
    /// 接收酒馆数据
    /// </summary>
    /// <param name="baseEvent"></param>
    private void ResS2CTavernContext(tagBaseEvent baseEvent)
    {
        tagProtoMsg tempMsg = baseEvent as tagProtoMsg;
        if (tempMsg != null)
        {
            MsgS2C_Shop_AnswerRecruitData data = tempMsg.GetMsg<MsgS2C_Shop_AnswerRecruitData>();

            if (data != null)
            {
                // Without a tavern entry from the type list there is nowhere to store the result,
                // so the reply is dropped.
                tagShopChildPanelItem childPanel = GetShopChildPanelByChildType((int)eShopChildPanelType.E_TavernShop, false);
                int index = -1;
                if (childPanel != null)
                {
                    index = m_listShopChildPanel.IndexOf(childPanel);
                }
                else return;
                List<tagShopItem> tempItems = new List<tagShopItem>();
                eShopType curShopType = eShopType.E_TavernShop;
                // Tavern goods are built locally with fixed ids 1, 2 and 3 rather than from server
                // goods records; ReqC2SBuyItem sends these ids as the recruit type.
                int firstItemId = 1;
                int secondItemId = 2;
                int thirdItemId = 3;
                bool hasDiscount = data.data.discount;
                int goldMoeny = data.data.money;
                int diamMoney = data.data.diam;
                int continuingDiamCount = data.data.continousdiam;

                // Negative free-recruit times are clamped to 0, so the countdown never starts
                // below zero.
                int goldConstDownTime = data.data.freemoneyrecruittime < 0 ? 0 : data.data.freemoneyrecruittime;
                int diamConstDownTime = data.data.freediamrecruittime < 0 ? 0 : data.data.freediamrecruittime;

                // All three items share one empty ShopData and use flag -1, which marks them as
                // not coming from a server goods record.
                ShopData tempData = new ShopData();
                tagShopItem itemBase = new tagShopItem(firstItemId, "base_Mercenary01", DataManager.GetSingel().GetLanguageString(28510), eShopMoneyType.eSMT_Gold, goldMoeny, curShopType, -1, 1, goldConstDownTime, "*<28507>*");
                tagShopItem itemAdvanced = new tagShopItem(secondItemId, "base_Mercenary02", DataManager.GetSingel().GetLanguageString(28511), eShopMoneyType.eSMT_Diam, diamMoney, curShopType, -1, 1, diamConstDownTime, "*<28508>*");
                // The third item has countdown -1 and is never added to the countdown dictionary;
                // it is the only one that carries the discount flag.
                tagShopItem itemHight = new tagShopItem(thirdItemId, "base_Mercenary03", DataManager.GetSingel().GetLanguageString(28512), eShopMoneyType.eSMT_Diam, continuingDiamCount, curShopType, -1, 1, -1, "*<28509>*", 0, hasDiscount);
                itemBase.data = tempData;
                itemAdvanced.data = tempData;
                itemHight.data = tempData;
                itemBase.flag = -1;
                itemAdvanced.flag = -1;
                itemHight.flag = -1;
                tempItems.Add(itemBase);
                tempItems.Add(itemAdvanced);
                tempItems.Add(itemHight);


                // The countdown restarts only when at least one timer is running. Both ids are
                // added even if one value is 0: with gold 30 and diamond 0 the dictionary becomes
                // {1: 30, 2: 0}, and id 2 expires on the first tick. An existing registration is
                // removed first so the callback is not subscribed twice.
                if (goldConstDownTime > 0 || diamConstDownTime > 0)
                {
                    m_dicCounstDown.Clear();
                    if (TimerMgr.GetSingel().IsExit(OnTimerEventCounstDonwnCallBack))
                    {
                        TimerMgr.GetSingel().UnSubscribeTimer(OnTimerEventCounstDonwnCallBack);
                    }
                    m_dicCounstDown.Add(firstItemId, goldConstDownTime);
                    m_dicCounstDown.Add(secondItemId, diamConstDownTime);
                    TimerMgr.GetSingel().SubscribeTimer(1, OnTimerEventCounstDonwnCallBack);
                    m_bTimerMgrSub = true;
                }

                childPanel = new tagShopChildPanelItem(curShopType, (int)eShopChildPanelType.E_TavernShop, childPanel.itfNameLanguage, tempItems);
                //保证商店item顺序，重新发更新时候使用原有Index替换
                if (index >= 0)
                {
                    m_listShopChildPanel[index] = childPanel;
                }
                else
                {
                    LogManager.LogError("Tavern data is error");
                }
                // The tavern reply plays the role of a content reply, so it clears the same stale
                // and in-flight markers before notifying listeners.
                m_hasUpdataType.Remove(childPanel.itfChildType);
                m_listUpdataingType.Remove(childPanel.itfChildType);
                if (OnChildPanelUpdataEvent != null)
                {
                    OnChildPanelUpdataEvent(childPanel.itfChildType);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// 自动对主界面显示list赋值(各模块系统会调用该方法取得)
    /// </summary>
    /// <param name="shopType"></param>
    /// <returns></returns>
    public List<tagShopChildPanelItem> CurShowShopTypePanelItemList(eShopChildPanelType shopType)
    {
        // Returns an empty list while the requested type is stale; the query itself sends the
        // content request, and OnChildPanelUpdataEvent fires once the data arrives. Otherwise it
        // returns every panel whose main shop type matches the requested child's, so asking for
        // any ordinary sub-shop returns all E_SameShop panels, sorted by ascending child type.
        List<tagShopChildPanelItem> temp = new List<tagShopChildPanelItem>();

        if (!IsCurChildShopUpdata((byte)shopType))
        {
            if ((byte)shopType != (byte)eShopChildPanelType.E_None)
            {
                for (int i = 0; i < m_listShopChildPanel.Count; i++)
                {
                    if (m_listShopChildPanel[i].itfPanelShopType == GetShopTypeByChild(shopType))
                    {
                        temp.Add(m_listShopChildPanel[i]);
                    }
                }
            }
            if (temp.Count>1)
            {
                temp.Sort(delegate(tagShopChildPanelItem before,tagShopChildPanelItem next) 
                {
                    return before.itfChildType > next.itfChildType ? 1 : before.itfChildType == next.itfChildType ? 0 : -1;
                });
            }
        }
       
        return temp;
    }

    /// <summary>
    /// 请求某个类型的所有item
    /// </summary>
    private void ReqC2SGetPanelTypeContext(int childPanelType)
    {
        // The reply comes back carrying the same flag and is handled by
        // ResS2CShopPanelTypeContext.
        MsgC2S_Shop_RequestData data = new MsgC2S_Shop_RequestData();
        data.flag = childPanelType;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Shop_RequestData, data);
    }

    /// <summary>
    /// With validata set, this first runs the staleness check, which may send a content request.
    /// The lookup result does not depend on that check: it returns the first panel with the
    /// matching child type, or null.
    /// </summary>
    public tagShopChildPanelItem GetShopChildPanelByChildType(int childTyep, bool validata)
    {
        tagShopChildPanelItem temp = null;
        if (validata)
        {
            validata = IsCurChildShopUpdata(childTyep);
        }
        temp = m_listShopChildPanel.Find((item) => item.itfChildType == childTyep);
        return temp;
    }

    #region ***********系统三个继承抽象方法*********
    public override void BackInit()
    {

    }
    public override void OnEntityDead()
    {

    }
    public override void Destory()
    {
        // The six handlers are removed only when the event manager still exists; they are the same
        // ones subscribed in InitData.
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Shop_AnswerRecruitData, ResS2CTavernContext);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Shop_Recruit, ResS2CTavernGoodLuck);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Shop_Buy, ResS2CShopBuyResult);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Shop_AnswerData, ResS2CShopPanelTypeContext);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Shop_AnswerFlag, ResS2CGetPanlTypeList);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK, OnRecevMainPlayerInfo);

        }
    }

    /// <summary>
    /// Quality levels 1 to 4 wrap the name in a markup tag that ends with "[-]", and 0 or any other
    /// value leaves it unchanged. Example: quality 2 turns "Sword" into "[0061FF]Sword[-]".
    /// </summary>
    private void AdNameColor(int qualityLevl,ref string itemName)
    {
        switch (qualityLevl)
        {
            case 0:
                break;
            case 1:
                itemName = "[6AC700]" + itemName + "[-]";
                break;
            case 2:
                itemName = "[0061FF]" + itemName + "[-]";
                break;
            case 3:
                itemName = "[6721F9]" + itemName + "[-]";
                break;
            case 4:
                itemName = "[FFB900]" + itemName + "[-]";
               break;
            default:
               break;
        }
    }
    /// <summary>
    /// Reconnection, timer and map-change hooks do nothing here; shop data changes only through the
    /// message handlers and the countdown callback above.
    /// </summary>
    public override void OnReConnection()
    {

    }
    public override void PerOnTimer()
    {

    }
    public override void OnTimer()
    {

    }
    public override void BackOnTimer()
    {

    }
    public override void PerChangeMap()
    {

    }
    public override void BackChangeMap()
    {

    }
    #endregion
}
