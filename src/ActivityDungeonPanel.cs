/*
 * Drives a four-activity dungeon screen laid out as a horizontally scrolling strip. Left and right
 * moves step an index into ActivityType, shift the strip by m_fPageOffset and raise the chosen
 * activity above the background. Each move also maps the activity to CurPage, which the challenge
 * and purchase actions then read. The index and offset are stored on the shared ActivityDungeonSys
 * rather than on the panel, so reopening the screen restores the last position. Server answers
 * arrive through the Enter* methods, which pass player and rank data to the matching page object.
 * A top bar of currency labels is found once in Start and refreshed whenever the main player's
 * gold, diamond, love or mobility changes.
 */
using UnityEngine;
using AnyPlay;
using GameMsg;

public class ActivityDungeonPanel : BasePagePanel
{
    public UIPanel m_ActivityPanel;
    public UIPanel m_DemonPanel;
    public UIPanel m_DefensePanel;
    public UIPanel m_HeroPanel;
    public UIPanel m_BossPanel;
    public UIPanel m_HeroRankPanel;
    public UIPanel m_DemonRankPanel;
    public UIPanel m_DefenseRankPanel;
    public UIPanel m_BossRankPanel;
    public GameObject m_MoveParent;
    /// <summary>
    /// Shared system holding the strip index and offset, the level limits and the per-activity
    /// data. Start fetches it from Global if it is not assigned, and OnDestroy clears it along with
    /// its m_UI link.
    /// </summary>
    public ActivityDungeonSys m_ActivitySys;
    public UISprite m_LeftArrow;
    public UISprite m_RightArrow;
    /// <summary>
    /// LvlLock shows this when the level limit of the next activity is not met, and writes the
    /// required level text into its first child label.
    /// </summary>
    public GameObject m_Lock;

    private GameObject m_objObjPropertyInfor = null;

    /// <summary>
    /// Start caches these four labels from the ObjPropertyInfor child. RefreshRolePropertyInfor
    /// writes to them without null checks, so it must not run before Start has looked them up.
    /// </summary>
    private UILabel uiGold = null;
    private UILabel uiDiamond = null;
    private UILabel uiAiXin = null;
    private UILabel uiActivity = null;

    public float m_fNewOffset = 0;

    /// <summary>
    /// Indexes m_aryPage and gives CurPage its meaning. Its order differs from ActivityType, so a
    /// strip slot and a page index are not interchangeable: slot 1 is Boss, but PageIdx 1 is
    /// Defence.
    /// </summary>
    public enum PageIdx
    {
        Demon,
        Defence,
        Hero,
        Boss
    }

    /// <summary>
    /// In NGUI a higher depth draws on top. Unselected activity panels (1) fall below the
    /// background (2), the selected one (3) sits above it, and its rank list (4) sits above that.
    /// </summary>
    public int m_PanelDepth = 2;                //背景层级
    public int m_CurActivityDepth = 3;          //当前选择玩法层级
    public int m_InActivityDepth = 1;           //未选择玩法层级
    public int m_CurActivityRankDepth = 4;      //当前选择玩法排名层级

    /// <summary>
    /// Left-to-right order of the activity strip. m_iActivityPageIdx indexes this array, and its
    /// length bounds the index in EnterActivityPage.
    /// </summary>
    private ActivityDungeonSys.ActivityIn[] ActivityType = new ActivityDungeonSys.ActivityIn[4]{
        ActivityDungeonSys.ActivityIn.Demon,
        ActivityDungeonSys.ActivityIn.Boss,
        ActivityDungeonSys.ActivityIn.Defense,
        ActivityDungeonSys.ActivityIn.Hero,
    };

    /// <summary>
    /// Width of one slot in the strip. Slot k sits at x offset -k * 960; for example, slot 2
    /// (Defense) sits at -1920.
    /// </summary>
    public float m_fPageOffset = 960f;
    private int m_iCurStayActivity = -1;

    /// <summary>
    /// 活动界面和界面内页面判断是否相同
    /// </summary>
    public bool ActivityAndPageSamle(ActivityDungeonSys.ActivityIn type)
    {
        // The range check covers the -1 index the system holds before the panel first positions
        // itself; for that index every type returns false.
        if (m_ActivitySys.m_iActivityPageIdx >= 0 && m_ActivitySys.m_iActivityPageIdx < ActivityType.Length && ActivityType[m_ActivitySys.m_iActivityPageIdx].Equals(type))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 按照当前选择活动设置层级
    /// </summary>
    private void SetDepth(ActivityDungeonSys.ActivityIn type)
    {
        // Lowers every panel to the unselected depth first, so the previously selected activity
        // drops back behind the background; only then are the chosen activity and its rank panel
        // raised.
        if (m_ActivityPanel != null)
        {
            m_ActivityPanel.depth = m_PanelDepth;
        }

        if (m_DemonPanel != null)
        {
            m_DemonPanel.depth = m_InActivityDepth;
        }

        if (m_HeroPanel != null)
        {
            m_HeroPanel.depth = m_InActivityDepth;
        }

        if (m_DefensePanel != null)
        {
            m_DefensePanel.depth = m_InActivityDepth;
        }

        if (m_BossPanel != null)
        {
            m_BossPanel.depth = m_InActivityDepth;
        }

        if (m_DemonRankPanel != null)
        {
            m_DemonRankPanel.depth = m_InActivityDepth;
        }

        if (m_DefenseRankPanel != null)
        {
            m_DefenseRankPanel.depth = m_InActivityDepth;
        }

        if (m_HeroRankPanel != null)
        {
            m_HeroRankPanel.depth = m_InActivityDepth;
        }

        if (m_BossRankPanel != null)
        {
            m_BossRankPanel.depth = m_InActivityDepth;
        }

        // A type with no case here leaves all activity panels at the unselected depth.
        switch (type)
        {
            case ActivityDungeonSys.ActivityIn.Defense:
                {
                    if (m_DefensePanel != null)
                    {
                        m_DefensePanel.depth = m_CurActivityDepth;
                    }

                    if (m_DefenseRankPanel != null)
                    {
                        m_DefenseRankPanel.depth = m_CurActivityRankDepth;
                    }
                }
                break;

            case ActivityDungeonSys.ActivityIn.Demon:
                {
                    if (m_DemonPanel != null)
                    {
                        m_DemonPanel.depth = m_CurActivityDepth;
                    }

                    if (m_DemonRankPanel != null)
                    {
                        m_DemonRankPanel.depth = m_CurActivityRankDepth;
                    }
                }
                break;
            case ActivityDungeonSys.ActivityIn.Hero:
                {
                    if (m_HeroPanel != null)
                    {
                        m_HeroPanel.depth = m_CurActivityDepth;
                    }

                    if (m_HeroRankPanel != null)
                    {
                        m_HeroRankPanel.depth = m_CurActivityRankDepth;
                    }
                }
                break;

            case ActivityDungeonSys.ActivityIn.Boss:
                {
                    if (m_BossPanel != null)
                    {
                        m_BossPanel.depth = m_CurActivityDepth;
                    }

                    if (m_BossRankPanel != null)
                    {
                        m_BossRankPanel.depth = m_CurActivityRankDepth;
                    }
                }
                break;
        }

    }

    /// <summary>
    /// 改变玩法面板位置
    /// </summary>
    /// <param name="idx">当前面板</param>
    /// <param name="offset">滑动距离</param>
    public bool ChangePagePosition(int idx, float offset)
    {
        bool bLimit = false;          //开启限制是否满足
        TweenPosition tween = null;   //移动tween特效

        // idx must be a valid ActivityType index; EnterActivityPage clamps it before calling.
        SetDepth(ActivityType[idx]);

        // The last slot has nothing to its right, so the right arrow is forced off there whatever
        // the level check says.
        bool bArrow = false;
        if (idx >= ActivityType.Length - 1)
        {
            bArrow = true;
        }

        // Each case checks the level limit of the activity that follows it in ActivityType,
        // wrapping from Hero to Demon, because the right arrow leads there; the lock shows that
        // activity's required level plus a localized suffix. CurPage is set by PageIdx, not by
        // slot: slot 1 (Boss) gives CurPage 3.
        switch (ActivityType[idx])
        {
            case ActivityDungeonSys.ActivityIn.Demon:
                {
                    bLimit = m_ActivitySys.LvlLimit(ActivityDungeonSys.ActivityIn.Boss, false);
                    m_RightArrow.enabled = bLimit;

                    LvlLock(bLimit, m_ActivitySys.m_iBossLvlLimit.ToString() + "*<29016>*");

                    CurPage = 0;
                    // Slides the strip parent to the accumulated offset; Demon uses a 0.3 s tween
                    // and the other cases use 0.5 s.
                    tween = TweenPosition.Begin(m_MoveParent, 0.3f, new Vector3(offset, 0f, 0f));
                    if (tween != null)
                    {
                        EventDelegate.Callback cb = delegate()
                        {
                        };

                        tween.SetOnFinished(cb);
                    }
                }
                break;

            case ActivityDungeonSys.ActivityIn.Defense:
                {
                    bLimit = m_ActivitySys.LvlLimit(ActivityDungeonSys.ActivityIn.Hero, false);
                    m_RightArrow.enabled = bLimit;

                    LvlLock(bLimit, m_ActivitySys.m_iHeroLvlLimit.ToString() + "*<29016>*");

                    CurPage = 1;

                    tween = TweenPosition.Begin(m_MoveParent, 0.5f, new Vector3(offset, 0f, 0f));
                    if (tween != null)
                    {
                        EventDelegate.Callback cb = delegate()
                        {
                        };

                        tween.SetOnFinished(cb);
                    }
                }
                break;

            case ActivityDungeonSys.ActivityIn.Hero:
                {
                    bLimit = m_ActivitySys.LvlLimit(ActivityDungeonSys.ActivityIn.Demon, false);
                    m_RightArrow.enabled = bLimit;

                    LvlLock(bLimit, m_ActivitySys.m_iDemonLvlLimit.ToString() + "*<29016>*");

                    CurPage = 2;

                    tween = TweenPosition.Begin(m_MoveParent, 0.5f, new Vector3(offset, 0f, 0f));
                    if (tween != null)
                    {
                        EventDelegate.Callback cb = delegate()
                        {
                        };
                        tween.SetOnFinished(cb);
                    }
                }
                break;

            case ActivityDungeonSys.ActivityIn.Boss:
                {
                    bLimit = m_ActivitySys.LvlLimit(ActivityDungeonSys.ActivityIn.Defense, false);
                    m_RightArrow.enabled = bLimit;

                    LvlLock(bLimit, m_ActivitySys.m_iDefenseLvlLimit.ToString() + "*<29016>*");

                    CurPage = 3;

                    tween = TweenPosition.Begin(m_MoveParent, 0.5f, new Vector3(offset, 0f, 0f));
                    if (tween != null)
                    {
                        EventDelegate.Callback cb = delegate()
                        {
                        };
                        tween.SetOnFinished(cb);
                    }
                }
                break;
        }

        // Final arrow state, overriding the per-case value. On slot 0 the arrow is on only if the
        // Boss limit is met, and on slot 3 it is always off. The return value tells whether the
        // next activity is unlocked.
        m_RightArrow.enabled = !bArrow && bLimit;

        return bLimit;
    }

    /// <summary>
    /// 切换活动界面
    /// </summary>
    public void EnterActivityPage(bool is_left, bool immediately = false)
    {
        // Both arrows start enabled; the clamp below and ChangePagePosition then turn off the ones
        // that do not apply.
        m_LeftArrow.enabled = true;
        m_RightArrow.enabled = true;

        // With immediately set, the index and offset stored on the system are reused unchanged,
        // which restores the position from an earlier visit.
        if (!immediately)
        {
            if (is_left)
            {
                m_ActivitySys.m_iActivityPageIdx -= 1;
            }
            else
            {
                m_ActivitySys.m_iActivityPageIdx += 1;
            }

            // A left move shifts the strip right by one slot width, and a right move shifts it
            // left. From slot 0 at offset 0, one right move gives slot 1 at -960.
            int n = is_left ? 1 : -1;
            m_ActivitySys.m_fActivityPageOffset += n * m_fPageOffset;
        }

        // The offset changes before this clamp, which bounds only the index. Start relies on this:
        // from index -1 and offset -960, a left move gives -2 and 0, and the clamp settles on slot
        // 0 at offset 0.
        if (m_ActivitySys.m_iActivityPageIdx <= 0)
        {
            m_ActivitySys.m_iActivityPageIdx = 0;
            m_LeftArrow.enabled = false;
        }
        else if (m_ActivitySys.m_iActivityPageIdx >= ActivityType.Length - 1)
        {
            m_ActivitySys.m_iActivityPageIdx = ActivityType.Length - 1;
            m_RightArrow.enabled = false;
        }

        ChangePagePosition(m_ActivitySys.m_iActivityPageIdx, m_ActivitySys.m_fActivityPageOffset);
    }

    /// <summary>
    /// 等级不足
    /// </summary>
    private void LvlLock(bool ok, string desc)
    {
        // When ok is true the lock is only hidden, and its label keeps its previous text.
        if (m_Lock != null)
        {
            m_Lock.SetActive(!ok);

            if (!ok)
            {
                UILabel uilab = m_Lock.GetComponentInChildren<UILabel>();

                if (uilab != null)
                {
                    uilab.text = desc;
                }
            }
        }
    }

    public T GetPage<T>(ActivityDungeonPanel.PageIdx idx) where T : BasePage
    {
        // Returns null both for an empty slot and for a page that is not of type T, because the as
        // cast yields null on a type mismatch.
        if (m_aryPage[(int)idx] != null)
        {
            return m_aryPage[(int)idx] as T;
        }

        return null;
    }

    public override void Start()
    {
        // The system is looked up before base.Start and before positioning, because
        // EnterActivityPage reads and writes its index and offset.
        if(m_ActivitySys == null)
        {
            m_ActivitySys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        }

        base.Start();

        if (m_ActivitySys != null)
        {
            // -1 means the strip has not been positioned yet. Starting the offset at -960 and
            // moving left lands on slot 0 at offset 0.
            if(m_ActivitySys.m_iActivityPageIdx == -1)
            {
                m_ActivitySys.m_fActivityPageOffset = -960f;
                EnterActivityPage(true);
            }
            else
            {
                EnterActivityPage(true, true);
            }
        }       

        // Hides the main panel while this screen is open; Close shows it again in its non-NPC
        // branch.
        GuiManager.GetSingel().ShowPanelObj("MainPanel", false);

        if(m_objObjPropertyInfor == null)
        {
            m_objObjPropertyInfor = GuiManager.GetPanelObj(gameObject, "ObjPropertyInfor");
        }       

        // Each label is searched for only if it is not already cached.
        if (uiGold == null)
        {
            uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelGold");           
        }
        if (uiDiamond == null)
        {
            uiDiamond = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelDiamond");           
        }
        if (uiAiXin == null)
        {
            uiAiXin = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelAiXin");           
        }

        if(uiActivity == null)
        {
            uiActivity = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelActivity");            
        }

        // Fills the labels once now; later changes arrive through OnDycPropertyChangeEvent.
        RefreshRolePropertyInfor();

        // Subscribes only when a main player exists, and after the lookups above, so the handler
        // runs only once the labels have been searched for.
        if (Global.GetSingel().itfMianPlayer != null)
        {
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
        }		
	}
	
	public void OnDestroy()
    {
        // Clears the system's m_UI reference to this panel and drops the panel's own reference.
        // The unsubscribe below runs even if Start skipped the subscription.
        if (m_ActivitySys != null)
        {
            m_ActivitySys.m_UI = null;
            m_ActivitySys = null;
        }

        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
	}
	
	public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        // evt is dereferenced without a null check, so the handler assumes every event under this
        // id is a tagEntityDynPropertChange.
        tagEntityDynPropertChange evt = baseEvent as tagEntityDynPropertChange;		
		
        // Ignores changes to other entities and to other properties; a single refresh rewrites all
        // four labels.
        if (evt.entityTarget == Global.GetSingel().itfMianPlayer)
        {
			if(evt.eType.Equals(ePlayerDynPropert.Gold) || evt.eType.Equals(ePlayerDynPropert.Diamond) || 			
			   evt.eType.Equals(ePlayerDynPropert.Love) || evt.eType.Equals(ePlayerDynPropert.Mobility))
			{
                RefreshRolePropertyInfor();
			}
		}
	}
	
	public void RefreshRolePropertyInfor()
    {
        // Values are read as text from the main player's dynamic properties. Love and mobility are
        // shown against denominators fixed here, for example 35/999 and 12/20.
        this.uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
        this.uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
        this.uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";
        this.uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/20";
	}

    public override void SelectLable(UILabel lbl, string[] txt)
    {
        // Picks the txt entry by label name. Demon labels and challenge_btn take index 0, defense
        // labels take 1 and hero_btn takes 2; any other name leaves the label unchanged.
        switch (lbl.name)
        {
            case "demon":
                {
                    lbl.text = txt[0];
                }
                break;
            case "undemon":
                {
                    lbl.text = txt[0];
                }
                break;
            case "demon_btn":
                {
                    lbl.text = txt[0];
                }
                break;
            case "defense":
                {
                    lbl.text = txt[1];
                }
                break;
            case "undefense":
                {
                    lbl.text = txt[1];
                }
                break;
            case "hero_btn":
                {
                    lbl.text = txt[2];
                }
                break;
            case "challenge_btn":
                {
                    lbl.text = txt[0];
                }
                break;
        }
    }

    /// <summary>
    /// 挑战
    /// </summary>
    public void Challenge()
    {
        if (m_ActivitySys == null)
        {
            return;
        }

        // CurPage is read as a PageIdx and is set by ChangePagePosition or the Enter*Page methods.
        // The boss case passes 0, while the weak-boss confirmation calls the same method with 1.
        PageIdx idx = (PageIdx)CurPage;
        switch (idx)
        {
            case PageIdx.Demon:
                {
                    m_ActivitySys.OpenFighterDemon();
                }
                break;
            case PageIdx.Defence:
                {
                    m_ActivitySys.OpenFighterDefense();
                }
                break;
            case PageIdx.Hero:
                {
                    m_ActivitySys.OpenFighterHero();
                }
                break;
            case PageIdx.Boss:
                {
                    m_ActivitySys.OpenFighterBoss(0);
                }
                break;
            default:
                {

                }
                break;
        }
    }

    /// <summary>
    /// 关闭
    /// </summary>
    public void Close()
    {
        // Opened from an NPC's dialog (which stays, hidden), the panel is destroyed so that the
        // dialog comes back; else it hides and the main panel shows again.
        if (GuiManager.GetSingel().GetRootPanelObj("NPCDialogPanel") != null)
        {
            GuiManager.GetSingel().ShowPanelObj(this.name, false, true, true);
            return;
        }
        GuiManager.GetSingel().ShowPanelObj(this.name, false);
        GuiManager.GetSingel().ShowPanelObj("MainPanel", true);
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void EnterDemon(MsgS2C_Demon_AnswerData data)
    {
        // SetPlayerInfo is called even when data is null; the rank list is built and shown only
        // when the whole rankinfo chain is present.
        DemonPage page = GetPage<DemonPage>(PageIdx.Demon);

        if (page != null)
        {
            page.SetPlayerInfo(data);

            if (data != null && data.rankinfo != null && data.rankinfo.ranklist != null)
            {
                page.ShowItem(page.SetRankRoleInfo(data.rankinfo.ranklist));
            }
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void EnterDefense(MsgS2C_Defense_AnswerData data)
    {
        // Same pattern as EnterDemon, for the Defence page slot.
        DefensePage page = GetPage<DefensePage>(PageIdx.Defence);

        if (page != null)
        {
            page.SetPlayerInfo(data);

            if (data != null && data.rankinfo != null && data.rankinfo.ranklist != null)
            {
                page.ShowItem(page.SetRankRoleInfo(data.rankinfo.ranklist));
            }
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void EnterHero(MsgS2C_Hero30s_AnswerData data)
    {
        // Same pattern as EnterDemon, for the Hero page slot.
        HeroPage page = GetPage<HeroPage>(PageIdx.Hero);

        if (page != null)
        {
            page.SetPlayerInfo(data);

            if (data != null && data.rankinfo != null && data.rankinfo.ranklist != null)
            {
                page.ShowItem(page.SetRankRoleInfo(data.rankinfo.ranklist));
            }
        }
    }

    /// <summary>
    /// 设置数据
    /// </summary>
    public void EnterBoss(MsgS2C_WorldBoss_AnswerData data)
    {
        BossPage page = GetPage<BossPage>(PageIdx.Boss);

        // Unlike the other Enter methods, this one also needs the system, whose m_BossData
        // supplies the dynamic boss info. Here the rank list sits one level deeper, under
        // data.data.
        if (page != null && m_ActivitySys != null)
        {
            page.SetPlayerInfo(data);
            page.SetDyncInfo(m_ActivitySys.m_BossData);

            if (data != null && data.data != null && data.data.rankinfo != null && data.data.rankinfo.ranklist != null)
            {
                page.ShowItem(page.SetRankRoleInfo(data.data.rankinfo.ranklist));
            }
        }
    }

    /// <summary>
    /// 购买挑战次数
    /// </summary>
    public void OnAddTime()
    {

        PageIdx idx = (PageIdx)CurPage;

        if (m_ActivitySys != null)
        {
            // The key string is replaced in place with its localized text. That text is then used
            // as a format string, taking the add-times cost of the current page's activity.
            string str = "*<28572>*";

            DataManager.GetSingel().AdaptationLabelLanguage(ref str);

            // Boss has no case, so nothing pops up on the boss page. The other pages also pop
            // nothing while their data or property object is null.
            switch (idx)
            {
                case PageIdx.Demon:
                    {
                        if (m_ActivitySys.m_DemonData != null && m_ActivitySys.m_DemonData.m_DemonProperty != null)
                        {
                            str = string.Format(str, m_ActivitySys.m_DemonData.m_DemonProperty.addtimescost);
                            MessageBoxPanel.GetSingel().Pop(str, eMessageBoxStly.YES_OR_NO, OnBuyTickMessageBoxCallBack, null, null, "*<28129>*", "*<28039>*");
                        }
                    }
                    break;
                case PageIdx.Defence:
                    {
                        if (m_ActivitySys.m_DefenseData != null && m_ActivitySys.m_DefenseData.m_DefenseProperty != null)
                        {
                            str = string.Format(str, m_ActivitySys.m_DefenseData.m_DefenseProperty.addtimescost);
                            MessageBoxPanel.GetSingel().Pop(str, eMessageBoxStly.YES_OR_NO, OnBuyTickMessageBoxCallBack, null, null, "*<28129>*", "*<28039>*");
                        }
                    }
                    break;
                case PageIdx.Hero:
                    {
                        if (m_ActivitySys.m_HeroData != null && m_ActivitySys.m_HeroData.m_HeroProperty != null)
                        {
                            str = string.Format(str, m_ActivitySys.m_HeroData.m_HeroProperty.addtimescost);
                            MessageBoxPanel.GetSingel().Pop(str, eMessageBoxStly.YES_OR_NO, OnBuyTickMessageBoxCallBack, null, null, "*<28129>*", "*<28039>*");
                        }
                    }
                    break;             
                default:
                    {

                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 增加挑战次数
    /// </summary>
    public void OnBuyTickMessageBoxCallBack(tagBaseEvent baseEvent)
    {
        // CurPage is read again when the box is answered, not when it was popped, so the purchase
        // goes to whichever page is current at that moment.
        PageIdx idx = (PageIdx)CurPage;

        switch (idx)
        {
            case PageIdx.Demon:
                {
                    if (m_ActivitySys != null)
                    {
                        m_ActivitySys.DemonAddTimes();
                    }
                }
                break;
            case PageIdx.Defence:
                {
                    if (m_ActivitySys != null)
                    {
                        m_ActivitySys.DefenseAddTimes();
                    }
                }
                break;
            case PageIdx.Hero:
                {
                    if (m_ActivitySys != null)
                    {
                        m_ActivitySys.HeroAddTimes();
                    }
                }
                break;
            default:
                {

                }
                break;
        }
    }

    /// <summary>
    /// Confirmation callback passed by BuyBossOfflineJoin.
    /// </summary>
    private void OnOfflineJoinBoxCallBack(tagBaseEvent baseEvent)
    {
        if (m_ActivitySys != null)
        {
            m_ActivitySys.BossOfflineJoin();
        }
    }

    public void BuyBossOfflineJoin()
    {
        if (m_ActivitySys != null && m_ActivitySys.m_BossData != null)
        {
            // Localizes the key, formats it with the offline-join cost, and pops a yes/no box
            // whose callback calls the system's BossOfflineJoin.
            string str = "*<48023>*";

            DataManager.GetSingel().AdaptationLabelLanguage(ref str);

            str = string.Format(str, m_ActivitySys.m_BossData.m_iBuyOfflineCost);
            MessageBoxPanel.GetSingel().Pop(str, eMessageBoxStly.YES_OR_NO, OnOfflineJoinBoxCallBack, null, null, "*<28129>*", "*<28039>*");
        }
    }

    private void OnWeakBossBoxCallBack(tagBaseEvent baseEvent)
    {
        if (m_ActivitySys != null)
        {
            m_ActivitySys.OpenFighterBoss(1);
        }
    }

    public void BuyWeakBoss()
    {
        if (m_ActivitySys != null && m_ActivitySys.m_BossData != null)
        {
            // Same pattern with the weak-boss cost; the callback starts the boss fight with
            // argument 1 instead of the 0 that Challenge passes.
            string str = "*<48025>*";

            DataManager.GetSingel().AdaptationLabelLanguage(ref str);

            str = string.Format(str, m_ActivitySys.m_BossData.m_iBuyWeakCost);
            MessageBoxPanel.GetSingel().Pop(str, eMessageBoxStly.YES_OR_NO, OnWeakBossBoxCallBack, null, null, "*<28129>*", "*<28039>*");
        }
    }

    /// <summary>
    /// 切换至魔神页面
    /// </summary>
    public void EnterDemonPage()
    {
        // These four setters change only CurPage; strip position, depths and arrows are updated
        // only through EnterActivityPage.
        CurPage = 0;
    }

    /// <summary>
    /// 切换至防守页面
    /// </summary>
    public void EnterDefensePage()
    {
        CurPage = 1;
    }

    /// <summary>
    /// 切换至英雄页面
    /// </summary>
    public void EnterHeroPage()
    {
        CurPage = 2;
    }

    /// <summary>
    /// 切换至世界BOSS页面
    /// </summary>
    public void EnterBossPage()
    {
        CurPage = 3;
    }

    /// <summary>
    /// Arrow handlers: each call moves one slot with a tween and re-checks the arrows and lock.
    /// </summary>
    public void LeftMove()
    {
        EnterActivityPage(true);
    }

    public void RightMove()
    {
        EnterActivityPage(false);
    }
}
