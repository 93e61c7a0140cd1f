/*
 * Runs a guild activity battle on top of the dungeon map. It tracks the GUIDs of its own side in
 * m_lstAttacker, filled when the map loads and shrunk as entities are removed. When that list is
 * empty after a kill, the battle is lost, while closing the UI with fighters left reports a win.
 * Either ending switches off both sides' AI and sends the exit message. The server's reply starts
 * a countdown on the battle panel, after which the player returns to the major city.
 */
using System;
using System.Runtime.CompilerServices;
using AnyPlay;
using GameMsg;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 公会副本
/// </summary>
public class GuildMap : Dungeon
{
    /// <summary>
    /// The numeric values are sent as they are in the exit message: Unknow -1, Lose 0, Win 1.
    /// </summary>
    public enum FightResult
    {
        Unknow = -1,
        Lose,
        Win,
    }
    private List<string> m_lstAttacker = null;

    private ActivityBattlePanel m_UI = null;
    private FightResult m_eResult = FightResult.Unknow;
    /// <summary>
    /// Countdown length handed to the battle panel before leaving.
    /// </summary>
    public float m_fReadyQuitTimes = 3.0f;

    /// <summary>
    /// 失败退出
    /// </summary>
    public void  FailExit()
    {
        m_eResult = FightResult.Lose;
        SendEndMsg();
    }
    /// <summary>
    /// Left empty so the main player's death does not end the battle through the base class; the
    /// result follows the attacker list.
    /// </summary>
    protected override void MainPlayerDead(tagBaseEvent data)
    {
    }
    /// <summary>
    /// 点击ui退出
    /// </summary>
    /// <param name="baseEvent"></param>
    public override void CloseCallBack(tagBaseEvent baseEvent)
    {
        // CheckResult already reports a loss when no attackers remain; otherwise closing counts as
        // a win.
        if (CheckResult() == false)
        {
            m_eResult = FightResult.Win;
            SendEndMsg();
        }
    }
    private void SendEndMsg()
    {
        EntityAIUtility.SwitchFighterAI(m_lstAttacker, false);
        EntityAIUtility.SwitchFighterAI(m_lstOpponentGroup, false);
        MsgC2S_Guild_ExitActivityBattle msg = new MsgC2S_Guild_ExitActivityBattle();
        msg.win = (int)m_eResult;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Guild_ExitActivityBattle, msg);

        MapSys map_sys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if (null != map_sys)
        {
            // The BattlePanel call is made only for home and chapter exit types.
            if (map_sys.itfExitType == eExitType.E_HOME)
            {                
                GuiManager.GetSingel().ShowPanelObj("BattlePanel", false, true, true);
            }
            else if (map_sys.itfExitType == eExitType.E_CHAPTER)
            {
                GuiManager.GetSingel().ShowPanelObj("BattlePanel", false, true, true);
            }

        }
    }
    /// <summary>
    /// 检查胜负
    /// </summary>
    /// <returns></returns>
    private bool CheckResult()
    {
        // Returns false before InitData creates the list, so no result is sent then.
        if(null!=m_lstAttacker)
        {
            if (m_lstAttacker.Count <= 0)
            {
                m_eResult = FightResult.Lose;
                SendEndMsg();
                return true;
            }
            return false;
        }
        return false;
    }

    public override bool RetrieveArgs(Hashtable extra)
    {
        if (base.RetrieveArgs(extra))
        {
            //require_cd
            if (m_MapParams.ContainsKey("require_cd") && m_MapParams["require_cd"].GetType() == typeof(bool))
            {
                m_bRequireCD = (bool)m_MapParams["require_cd"];
            }

            if (m_MapParams.ContainsKey("member") && m_MapParams["member"].GetType() == typeof(GameDef.Linkman[]))
            {
                GameDef.Linkman[] sLinkMan_arr = (GameDef.Linkman[])m_MapParams["member"];
                // Guild members are appended to the base member list rather than replacing it.
                m_lstMember.AddRange(sLinkMan_arr);
            }

        }
        // Returns true whether or not the base accepted the arguments.
        return true;
    }
    protected override void RemoveEntity(string guid)
    {
        base.RemoveEntity(guid);
        if(null!=m_lstAttacker && m_lstAttacker.Contains(guid))
        {
            m_lstAttacker.Remove(guid);
        }
    }
    public override void KillEntity(tagBaseEvent baseEvent)
    {
        base.KillEntity(baseEvent);
        // Each kill checks again whether any attackers remain.
        CheckResult();
    }

    protected override void SettingMapParams(tagBaseEvent baseEvent) { }

    /// <summary>
    /// Any proto message reply starts the countdown; other event types are ignored.
    /// </summary>
    public void GuidExitActivityCallBack(tagBaseEvent baseEvent)
    {
        if (null != baseEvent)
        {
            tagProtoMsg data = baseEvent as tagProtoMsg;
            if (null != data)
            {
                EndCountDown();
            }
        }
    }

    protected override void Subscribe()
    {
        base.Subscribe();
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_ExitActivityBattle, GuidExitActivityCallBack);
   
    }
    public override void Unsubscribe()
    {
        base.Unsubscribe();
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_ExitActivityBattle, GuidExitActivityCallBack);
     
        }
    }

    public override void Allocate()
    {
        base.Allocate();
    }

    public override void Release()
    {
        base.Release();
    }

    public override void InitData(Hashtable extra)
    {
        base.InitData(extra);
        // 自己的数据
        m_lstAttacker = new List<string>();      
    }

    // 检查数据能否继续处理
    protected override bool Verify(tagBaseEvent baseEvent)
    {
        return true;
    }


    // 战斗前 置准备
    protected override void SendEnterMapMsg()
    {
        // No request is sent; the enter callback is invoked directly with an empty message.
        tagProtoMsg data = new tagProtoMsg();       
        EnterMapCallBack(data);
    }

    public override void RefreshMonsterProtocol() { base.RefreshMonsterProtocol(); }
    //-----------------------------------------

    /// <summary>
    /// 倒计时
    /// </summary>
    private void EndCountDown()
    {//倒计时结束后退出战斗场景到公会场景
        // Both the panel and the activity dungeon system are needed; without them the countdown
        // never starts and ExitGuildActivity is not called.
        if (null != m_UI)
        { 
            ActivityDungeonSys act_sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
            
            if (null != act_sys)
            {
                m_UI.BossReadyQuit(m_fReadyQuitTimes, ExitGuildActivity);            
            }
        }
    }

    private void ExitGuildActivity()
    {
        MapSys map_sys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if (null != map_sys)
        {
            map_sys.BackToMajorCity();
        }
    }

    public override void MapLoadedCallBack()
    {
        base.MapLoadedCallBack();

        GameObject obj = GuiManager.GetSingel().CreatePanelObj("ActivityBattlePanel", "StrechWidth");
        if (null != obj)
        {
            m_UI = obj.GetComponent<ActivityBattlePanel>();
            m_UI.BeginGuild();
        }

        // Requires InitData to have run, since m_lstAttacker is created there; the main player's
        // GUID is added once, even if the main group lacks it.
        m_lstAttacker.AddRange(m_lstMainGroup);
        if (EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer))
        {
            string guid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
            if (!m_lstAttacker.Contains(guid))
            {
                m_lstAttacker.Add(guid);
            }
        }
        // The result is reset so each load starts undecided.
        m_eResult = FightResult.Unknow;
    }

    public override void RefreshCallBack(tagBaseEvent baseEvent)
    {
          base.RefreshCallBack(baseEvent);
    }

    public override void LeaveMap()
    {
        base.LeaveMap();

        MapSys map_sys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if (null != map_sys)
        {
            // Marks the exit as leaving a guild map.
            map_sys.itfExitType = eExitType.E_Guild;
        }        
        m_UI = null;
    }

   protected override void OpenCampaignMapEx(bool flag){    
    }

   protected override void ShowRoleCampaignMap(List<string> appear_monster){    
   }
}
