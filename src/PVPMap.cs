/*
 * Runs a scripted two-sided fight on a map and decides its result by watching each side's GUID
 * list empty out. After the map is entered, the player's GUID is put on the red side and the fight
 * data is fetched: Mercenary and PK send a server request and wait for the reply handler, while
 * Friend uses data passed in the map arguments. When the map has loaded, the main player is placed
 * at the parsed spawn point and one of two fight builders spawns both teams. Entity-destroy events
 * then remove GUIDs from the side lists. Either a death or the 100-second countdown ends the
 * fight, and the result goes back through PVPSys or a C2S_PVP_Close message.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;
using GameDef;
using GameMsg;

/// <summary>
/// 不只是竞技场地图类
/// 是指使用战斗对象，战斗流程的地图类型
/// </summary>
public class PVPMap : BaseMap
{
    /// <summary>
    /// Fight length in seconds, handed to the BattlePanel countdown when either fight builder
    /// finishes.
    /// </summary>
    const float g_fTimeOut = 100.0f;

	/// <summary>
	/// Ground-snapped player spawn, filled from the map's PlayerSpawn data in EnterMapCallBack and
	/// used for the warp in MapLoadedCallBack.
	/// </summary>
	public Vector3 m_vMainPlayerCoord;      //主玩家出生点
    public Vector3 m_vOpponentPlayerCoord;  //副玩家出生点
    public float m_fOpponentPlayerYAngle;

    //对手的Guid
    private string m_szPVPFriendGUID = null;

    public PVPType m_eType;

    protected GameDef.ePVPResult m_ePVPRet;

    /// <summary>
    /// GUIDs of the player's side still alive. EnterMap seeds it with the main player, and the
    /// fighter fills it when spawning. The fight is lost when it empties.
    /// </summary>
    private List<string> m_lstRed = null;

    /// <summary>
    /// GUIDs of the opponent side still alive. The fighter fills it when spawning, and entry 0 is
    /// read afterwards as the opponent leader. The fight is won when it empties.
    /// </summary>
    private List<string> m_lstGreen = null;

    MsgS2C_Rob_StartGame m_RobberData = null;

    MsgS2C_PVP_OpenSport m_PVPSingleData = null;

    MsgS2C_PVP_OpenPlunder m_PVPFriendData = null;

    /// <summary>
    /// Latch for the current fight. MapLoadedCallBack clears it, and CheckResult sets it once. It
    /// stops a second result and decides whether EndCountDown reports straight away.
    /// </summary>
    public bool m_bPVPEnd;

    private CountDown m_CountDown;

	/// <summary>
	/// Reads the PVP type, opponent GUID and Friend fight payload from the map parameters, but only
	/// after the base parse succeeds. Missing keys leave the fields as they were. A failed base
	/// parse returns false and reads nothing.
	/// </summary>
	public override bool RetrieveArgs(Hashtable extra)
	{
		//必须使用基类里面的分析函数，否则，其它流程无法继续
		if (base.RetrieveArgs(extra))
		{
			if (m_MapParams.ContainsKey ("pvp_type")) 
			{
				m_eType = (PVPType)(int)m_MapParams["pvp_type"];
			}
			
			if(m_MapParams.ContainsKey("pvp_friend_guid"))
            {
                m_szPVPFriendGUID = (string)m_MapParams["pvp_friend_guid"];
            }

            if(m_MapParams.ContainsKey("plunder_data"))
            {
                m_RobberData = (MsgS2C_Rob_StartGame)m_MapParams["plunder_data"];
            }
		}
			
		else
		{
			return false;
		}
		
		return true;
	}

    /// <summary>
    /// Drops all three server payloads before base initialisation so that a fight cannot start from
    /// a previous visit's data.
    /// </summary>
    public override void InitData(Hashtable extra)
    {
        m_RobberData = null;

        m_PVPFriendData = null;

        m_PVPSingleData = null;

        base.InitData(extra);
    }

    protected virtual void Subscribe()
    {
        EventServerMgr.GetSingel().SubscribeEvent((System.Enum)MsgId.eMsgType.S2C_PVP_OpenSport, S2CPVPOpenSport);

        EventServerMgr.GetSingel().SubscribeEvent((System.Enum)MsgId.eMsgType.S2C_PVP_OpenPlunder, S2CPVPOpenPlunder);
    }

    protected virtual void Unsubscribe()
    {
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent((System.Enum)MsgId.eMsgType.S2C_PVP_OpenSport, S2CPVPOpenSport);

            EventServerMgr.GetSingel().UnSubscribeEvent((System.Enum)MsgId.eMsgType.S2C_PVP_OpenPlunder, S2CPVPOpenPlunder);
        }
    }

	/// <summary>
	/// Creates the fighter and both side lists, then subscribes to the two server replies and to
	/// entity destruction. Release undoes the subscriptions.
	/// </summary>
	public override void Allocate ()
	{
		base.Allocate ();

        m_Fighter = new GeneratorFighter();

        Subscribe();

        EventServerMgr.GetSingel().SubscribeEvent((System.Enum)eEventDef.E_EVENT_ENTITY_DESTROY_LIST, KillEntity);

        m_lstRed = new List<string>();

        m_lstGreen = new List<string>();
	}
	
	/// <summary>
	/// Unsubscribing is guarded by EventServerMgr.IsExits so that it still works when the event
	/// server has already gone.
	/// </summary>
	public override void Release ()
	{
		base.Release ();

        m_RobberData = null;

        m_PVPFriendData = null;

        m_PVPSingleData = null;

        Unsubscribe();
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent((System.Enum)eEventDef.E_EVENT_ENTITY_DESTROY_LIST, KillEntity);
        }
	}

    /// <summary>
    /// Handles a batch of destroyed entities. Player and NPC GUIDs are taken off whichever side
    /// list holds them, for the three fight types only. A GUID on neither list is ignored.
    /// CheckResult then runs once per batch, even if nothing was removed.
    /// </summary>
    public void KillEntity(tagBaseEvent baseEvent)
    {
        tagEntityDestoryList arg = baseEvent as tagEntityDestoryList;

        if (null != arg)
        {
            for (int i = 0; i != arg.listDestoryData.Count; ++i)
            { 
                switch (arg.listDestoryData[i].eType)
                {
                    case eEntityType.E_ET_PLAYER:
                    case eEntityType.E_ET_NPC:
                        switch (m_eType)
                        {
                            case PVPType.Mercenary:
                            case PVPType.Friend:
                            case PVPType.PK:
                                if (m_lstRed.Contains(arg.listDestoryData[i].strGUID))
                                {
                                    m_lstRed.Remove(arg.listDestoryData[i].strGUID);
                                }

                                if (m_lstGreen.Contains(arg.listDestoryData[i].strGUID))
                                {
                                    m_lstGreen.Remove(arg.listDestoryData[i].strGUID);
                                }
                                break;
                        }
                        break;
                }
            }

            CheckResult();
        }
    }

    /// <summary>
    /// Decides the outcome from the two lists, at most once per fight. Both lists empty gives a
    /// draw, only red empty gives a loss, and only green empty gives a win. For example, red
    /// [player] and green [] gives Win, the "pvp_win" box and the victory camera effect. The box's
    /// YES button leads to OnMessageBoxCallBack.
    /// </summary>
    private void CheckResult(bool show_box = true, bool timeout = false)
    {
        if (false == m_bPVPEnd)
        {
            switch (m_eType)
            {
                case PVPType.Mercenary:
                case PVPType.Friend:
                case PVPType.PK:
                    // The draw test must come first, because an empty pair would otherwise also
                    // match the red-empty (lose) branch.
                    if (m_lstRed.Count == 0 && m_lstGreen.Count == 0)
                    {
                        m_bPVPEnd = true;

                        m_ePVPRet = GameDef.ePVPResult.ePVPResult_Draw;

                        if (show_box)
                        {
                            MessageBoxPanel.GetSingel().Pop(ContMgr.getCont("pvp_draw"), eMessageBoxStly.YES, OnMessageBoxCallBack, null, null);
                        }
                    }
                    else if (m_lstRed.Count == 0)
                    {
                        m_bPVPEnd = true;

                        m_ePVPRet = GameDef.ePVPResult.ePVPResult_Lose;

                        if (show_box)
                        {
                            MessageBoxPanel.GetSingel().Pop(ContMgr.getCont("pvp_lose"), eMessageBoxStly.YES, OnMessageBoxCallBack, null, null);
                        }
                    }
                    else if (m_lstGreen.Count == 0)
                    {
                        m_bPVPEnd = true;

                        m_ePVPRet = GameDef.ePVPResult.ePVPResult_Win;

                        if (show_box)
                        {
                            MessageBoxPanel.GetSingel().Pop(ContMgr.getCont("pvp_win"), eMessageBoxStly.YES, OnMessageBoxCallBack, null, null);
                        }

                        EffectEntitySys.PlayCameraEff("EF_Victory");
                    }

                    // timeout only matters once a result exists. It starts a 3-second exit
                    // countdown instead of waiting for the box.
                    if (m_bPVPEnd && timeout)
                    {
                        TimeoutExit();
                    }
                    break;
            }
        }
    }

    protected virtual void SendFriendPKExitMsg()
    {
        PVPSys pvpSys = Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys;
        if (null != pvpSys)
        {
            pvpSys.EndRob(m_ePVPRet);
        }
    }

    /// <summary>
    /// Reports the stored m_ePVPRet. Friend fights go through PVPSys.EndRob, and Mercenary and PK
    /// fights send C2S_PVP_Close. The message box, ExitCallBack and EndCountDown all reach here.
    /// Emptying the lists first leaves no GUIDs from the finished fight.
    /// </summary>
    public void OnMessageBoxCallBack(tagBaseEvent baseEvent)
    {
        m_lstGreen.Clear();
        m_lstRed.Clear();
        switch (m_eType)
        {
            case PVPType.Friend:
                SendFriendPKExitMsg();
                break;
            case PVPType.Mercenary:
            case PVPType.PK:
                MsgC2S_PVP_Close msg = new MsgC2S_PVP_Close();
                msg.result = (uint)m_ePVPRet;
                MsgManager.GetSingel().SendMessage<MsgC2S_PVP_Close>(MsgId.eMsgType.C2S_PVP_Close, msg);
                break;
        }
    }

    /// <summary>
    /// The main player's GUID has to be on the red side before any fight is built. BeginSingleFight
    /// hands m_lstRed to the fighter, and CheckResult reads an empty red list as a loss.
    /// </summary>
    public override void EnterMap()
    {
        m_lstRed.Add(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID));

        base.EnterMap();

        // Mercenary and PK wait for a server reply whose handler calls EnterMapCallBack. Friend
        // already has its data from RetrieveArgs and continues at once.
        switch (m_eType)
        {
            case PVPType.Mercenary:
                MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_PVP_OpenSport);
                break;
            case PVPType.Friend:
                EnterMapCallBack(null);
                break;
            case PVPType.PK:
                {
                    MsgC2S_PVP_OpenPlunder tempMsgPvpOpenPlunder = new MsgC2S_PVP_OpenPlunder();
                    tempMsgPvpOpenPlunder.tagetguid = m_szPVPFriendGUID;
                    MsgManager.GetSingel().SendMessage<MsgC2S_PVP_OpenPlunder>(MsgId.eMsgType.C2S_PVP_OpenPlunder, tempMsgPvpOpenPlunder);
                }
                break;
        }
    }

    /// <summary>
    /// Builds a one-opponent fight from a server linkman. The red followers spawn around the main
    /// player. Then the opponent's player spawns at the opponent spawn, followed by that player's
    /// mercenaries, led by the first green entity. Every step reuses m_Fighter by clearing m_aryLst
    /// and calling OnInit again, so the order of these calls matters. The fight ends by firing the
    /// single-fight event and starting the countdown.
    /// </summary>
    private void BeginSingleFight(Linkman man, string msg_name)
    {
        if (null != man && null != man.player)
        {
            if (m_Fighter == null)
            {
                Debug.LogWarning(msg_name + "   fighter--->null");
                return;
            }

            //第一个节点玩家以及雇佣兵，此类型不发生变化
            m_Fighter.OnInit(GeneratorFighter.FighterType.Mercenary, GeneratorFighter.ActionType.PVP);

            // The red side is spawned at the main player's current position, with the main player
            // passed as the leader.
            m_Fighter.SetFollowers(m_lstRed, Global.GetSingel().itfMianPlayer.itfObjTarget.transform.position, m_fPlayerYAngle, string.Empty, Global.GetSingel().itfMianPlayer, true);

			List<string> followList = new List<string>();
			string followStr = string.Empty;
			string mainPlayerGuid = string.Empty;
			if(null != Global.GetSingel().itfMianPlayer)
			{
				mainPlayerGuid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
			}
			// Builds "guid&guid" entries for every red GUID except the main player. For example,
			// red [main, "A"] gives ["A&A"], which goes out in a follow-list event.
			for(int i=0;i<m_lstRed.Count;i++)
			{
				if(m_lstRed[i].Equals(mainPlayerGuid))
				{
					continue;
				}
				followStr = m_lstRed[i] + "&" + m_lstRed[i];
				followList.Add(followStr);
			}
			tagFollowGUIDLst tempGuid = new tagFollowGUIDLst ();
            tempGuid.m_lstGUID = followList;
            EventServerMgr.GetSingel().FireEvent((System.Enum)eEventDef.E_EVENT_FOLLOW_GUID_LIST, tempGuid);

            //第二战斗队伍实际变成第一个节点
            m_Fighter.m_aryLst.Clear();
            // The opponent's own player goes in alone as a PK entry and spawns at the opponent
            // spawn under its GUID. After this call, m_lstGreen[0] is read as that opponent.
            m_Fighter.OnInit(GeneratorFighter.FighterType.PK, GeneratorFighter.ActionType.PVP);

            m_Fighter.m_aryLst.Add(man);

            m_Fighter.SetFollowers(m_lstGreen, m_vOpponentPlayerCoord, m_fOpponentPlayerYAngle, man.player.guid, null, false);

            Entity target = null;
            if (null != m_lstGreen && m_lstGreen.Count > 0)
            {
                target = EntityManager.GetSingel().GetEntity(m_lstGreen[0]);
            }

            // Grouping is set for the main player before the mercenaries are added.
            m_Fighter.SetEntityGroup(PVPType.Mercenary, Global.GetSingel().itfMianPlayer, true, false);

            m_Fighter.OnInit(GeneratorFighter.FighterType.Mercenary, GeneratorFighter.ActionType.PVP);

            m_Fighter.m_aryLst.Clear();

            // Each of the opponent's mercenaries is copied into a tagMercenaryInfor and spawned
            // with the opponent entity as leader, so all of them join m_lstGreen.
            for (int i = 0; i < man.mercenary.Count; ++i)
            {
                tagMercenaryInfor mercenaryInfo = new tagMercenaryInfor();
                mercenaryInfo.strGuid = man.mercenary[i].guid;
                mercenaryInfo.nSid = man.mercenary[i].id;
                mercenaryInfo.nLv = man.mercenary[i].lv;
                mercenaryInfo.nCurExp = man.mercenary[i].curexp;

                m_Fighter.m_aryLst.Add(mercenaryInfo);
            }

            m_Fighter.SetFollowers(m_lstGreen, m_vOpponentPlayerCoord, m_fOpponentPlayerYAngle, man.player.guid, target, false);

            EventServerMgr.GetSingel().FireEvent((System.Enum)(eEventDef.E_EVENT_PVP_SINGLE_FIGHTING), new tagBaseEvent());

            // The timer starts only after both sides exist. When it runs out, BattlePanel calls
            // EndCountDown.
            StartCoutDown(g_fTimeOut);
        }
        else
        {
            Debug.LogWarning("S2CPVPOpenSport port != null && sport.linkman != null && sport.linkman.player != null)");
        }
    }

    /// <summary>
    /// Stores the Mercenary fight data and resumes entry. MapLoadedCallBack later starts the fight
    /// if this data is not null.
    /// </summary>
    private void S2CPVPOpenSport(tagBaseEvent baseEvent)
    {
        if (null != baseEvent)
        {
            tagProtoMsg rec = baseEvent as tagProtoMsg;
            if (null != rec)
            {
                m_PVPSingleData = rec.GetMsg<MsgS2C_PVP_OpenSport>();

                EnterMapCallBack(null);
            }
        }
    }

    private void S2CPVPOpenPlunder(tagBaseEvent baseEvent)
    {
        if (null != baseEvent)
        {
            tagProtoMsg rec = baseEvent as tagProtoMsg;
            if (null != rec)
            {
                m_PVPFriendData = rec.GetMsg<MsgS2C_PVP_OpenPlunder>();

                EnterMapCallBack(null);
            }
        }
    }

    /// <summary>
    /// Adds mercenaries from the map arguments to the fighter and parses both spawn points from map
    /// data.
    /// </summary>
    public override void EnterMapCallBack(tagBaseEvent baseEvent)
	{
		base.EnterMapCallBack (baseEvent);
		
		// Mercenaries are added only when the argument is exactly a tagMercenaryInfor array. Any
		// other type is skipped silently.
		if (m_MapParams.ContainsKey("mercenary") && 
			m_MapParams["mercenary"].GetType() == typeof(tagMercenaryInfor[]) 
			&& null != m_Fighter )
		{
			m_Fighter.m_aryLst.AddRange((tagMercenaryInfor[])m_MapParams["mercenary"]);
		}

        if (null != m_MapData)
        {
            float[] ret = null;
            // A spawn value needs at least three numbers: x, z and yaw. The height comes from a
            // ground raycast. For example, [10, 5, 90] gives the ground point under (10, 0, 5) and
            // a yaw of 90. A shorter value leaves the previous spawn unchanged.
            if (ParseMapParams(m_MapData.ToString(eMapDataPropert.PlayerSpawn), out ret) && ret.Length >= 3)
            {
                m_vMainPlayerCoord = Utility.GetGroundPoint(new Vector3(ret[0], 0, ret[1]));
                m_fPlayerYAngle = ret[2];
            }

            if (ParseMapParams(m_MapData.ToString(eMapDataPropert.OpponentSpawn), out ret) && ret.Length >= 3)
            {
                m_vOpponentPlayerCoord = Utility.GetGroundPoint(new Vector3(ret[0], 0, ret[1]));
                m_fOpponentPlayerYAngle = ret[2];
            }
        }
	}

	/// <summary>
	/// Puts the main player into position and starts the fight for the current type. The player is
	/// warped to the spawn, given leader AI, turned to the spawn yaw, set to full HP and
	/// re-projected. Then the battle panel is shown and the result latch is reset. A type whose
	/// fight data is still null starts no fight.
	/// </summary>
	public override void MapLoadedCallBack ()
	{
		base.MapLoadedCallBack ();

        MoveEntitySys mes = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
        if (null != mes){
            mes.WarpEx(m_vMainPlayerCoord);
        }

        if (EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer))
        {
            PlayerAISys sysPlayerAI =  Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;
            if (null != sysPlayerAI){

                sysPlayerAI.itfEnable = true;
                sysPlayerAI.m_bIsLeader = true;
            }

            Vector3 v = Global.GetSingel().itfMianPlayer.itfObjTarget.transform.eulerAngles;
            v.y = m_fPlayerYAngle;
            Global.GetSingel().itfMianPlayer.itfObjTarget.transform.eulerAngles = v;

            // The main player's HP is set to int.MaxValue before the fight starts.
            EntityManager.GetSingel().SetEntityHp(Global.GetSingel().itfMianPlayer, int.MaxValue);

            ProjectorSys ps =Global.GetSingel().GetSys (GlobalSys.Project) as ProjectorSys;
            if (null != ps) {
                    
					ps.ResetProj (Global.GetSingel().itfMianPlayer.itfDynPropert.ToString (ePlayerDynPropert.GUID), Global.GetSingel().itfMianPlayer);
            }
        }

        GuiManager.GetSingel().ShowPanelObj("BattlePanel", true);
        m_bPVPEnd = false;

        switch (m_eType)
        {
            case PVPType.Mercenary:
                if (null != m_PVPSingleData)
                {
                    BeginSingleFight(m_PVPSingleData.linkman, "S2CPVPOpenSport");
                }
                break;
            case PVPType.Friend:
                if (null != m_RobberData)
                {
                    if (m_Fighter != null)
                    {
                        m_Fighter.OnInit(GeneratorFighter.FighterType.Friend, GeneratorFighter.ActionType.PVP);
                    }

                    m_Fighter.SetEntityGroup(PVPType.Friend, Global.GetSingel().itfMianPlayer, true, false);

                    BeginRobberFight();

                    // The Friend payload is cleared once used, so a later load does not spawn the
                    // same teams again.
                    m_RobberData = null;

                }
                break;
            case PVPType.PK:
                if (null != m_PVPFriendData)
                {
                    BeginSingleFight(m_PVPFriendData.targetinfo, "S2CPVPOpenPlunder");
                }
                break;
        }

        // PVPSys is flagged as fighting here, and LeaveMap clears the flag.
        PVPSys pvpSys = Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys;

        if (null != pvpSys)
        {
            pvpSys.m_bPVPING = true;
        }
    }

    /// <summary>
    /// Sets which exit type MapSys will use after leaving: Friend gives E_PVPPlunder, Mercenary
    /// gives E_PVPSingle and PK gives E_NONE. Other types and a null MapSys leave it unchanged.
    /// </summary>
    protected virtual void SettingBackMajorType(MapSys map_sys)
    { 
        if(null != map_sys)
        {
            switch(m_eType)
            {
                case PVPType.Friend:
                    map_sys.itfExitType = eExitType.E_PVPPlunder;
                    break;
                case PVPType.Mercenary:
                    map_sys.itfExitType = eExitType.E_PVPSingle;
                    break;
                case PVPType.PK:
                    map_sys.itfExitType = eExitType.E_NONE;
                    break;
            }
        }
    }
	
	/// <summary>
	/// Undoes the fight setup. It sets the exit type, hides the battle panel, clears the player's
	/// attack group, resets and disables player AI, and clears PVPSys's fighting flag.
	/// </summary>
	public override void LeaveMap ()
	{
		base.LeaveMap ();

        MapSys map_sys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;

        SettingBackMajorType(map_sys);
			
		GuiManager.GetSingel().ShowPanelObj("BattlePanel", false, true, true);

        if (null != Global.GetSingel().itfMianPlayer)
        {
            Global.GetSingel().itfMianPlayer.itfAttackGroupId = eEntityAttackGroup.NONE;

            PlayerAISys sysPlayerAI = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;
            if (null != sysPlayerAI)
            {
                sysPlayerAI.m_bPVPIng = false;
                sysPlayerAI.ResetAIState();
                sysPlayerAI.itfEnable = false;
            }
        }

        PVPSys pvpSys = Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys;

        if (null != pvpSys)
        {
            pvpSys.m_bPVPING = false;
        }
	}

    /// <summary>
    /// Builds a Friend fight from m_RobberData. The attack team spawns as red adherents at the
    /// player spawn. In the defense team, the member whose GUID matches targetguid spawns first as
    /// the green leader, and the other members follow that leader. An empty attack team or an empty
    /// defense team skips that side. Events and the countdown still start.
    /// </summary>
    public void BeginRobberFight()
    {
        ArrayList adh = new ArrayList();

        List<Entity> adherent1 = new List<Entity>();
        List<Entity> adherent2 = new List<Entity>();

        Entity mainEntity = null;
        Entity masterEntity = null;

        if (null != m_RobberData.atkteam && m_RobberData.atkteam.Count > 0 && EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer))
        {
            //队伍1
            adh.AddRange(m_RobberData.atkteam);

            // CreateAdherent receives m_lstRed, so that the spawned attackers can be counted on
            // the red side.
            adherent1.AddRange(m_Fighter.CreateAdherent(adh, m_eType, m_vMainPlayerCoord, m_fPlayerYAngle, string.Empty, true, out mainEntity, m_lstRed));

            // Whatever CreateAdherent returned through out is replaced, because the adherents are
            // attached to the main player.
            mainEntity = Global.GetSingel().itfMianPlayer;

            m_Fighter.SetAdherent(adherent1, mainEntity, m_vMainPlayerCoord);

			List<string> followList = new List<string>();
			string followStr = string.Empty;
			string mainPlayerGuid = string.Empty;
			if(null != Global.GetSingel().itfMianPlayer)
			{
				mainPlayerGuid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
			}
			for(int i=0;i<m_lstRed.Count;i++)
			{
				if(m_lstRed[i].Equals(mainPlayerGuid))
				{
					continue;
				}
				followStr = m_lstRed[i] + "&" + m_lstRed[i];
				followList.Add(followStr);
			}
			tagFollowGUIDLst tempGuid = new tagFollowGUIDLst ();
            tempGuid.m_lstGUID = followList;
            EventServerMgr.GetSingel().FireEvent((System.Enum)eEventDef.E_EVENT_FOLLOW_GUID_LIST, tempGuid);

        }

        adh.Clear();

        if (null != m_RobberData.defenseteam && m_RobberData.defenseteam.Count > 0)
        {
            m_Fighter.m_aryLst.Clear();

            List<Linkman> list = new List<Linkman>();
            int nCount = 0;
            // Splits the defense team. For example, with three members and the target at index 1,
            // m_aryLst becomes [team[1]] and the remaining list becomes [team[0], team[2]].
            // Another member with the target GUID is only logged, not spawned.
            for (int i = 0; i < m_RobberData.defenseteam.Count; ++i)
            {
                if (m_RobberData.defenseteam[i].player.guid.Equals(m_RobberData.targetguid))
                {
                    if (0 == nCount)
                    {
                        m_Fighter.m_aryLst.Add(m_RobberData.defenseteam[i]);

                        LogManager.LogWarning("找到掠夺的目标");

                        nCount++;
                    }
                    else
                    {
                        LogManager.LogWarning("发生错误，掠夺对手，>1个主玩家");
                    }
                }
                else
                {
                    list.Add(m_RobberData.defenseteam[i]);
                }
            }

            // If no member matched targetguid, no defender spawns and the green list stays empty.
            if (m_Fighter.m_aryLst.Count > 0)
            {
                m_Fighter.OnInit(GeneratorFighter.FighterType.Friend, GeneratorFighter.ActionType.PVP);

                m_Fighter.SetFollowers(m_lstGreen, m_vOpponentPlayerCoord, m_fOpponentPlayerYAngle, m_RobberData.targetguid, null, false);

                if (null != m_lstGreen && m_lstGreen.Count > 0)
                {
                    masterEntity = EntityManager.GetSingel().GetEntity(m_lstGreen[0]);
                }

                // The remaining defenders spawn with the first green entity as their master.
                if (list.Count > 0)
                {
                    m_Fighter.m_aryLst.Clear();
                    m_Fighter.m_aryLst.AddRange(list);

                    m_Fighter.SetFollowers(m_lstGreen, m_vOpponentPlayerCoord, m_fOpponentPlayerYAngle, m_RobberData.targetguid, masterEntity, false);
                }
            }
        }

        tagBaseEvent e = new tagBaseEvent();
        EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PVP_SINGLE_FIGHTING, e);

        // Starts the same 100-second limit as BeginSingleFight.
        StartCoutDown(g_fTimeOut);
    }

    /// <summary>
    /// Hands the time and EndCountDown to BattlePanel's countdown. If the panel is not found, no
    /// timer runs and only deaths can end the fight.
    /// </summary>
    private void StartCoutDown(float times)
    {
        BasePanel p = GuiManager.GetSingel().GetBasePanel("BattlePanel");

        if (null != p)
        {
            BattlePanel bp = p as BattlePanel;
            if (null != bp)
            {
                bp.StartCoutDown(times, 1.0f, EndCountDown);
            }
        }
    }

    /// <summary>
    /// Reuses one CountDown and starts a 3-second timer with a 1-second step, whose callback is
    /// ExitCallBack.
    /// </summary>
    private void TimeoutExit()
    {
        if (null == m_CountDown)
            m_CountDown = new CountDown();

        m_CountDown.InitData(3.0f, 1.0f, string.Empty);
        m_CountDown.BeginCountDown(ExitCallBack);
    }

    /// <summary>
    /// The countdown ticks with the remaining time, and only a negative value means it has run out
    /// and triggers the exit report.
    /// </summary>
    public void ExitCallBack(float times, string guid)
    {
        if (times < 0)
        {
            OnMessageBoxCallBack(null);
        }
    }

    /// <summary>
    /// Called when the fight timer expires. If the fight is still running, AI is switched off on
    /// both sides and the result is checked with the current lists. Then both lists are emptied and
    /// checked again.
    /// </summary>
    private void EndCountDown()
    {
        if (false == m_bPVPEnd)
        {
            if (null != m_lstRed && null != m_lstGreen)
            {
                EntityAIUtility.SwitchFighterAI(m_lstRed, false);

                EntityAIUtility.SwitchFighterAI(m_lstGreen, false);

                CheckResult(true, false);

                m_lstRed.Clear();

                m_lstGreen.Clear();

                // With both lists now empty, this check ends a fight that is still open as a draw.
                // For example, red [player] and green [B] at timeout gives Draw, because the first
                // check changed nothing.
                CheckResult(true, false);
            }
        }
        else
        {
            // If a result already exists, the timer expiring reports it at once without waiting
            // for the message box.
            OnMessageBoxCallBack(null);
        }
    }
}
