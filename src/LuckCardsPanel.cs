/*
 * Runs a card-flip reward screen on top of a shared LuckCardsSys whose itfLuckCardsInfo holds the
 * round state. Start finds widgets by child name and fills the currency bar. It then subscribes to
 * player property changes and to the system's info and card events, and draws the current state.
 * RefreshCardsState shows buttons according to curCardsState and plays root clips, while card and
 * button clicks are checked against that state and forwarded to the system. Every pick after the
 * first in a round goes through a yes/no message box that carries the card number in the event id.
 * Update turns on a mask collider while any animation plays, and OnDestroy removes the
 * subscriptions made in Start.
 */
using System;
using UnityEngine;
using AnyPlay;

/// <summary>
/// 幸运翻牌界面
/// </summary>
public class LuckCardsPanel : BasePanel
{
    /// <summary>
    /// Sizes m_uiAnimCards, whose slots 0..7 map to children "Bone01".."Bone08". UpdateCards does
    /// nothing unless groupCards has exactly this many entries.
    /// </summary>
    private const int CARDS_COUNT = 8;
    /// <summary>
    /// Clip names on the root Animation. START plays alone for the unstarted and finished states,
    /// and with BEGIN queued after it when a round succeeds. SUBMIT is queued when a round begins,
    /// and its end triggers OnBeginEnd.
    /// </summary>
    private const string START = "ChongFa";
    private const string BEGIN = "FaPai";
    private const string SUBMIT = "ChouPai";

    // 提交按钮
    private UIButton m_uiButtonSubmit = null;
    // 再翻一轮按钮
    private UIButton m_uiButtonNext = null;
    // 开始翻牌按钮
    private UIButton m_uiButtonStart = null;
    // 返回按钮
    private UIButton m_uiButtonBack = null;
    // 信息提示按钮
    private GameObject m_uiTryInfo = null;
    // 预计消耗的Label
    private UILabel m_uiLabelConsu = null;
    // 【当前剩余翻牌数量/轮最多翻牌次数】
    private UILabel m_uiLabelTryCardsCount = null;
    // 总的
    private UILabel m_uiLabelTryCount = null;
    // 属性条
    private GameObject m_objPlayerProperty = null;
    /// <summary>
    /// These four labels sit under m_objPlayerProperty and are written only by RefreshMainProperty.
    /// </summary>
    private UILabel m_uiGoldLabel = null;
    private UILabel m_uiDiamondLabel = null;
    private UILabel m_uiFrindlysLabel = null;
    private UILabel m_uiEnergyLabel = null;
    // 遮挡层
    private BoxCollider m_uiMaskBoxColloder = null;
    // 动画部分1
    private Animation[] m_uiAnimCards = null;
    // 动画部分2
    private Animation m_uiAnimRoot = null;

    // 最后翻开的卡片的奖励信息
    private string m_strLastRewardInfo = null;

    public LuckCardsPanel():base()
    {
        
    }

    /// <summary>
    /// Each lookup runs only if the field is still null, so references already set are kept. The
    /// order matters: m_objPlayerProperty must be found before the four currency labels searched
    /// beneath it, and m_uiAnimRoot before the per-card animations.
    /// </summary>
    void Start()
    {
        if (null == m_uiMaskBoxColloder)
        {
            m_uiMaskBoxColloder = GuiManager.GetComponentOnParent<BoxCollider>(gameObject, "SpriteBack");
        }

        if (null == m_uiAnimRoot)
        {
            m_uiAnimRoot = GuiManager.GetComponentOnParent<Animation>(gameObject, "Cards");
        }

        if (null == m_uiLabelTryCount)
        {
            m_uiLabelTryCount = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelFreeCount");
        }

        if (null == m_uiLabelTryCardsCount)
        {
            m_uiLabelTryCardsCount = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelCanTryCount");
        }

        if (null == m_uiLabelConsu)
        {
            m_uiLabelConsu = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelTryAgin");
        }

        if (null == m_uiTryInfo)
        {
            m_uiTryInfo = GuiManager.GetPanelObj(gameObject, "LabelAginTag");
        }

        if (null == m_uiButtonBack)
        {
            m_uiButtonBack = GuiManager.GetComponentOnParent<UIButton>(gameObject, "ButtonBack");
        }

        if (null == m_uiButtonStart)
        {
            m_uiButtonStart = GuiManager.GetComponentOnParent<UIButton>(gameObject, "ButtonStart");
        }

        if (null == m_uiButtonNext)
        {
            m_uiButtonNext = GuiManager.GetComponentOnParent<UIButton>(gameObject, "ButtonNext");
        }

        if (null == m_uiButtonSubmit)
        {
            m_uiButtonSubmit = GuiManager.GetComponentOnParent<UIButton>(gameObject, "ButtonSubmit");
        }

        if (null == m_objPlayerProperty)
        {
            m_objPlayerProperty = GuiManager.GetPanelObj(gameObject, "ObjPropertyInfor");
        }

        if (null == m_uiGoldLabel)
        {
            m_uiGoldLabel = GuiManager.GetComponentOnParent<UILabel>(m_objPlayerProperty, "LabelGold");
        }

        if (null == m_uiDiamondLabel)
        {
            m_uiDiamondLabel = GuiManager.GetComponentOnParent<UILabel>(m_objPlayerProperty, "LabelDiamond");
        }

        if (null == m_uiFrindlysLabel)
        {
            m_uiFrindlysLabel = GuiManager.GetComponentOnParent<UILabel>(m_objPlayerProperty, "LabelAiXin");
        }

        if (null == m_uiEnergyLabel)
        {
            m_uiEnergyLabel = GuiManager.GetComponentOnParent<UILabel>(m_objPlayerProperty, "LabelActivity");
        }

        // The card animations are only collected when the root was found. If it was not, Update
        // and the card methods see a null array.
        if (null == m_uiAnimCards && null != m_uiAnimRoot)
        {
            m_uiAnimCards = new Animation[CARDS_COUNT];

            // The index runs from 1 so that "Bone0" + index gives "Bone01".."Bone08" for slots
            // 0..7. OnCardClick parses the same number back out of the clicked object's name.
            for (int index = 1; index <= m_uiAnimCards.Length; index++)
            {
                m_uiAnimCards[index - 1] = GuiManager.GetComponentOnParent<Animation>(m_uiAnimRoot.gameObject, "Bone0" + index);
            }
        }

        // 刷新属性条
        RefreshMainProperty();

        // 订阅属性改变事件
        EventServerMgr.GetSingel().SubscribeEvent(
            eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack, false);

        // The handlers added here are removed in OnDestroy. The immediate RefreshCardsState call
        // with animation on makes the panel match whatever state the system already holds.
        LuckCardsSys sys = Global.GetSingel().GetSys(GlobalSys.LuckCards) as LuckCardsSys;
        if (null != sys)
        {
            // 注册刷新GUI
            sys.OnLuckInfoChanged += RefreshCardsState;

            //订阅某张卡片被选中
            sys.OnCardStateChanged += OnCardStateChanged;

            RefreshCardsState(sys.itfLuckCardsInfo, true);
        }
    }

    void Update()
    {
        // Blocks input while the root clip or any single card clip is playing, by enabling the
        // collider on "SpriteBack".
        if (null != m_uiAnimCards && null != m_uiAnimRoot)
        {
            //当卡片播放动画的时候设置无效状态，防止用户点击
            bool bPlaying = m_uiAnimRoot.isPlaying;

            if (!bPlaying)
            {
                foreach (Animation anim in m_uiAnimCards)
                {
                    // Once any card reports playing, bPlaying stays true for the rest of the loop.
                    bPlaying = anim.isPlaying ? true : bPlaying;
                }
            }

            // The collider is written only when its state must change, so frames with no change
            // leave it alone.
            if (bPlaying && !m_uiMaskBoxColloder.enabled)
            {
                m_uiMaskBoxColloder.enabled = bPlaying;
            }
            else if (!bPlaying && m_uiMaskBoxColloder.enabled)
            {
                m_uiMaskBoxColloder.enabled = bPlaying;
            }
        }
    }

    /// <summary>
    /// 刷新卡片类型 
    /// </summary>
    private void RefreshCardsState(tagLuckCardsInfo info, bool bNeedAnimation)
    {
        // A null info leaves all labels and buttons as they were.
        if (null == info)
        {
            return;
        }

        // 当前次数
        m_uiLabelTryCount.text = info.curTryCount + string.Empty;
        // 每张卡片的耗费
        // 第i张的耗费 【= （已经选择了N个） *（基础耗费） +（i - 1）*（每张累加的耗费）】
        // 预计下一张耗费数量
        int nConsu = 0;
        // With N = selectCards.Count and c = curTryConsu, the next pick costs N*c + (N-1)*c =
        // (2N-1)c. For c = 10: N = 0 gives -10, shown as 0; N = 1 gives 10; N = 2 gives 30.
        if (info.selectCards.Count < info.maxTryCount)
        {
            nConsu = info.selectCards.Count * info.curTryConsu + (info.selectCards.Count - 1) * info.curTryConsu;
        }
        else
        {
            // Once picks reach maxTryCount, the label shows the cost of the last pick made
            // instead, (2N-3)c. For N = 3 and c = 10 that is 30.
            nConsu = ((info.selectCards.Count - 1) * info.curTryConsu + (info.selectCards.Count - 2) * info.curTryConsu);
        }
        // Negative results, such as N = 0 above, are shown as 0.
        m_uiLabelConsu.text = ((nConsu < 0) ? 0 : nConsu) + string.Empty; 
        // 翻牌次数
        m_uiLabelTryCardsCount.text = info.curTryCardsCount + "/" + info.maxTryCount;
        // 这是【开始】按钮
        m_uiButtonStart.gameObject.SetActive(info.curCardsState == eLuckCardsState.State_UnStart);
        // 这是【返回】按钮
        m_uiButtonBack.gameObject.SetActive(info.curCardsState == eLuckCardsState.State_Begin || info.curCardsState == eLuckCardsState.State_Finish);
        // 这是【再翻一轮】按钮
        m_uiButtonNext.gameObject.SetActive(info.curCardsState == eLuckCardsState.State_Succes);
        // 这是【提交】按钮
        m_uiButtonSubmit.gameObject.SetActive(info.curCardsState == eLuckCardsState.State_Succes);
        // 这是【免费翻牌次数提示】按钮
        m_uiTryInfo.gameObject.SetActive(info.curCardsState == eLuckCardsState.State_Begin || info.curCardsState == eLuckCardsState.State_Finish);


        // With bNeedAnimation false, only labels and buttons update. Finish reuses the unstarted
        // animation, and any other state plays nothing.
        if (bNeedAnimation)
        {
            switch (info.curCardsState)
            {
                case eLuckCardsState.State_UnStart:
                    {
                        RefreshUnStartState(info);
                    }
                    break;
                case eLuckCardsState.State_Succes:
                    {
                        RefreshSuccesState(info);
                    }
                    break;
                case eLuckCardsState.State_Begin:
                    {
                        RefreshBeginState(info);
                    }
                    break;
                case eLuckCardsState.State_Finish:
                    {
                        RefreshUnStartState(info);
                    }
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// 进入开始翻牌状态的时候
    /// </summary>
    /// <param name="info"></param>
    private void RefreshBeginState(tagLuckCardsInfo info)
    {
        // Card faces are set before the SUBMIT clip is queued behind any playing clip. When it
        // ends, OnBeginEnd re-flips the cards already picked.
        UpdateCards(info);
        m_uiAnimRoot.PlayQueued(SUBMIT);

        AnimationListener.Begin(m_uiAnimRoot.gameObject, SUBMIT, OnBeginEnd);
    }


    /// <summary>
    /// 进入已经选择翻牌子的状态
    /// </summary>
    /// <param name="info"></param>
    private void RefreshSuccesState(tagLuckCardsInfo info)
    {
        // Both clips are queued, so START waits for any running clip and BEGIN follows START.
        m_uiAnimRoot.PlayQueued(START);
        m_uiAnimRoot.PlayQueued(BEGIN);
        UpdateCards(info);
    }

    /// <summary>
    /// 开始相应
    /// </summary>
    private void OnBeginEnd()
    {
        // Replays the flip for every card already picked in the round, restores its icon and
        // count, and disables its button so it cannot be picked again.
        LuckCardsSys sys = Global.GetSingel().GetSys(GlobalSys.LuckCards) as LuckCardsSys;
        if (null != sys && null != sys.itfLuckCardsInfo.selectCards)
        {
            foreach (tagCardsInfo info in sys.itfLuckCardsInfo.selectCards)
            {
                Animation objAnim = m_uiAnimCards[info.indexOfGroup];
                if (null != objAnim)
                {
                    objAnim.Play();
                    //设置卡片道具
                    UISprite icon = GuiManager.GetComponentOnParent<UISprite>(objAnim.gameObject, "SpriteRewardIcon");
                    UILabel count = GuiManager.GetComponentOnParent<UILabel>(objAnim.gameObject, "LabelRewardCount");
                    if (null != icon && null != count)
                    {
                        icon.spriteName = info.iconName;
                        count.text = info.rewardCount + string.Empty;
                    }

                    //将翻开的牌设置为不可点击
                    UIButton card = GuiManager.GetComponentOnParent<UIButton>(objAnim.gameObject, "RewardRoot");
                    if (null != card)
                    {
                        card.enabled = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 更新当前显示卡片信息
    /// </summary>
    private void UpdateCards(tagLuckCardsInfo info)
    {
        // 对应当前的卡片们
        if (null == info.groupCards || info.groupCards.Count != this.m_uiAnimCards.Length)
        {
            return;
        }

        // 循环每一张卡片信息
        for (int i = 0; i < info.groupCards.Count; i++)
        {
            tagCardsInfo info2 = info.groupCards[i];
            if (null == info2)
            {
                continue;
            }
            // The target slot comes from each card's indexOfGroup, not from the loop position.
            Animation objAnim = this.m_uiAnimCards[info2.indexOfGroup];
            if (null == objAnim)
            {
                continue;
            }
            // 卡片是可点击按钮
            UIButton card = GuiManager.GetComponentOnParent<UIButton>(objAnim.gameObject, "RewardRoot");
            if (null != card)
            {
                // A new layout makes every card clickable again, undoing the disabling done by
                // OnBeginEnd and OnCardStateChanged.
                card.enabled = true;
            }
            //设置卡片道具
            UISprite icon = GuiManager.GetComponentOnParent<UISprite>(objAnim.gameObject, "SpriteRewardIcon");
            UILabel count = GuiManager.GetComponentOnParent<UILabel>(objAnim.gameObject, "LabelRewardCount");
            if (null != icon && null != count)
            {
                icon.spriteName = info2.iconName;
                count.text = info2.rewardCount + string.Empty;
            }
        }
    }

    /// <summary>
    /// 卡片状态改变的时候
    /// </summary>
    private void OnCardStateChanged(tagCardsInfo info)
    {
        // Ignores cards whose indexOfGroup falls past the last animation slot.
        if (null == info || info.indexOfGroup >= this.m_uiAnimCards.Length)
        {
            return;
        }
        Animation objAnim = this.m_uiAnimCards[info.indexOfGroup];
        if (null != objAnim)
        {
            // 卡片是可点击按钮
            UIButton card = GuiManager.GetComponentOnParent<UIButton>(objAnim.gameObject, "RewardRoot");
            if (null != card)
            {
                // The button is disabled before the flip plays, so a card is not submitted twice
                // while animating.
                card.enabled = false;
            }

            objAnim.Play();
            // 开始动画
            AnimationListener.Begin(objAnim.gameObject, "GetCards_Single", OnRoteCarded);

            //播放奖励音效
            AudioManager.GetSingel().PlaySound(eAudioID.ui_GetReward, false);

            //设置图标和计数
            UISprite icon = GuiManager.GetComponentOnParent<UISprite>(objAnim.gameObject, "SpriteRewardIcon");
            UILabel count = GuiManager.GetComponentOnParent<UILabel>(objAnim.gameObject, "LabelRewardCount");
            if (null != icon && null != count)
            {
                icon.spriteName = info.iconName;
                count.text = info.rewardCount + string.Empty;
                // 存储信息
                m_strLastRewardInfo = ("[ " + info.strName + " x" + info.rewardCount + " ]");
            }
        }

        // 刷新金额
        LuckCardsSys sys = Global.GetSingel().GetSys(GlobalSys.LuckCards) as LuckCardsSys;
        if (null != sys && null != sys.itfLuckCardsInfo)
        {
            tagLuckCardsInfo info2 = sys.itfLuckCardsInfo;

            // The cost label is refreshed only while picks remain. At the maximum it keeps the
            // value last drawn by RefreshCardsState.
            if (info2.selectCards.Count < info2.maxTryCount)
            {
                int nConsu = info2.selectCards.Count * info2.curTryConsu + (info2.selectCards.Count - 1) * info2.curTryConsu;
                m_uiLabelConsu.text = ((nConsu < 0) ? 0 : nConsu) + string.Empty; 
            }

            // 翻牌次数
            string strLastCards = info2.curTryCardsCount + "/" + info2.maxTryCount;
            // The count is wrapped in NGUI color markup, red, when no flips are left.
            m_uiLabelTryCardsCount.text = info2.curTryCardsCount <= 0 ? "[ff0000]" + strLastCards + "[-]" : strLastCards;
        }
    }

    /// <summary>
    /// 单张翻牌动画结束
    /// </summary>
    private void OnRoteCarded()
    {
        //奖励的文本提示
        string strRewardInfo = DataManager.GetSingel().GetLanguageString(28657);
        DataManager.GetSingel().AdaptationLabelLanguage(ref strRewardInfo);
        strRewardInfo = string.Format(strRewardInfo, m_strLastRewardInfo);
    }

    /// <summary>
    /// 选择卡牌
    /// </summary>
    /// <param name="card"></param>
    public void OnCardClick(GameObject card)
    {
        LuckCardsSys sys = Global.GetSingel().GetSys(GlobalSys.LuckCards) as LuckCardsSys;
        // Clicks are ignored unless the round is in the Begin state and fewer than maxTryCount
        // cards have been picked.
        if (null == sys || null == sys.itfLuckCardsInfo || null == sys.itfLuckCardsInfo.selectCards || sys.itfLuckCardsInfo.selectCards.Count >= sys.itfLuckCardsInfo.maxTryCount || sys.itfLuckCardsInfo.curCardsState != eLuckCardsState.State_Begin)
        {
            return;
        }
        // 选择一张，会引发消耗，如果没有选择过，则不会勾选中
        string strName = card.name.Replace("Bone0", string.Empty);
        int index;
        int.TryParse(strName, out index);

        tagLuckCardsInfo info = sys.itfLuckCardsInfo;

        // The first pick of a round is submitted directly. Later picks need confirmation showing
        // the cost; for N = 1 and c = 10 that is 10.
        if (null != info && null != info.selectCards && info.selectCards.Count > 0)
        {
            //第二次以后的点击事件需要弹提示信息
            int nConsu = info.selectCards.Count * info.curTryConsu + (info.selectCards.Count - 1) * info.curTryConsu;
            //消耗x钻石是否翻一轮！
            string strDesc = DataManager.GetSingel().GetLanguageString(28632);
            DataManager.GetSingel().AdaptationLabelLanguage(ref strDesc);
            strDesc = string.Format(strDesc, nConsu);

            tagBaseEvent baseEvent = new tagBaseEvent();
            // The 1-based card number travels in itfEnumEventId, cast to EventType, and
            // OnMessageBoxCallBack reads it back.
            baseEvent.itfEnumEventId = (EventType)index;


            MessageBoxPanel.GetSingel().Pop(strDesc, eMessageBoxStly.YES_OR_NO, OnMessageBoxCallBack, null, baseEvent, "*<28129>*", "*<28039>*");
        }
        else
        {
            SubmitSelect(index);
        }
    }

    /// <summary>
    /// 提示通知回调
    /// </summary>
    private void OnMessageBoxCallBack(tagBaseEvent baseEvent)
    {
        // Converts the event id back to the card number and submits it. Without an event, nothing
        // happens.
        if (null != baseEvent)
        {
            EventType type = (EventType)baseEvent.itfEnumEventId;
            SubmitSelect((int)type);
        }
    }

    /// <summary>
    /// 提交选择
    /// </summary>
    private void SubmitSelect(int index)
    {
        LuckCardsSys sys = Global.GetSingel().GetSys(GlobalSys.LuckCards) as LuckCardsSys;
        if (null == sys)
        {
            return;
        }
        Player player = Global.GetSingel().itfMianPlayer;
        // Index 0 comes from a name that did not parse and is dropped silently.
        if (null != player && 0 != index && null != sys.itfLuckCardsInfo)
        {
            // 选择一张，会引发消耗，如果没有选择过，则不会勾选中
            int nConsu = sys.itfLuckCardsInfo.selectCards.Count * sys.itfLuckCardsInfo.curTryConsu + (sys.itfLuckCardsInfo.selectCards.Count - 1) * sys.itfLuckCardsInfo.curTryConsu;
            // A submit needs all three: the Begin state, enough diamonds for nConsu, and at least
            // one flip left. Otherwise error string 28654 is shown.
            if (null != sys.itfLuckCardsInfo && sys.itfLuckCardsInfo.curCardsState == eLuckCardsState.State_Begin &&
                player.itfDynPropert.ToInt(ePlayerDynPropert.Diamond) >= nConsu
                && sys.itfLuckCardsInfo.curTryCardsCount > 0) 
            {
                // Converts the 1-based number from the object name to the 0-based slot the system
                // expects.
                sys.SubmitCard(index - 1);
            }
            else
            {
                string strError = DataManager.GetSingel().GetLanguageString(28654);
                MessageBoxPanel.GetSingel().Pop(strError, eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            }
        }
    }

    /// <summary>
    /// 进入未开始翻牌的状态
    /// </summary>
    private void RefreshUnStartState(tagLuckCardsInfo info)
    {
        // Play, not PlayQueued, starts START at once in place of what is running.
        m_uiAnimRoot.Play(START);
    }

    /// <summary>
    /// 主角属性发生改变时的回调
    /// </summary>
    /// <param name="baseEvent"></param>
    private void OnMainPlayerPropertyChangedCallBack(tagBaseEvent baseEvent)
    {

        // Only property-change events for the main player and one of the four shown properties
        // redraw the bar.
        tagEntityDynPropertChange propertyEvent = baseEvent as tagEntityDynPropertChange;
        if (null == propertyEvent)
        {
            return;
        }

        Player player = Global.GetSingel().itfMianPlayer;
        if (propertyEvent.entityTarget == player)
        {
            if (propertyEvent.eType.Equals(ePlayerDynPropert.Gold) ||
                propertyEvent.eType.Equals(ePlayerDynPropert.Diamond) ||
                propertyEvent.eType.Equals(ePlayerDynPropert.Love) ||
                propertyEvent.eType.Equals(ePlayerDynPropert.Mobility))
            {
                RefreshMainProperty();
            }
        }
    }

    void OnDestroy()
    {
        // Each singleton is checked with IsExits before it is fetched to unsubscribe.
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack);
        }

        if (Global.IsExits())
        {
            LuckCardsSys sys = Global.GetSingel().GetSys(GlobalSys.LuckCards) as LuckCardsSys;
            if (null != sys)
            {
                // 注册，刷新GUI
                sys.OnLuckInfoChanged -= RefreshCardsState;

                //订阅某张卡片被选中
                sys.OnCardStateChanged -= OnCardStateChanged;
            }
        }
    } 

    /// <summary>
    /// 刷新个人属性信息
    /// </summary>
    private void RefreshMainProperty()
    {
        // Love and Mobility are shown against fixed maxima written into the text, 999 and 20.
        Player player = Global.GetSingel().itfMianPlayer;
        if (null != player)
        {
            m_uiGoldLabel.text = player.itfDynPropert.ToString(ePlayerDynPropert.Gold);
            m_uiDiamondLabel.text = player.itfDynPropert.ToString(ePlayerDynPropert.Diamond);
            m_uiFrindlysLabel.text = player.itfDynPropert.ToString(ePlayerDynPropert.Love) + "/999"; // 最大友爱值
            m_uiEnergyLabel.text = player.itfDynPropert.ToString(ePlayerDynPropert.Mobility) + "/20"; // 最大活力值
        }
    }

    /// <summary>
    /// 开始翻牌按钮
    /// </summary>
    public void OnStartClick()
    {
        LuckCardsSys sys = Global.GetSingel().GetSys(GlobalSys.LuckCards) as LuckCardsSys;
        // A round can be requested only when curTryCount is above zero. Otherwise message 28634 is
        // shown.
        if (null != sys && null != sys.itfLuckCardsInfo && sys.itfLuckCardsInfo.curTryCount > 0)
        {
            sys.ReqStartCards();
        }
        else
        {
            string strError = DataManager.GetSingel().GetLanguageString(28634);
            MessageBoxPanel.GetSingel().Pop(strError, eMessageBoxStly.Any, null, null, null, "*<28129>*", "*<28039>*");
        }
    }

    /// <summary>
    /// 提交
    /// </summary>
    public void OnSbumitClick()
    {
        LuckCardsSys sys = Global.GetSingel().GetSys(GlobalSys.LuckCards) as LuckCardsSys;
        if (null != sys)
        {
            // Submit is shown only in the Succes state, but the call itself does not check the
            // state.
            sys.SubmitGroup();
        }
    }

    /// <summary>
    /// 再翻一轮
    /// </summary>
    public void OnNextClick()
    {
        LuckCardsSys sys = Global.GetSingel().GetSys(GlobalSys.LuckCards) as LuckCardsSys;
        if (null != sys)
        {
            // Next is also shown only in Succes. The system handles the reset.
            sys.ResetGroup();
        }
    }

    /// <summary>
    /// 返回不翻
    /// </summary>
    public void OnBackClick()
    {
        LuckCardsSys sys = Global.GetSingel().GetSys(GlobalSys.LuckCards) as LuckCardsSys;
        // Going back needs at least one picked card. With none, message 28635 is shown instead.
        if (null != sys && null != sys.itfLuckCardsInfo && sys.itfLuckCardsInfo.selectCards.Count > 0)
        {
            sys.RestartGroup();
        }
        else
        {
            string strError = DataManager.GetSingel().GetLanguageString(28635);
            MessageBoxPanel.GetSingel().Pop(strError, eMessageBoxStly.Any, null, null, null, "*<28129>*", "*<28039>*");
        }
    }

    /// <summary>
    /// 关闭幸运翻牌界面
    /// </summary>
    public void OnCloseClick()
    {
        // Hides this panel and brings back MainPanel.
        GuiManager.GetSingel().ShowPanelObj("LuckCardsPanel", false, true, true);
        //要回到初始界面中
        GuiManager.GetSingel().ShowPanelObj("MainPanel", true);
    }
}
