/*
 * Guild PVP map that reports its result to the server. When the server confirms closing, it
 * returns the player to the major city, with the exit type set to guild PVP.
 */
using System.Runtime.CompilerServices;
using AnyPlay;
using GameMsg;
using UnityEngine;

/// <summary>
/// 公会战
/// </summary>
public class GuildPVPMap : PVPMap
{
    protected override void SendFriendPKExitMsg()
    {        
        MsgC2S_Guild_PvpCloseFight msg = new MsgC2S_Guild_PvpCloseFight();
        int win=-1;
        // Example: a draw sends 2, a win 1 and a loss 0; any other result leaves -1.
        switch (m_ePVPRet)
        {
            case GameDef.ePVPResult.ePVPResult_Draw:
                win = 2;
                break;
            case GameDef.ePVPResult.ePVPResult_Win:
                win = 1;
                break;
            case GameDef.ePVPResult.ePVPResult_Lose:
                win = 0;
                break;
        }
        msg.win = win;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Guild_PvpCloseFight, msg);      
    }

    /// <summary>
    /// Subscribes just the guild close reply, and Unsubscribe removes the same handler.
    /// </summary>
    protected override void Subscribe()
    {
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Guild_PvpCloseFight, S2CGuildPvpClose);
    }

    protected override void Unsubscribe()
    {
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Guild_PvpCloseFight, S2CGuildPvpClose);
        }
    }

    protected override void SettingBackMajorType(MapSys map_sys)
    {
        if (null != map_sys)
        {
            map_sys.itfExitType = eExitType.E_Guild_PVP;
        }
    }

    private void S2CGuildPvpClose(tagBaseEvent baseEvent)
    {
        // Nothing happens if the map system is not registered.
        MapSys map_sys = Global.GetSingel().itfSystem.GetSystem(GlobalSys.Map) as MapSys;
        if (null == map_sys)
        {
            return;
        }

        map_sys.BackToMajorCity();
    }
}
