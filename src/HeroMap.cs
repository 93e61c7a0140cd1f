/*
 * Runs the hero activity dungeon, where the player fights one boss for a fixed time and the damage
 * dealt to it is totaled. After the map loads, an ActivityBattlePanel shows a start timer whose
 * callback lets the monster refresh run once. A monster relive event then names the boss and
 * starts the fight countdown on the BattlePanel. Attack events add hits on that boss to the damage
 * total held by ActivityDungeonSys until the countdown ends or the main player dies. Either of
 * those freezes the total, switches off fighter AI and shows a quit timer whose callback reports
 * the total to ActivityDungeonSys.
 */
using System.Collections;
using AnyPlay;
using UnityEngine;
using System.Collections.Generic;
public class HeroMap : Dungeon
{
    private ActivityBattlePanel m_UI;
    /// <summary>
    /// Set just before the start timer begins and cleared on the first RefreshMonsterProtocol call,
    /// so the base refresh runs at most once per wait; Allocate clears it as well.
    /// </summary>
    private bool m_bWaitRefresh = false;
    /// <summary>
    /// Once true, attack events stop adding damage and EndCountDown returns early, so the end
    /// sequence runs once per run; InitData clears it.
    /// </summary>
    private bool m_bStopCumulative = false;
    public float m_fBeginTimes = 3.0f;
    public float m_fReadyQuitTimes = 10.0f;
    public float m_fFightTimes = 30.0f;
    /// <summary>
    /// GUID of the monster named by the last relive event; an attack counts only when its target's
    /// GUID equals this value.
    /// </summary>
    private string m_szBossGUID;
    public HeroMap()
    {

    }

    public override bool RetrieveArgs(Hashtable extra)
    {
        if (base.RetrieveArgs(extra))
        { 
        }
        return true;
    }

    protected override void SettingMapParams(tagBaseEvent baseEvent)
    {
    }


    protected override void Subscribe()
    {
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_ATTACK, OnEntityAttack, false);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE, OnMonsterReliveEvent, false);
    }
    public override void Unsubscribe()
    {
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_ATTACK, OnEntityAttack);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE, OnMonsterReliveEvent);
        }
    }

    public override void Allocate()
    {
        base.Allocate();
        this.m_bWaitRefresh = false;
    }

    private void OnMonsterReliveEvent(tagBaseEvent baseEvent)
    {
        tagMonsterRelive tagEvent = baseEvent as tagMonsterRelive;
        if (null != tagEvent)
        {
            // A later relive event overwrites the boss GUID and starts a new countdown of
            // m_fFightTimes seconds.
            this.m_szBossGUID = tagEvent.szGUID;
            this.StartCoutDown(m_fFightTimes);

            if (m_UI != null)
            {
                ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
                if (sys != null)
                {
                    // Shows the stored total right away, so the panel displays the running sum
                    // from the start of the fight.
                    m_UI.HeroCumulative(sys.itfHeroCurDamage);
                }
            }
        }
    }

    public override void Release()
    {
        base.Release();
    }

    public override void InitData(Hashtable extra)
    {
        base.InitData(extra);
        ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (sys != null)
        {
            // The damage total lives in ActivityDungeonSys rather than in this map, so it is
            // zeroed on each init; the stop flag is reset only when that system is found.
            sys.itfHeroCurDamage = 0;
            this.m_bStopCumulative = false;
        }
        this.m_szBossGUID = string.Empty;
    }

    private void OnEntityAttack(tagBaseEvent baseEvent)
    {
        if (null == baseEvent)
        {
            return;
        }
        tagEventAttack tagEvent = baseEvent as tagEventAttack;
        if (null == tagEvent)
        {
            return;
        }
        if (tagEvent.desEntity is Monster)
        { 
            Monster monster =  tagEvent.desEntity as Monster;
            if (monster != null)
            {
                // Compares the target's GUID string with the boss GUID; hits on any other monster
                // are ignored.
                if (monster.itfDynPropert.ToString(eMonsterDynPropert.GUID).Equals(this.m_szBossGUID))
                {  
                    ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
                    if (sys != null && !m_bStopCumulative)
                    {
                        // Adds the hit value to the run total: hits of 120 and then 80 on the boss
                        // raise it from 0 to 120 and then to 200, and the panel shows each new
                        // sum.
                        sys.itfHeroCurDamage += tagEvent.nVal;
                        if (m_UI != null)
                        {
                            m_UI.HeroCumulative(sys.itfHeroCurDamage);
                        }
                    }
                }

            }
           
        }
    }

    protected override bool Verify(tagBaseEvent baseEvent)
    {
        return true;
    }

    protected override void SendEnterMapMsg()
    {
        // No message is sent here; the enter callback is invoked directly with a new empty
        // message.
        tagProtoMsg msg = new tagProtoMsg();
        this.EnterMapCallBack(msg);
    }

    public override void RefreshMonsterProtocol()
    {
        // The start timer's callback lands here; the flag turns later calls into no-ops until it
        // is set again.
        if (this.m_bWaitRefresh)
        {
            this.m_bWaitRefresh = false;
            base.RefreshMonsterProtocol();
        }
    }

    private void StartCoutDown(float times)
    {
        BasePanel panel = GuiManager.GetSingel().GetBasePanel("BattlePanel");
        if (panel != null)
        {
            BattlePanel battlePanel = panel as BattlePanel;
            if (battlePanel != null)
            {
                // Starts the countdown with a step value of 1.0 and calls EndCountDown when it
                // finishes; nothing starts if the BattlePanel is missing or of another type.
                battlePanel.StartCoutDown(times, 1.0f, new BattlePanel.CountDownCallBack(this.EndCountDown));
            }
        }
    }

    private void EndCountDown()
    {
        if (m_bStopCumulative)
        {
            return;
        }
        // Set before anything else, so a timer end and a player death arriving together run the
        // sequence only once.
        m_bStopCumulative = true;
        List<string> list = new List<string>();
        if (Global.GetSingel().itfMianPlayer != null)
        {
            list.Add(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID));
        }
        list.AddRange(this.m_lstMainGroup);
        list.Add(this.m_szBossGUID);
        // The list holds the main player's GUID when a player exists, every GUID in m_lstMainGroup
        // and the boss GUID, and false is passed to SwitchFighterAI for all of them.
        EntityAIUtility.SwitchFighterAI(list, false);

        if (m_UI != null)
        {
            ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
            if (sys != null)
            {
                // Starts the quit timer of m_fReadyQuitTimes seconds with the frozen total, and
                // ExitHero runs when it ends; nothing is shown if the panel or the system is
                // missing.
                m_UI.HeroReadyQuit(this.m_fReadyQuitTimes, sys.itfHeroCurDamage, new ActivityBattlePanel.CallBack(this.ExitHero));
            }
        }
    }

    protected override void MainPlayerDead(tagBaseEvent data)
    {
        // Player death ends the fight the same way as the countdown running out.
        this.EndCountDown();
    }

    private void ExitHero()
    {
        ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (sys != null)
        {
            // Hands the final damage total to the dungeon system on exit.
            sys.HeroExit(sys.itfHeroCurDamage);
        }
    }

    public override void MapLoadedCallBack()
    {
        base.MapLoadedCallBack();

        ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (sys != null)
        {
            sys.itfActivity = ActivityDungeonSys.ActivityIn.Hero;
        }
        GameObject panelObj = GuiManager.GetSingel().CreatePanelObj("ActivityBattlePanel","StrechWidth");
        if (panelObj != null)
        {
            m_UI = panelObj.GetComponent<ActivityBattlePanel>();
        }

        if (m_UI != null)
        {
            // Set before BeginHero so the start timer's callback gets through
            // RefreshMonsterProtocol; without the panel the flag stays false and no refresh
            // happens by this path.
            this.m_bWaitRefresh = true;
            m_UI.BeginHero(m_fBeginTimes, new ActivityBattlePanel.CallBack(this.RefreshMonsterProtocol));
        }
    }

    public override void RefreshCallBack(tagBaseEvent baseEvent)
    {
        base.RefreshCallBack(baseEvent);
    }

    public override void LeaveMap()
    {
        base.LeaveMap();
        ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (sys != null)
        {
            // Clears the activity mode and exit type set for the run, and drops the panel
            // reference so callbacks arriving later skip their UI updates.
            sys.itfActivity = ActivityDungeonSys.ActivityIn.None;
        }
        MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if (mapSys != null)
        {
            mapSys.itfExitType = eExitType.E_NONE;
        }
        m_UI = null; 
    }
    protected override void OpenCampaignMapEx(bool flag)
    {
      
    }

    protected override void ShowRoleCampaignMap(List<string> appear_monster)
    {
      
    }
}
