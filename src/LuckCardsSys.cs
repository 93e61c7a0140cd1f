/*
 * Keeps the client-side state of a tarot card draw in one shared tagLuckCardsInfo, which five
 * server reply handlers update. InitData subscribes those handlers and Destory removes them. The
 * public methods only send requests: start deal, choose, confirm, shuffle and redeal. The server
 * replies then change the shared state and notify OnLuckInfoChanged or OnCardStateChanged. The
 * info reply restores counters and any chosen cards, then calls OpenLuckCardsPanel. A card-data
 * reply replaces the dealt cards and resets the pick budget, and each choose reply uses up one
 * pick. Every server card passes through SeverCard2Client, which fills in its display name and
 * icon.
 */
using System.Collections.Generic;
using AnyPlay;

/// <summary>
/// Client-side form of one tarot card, built only by SeverCard2Client from a server card.
/// </summary>
public class tagCardsInfo
{
    /// <summary>
    /// Copied from the server card's pos value.
    /// </summary>
    public int indexOfGroup;
    public GameDef.TarotCardType rewardType;
    /// <summary>
    /// Gem cards take icon and name from the gem data table. Every other type, or a gem missing
    /// from that table, takes them from rewardIcon and rewardName.
    /// </summary>
    public string iconName;
    public string strName;
    public int rewardCount;
}

/// <summary>
/// Shared state of the feature. It is created lazily by itfLuckCardsInfo or by the info reply, and
/// is handed as is to OnLuckInfoChanged listeners.
/// </summary>
public class tagLuckCardsInfo
{
    /// <summary>
    /// Remaining tries, set from the server's lefttimes. Each AddLeftTimes reply adds its delta;
    /// for example, 2 plus 3 gives 5.
    /// </summary>
    public int curTryCount;
    /// <summary>
    /// Picks left in the current deal: set to maxTryCount on each deal, to maxTryCount minus
    /// restored picks on an info reply, and lowered by one per choose reply.
    /// </summary>
    public int curTryCardsCount;
    public int maxTryCount;
    /// <summary>
    /// Holds the server's shufflecost, while curTryConsu holds choosecost.
    /// </summary>
    public int resetGroup;
    public int curTryConsu;
    /// <summary>
    /// Cards of the latest deal, rebuilt in place on every card-data reply.
    /// </summary>
    public List<tagCardsInfo> groupCards;
    public eLuckCardsState curCardsState;
    /// <summary>
    /// Cards chosen so far. The info reply replaces it with a new list, and a new deal clears it.
    /// </summary>
    public List<tagCardsInfo> selectCards;
}


public class LuckCardsSys : BaseSystem
{
    /// <summary>
    /// The three card handlers test this field directly and ignore replies while it is null,
    /// whereas itfLuckCardsInfo creates it on first read.
    /// </summary>
    private tagLuckCardsInfo m_LuckCardsInfo;

     // 名字表
    private readonly string[] rewardIcon = new string[] { string.Empty, "icon_gold", "icon_diamond", "icon_heart", 
                                                          "icon_move", "red_gem", "botton_Strengthen", "icon_ShopBack" };
    /// <summary>
    /// Both tables are indexed by the integer value of the card type, so a type outside 0 to 7
    /// makes SeverCard2Client throw.
    /// </summary>
    private readonly string[] rewardName = new string[] { string.Empty, "*<28410>*", "*<28411>*", "*<28412>*", 
                                                          "*<28528>*", "宝石", "装备", "道具" };  

    /// <summary>
    /// Receives the whole state plus a flag, which is true after a deal or a confirm and false from
    /// the try-count popup. OnCardStateChanged receives only the newly chosen card.
    /// </summary>
    public OnLuckInfoChanged OnLuckInfoChanged;
    public OnCardStateChanged OnCardStateChanged;


    /// <summary>
    /// Never returns null. The first read creates a state with null lists, zero counters and the
    /// default card state.
    /// </summary>
    public tagLuckCardsInfo itfLuckCardsInfo
    {
        get
        {
            if (m_LuckCardsInfo == null)
            {
                m_LuckCardsInfo = new tagLuckCardsInfo();
            }

            return m_LuckCardsInfo;
        }
    }

    /// <summary>
    /// Registers the five reply handlers; Destory removes the same five, so a handler added here
    /// needs a matching removal there.
    /// </summary>
    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Tarot_AnswerData, ResLuckCardsInfoCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Tarot_CardData, ResLuckCardsGroupCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Tarot_ChooseResult, ResSelectCardCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Tarot_EnsureResult, ResSubmitCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Tarot_AddLeftTimes, ResTryCountChanged);

        return true;
    }

    void OnLoginSuccesCallBack(tagBaseEvent baseEvent)
    {
        ReqLuckCardsInfo();
    }

    /// <summary>
    /// 打开界面
    /// </summary>
    public void OpenLuckCardsPanel()
    {
        // Both lists are null only before any info reply, because that reply always assigns a new
        // selectCards. The first call therefore requests info, and the reply calls back here and
        // takes the else branch.
        if (itfLuckCardsInfo.groupCards == null && itfLuckCardsInfo.selectCards == null)
        {
            ReqLuckCardsInfo();
        }
        else
        {
            // The main panel is hidden before the card panel is shown.
            GuiManager.GetSingel().ShowPanelObj("MainPanel", false);
            GuiManager.GetSingel().ShowPanelObj("LuckCardsPanel", true);   
        }
    }

    /// <summary>
    /// 详细信息
    /// </summary>
    /// <param name="baseEvent"></param>
    private void ResTryCountChanged(tagBaseEvent baseEvent)
    {
        tagProtoMsg pmMsg = baseEvent as tagProtoMsg;
        if (pmMsg != null)
        {
            if (itfLuckCardsInfo != null)
            {
                GameMsg.MsgS2C_Tarot_AddLeftTimes addTimes = pmMsg.GetMsg<GameMsg.MsgS2C_Tarot_AddLeftTimes>();

                if (addTimes != null && itfLuckCardsInfo != null)
                {
                    // The delta is applied even when it is not positive or the guild panel is
                    // open; only the popup and the notification depend on those checks.
                    itfLuckCardsInfo.curTryCount += addTimes.addtimes;

                    if (addTimes.addtimes > 0)
                    {
                        UnityEngine.GameObject tmpObj = GuiManager.GetSingel().GetRootPanelObj("GuildPanel");
                        // The popup is skipped while a GuildPanel root exists and is active in the
                        // hierarchy.
                        if (tmpObj == null || !tmpObj.activeInHierarchy)
                        {
                            tagRewardItemInfor itemInfor = new tagRewardItemInfor();
                            itemInfor.itemType = eGiftPondType.E_Tarot;
                            // The reward popup gets the tarot pond type, an nSid of -1 and the
                            // number of added tries.
                            itemInfor.nSid = -1;
                            itemInfor.nNum = addTimes.addtimes;
                            ShowRewardPanel.GetSingel().ShowRewardInfo(itemInfor);

                            if (OnLuckInfoChanged != null)
                            {
                                // Listeners see State_Finish only for the duration of the call.
                                // The stored state is restored afterwards, so this notification
                                // leaves the current deal's state unchanged.
                                eLuckCardsState eTmpState = itfLuckCardsInfo.curCardsState;
                                itfLuckCardsInfo.curCardsState = eLuckCardsState.State_Finish;
                                OnLuckInfoChanged(itfLuckCardsInfo, false);
                                itfLuckCardsInfo.curCardsState = eTmpState;
                            }
                        } 
                    }
                }
            }      
        }
    }

    /// <summary>
    /// 提交
    /// </summary>
    /// <param name="baseEvent"></param>
    private void ResSubmitCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg pmMsg = baseEvent as tagProtoMsg;
        if (pmMsg != null && m_LuckCardsInfo != null)
        {
            GameMsg.MsgS2C_Tarot_EnsureResult ensure = pmMsg.GetMsg<GameMsg.MsgS2C_Tarot_EnsureResult>();

            if (ensure != null && itfLuckCardsInfo != null)
            {
                // Confirming resets the state to State_Begin; card lists and counters are left as
                // they are.
                itfLuckCardsInfo.curCardsState = eLuckCardsState.State_Begin;

                if (OnLuckInfoChanged != null)
                {
                    OnLuckInfoChanged(itfLuckCardsInfo, true);
                }
            }
        }
    }

    /// <summary>
    /// 选牌
    /// </summary>
    /// <param name="baseEvent"></param>
    private void ResSelectCardCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg pmMsg = baseEvent as tagProtoMsg;
        if (pmMsg != null && m_LuckCardsInfo != null)
        {
            GameMsg.MsgS2C_Tarot_ChooseResult resInfo = pmMsg.GetMsg<GameMsg.MsgS2C_Tarot_ChooseResult>();

            if (resInfo != null && resInfo.card != null && itfLuckCardsInfo != null)
            {
                // The decrement is not clamped; for example, 3 becomes 2 after the first pick of a
                // deal.
                itfLuckCardsInfo.curTryCardsCount -= 1;

                tagCardsInfo newSeledCard = SeverCard2Client(resInfo.card);
                // The list can still be null when the state was first created through
                // itfLuckCardsInfo rather than by an info reply.
                if (itfLuckCardsInfo.selectCards == null)
                {
                    itfLuckCardsInfo.selectCards = new List<tagCardsInfo>();
                }

                itfLuckCardsInfo.selectCards.Add(newSeledCard);

                if (OnCardStateChanged != null)
                {
                    OnCardStateChanged(newSeledCard);
                }
            }
        }
    }

    /// <summary>
    /// This and the following request methods only send a message; every state change comes later
    /// from the matching server reply.
    /// </summary>
    public void RestartGroup()
    {
        GameMsg.MsgC2S_Tarot_ReDeal reDeal = new GameMsg.MsgC2S_Tarot_ReDeal();

        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Tarot_ReDeal, reDeal);
    }

    public void SubmitCard(int index)
    {
        GameMsg.MsgC2S_Tarot_Choose submitMsg = new GameMsg.MsgC2S_Tarot_Choose();
        // The chosen position is sent as the message's pos field.
        submitMsg.pos = index;

        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Tarot_Choose, submitMsg);
    }

    public void SubmitGroup()
    {
        GameMsg.MsgC2S_Tarot_EnsureCard submitMsg = new GameMsg.MsgC2S_Tarot_EnsureCard();

        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Tarot_EnsureCard, submitMsg);
    }

    public void ResetGroup()
    {
        GameMsg.MsgC2S_Tarot_Shuffle resetMsg = new GameMsg.MsgC2S_Tarot_Shuffle();

        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Tarot_Shuffle, resetMsg);
    }

    /// <summary>
    /// 翻牌
    /// </summary>
    /// <param name="baseEvent"></param>
    private void ResLuckCardsGroupCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg pmMsg = baseEvent as tagProtoMsg;
        if (pmMsg != null && m_LuckCardsInfo != null)
        {
            GameMsg.MsgS2C_Tarot_CardData resInfo = pmMsg.GetMsg<GameMsg.MsgS2C_Tarot_CardData>();

            if (resInfo != null && resInfo.cardinfo != null)
            {
                if (m_LuckCardsInfo.groupCards == null)
                {
                    m_LuckCardsInfo.groupCards = new List<tagCardsInfo>();
                }

                // The same list object is cleared and refilled, so any holder of the list
                // reference sees the new cards.
                m_LuckCardsInfo.groupCards.Clear();

                for (int i = 0; i < resInfo.cardinfo.cardinfo.Count; i++)
                {
                    // A null card entry in the reply adds a null element.
                    m_LuckCardsInfo.groupCards.Add(SeverCard2Client(resInfo.cardinfo.cardinfo[i]));
                }

                // Picks from the previous deal are discarded when a new deal arrives.
                if(m_LuckCardsInfo.selectCards != null)
                {
                    m_LuckCardsInfo.selectCards.Clear();
                }

                m_LuckCardsInfo.curCardsState = eLuckCardsState.State_Succes;

                // For example, a maxTryCount of 3 gives three picks for this deal, however many
                // were left before.
                m_LuckCardsInfo.curTryCardsCount = m_LuckCardsInfo.maxTryCount;

                if (OnLuckInfoChanged != null)
                {
                    OnLuckInfoChanged(m_LuckCardsInfo, true);
                }
            }
        }
    }

    /// <summary>
    /// 请求翻牌
    /// </summary>
    public void ReqStartCards()
    {
        GameMsg.MsgC2S_Tarot_StartDeal startMsg = new GameMsg.MsgC2S_Tarot_StartDeal();

        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Tarot_StartDeal, startMsg);
    }

    /// <summary>
    /// 信息
    /// </summary>
    /// <param name="baseEvent"></param>
    private void ResLuckCardsInfoCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg pmMsg = baseEvent as tagProtoMsg;

        if (pmMsg != null)
        {
            GameMsg.MsgS2C_Tarot_AnswerData resInfo = pmMsg.GetMsg<GameMsg.MsgS2C_Tarot_AnswerData>();

            if (resInfo != null && resInfo.data != null)
            {
                GameDef.TarotInfoForClient newLuckInfo = resInfo.data;

                if (m_LuckCardsInfo == null)
                {
                    m_LuckCardsInfo = new tagLuckCardsInfo(); ;
                }

                // Server fields map as follows: lefttimes to curTryCount, choosecost to
                // curTryConsu, maxchoose to maxTryCount, and shufflecost to resetGroup.
                m_LuckCardsInfo.curTryCount = newLuckInfo.lefttimes;
                m_LuckCardsInfo.curTryConsu = newLuckInfo.choosecost;
                m_LuckCardsInfo.maxTryCount = newLuckInfo.maxchoose;
                m_LuckCardsInfo.resetGroup = newLuckInfo.shufflecost;
                // Always a fresh list, which lets the OpenLuckCardsPanel call at the end show the
                // panel instead of requesting info again.
                m_LuckCardsInfo.selectCards = new List<tagCardsInfo>();   

                // When deal equals 1, the server's cards are restored into selectCards, not
                // groupCards. The state becomes State_Begin whether or not any cards came.
                if (newLuckInfo.deal == 1)
                {
                    if (newLuckInfo.cardinfo != null && newLuckInfo.cardinfo.cardinfo != null && newLuckInfo.cardinfo.cardinfo.Count > 0)
                    {
                        m_LuckCardsInfo.curCardsState = eLuckCardsState.State_Begin;
                        for (int i = 0; i < newLuckInfo.cardinfo.cardinfo.Count; i++)
                        {
                            m_LuckCardsInfo.selectCards.Add(SeverCard2Client(newLuckInfo.cardinfo.cardinfo[i]));
                        }
                    }
                    else
                    {
                        m_LuckCardsInfo.curCardsState = eLuckCardsState.State_Begin;
                    }

                    // For example, maxchoose 3 with one restored card leaves 2 picks, and with
                    // none leaves 3.
                    m_LuckCardsInfo.curTryCardsCount = m_LuckCardsInfo.maxTryCount - m_LuckCardsInfo.selectCards.Count;
                }
                else
                {
                    // For any other deal value, curTryCardsCount keeps whatever value it had
                    // before.
                    m_LuckCardsInfo.curCardsState = eLuckCardsState.State_UnStart;
                }

                // The panel is opened on every info reply, including ones not triggered by
                // OpenLuckCardsPanel.
                OpenLuckCardsPanel();
            }
        }
    }

    /// <summary>
    /// 服务器信息转客户端
    /// </summary>
    /// <param name="serInfo"></param>
    /// <returns></returns>
    private tagCardsInfo SeverCard2Client(GameDef.TarotCard serInfo)
    {
        // A null server card gives a null client card.
        if (serInfo == null)
        {
            return null;
        }

        tagCardsInfo newCard = new tagCardsInfo();

        newCard.indexOfGroup = serInfo.pos;
        newCard.rewardType = serInfo.type;
        newCard.rewardCount = serInfo.num;

        // Gem cards look up their name and icon by the server card's id.
        if (serInfo.type == GameDef.TarotCardType.TCT_GEM)
        {
            Property<eGemDataPropert> gemItem = DataManager.GetSingel().itfGemDataPropert.GetProperty(serInfo.id);
            if (gemItem != null)
            {
                newCard.strName = DataManager.GetSingel().GetLanguageString(gemItem.ToInt(eGemDataPropert.Name));
                newCard.iconName = gemItem.ToString(eGemDataPropert.Icon);
            }
            else
            {
                newCard.iconName = rewardIcon[(int)serInfo.type];
                newCard.strName = rewardName[(int)serInfo.type];
            }
        }
        else
        {
            newCard.strName = rewardName[(int)serInfo.type];
            newCard.iconName = rewardIcon[(int)serInfo.type];
        }

        return newCard;
    }

    /// <summary>
    /// 请求信息
    /// </summary>
    private void ReqLuckCardsInfo()
    {
        GameMsg.MsgC2S_Tarot_RequestData reqMsg = new GameMsg.MsgC2S_Tarot_RequestData();
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Tarot_RequestData, reqMsg);
    }

    /// <summary>
    /// The remaining lifecycle hooks do nothing, so the cached card state is kept across
    /// reconnection and map changes, and Destory only unsubscribes.
    /// </summary>
    public override void BackInit()
    {
    }

    public override void OnEntityDead()
    {
    }

    public override void Destory()
    {
        // Unsubscribing happens only while the event manager still exists.
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Tarot_AnswerData, ResLuckCardsInfoCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Tarot_CardData, ResLuckCardsGroupCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Tarot_ChooseResult, ResSelectCardCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Tarot_EnsureResult, ResSubmitCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Tarot_AddLeftTimes, ResTryCountChanged);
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
}
