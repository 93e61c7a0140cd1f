/*
 * Sets up a map without combat rules. Entering calls EnterMapCallBack at once with a new non-null
 * event, and the override runs the base handler only for non-null events. Loading parses both
 * spawn points, hides the chapter panel, gives the player full HP, warps the player, enables
 * player AI, then runs the base and shows the battle panel and joystick. Leaving turns the
 * joystick off. The empty change-map overrides replace the base behaviour with nothing.
 */
using System.Collections;
using GameDef;
using UnityEngine;
using AnyPlay;

public class TaskEventMap : BaseMap
{
    /// <summary>
    /// Filled from the map's OpponentSpawn data together with m_fTransferYAngle.
    /// </summary>
    public Vector3 m_vTransfCoord; //去挑战的玩家坐标点

    public override void InitData(Hashtable extra)
    {        
        base.InitData(extra);
    }

    public override void PerChangeMap()
    {

    }
    public override void BackChangeMap()
    {
    }

    public override void EnterMap()
    {
        base.EnterMap();

        tagBaseEvent arg = new tagBaseEvent();

        EnterMapCallBack(arg);
    }

    public override void EnterMapCallBack(tagBaseEvent baseEvent)
    {
        if (null != baseEvent)
        {
            base.EnterMapCallBack(baseEvent);
        }
    }

    public override void LeaveMap()
    {
        base.LeaveMap();

        Joystick(false);
    }

    public override void MapLoadedCallBack()
    {
        //解析服务器数据填入变量
        if (null != m_MapData)
        {
            // Spawn strings are parsed before the warp below, which uses m_vMainPlayerPos.
            AnalyzeCoord(m_MapData.ToString(eMapDataPropert.PlayerSpawn), out m_vMainPlayerPos, out m_fPlayerYAngle);

            AnalyzeCoord(m_MapData.ToString(eMapDataPropert.OpponentSpawn), out m_vTransfCoord, out m_fTransferYAngle);

            GuiManager.GetSingel().ShowPanelObj("SelectChapterPanel", false, true, true);
        }

        if (null != Global.GetSingel().itfMianPlayer)
        {
            EntityManager.GetSingel().SetEntityHp(Global.GetSingel().itfMianPlayer, int.MaxValue);
        }

        MoveEntitySys mes = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;

        if (null != mes)
        {
            mes.Warp(m_vMainPlayerPos);
        }

        PlayerAISys sysPlayerAI = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;

        if (null != sysPlayerAI)
        {
            sysPlayerAI.itfEnable = true;
        }

        base.MapLoadedCallBack();

        GuiManager.GetSingel().ShowPanelObj("BattlePanel", true);

        Joystick(true);
    }
}
