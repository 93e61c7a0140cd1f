/*
 * Client-side auction house logic for one entity. Each Send method stores the UI callback it is
 * given, builds a request and sends it to the server. The matching S2C handler later updates the
 * cached gem page, equipment page or seller's sale list, and then invokes that stored callback
 * once and clears it. Remaining listing time is kept per sell guid in a dictionary that the view
 * and sell replies fill. A one-second timer counts it down and passes it to
 * OnCounstDownUpdataEvent. The Get...Str methods map search-filter enum values to text tokens.
 */
using System;
using System.Collections.Generic;
using AnyPlay;
using GameDef;
using GameMsg;

/*拍卖行实体类业务系统*/
public class ActionHouseEntitySys : AnyPlay.BaseSystem
{
    /*成员变量*/
    /*购物界面翻宝石信息*/
    List<DBVendueGoods> listPageForGemInfor;
    /*购物界面翻装备信息*/
    List<DBVendueGoods> listPageForEquipInfor;
    /*正在出售界面物品信息*/
    List<DBVendueGoods> listSaleGoodsInfor;
    /*购物界面回调*/
    ReceiveResetBuyScrollPanel ViewBuyPanelCallBack;
    /*单物品购买回调*/
    ReceiveBuyItem BuyItemCallBack;
    /*单物品被购买回调*/
    public ReceiveOtherBuyItem OtherBuyItemCallBack;
    /*物品出售列表回调*/
    ReceiveSaleList SaleListCallBack;
    /*出售物品回调*/
    ReceiveSaleItem SaleItemCallBack;
    /*取消物品回调*/
    ReceiveSaleItemTakeDown SaleItemTakeDownCallBack;
    /*被人买了取消出售回调*/
    public ReceiveSaleItemTakeDown S2CTakeDownCallBack;
    /*物品全部取消出售回调*/
    ReceiveSaleListAllTakeDown SaleListAllTakeDownCallBack;
    /*当前出售列表倒计时更新事件*/
    public OnSaleListCounstDownUpdataEvent OnCounstDownUpdataEvent;
    /*当前正在出售列表中物品倒计时Guid对应剩余秒数dictionary（棘手的问题）*/
    Dictionary<string, int> m_dicCounstDown;
    /*倒计时Dictionary临时sn*/
    Dictionary<string, int> m_dicTemp = new Dictionary<string,int>();
    /*要移除的购物项Key List*/
    List<string> m_listRemoveKeys = new List<string>();
    /*要移除的购物项存储临时sn*/
    string m_strDownItemGuid = string.Empty;
    /*属性接口*/
    public Dictionary<string, int> itfCounstDown
    {
        // Created on first access, so callers never see null. Keys are sell guids and values are
        // remaining seconds. It is filled by the sale-list view reply and the sell reply, and
        // decremented by the timer.
        get
        {
            if (null == m_dicCounstDown)
            {
                m_dicCounstDown = new Dictionary<string, int>();
            }
            return m_dicCounstDown;
        }
    }

    /// <summary>
    /// Server reply handlers are subscribed only for the main player, but the countdown timer is
    /// subscribed for every entity. Destory removes both.
    /// </summary>
    public override bool InitData(Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        if (base.itfEntity.itfMianPlayer == true)
        {
            //注册View服务端消息回调
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Vendue_View, S2C_Vendue_ViewCallBack, false);
            //注册Buy服务端消息回调
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Vendue_Buy, S2C_Vendue_BuyCallBack, false);
            //注册Sell服务端消息回调
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Vendue_Sell, S2C_Vendue_SellCallBack, false);
            //注册Cancel服务端消息回调
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Vendue_Cancel, S2C_Vendue_CancelCallBack, false);
            //注册CancelAll服务端消息回调
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Vendue_CancelAll, S2C_Vendue_CancelAllCallBack, false);
        }

        //注册计时器回调
        TimerMgr.GetSingel().SubscribeTimer(1f, OnTimerEventCounstDonwnCallBack);

        return true;
    }

    /// <summary>
    /// Created lazily, but the view reply replaces this field with the server's own list. A caller
    /// that kept the old reference would hold an emptied list, so read the property again after
    /// each refresh.
    /// </summary>
    public List<DBVendueGoods> itflistPageForGemInfor
    {
        get 
        {
            if (null == listPageForGemInfor)
            {
                listPageForGemInfor = new List<DBVendueGoods>();
            }
            return listPageForGemInfor; 
        }
    }
    public List<DBVendueGoods> itflistPageForEquipInfor
    {
        get
        {
            if (null == listPageForEquipInfor)
            {
                listPageForEquipInfor = new List<DBVendueGoods>();
            }
            return listPageForEquipInfor;
        }
    }
    /// <summary>
    /// Filled by the sale-list view reply and by each successful sell, and shrunk by single and all
    /// cancel replies.
    /// </summary>
    public List<DBVendueGoods> itfListSaleGoodsInfor
    {
        get
        {
            if (null == listSaleGoodsInfor)
            {
                listSaleGoodsInfor = new List<DBVendueGoods>();
            }
            return listSaleGoodsInfor;
        }
    }
    /*倒计时定时器方法:遍历更新剩余时间*/
    void OnTimerEventCounstDonwnCallBack()
    {
        // Runs once per second through TimerMgr. It does nothing while the dictionary is empty, so
        // no update event fires then.
        if (itfCounstDown.Count > 0)
        {
            m_listRemoveKeys.Clear();
            m_dicTemp.Clear();
            // A Dictionary cannot be changed while its keys are enumerated. New values are
            // therefore collected in m_dicTemp and expired keys in m_listRemoveKeys, and both are
            // applied after the loop.
            foreach (string strGuid in m_dicCounstDown.Keys)
            {
                int nTemp = m_dicCounstDown[strGuid] - 1;
                // Example: a value of 1 becomes 0 and is kept, while a value of 0 becomes -1 and
                // is removed. An entry therefore shows zero for one tick before it disappears, and
                // an entry stored negative is dropped on the next tick.
                if (nTemp < 0)
                {
                    m_listRemoveKeys.Add(strGuid);
                    continue;
                }
                else
                {
                    m_dicTemp.Add(strGuid, nTemp);
                }
            }
            foreach (string strKeyGuid in m_listRemoveKeys)
            {
                m_dicCounstDown.Remove(strKeyGuid);
            }
            m_listRemoveKeys.Clear();
            foreach (string strUpData in m_dicTemp.Keys)
            {
                m_dicCounstDown[strUpData] = m_dicTemp[strUpData];
            }
            m_dicTemp.Clear();

            // Subscribers receive the live dictionary, not a copy. On the tick that removes the
            // last entry, the event still fires, with an empty dictionary.
            if (null != OnCounstDownUpdataEvent)
            {
                OnCounstDownUpdataEvent(m_dicCounstDown);
            }
        }
    }

    public override void BackInit()
    {
    }

    public override void OnEntityDead()
    {
    }

    public override void Destory()
    {
        // The IsExits checks let teardown run after the manager singletons are already gone.
        // Server events are unsubscribed even for entities that never subscribed them.
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Vendue_View, S2C_Vendue_ViewCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Vendue_Buy, S2C_Vendue_BuyCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Vendue_Sell, S2C_Vendue_SellCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Vendue_Cancel, S2C_Vendue_CancelCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Vendue_CancelAll, S2C_Vendue_CancelAllCallBack);
        }

        //取消计时器回调
        if (TimerMgr.IsExits())
        {
            TimerMgr.GetSingel().UnSubscribeTimer(OnTimerEventCounstDonwnCallBack);
        }
    }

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

    /*发送拍卖行查看宝石消息*/
    public void SendAcHouseGemViewMsg(int nGemType, int nGemLv, ReceiveResetBuyScrollPanel CallBack, int nPageNum)
    {
        // This overwrites any callback still pending from an earlier view request. Only the latest
        // request's callback is invoked when a view reply arrives.
        ViewBuyPanelCallBack = CallBack;

        //发送购买宝石请求
        MsgC2S_Vendue_View SendMsg = new MsgC2S_Vendue_View();
        VendueView ViewMsg = new VendueView();
        VendueView.Gem GemGoods = new VendueView.Gem();

        ViewMsg.page = nPageNum;
        //只有等级：1,2,3,4,5,6,7,8,9
        //根据宝石等级筛选宝石  若不勾选(0) 则不根据此项对宝石进行筛选，否则就要根据选定宝石等级筛选宝石。
        if (nGemLv != 0)
        {
            // The level range is the chosen level up to the next one, capped at 9. Example: nGemLv
            // 3 gives 3 to 4, nGemLv 8 gives 8 to 9, and nGemLv 9 also gives 9 to 9. A level of 0
            // means no level filter, sent as 1 to 9.
            GemGoods.minlev = nGemLv;
            GemGoods.maxlev = nGemLv + 1;
            if (nGemLv + 1 >= 9)
            {
                GemGoods.maxlev = 9;
            }    
        }
        else
        {
            GemGoods.minlev = 1;
            GemGoods.maxlev = 9;
        }

        /*宝石类型*/
        if (nGemType != 0)
        { 
            // The UI index is cast through byte to the search enum and translated into the numeric
            // type code the request expects. A value outside the five listed colours leaves type
            // unassigned.
            eSearchGemByType GemType = (eSearchGemByType)((byte)nGemType);
            if (GemType == eSearchGemByType.E_GEM_TYPE_WHITE)
            {
                GemGoods.type = 4;
            }
            else if (GemType == eSearchGemByType.E_GEM_TYPE_GOLD)
            {
                GemGoods.type = 2;
            }
            else if (GemType == eSearchGemByType.E_GEM_TYPE_GREEN)
            {
                GemGoods.type = 0;
            }
            else if (GemType == eSearchGemByType.E_GEM_TYPE_PURPLE)
            {
                GemGoods.type = 3;
            }
            else if (GemType == eSearchGemByType.E_GEM_TYPE_RED)
            {
                GemGoods.type = 1;
            }
        }

        ViewMsg.search_gem = GemGoods;
        // False marks this as a browse request rather than a request for the player's own sale
        // list.
        ViewMsg.request_sellgoods = false;
        SendMsg.view = ViewMsg;

        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Vendue_View, SendMsg);
    }

    /*发送拍卖行查看装备消息*/
    public void SendAcHouseEquipViewMsg(int nEquipPart, int nEquipLv, int nEquipQuality, int nEquipRole, ReceiveResetBuyScrollPanel CallBack, int nPageNum)
    {
        ViewBuyPanelCallBack = CallBack;

        //发送购买装备请求
        MsgC2S_Vendue_View SendMsg = new MsgC2S_Vendue_View();
        VendueView ViewMsg = new VendueView();
        VendueView.Equip EquipGoods = new VendueView.Equip();

        /*装备等级：不为0时发送选中等级，若为0，则判定为选中所有等级。*/
        ViewMsg.page = nPageNum;

        // Each level option selects a ten-level bracket, 0 selects 20 to 80, and 7 selects exactly
        // 80. This first if is separate from the else-if chain, but no chain branch matches 0, so
        // the full range stands. Any other value leaves both bounds unassigned.
        if (nEquipLv == 0)
        {
            EquipGoods.minlev = 20;
            EquipGoods.maxlev = 80;
        }
        if (nEquipLv == 1)
        {
            EquipGoods.minlev = 20;
            EquipGoods.maxlev = 30;
        }
        else if (nEquipLv == 2)
        {
            EquipGoods.minlev = 30;
            EquipGoods.maxlev = 40;
        }
        else if (nEquipLv == 3)
        {
            EquipGoods.minlev = 40;
            EquipGoods.maxlev = 50;
        }
        else if (nEquipLv == 4)
        {
            EquipGoods.minlev = 50;
            EquipGoods.maxlev = 60;
        }
        else if (nEquipLv == 5)
        {
            EquipGoods.minlev = 60;
            EquipGoods.maxlev = 70;
        }
        else if (nEquipLv == 6)
        {
            EquipGoods.minlev = 70;
            EquipGoods.maxlev = 80;
        }
        else if (nEquipLv == 7)
        {
            EquipGoods.minlev = 80;
            EquipGoods.maxlev = 80;
        }

        /*装备穿戴部位*/
        if (nEquipPart != 0)
        { 
            // UI index 0 means any slot, so real choices are shifted down by one. Example:
            // nEquipPart 3 sends pos 2. Quality below uses the same shift.
            EquipGoods.pos = nEquipPart - 1;
        }

        /*装备品质*/
        if (nEquipQuality != 0)
        {
            EquipGoods.quality = nEquipQuality - 1;
        }
        /*可佩戴职业*/

        if (nEquipRole != 0)
        {
            // Unlike slot and quality, the job id is sent without the minus-one shift.
            EquipGoods.occuid = nEquipRole;
        }

        ViewMsg.search_equip = EquipGoods;
        ViewMsg.request_sellgoods = false;
        SendMsg.view = ViewMsg;

        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Vendue_View, SendMsg);
    }

    /*发送拍卖行查看出售物品消息*/
    public void SendAcHouseSaleViewMsg(ReceiveSaleList CallBack)
    {
        SaleListCallBack = CallBack;

        //发送查看出售物品请求
        MsgC2S_Vendue_View SendMsg = new MsgC2S_Vendue_View();
        VendueView ViewMsg = new VendueView();

        // No page or search filter is set. The reply is recognised by its non-empty sell goods
        // list.
        ViewMsg.request_sellgoods = true;
        SendMsg.view = ViewMsg;

        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Vendue_View, SendMsg);
    }

    /*响应购物界面宝石、装备的翻页消息回调*/
    void S2C_Vendue_ViewCallBack(tagBaseEvent baseEvent)
    {
        // The same reply type answers both browse and sale-list requests. goodstype selects which
        // browse page to refresh, and the sell-goods check is made independently, so one message
        // can update both.
        tagProtoMsg tmpMsg = baseEvent as tagProtoMsg;
        if (null != tmpMsg)
        {
            GameMsg.MsgS2C_Vendue_View msg = tmpMsg.GetMsg<GameMsg.MsgS2C_Vendue_View>();

            if (null != msg)
            {
                /*翻页有的物品类型*/
                if (msg.goodstype == (int)GameDef.eGoodsType.eGoodsType_Gem)
                {
                    // Clear empties the previous list object before the field is pointed at the
                    // server's list.
                    itflistPageForGemInfor.Clear();
                    listPageForGemInfor = msg.view.goods;
                    //刷新购物界面翻页-宝石
                    if (null != ViewBuyPanelCallBack)
                    {
                        ViewBuyPanelCallBack(eAcHouseMenueType.E_BUY_GEM, msg.page);
                        ViewBuyPanelCallBack = null;
                    }
                }
                else if (msg.goodstype == (int)GameDef.eGoodsType.eGoodsType_Equip)
                {
                    itflistPageForEquipInfor.Clear();
                    listPageForEquipInfor = msg.view.goods;
                    //刷新购物界面翻页-装备
                    if (null != ViewBuyPanelCallBack)
                    {
                        ViewBuyPanelCallBack(eAcHouseMenueType.E_BUY_EQUIP, msg.page);
                        ViewBuyPanelCallBack = null;
                    }
                }

                /*与sell.goods判定是否为出售界面翻页消息，因为销售界面不需要翻页，只有一页，必然是出售界面消息*/
                if (msg.sell.goods.Count > 0)//这句话不可靠，因为在前端发送的时候，sell传的是增加代表查看出售栏，传的null代表不查看，目前来看，服务器没有做空数据判定，只是捕获了异常。
                {
                    // Both the countdown dictionary and the sale list are rebuilt from scratch, so
                    // entries no longer on sale disappear.
                    itfCounstDown.Clear();
                    itfListSaleGoodsInfor.Clear();
                    for (int i = 0; i != msg.sell.goods.Count; i++)
                    { 
                        /*增加倒计时信息填充*/
                        int nTimseOut = msg.sell.goods[i].timeout;
                        long time = Global.GetSingel().GetSrvTime();
                        // Remaining seconds are the expiry timestamp minus the current server
                        // time. Example: timeout 1000 and server time 940 give 60. The long server
                        // time is narrowed to int before subtracting.
                        int nRemainder = nTimseOut - (int)time;
                        if (nRemainder < 0)
                        {
                            // When the listing has already expired, both times are logged as
                            // calendar dates counted in seconds from the 1970-01-01 08:00 base,
                            // and the guid is logged too. The entry is still added, and the timer
                            // drops it on its next tick.
                            DateTime dtZero = new DateTime(1970, 1, 1, 8, 0, 0);
                            //获取这天的时分秒...
                            DateTime dtTimeOut =  dtZero.AddSeconds(nTimseOut);
                            AnyPlay.LogManager.LogError("下架时间：" + dtTimeOut.Year.ToString() + "年" + dtTimeOut.Month.ToString() + "月" + dtTimeOut.Day.ToString() + "日" + dtTimeOut.Hour.ToString() + "时" + dtTimeOut.Minute.ToString() + "分" + dtTimeOut.Second.ToString() + "秒");
                            DateTime dtTime = dtZero.AddSeconds(time);
                            UnityEngine.Debug.LogError("当前服务器时间：" + dtTime.Year.ToString() + "年" + dtTime.Month.ToString() + "月" + dtTime.Day.ToString() + "日" + dtTime.Hour.ToString()+ "时"+ dtTime.Minute.ToString() + "分" + dtTime.Second.ToString() + "秒");
                            AnyPlay.LogManager.LogError("下架时间出现负数！Guid:" + msg.sell.goods[i].sellguid.ToString());
                        }    
                        // Dictionary.Add throws if the same sellguid appears twice in one message,
                        // since the dictionary was cleared just before the loop.
                        itfCounstDown.Add(msg.sell.goods[i].sellguid, nRemainder);
                        itfListSaleGoodsInfor.Add(msg.sell.goods[i]);
                    }
                    //改变UI列表刷新
                    if (null != SaleListCallBack)
                    {
                        if (null != SaleListCallBack)
                        {
                            SaleListCallBack();
                            SaleListCallBack = null;
                        }
                    }
                }
            }
        }
    }

    /*发送物品购买消息*/
    public void SendBuyMsg(ReceiveBuyItem CallBack, string strGuid, int num)
    {
        // One-shot callback; the buy reply handler clears it after invoking it.
        BuyItemCallBack = CallBack;
        MsgC2S_Vendue_Buy BuySendMsg = new MsgC2S_Vendue_Buy();
        BuySendMsg.sellguid = strGuid;
        BuySendMsg.goodsnum = num;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Vendue_Buy, BuySendMsg);
    }

    /*响应物品请求购买回调*/
    void S2C_Vendue_BuyCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg tmpMsg = baseEvent as tagProtoMsg;
        if (null != tmpMsg)
        {
            GameMsg.MsgS2C_Vendue_Buy msg = tmpMsg.GetMsg<GameMsg.MsgS2C_Vendue_Buy>();
            if (null != msg)
            {
                // The requester's callback fires once and is cleared. OtherBuyItemCallBack is
                // public and kept, so it fires for every buy reply.
                if (null != BuyItemCallBack)
                {
                    BuyItemCallBack(msg.sellguid, msg.goodsnum);
                    BuyItemCallBack = null;
                }
                if (null != OtherBuyItemCallBack)
                {
                    OtherBuyItemCallBack(msg.sellguid, msg.goodsnum);
                }
            }
        }
    }

    /*发送物品出售信息*/
    public void SendSaleItemMsg(ReceiveSaleItem CallBack,int nCont, string strGuid, int nPrice, int nNum, int nTimeFlag)
    {
        // Nothing is changed locally here. The sale list and countdown are only updated when the
        // sell reply arrives.
        SaleItemCallBack = CallBack;
        MsgC2S_Vendue_Sell SendMsg = new MsgC2S_Vendue_Sell();
        SendMsg.goodscontainer = nCont;
        SendMsg.goodsguid = strGuid;
        SendMsg.goodsprice = nPrice;
        SendMsg.goodsnum = nNum;
        SendMsg.timeflag = nTimeFlag;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Vendue_Sell, SendMsg);
    }

    /*出售物品成功回调*/
    void S2C_Vendue_SellCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg tmpMsg = baseEvent as tagProtoMsg;
        if (null != tmpMsg)
        {
            GameMsg.MsgS2C_Vendue_Sell msg = tmpMsg.GetMsg<GameMsg.MsgS2C_Vendue_Sell>();
            if (null != msg)
            {
                // Same remaining-time calculation as the view reply, but without the negative
                // check and logging.
                int nTimseOut = msg.goods.timeout;
                long time = Global.GetSingel().GetSrvTime();
                int nRemainder = nTimseOut - (int)time;
                // Add throws if this sellguid already has a countdown entry, for example after a
                // sale-list view reply that already contained it.
                itfCounstDown.Add(msg.goods.sellguid, nRemainder);
                
                itfListSaleGoodsInfor.Add(msg.goods);
                if (null != SaleItemCallBack)
                {
                    SaleItemCallBack(msg.goods);
                    SaleItemCallBack = null;
                }
            }
        }
    }

    /*发送物品取消出售信息*/
    public void SendSaleItemTakeDownMsg(ReceiveSaleItemTakeDown CallBack,string strGuid)
    {
        SaleItemTakeDownCallBack = CallBack;
        MsgC2S_Vendue_Cancel SendMsg = new MsgC2S_Vendue_Cancel();
        SendMsg.sellguid = strGuid; 
        m_strDownItemGuid = strGuid;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Vendue_Cancel, SendMsg);
    }

    /*取消出售单物品成功回调:更新物品下架列表*/
    void S2C_Vendue_CancelCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg tmpMsg = baseEvent as tagProtoMsg;
        if (null != tmpMsg)
        {
            GameMsg.MsgS2C_Vendue_Cancel msg = tmpMsg.GetMsg<GameMsg.MsgS2C_Vendue_Cancel>();
            if (null != msg)
            {
                /*下架信息响应成功*/
                for (int i = 0; i != itfListSaleGoodsInfor.Count; i++)
                {
                    if (itfListSaleGoodsInfor[i].sellguid.CompareTo(msg.sellguid) == 0)
                    {
                        itfListSaleGoodsInfor.Remove(itfListSaleGoodsInfor[i]);
                        break;
                    }
                }
                // Three callbacks may fire in order: the requester's one-shot callback, the
                // persistent public S2CTakeDownCallBack, and any pending cancel-all callback,
                // which is cleared as well.
                if (null != SaleItemTakeDownCallBack)
                {
                    SaleItemTakeDownCallBack(msg.sellguid);
                    SaleItemTakeDownCallBack = null;
                }
                //回调不等于空，就是有人下架物品，当收到服务器广播消息的时候回调物品取消出售接口
                if (null != S2CTakeDownCallBack)
                {
                    S2CTakeDownCallBack(msg.sellguid);
                }
                if (null != SaleListAllTakeDownCallBack)
                {
                    SaleListAllTakeDownCallBack();
                    SaleListAllTakeDownCallBack = null;
                }
            }
        }
    }

    /*全部取消出售请求*/
    public void SendSaleItemAllTakeDownMsg(ReceiveSaleListAllTakeDown CallBack)
    {
        SaleListAllTakeDownCallBack = CallBack;
        // This request carries no message body.
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Vendue_CancelAll);
    }

    /*全部取消出售请求成功回调*/
    void S2C_Vendue_CancelAllCallBack(tagBaseEvent baseEvent)
    {
        // The reply's contents are not read. Any proto message clears the whole sale list, and the
        // countdown dictionary is left to expire through the timer.
        tagProtoMsg tmpMsg = baseEvent as tagProtoMsg;
        if (null != tmpMsg)
        {
            itfListSaleGoodsInfor.Clear();
            if (null != SaleListAllTakeDownCallBack)
            {
                SaleListAllTakeDownCallBack();
                SaleListAllTakeDownCallBack = null;
            }
        } 
    }

    /*获得拍卖行搜索装备部位的方法*/
    public string GetEquipSearchPartStr(eSearchEquipByPart type)
    {
        // Returns a text token for each listed slot and an empty string for any other value.
        if (type == eSearchEquipByPart.E_MAX)
        {
            /*不限*/
            return "*<28441>*";
        }
        else if (type == eSearchEquipByPart.E_EQUIP_PART_MAINHAND)
        {
            /*剑*/
            return "*<28043>*";
        }
        else if (type == eSearchEquipByPart.E_EQUIP_PART_SUBHAND)
        {
            /*副手*/
            return "*<28044>*";
        }
        else if (type == eSearchEquipByPart.E_EQUIP_PART_HEAD)
        {
            /*头*/
            return "*<28045>*";
        }
        else if (type == eSearchEquipByPart.E_EQUIP_PART_NECK)
        {
            /*项链*/
            return "*<28048>*";
        }
        else if (type == eSearchEquipByPart.E_EQUIP_PART_BODY)
        {
            /*胸*/
            return "*<28046>*";
        }
        else if (type == eSearchEquipByPart.E_EQUIP_PART_RING)
        {
            /*戒指*/
            return "*<28049>*";
        }
        else if (type == eSearchEquipByPart.E_EQUIP_PART_BACK)
        {
            /*肩*/
            return "*<28047>*";
        }
        else if (type == eSearchEquipByPart.E_EQUIP_PART_ARTIFACT)
        {
            /*护符*/
            return "*<28050>*";
        }
        
        return string.Empty;
    }

    /*获得拍卖行搜索装备等级的方法*/
    public string GetEquipSearchLevelStr(eSearchEquipByLevel type)
    {
        // Returns a token per level bracket; values not listed give an empty string.
        if (type == eSearchEquipByLevel.E_MAX)
        {
            /*不限*/
            return "*<28430>*";
        }
        else if (type == eSearchEquipByLevel.E_EQUIP_LEVEL_20)
        {
            /*20级及以下*/
            return "*<28453>*";
        }
        else if (type == eSearchEquipByLevel.E_EQUIP_LEVEL_30)
        {
            /*21-30级*/
            return "*<28454>*";
        }
        else if (type == eSearchEquipByLevel.E_EQUIP_LEVEL_40)
        {
            /*31-40级*/
            return "*<28455>*";
        }
        else if (type == eSearchEquipByLevel.E_EQUIP_LEVEL_50)
        {
            /*41-50级*/
            return "*<28456>*";
        }
        else if (type == eSearchEquipByLevel.E_EQUIP_LEVEL_60)
        {
            /*51-60级*/
            return "*<28457>*";
        }
        else if (type == eSearchEquipByLevel.E_EQUIP_LEVEL_70)
        {
            /*61-70级*/
            return "*<28458>*";
        }
        else if (type == eSearchEquipByLevel.E_EQUIP_LEVEL_80)
        {
            /*71-80级*/
            return "*<28459>*";
        }
        else if (type == eSearchEquipByLevel.E_EQUIP_LEVEL_90)
        {
            /*81-90级*/
            return "*<28460>*";
        }

        return string.Empty;
    }

    /*获得拍卖行搜索装备品质的方法*/
    public string GetEquipSearchQualityStr(eSearchEquipByQuality type)
    {
        // Returns a token per quality; values not listed give an empty string.
        if (type == eSearchEquipByQuality.E_MAX)
        {
            /*不限*/
            return "*<28442>*";
        }
        else if (type == eSearchEquipByQuality.E_EQUIP_QUALITY_NORMAl)
        {
            /*普通*/
            return "*<28338>*";
        }
        else if (type == eSearchEquipByQuality.E_EQUIP_QUALITY_EXCELLENT)
        {
            /*精良*/
            return "*<28339>*";
        }
        else if (type == eSearchEquipByQuality.E_EQUIP_QUALITY_RARE)
        {
            /*稀有*/
            return "*<28340>*";
        }
        else if (type == eSearchEquipByQuality.E_EQUIP_QUALITY_LEGEND)
        {
            /*传奇*/
            return "*<28341>*";
        }
        else if (type == eSearchEquipByQuality.E_EQUIP_QUALITY_EPIC)
        {
            /*史诗*/
            return "*<28342>*";
        }

        return string.Empty;
    }

    /*获得拍卖行搜索装备职业的方法*/
    public string GetEquipSearchRoleStr(eSearchEquipByRole type)
    {
        // Returns a token per job; values not listed give an empty string.
        if (type == eSearchEquipByRole.E_MAX)
        {
            /*不限*/
            return "*<28443>*";
        }
        else if (type == eSearchEquipByRole.E_EQUIP_ROLE_QS)
        {
            /*骑士*/
            return "*<28232>*";
        }
        else if( type == eSearchEquipByRole.E_EQUIP_ROLE_FS)
        {
            /*法师*/
            return "*<28233>*";
        }
        else if (type == eSearchEquipByRole.E_EQUIP_ROLE_GS)
        {
            /*弓手*/
            return "*<28235>*";
        }
        else if (type == eSearchEquipByRole.E_EQUIP_ROLE_MS)
        {
            /*牧师*/
            return "*<28234>*";
        }

        return string.Empty;
    }
}
