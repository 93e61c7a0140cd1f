/*
 * Runs the world boss fight on top of the dungeon map. The boss's GUID arrives with the monster
 * relive event; the fight ends as a win when a destroyed monster carries that GUID, and as a loss
 * when the main player dies. Either way EndCountDown switches off fighter AI for the player, the
 * main group and the boss and, if the battle panel exists, starts its quit countdown, whose end
 * calls ExitBoss to report the result. MapLoadedCallBack marks the activity as Boss, opens the
 * panel and resets the result; LeaveMap clears these again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;
using UnityEngine;

/// <summary>
/// 世界boss地图
/// </summary>
public class BossMap : Dungeon
{
    /// <summary>
    /// The int values are what ExitBoss passes to BossExit; Unknow means undecided, and nothing is
    /// reported then.
    /// </summary>
    public enum FightResult : int
    {
        Unknow = -1,
        Lose = 0,
        Win = 1,
    }

    private ActivityBattlePanel m_UI = null;

    /// <summary>
    /// Length passed to the panel's quit countdown before ExitBoss runs.
    /// </summary>
    public float m_fReadyQuitTimes = 3f;

    private FightResult m_eResult;
    /// <summary>
    /// Empty after InitData until a relive event sets it; while empty, a monster death only matches
    /// if it carries an empty GUID.
    /// </summary>
    private string m_szBossGUID;

    public BossMap()
    {
    }

    public override bool RetrieveArgs(Hashtable extra)
    {
        // The base result is ignored; true is returned even for a null table.
        if (base.RetrieveArgs(extra))
        {
        }

        return true;
    }

    public override void KillEntity(tagBaseEvent baseEvent)
    {
        base.KillEntity(baseEvent);

        tagEntityDestoryList data = baseEvent as tagEntityDestoryList;
        if (null != data)
        {
            for (int j = 0; j != data.listDestoryData.Count; j++)	// 只看怪物死亡的情况
			{
                eEntityType type = data.listDestoryData[j].eType;

                if (type != eEntityType.E_ET_MONSTER)
                {
                    continue;
                }

                // Non-monster deaths are skipped, and so is every monster but the boss.
                if (m_szBossGUID.Equals(data.listDestoryData[j].strGUID))
                {
                    m_eResult = FightResult.Win;

                    EndCountDown();
                }
			}
        }
    }

    /// <summary>
    /// Left empty, so this map takes no settings from that event.
    /// </summary>
    protected override void SettingMapParams(tagBaseEvent baseEvent)
    {
    }

    /// <summary>
    /// Subscribes only to the monster relive event; base.Subscribe is not called.
    /// </summary>
    protected override void Subscribe()
    {
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE, OnMonsterReliveEvent, false);
    }

    public override void Unsubscribe()
    {
        // The event manager's existence is checked first so leaving during shutdown does not reach
        // for a missing manager.
        if (EventServerMgr.IsExits())
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE, OnMonsterReliveEvent);
    }

    public override void Allocate()
    {
        base.Allocate();
    }

    private void OnMonsterReliveEvent(tagBaseEvent baseEvent)
    {
        tagMonsterRelive data = baseEvent as tagMonsterRelive;

        if (null != data)
        {
            m_szBossGUID = data.szGUID;
        }
    }

    public override void Release()
    {
        base.Release();
    }

	/// <summary>
	/// 初始化
	/// </summary>
    public override void InitData(Hashtable extra)
    {
        base.InitData(extra);
        // Reset after the base initialisation so a boss GUID from a previous fight cannot match.
        m_szBossGUID = String.Empty;
    }

    /// <summary>
    /// 地图相关协议的检查
    /// </summary>
    /// <param name="baseEvent"></param>
    /// <returns></returns>
    protected override bool Verify(tagBaseEvent baseEvent)
    {
        return true;
    }

    /// <summary>
    /// 发送进入地图协议
    /// </summary>
    protected override void SendEnterMapMsg()
    {
        tagProtoMsg newData = new tagProtoMsg();
        // No request is built: EnterMapCallBack runs at once with an empty message, so MapLoaded
        // follows immediately.
        EnterMapCallBack(newData);
    }

    /// <summary>
    /// 刷出怪物的时候所有人物的当前协议
    /// </summary>
    public override void RefreshMonsterProtocol()
    {
        base.RefreshMonsterProtocol();
    }

    // 战斗结束倒计时
    private void EndCountDown()
    {
        // The player, every member of m_lstMainGroup and the boss have their fighter AI switched
        // off together.
        List<string> guids = new List<string>();

        if (null != Global.GetSingel().itfMianPlayer)
        {
            guids.Add(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID));
        }

        guids.AddRange(m_lstMainGroup);
        guids.Add(m_szBossGUID);

        EntityAIUtility.SwitchFighterAI(guids, false);

        if (null != m_UI)
        {
            ActivityDungeonSys activity_sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
            if (null != activity_sys)
            {
                // The countdown starts only if the panel was created and the activity system
                // exists; ExitBoss runs when it ends.
                m_UI.BossReadyQuit(m_fReadyQuitTimes, ExitBoss);
            }
        }
    }

    protected override void MainPlayerDead(tagBaseEvent data)
    {
        m_eResult = FightResult.Lose;

        EndCountDown();
    }

    // 退出副本
    private void ExitBoss()
    {
        ActivityDungeonSys activity_sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (null != activity_sys)
        {
            // An undecided fight reports nothing.
            if (m_eResult.Equals(FightResult.Unknow))
                return;

            activity_sys.BossExit((int)m_eResult);
        }
    }

    /// <summary>
    /// 公共的进入场景需要处理的逻辑
    /// </summary>
    public override void MapLoadedCallBack()
    {
        base.MapLoadedCallBack();

        ActivityDungeonSys activity_sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (null != activity_sys)
        {
            activity_sys.itfActivity = ActivityDungeonSys.ActivityIn.Boss;
        }

        // boss挑战UI
        GameObject panel = GuiManager.GetSingel().CreatePanelObj("ActivityBattlePanel", "StrechWidth");

        if (null != panel)
        {
            m_UI = panel.GetComponent<ActivityBattlePanel>();
            // m_UI stays null when the panel cannot be created, so the end countdown is skipped.
            m_UI.BeginBoss();
        }

        // Reset on each entry so a result from a previous visit is not reported.
        m_eResult = FightResult.Unknow;
    }

    // boss刷新回调函数
    public override void RefreshCallBack(tagBaseEvent baseEvent)
    {
        base.RefreshCallBack(baseEvent);
    }

    /// <summary>
    /// 公共的离开场景需要处理的逻辑
    /// </summary>
    public override void LeaveMap()
    {
        base.LeaveMap();

        ActivityDungeonSys activity_sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (null != activity_sys)
        {
            // Leaving resets the activity state and the map system's exit type.
            activity_sys.itfActivity = ActivityDungeonSys.ActivityIn.None;
        }

        MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if (null != mapSys)
        {
            mapSys.itfExitType = eExitType.E_NONE;
        }

        m_UI = null;
    }

    // 打开/关闭 赏金地图
    protected override void OpenCampaignMapEx(bool flag)
    {
    }

    /// <summary>
    /// Like OpenCampaignMapEx above, left empty so no bounty map monster display appears on this
    /// map.
    /// </summary>
    protected override void ShowRoleCampaignMap(List<String> appear_monster)
    {
    }

}
