/*
 * Runs a floor-by-floor dungeon on top of Dungeon. RetrieveArgs reads the current and top floor
 * from the map parameters, and InitData arms a one-shot flag. With that flag set, the first
 * RefreshCallBack creates the ActivityBattlePanel and starts its 48-second countdown. After that,
 * server messages drive progress: the 48s-out message stops the countdown and spawns monsters, and
 * a region change lets the panel call NextLevel. Floors end by sending FinishFloor, with a flag
 * saying whether to advance. LeaveMap clears the exit type and the active activity, and drops the
 * panel reference.
 */
using System.Collections;
using System.Collections.Generic;
using AnyPlay;
using UnityEngine;

#region 副本地图

//魔界
public class DemonMap:Dungeon
{
    //界面
    private ActivityBattlePanel m_UI;

    //当前关卡
    private int m_iCurLevel;

    //倒计时标识
    private bool m_bCountDown;

    /// <summary>
    /// Top floor number; it stays 0 when "max_level" is absent, and in that case every floor counts
    /// as the last one in VaildRefresh.
    /// </summary>
    private int m_iMaxLevel;

    #region 实现不同类型的地图

    public DemonMap()
    {
    }

    #endregion

    #region 初始化接口

    /// <summary>
    /// Levels are read only when the base call succeeds, but the method reports success either way.
    /// Values are unboxed straight to int, so a parameter stored as another type throws
    /// InvalidCastException. A missing key keeps the field's previous value.
    /// </summary>
    public override bool RetrieveArgs(Hashtable extra)
    {
        if (base.RetrieveArgs(extra))
        {
            if (m_MapParams.ContainsKey("level"))
            {
                m_iCurLevel = (int) m_MapParams["level"];
            }
            if (m_MapParams.ContainsKey("max_level"))
            {
                m_iMaxLevel = (int)m_MapParams["max_level"];                
            }
        }

        return true;
    }

    protected override void OpenCampaignMapEx(bool flag)
    {
    }

    protected override void ShowRoleCampaignMap(List<string> appear_monster)
    {
    }

    protected override void SettingMapParams(tagBaseEvent baseEvent)
    {
    }

    public override void InitData(Hashtable extra)
    {
        // Re-arms the one-shot panel creation done in RefreshCallBack.
        m_bCountDown = true;

        base.InitData(extra);

    }

    //订阅服务器消息
    protected override void Subscribe()
    {
        // These three handlers must match the three removed in Unsubscribe, or a stale callback
        // stays registered.
        EventServerMgr.GetSingel()
                      .SubscribeEvent(MsgId.eMsgType.S2C_Demon_48sOut,
                                      new tagEventData.CallBackFuntion(S2CDemon48sOut), false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Region_Change, new tagEventData.CallBackFuntion(S2CRegionChangeCallBack), false);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Region_Revive, new tagEventData.CallBackFuntion(S2CRegionRevive), false);
    }

    public override void Unsubscribe()
    {
        // Without the event server there is nothing to unsubscribe from.
        if (!EventServerMgr.IsExits())
        {
            // 事件服务器没有初始化
            return;
        }
        EventServerMgr.GetSingel()
                      .UnSubscribeEvent(MsgId.eMsgType.S2C_Demon_48sOut,
                                        new tagEventData.CallBackFuntion(S2CDemon48sOut));
        EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Region_Change, new tagEventData.CallBackFuntion(S2CRegionChangeCallBack));
        EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Region_Revive, new tagEventData.CallBackFuntion(S2CRegionRevive));
    }

    //创建
    public override void Allocate()
    {
        base.Allocate();
    }

    //销毁
    public override void Release()
    {
        base.Release();
    }

    //是否验证怪物
    protected override void VaildRefresh()
    {
        //最后一层的时候，后续刷新不在进行
        if (m_iCurLevel >= m_iMaxLevel)
        {
            // On the last floor (for example level 5 with max 5) the panel gets two callbacks, and
            // both end in ThroughDemonCoutDown.
            if (m_UI != null)
            {
                m_UI.ThroughBarrier(ThroughDemonCoutDown, ThroughDemonExit);
            }
            return;
        }
        // Monsters are refreshed only below the top floor.
        base.RefreshMonsterProtocol();
    }

    private void ThroughDemonExit(bool ret)
    {
        ThroughDemonCoutDown();
    }

    private void ThroughDemonCoutDown()
    {
        // Finishes the floor without advancing, then marks the whole run passed if demon data
        // exists.
        NextLevel(false);

        ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (sys != null && sys.m_DemonData != null && sys.m_DemonData.m_DemonProperty != null)
        {
            sys.m_DemonData.m_bPassAll = true;
        }
    }

    //结束
    protected override void EndProcess()
    {
    }

    protected override bool Verify(tagBaseEvent baseEvent)
    {
        return true;
    }

    protected override void SendEnterMapMsg()
    {
        tagProtoMsg data = new tagProtoMsg();
        // No request goes to the server; the enter-map callback runs directly with an empty
        // message.
        EnterMapCallBack(data);
    }

    public override void KillEntity(tagBaseEvent baseEvent)
    {
        base.KillEntity(baseEvent);

        if (m_UI != null)
        {
            // Shows the kill count as base.KillEntity left it.
            m_UI.SetKill(m_iKillMonsterCount);
        }
    }

    //玩家死亡
    protected override void MainPlayerDead(tagBaseEvent data)
    {
        if (m_UI != null)
        {
            // Both failure callbacks lead to ConstraintExit.
            m_UI.FailLevel(m_iCurLevel, 10, ConstraintExit, InitiativeExit);
        }
    }

    //强制退出
    private void ConstraintExit()
    {
        MapSys ms = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        // Exits only while the current map is still a DemonMap, so a late callback after a map
        // change does nothing.
        if (ms != null && ms.itfMap is DemonMap)
        {
            ActivityDungeonSys activitySys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
            if (activitySys != null)
            {
                activitySys.DemonExit();
            }
        }
    }

    //主动退出
    public void InitiativeExit(bool ret)
    {
        ConstraintExit();
    } 

    //地图与角色碰撞
    protected override void DungeonAndPlayerCollide()
    {
        // Touching the exit finishes the floor and asks for the next one.
        NextLevel(true);
    }

    public override void MapLoadedCallBack()
    {
        base.MapLoadedCallBack();

        //设置当前的活动副本
        ActivityDungeonSys activeSys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (activeSys != null)
        {
            activeSys.itfActivity = ActivityDungeonSys.ActivityIn.Demon;
        }
    }

    public override void RefreshCallBack(tagBaseEvent baseEvent)
    {
        // Clearing the flag first limits panel creation to one time per InitData.
        if (m_bCountDown)
        {
            m_bCountDown = false;

            GameObject obj = GuiManager.GetSingel().CreatePanelObj("ActivityBattlePanel", "StrechWidth");
            if (obj != null)
            {
                m_UI = obj.GetComponent<ActivityBattlePanel>();
            }

            if (m_UI != null)
            {
                // The 48-second panel countdown pairs with the server's S2C_Demon_48sOut message.
                m_UI.BeginDemon(48, m_iCurLevel, m_iKillMonsterCount, CountDownEnd, ActivityBattlePanel.ActivityType.Demon);
            }
        }

        base.RefreshCallBack(baseEvent);
    }

    //离开地图
    public override void LeaveMap()
    {
        base.LeaveMap();

        MapSys ms = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if (ms != null)
        {
            // Resets the exit type so a later map does not inherit it.
            ms.itfExitType = eExitType.E_NONE;
        }

        //设置当前的活动副本
        ActivityDungeonSys activeSys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (activeSys != null)
        {
            activeSys.itfActivity = ActivityDungeonSys.ActivityIn.None;
        }

        // Dropping the panel stops later callbacks from updating a panel that is gone.
        m_UI = null;
    }

    //48s倒计时结束
    private void S2CDemon48sOut(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg data = baseEvent as tagProtoMsg;
            if (data != null)
            {
                GameMsg.MsgS2C_Demon_48sOut msg = data.GetMsg<GameMsg.MsgS2C_Demon_48sOut>();
                if (msg != null)
                {                  
                    ActivityBattlePanel panel = GuiManager.GetSingel().GetBasePanel("ActivityBattlePanel") as ActivityBattlePanel;
                    // A panel already in its failed state keeps its countdown running.
                    if (panel != null && !panel.m_bFail)
                    {
                        panel.StopCountDown();
                    }

                    // Monsters are spawned from the server message whether or not the panel was
                    // found.
                    ActualCreateMonster(msg.monster, true);
                }
            }
        }
    }

    //倒计时结束回调
    void CountDownEnd()
    {
        // Only logs; the actual timeout is handled when S2C_Demon_48sOut arrives.
        Debug.LogWarning("48s reach");
    }

    //下一关
    private void NextLevel(bool ret)
    {
        GameMsg.MsgC2S_Demon_FinishFloor msg = new GameMsg.MsgC2S_Demon_FinishFloor();
        msg.nextfloor = ret;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Demon_FinishFloor, msg);
    }

    public override void S2CRegionChangeCallBack(tagBaseEvent baseEvent)
    {
        if (m_UI != null)
        {
            // NextLevel is passed as the panel's bool callback, so the panel decides whether to
            // advance.
            m_UI.PassLevel(NextLevel);
        }
    }

    #endregion
}

#endregion
