/*
 * Chooses and drives the Fighter for one side of a battle. OnInit picks a player or NPC fighter
 * from the action and fighter types, and later calls forward to whichever was created.
 * SetFollowers is the main path: it maps the types to a dungeon or PVP battle type and creates the
 * team held in m_aryLst. It then places the team around the leader and, for mercenary sides,
 * starts the mercenary AI. ResurgeFighter respawns a single fighter next to a given leader and
 * copies the map's dungeon and PVP flags onto its AI.
 */
using System;
using System.Runtime.CompilerServices;
using AnyPlay;
using GameMsg;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GeneratorFighter
{
    public enum ActionType : byte
    {
        None,//0
        Dungeon,//1
        PVP,//2

    }
    public enum FighterType:byte
    {
        None,//0
        Friend,//1
        Mercenary,//2
        PK,//3
    }
    public FighterType m_eFigType = FighterType.None;//角色
    public ActionType m_eActType = ActionType.None;  //行为
    private Fighter<Player> m_FigPlayer = null;
    private Fighter<NPC> m_FigNPC = null;
    /// <summary>
    /// Read by SetFollowers and SetMercenary; its entries must match the fighter chosen in OnInit,
    /// Linkman for players and mercenary records for NPCs.
    /// </summary>
    public ArrayList m_aryLst = null;

    public GeneratorFighter()
    {
        if (null == m_aryLst)
            m_aryLst = new ArrayList();
    }

    /// <summary>
    /// Each call clears both fighters first, and at most one is created. Unlisted combinations,
    /// such as Dungeon with PK or ActionType.None, leave both null, and later calls then do
    /// nothing.
    /// </summary>
    public void OnInit(FighterType fig, ActionType act)
    {
        m_eFigType = fig;
        m_eActType = act;
        m_FigPlayer = null;
        m_FigNPC = null;

        // The action type chooses between dungeon and PVP fighters, whose SetEntityGroup maps
        // battle types to different attack groups.
        switch (m_eActType)
        {
            case ActionType.Dungeon:
                {
                    switch (m_eFigType)
                    {
                        case FighterType.Friend:
                            {
                                m_FigPlayer = new DungeonFighter<Player>();
                            }
                            break;
                        case FighterType.Mercenary:
                            {
                                m_FigNPC = new DungeonFighter<NPC>();
                            }
                            break;
                    }
                }
                break;
            case ActionType.PVP:
                {
                    switch (m_eFigType)
                    {
                        case FighterType.Friend:
                        case FighterType.PK:
                            {
                                m_FigPlayer = new PVPFighter<Player>();
                            }
                            break;
                        case FighterType.Mercenary:
                            {
                                m_FigNPC = new PVPFighter<NPC>();
                            }
                            break;
                    }
                }
                break;
        }
    }
    /// <summary>
    /// Returns false when OnInit created no fighter.
    /// </summary>
    public virtual bool SetEntityGroup(Enum type, Entity ent, bool main, bool exit = false)
    {
        if (null != m_FigPlayer)
        {
            return m_FigPlayer.SetEntityGroup(type, ent, main, exit);
        }
        else if (null != m_FigNPC)
        {
            return m_FigNPC.SetEntityGroup(type, ent, main, exit);
        }

        return false;
    }

    public virtual List<Entity> CreateAdherent(ArrayList team, Enum type,Vector3 pos, float y_angle, string leader_guid, bool main, out Entity leader, List<string> tmp_guid_group)
    {   
        // An out parameter must be assigned on every path, so it is reset before forwarding.
        leader = null;
        if (null != m_FigPlayer)
        {
            return m_FigPlayer.CreateAdherent(team, type, pos, y_angle, leader_guid, main, out leader, tmp_guid_group);
        }
        else if (null != m_FigNPC)
        {
            return m_FigNPC.CreateAdherent(team, type, pos, y_angle, leader_guid, main, out leader, tmp_guid_group);
        }

        return null;
    }
    /// <summary>
    /// The fighter type, not the battle type, is passed on because SetAdherentState switches on
    /// FighterType.
    /// </summary>
    public virtual void SetAdherent(List<Entity> tmp_lst, Entity leader, Vector3 pos)
    {
        if (null == tmp_lst)
        {
            LogManager.Log("SetAdherent  -->List<Entity> tmp_lst-->null");
            return;
        }
          
        if (null != m_FigPlayer)
        {
            m_FigPlayer.SetAdherent(tmp_lst, leader, pos,m_eFigType);
        }
        if (null != m_FigNPC)
        {
            m_FigNPC.SetAdherent(tmp_lst, leader, pos,m_eFigType);
        }
    }

    /// <summary>
    /// Pairs entities with m_aryLst entries by index, stopping at the shorter list; this works
    /// because CreateAdherent appends entities in team order. Only NPCs whose global AI state is
    /// the mercenary state are started, so a leader, whose state SetAdherent leaves alone, is
    /// skipped unless it already had that state.
    /// </summary>
    private void SetMercenary(List<Entity> tmp_lst)
    {
        if (null == tmp_lst)
            return;

        NPCAISys ai=null;
        tagMercenaryInfor res=null;
        for (int i = 0, j = tmp_lst.Count; i < j && i < m_aryLst.Count; i++)
        {
            res = m_aryLst[i] as tagMercenaryInfor;
            ai = tmp_lst[i].itfSysMgr.GetSystem(eEntitySys.E_ES_NPC_AI) as NPCAISys;
            if (null != ai && null != res && null != ai.itfGlobalState && ai.itfGlobalState is AIMercenary<NPC,AISystem<NPC>>)
            {
                AIMercenary<NPC, AISystem<NPC>> ai_ment = ai.itfGlobalState as AIMercenary<NPC, AISystem<NPC>>;
                Property<eNpcDataPropert> prop = DataManager.GetSingel().itfNPCDataPropert.GetProperty(res.nSid);
                // The lock type is read from the NPC's Strategy property value.
                ai_ment.m_LockType = (NPCAISys.LockType)prop.ToInt(eNpcDataPropert.Strategy);
                ai_ment.Begin(tmp_lst[i] as NPC);
            }

        }

    }

    /// <summary>
    /// Order matters: CreateAdherent builds the entities, SetAdherent installs the follower state
    /// and warps them, and only then can SetMercenary find the mercenary state it configures.
    /// </summary>
    public void SetFollowers(List<string> tmp_guids, Vector3 pos, float y_angle,string leader_guid,Entity leader, bool main)
    {
        // Nothing happens for an empty team.
        if (null != m_aryLst && m_aryLst.Count > 0)
        {
            Entity leader_ent = null;
            bool flag = false;
            Enum type = null;
            // flag marks mercenary sides, and PK fighters in PVP are grouped as PVPType.Mercenary.
            // Combinations not listed leave type null and flag false.
            switch(m_eActType)
            {
                case ActionType.Dungeon:
                    {
                        switch(m_eFigType)
                        {
                            case FighterType.Friend:
                                {
                                    type = DungeonType.Friend;
                                }
                                break;
                            case FighterType.Mercenary:
                                {
                                    type = DungeonType.Mercenary;
                                    flag = true;
                                }
                                break;
                        }
                    }
                    break;
                case ActionType.PVP:
                    {
                        switch(m_eFigType)
                        {
                            case FighterType.Friend:
                                {
                                    type = PVPType.Friend;
                                }
                                break;
                            case FighterType.Mercenary:
                            case FighterType.PK:
                                {
                                    type = PVPType.Mercenary;
                                    flag = true;
                                }
                                break;
                        }

                    }
                    break;
            }

            List<Entity> tmp_lst = CreateAdherent(m_aryLst, type, pos, y_angle, leader_guid, main,out leader_ent,tmp_guids);
            
            // A caller-supplied leader overrides the one matched by GUID; without one, mercenary
            // setup is skipped even if a leader was found in the team.
            if(null!=leader)
            {
                leader_ent = leader;
            }
            else
            {
                flag = false;
            }
    
            SetAdherent(tmp_lst, leader_ent, pos);
            if(flag)
                SetMercenary(tmp_lst);
        }
    }

    /// <summary>
    /// Single-entity form of the SetMercenary loop body, used after a respawn.
    /// </summary>
    private void SetSingleMercenary(Entity ent, tagMercenaryInfor info)
    {
        NPCAISys ai = ent.itfSysMgr.GetSystem(eEntitySys.E_ES_NPC_AI) as NPCAISys;
        if (null != ai  && null != info && null != ai.itfGlobalState && ai.itfGlobalState is AIMercenary<NPC,AISystem<NPC>>)
        {
            AIMercenary<NPC, AISystem<NPC>> ai_ment = ai.itfGlobalState as AIMercenary<NPC, AISystem<NPC>>;
            Property<eNpcDataPropert> prop = DataManager.GetSingel().itfNPCDataPropert.GetProperty(info.nSid);
            ai_ment.m_LockType = (NPCAISys.LockType)prop.ToInt(eNpcDataPropert.Strategy);
            ai_ment.Begin(ent as NPC);  
        }       
    }


    /// <summary>
    /// Requires a leader with a target object, and returns null otherwise or when the map system is
    /// missing. The returned list holds the new GUIDs and is empty when the fighter could not be
    /// created.
    /// </summary>
    public List<string> ResurgeFighter(ResurgeParams param, bool main)
    {
        if (null != param.m_Leader && null != param.m_Leader.itfObjTarget)
        {
            List<string> tmp_guid_group = new List<string>();
            List<Entity> tmp_lst = new List<Entity>();
            // Mercenary setup runs for every entity type except players.
            bool flag = true;
            switch (param.m_eEntType)
            { 
                case eEntityType.E_ET_PLAYER:
                    {
                        flag = false;
                    }
                    break;
                case eEntityType.E_ET_NPC:
                    break;
            }

            MapSys map_sys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
            if (null == map_sys)
                return null;

            if (null != m_FigPlayer)
            {
                Entity ent = m_FigPlayer.ResurgeSingleFighter(param, tmp_guid_group, main);
                if (null == ent)
                    return tmp_guid_group;
                tmp_lst.Add(ent);
                // The respawned fighter is placed relative to the leader's current world position,
                // using the slot restored by ResurgeSingleFighter.
                m_FigPlayer.SetAdherent(tmp_lst, param.m_Leader, param.m_Leader.itfObjTarget.transform.position, param.m_eFighterType);

                // The cast to tagMercenaryInfor requires param.m_Data to hold mercenary data
                // whenever the entity type is not a player.
                if (flag && tmp_lst.Count > 0)
                    SetSingleMercenary(tmp_lst[0], (tagMercenaryInfor)param.m_Data);

                for (int i = 0; i < tmp_lst.Count; ++i)
                {
                    PlayerAISys ai = tmp_lst[i].itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;
                    if (null != ai)
                    {
                        // The AI takes from the map whether it is in a dungeon or a PVP fight.
                        ai.m_bDungeon = map_sys.IsDungeon;
                        ai.m_bPVPIng = map_sys.IsPVP;
                    }
                }
            }
            if (null != m_FigNPC)
            {
                Entity ent = m_FigNPC.ResurgeSingleFighter(param, tmp_guid_group, main);
                if (null == ent)
                    return tmp_guid_group;
                tmp_lst.Add(ent);
                m_FigNPC.SetAdherent(tmp_lst, param.m_Leader, param.m_Leader.itfObjTarget.transform.position, param.m_eFighterType);

                if (flag && tmp_lst.Count > 0)
                    SetSingleMercenary(tmp_lst[0], (tagMercenaryInfor)param.m_Data);

                for (int i = 0; i < tmp_lst.Count; ++i)
                {
                    NPCAISys ai = tmp_lst[i].itfSysMgr.GetSystem(eEntitySys.E_ES_NPC_AI) as NPCAISys;
                    if (null != ai)
                    {
                        ai.m_bDungeon = map_sys.IsDungeon;
                        ai.m_bPVPIng = map_sys.IsPVP;
                        // Static fields are separate for each closed generic type, so the NPC AI
                        // lists are set to the values held by the Player AI.
                        AISystem<NPC>.m_lstBeingAttacked = AISystem<Player>.m_lstBeingAttacked;
                        AISystem<NPC>.m_lstCanAttacked = AISystem<Player>.m_lstCanAttacked;
                    }
                }
            }

            return tmp_guid_group;
        }
        return null;
    }
}
