/*
 * Builds and places a team of fighters for one side of a battle, branching on whether T is Player
 * or NPC to read GUIDs, create entities and create AI systems. CreateAdherent walks the team data
 * and builds each member through CreateFighter. It matches the leader by source GUID and gives the
 * others a formation slot, announcing each slot by event. SetAdherent then installs the follower
 * AI state and warps every entity to its slot. Subclasses override SetEntityGroup to map battle
 * types onto attack groups.
 */
using System;
using System.Runtime.CompilerServices;
using AnyPlay;
using GameMsg;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class Fighter<T> where T : Entity//人物从生成，放置位置角度，目标等的处理
{
    /// <summary>
    /// Pairs a created entity with its AI system; both fields stay null when CreateFighter could
    /// not build the entity.
    /// </summary>
    public struct RoleRelevant
    {
        public Entity m_Ent;
        public AISystem<T> m_AI;//平时基本功能攻击，移动
    }
    ///////////////////////////////////////////////////////////////////////////////////////
    private const int g_MaxGrid = 3;

    /// <summary>
    /// Reads the GUID dynamic property matching T; returns an empty string for a null entity or
    /// when T is neither Player nor NPC.
    /// </summary>
    private string GetGUID(T ent)
    {
        if (null != ent)
        {
            if (typeof(T) == typeof(Player))
            {
                Player player = ent as Player;
                if (null != player)
                {
                    return player.itfDynPropert.ToString(ePlayerDynPropert.GUID);
                }
            }
            else if (typeof(T) == typeof(NPC))
            {
                NPC npc = ent as NPC;
                if (null != npc)
                {
                    return npc.itfDynPropert.ToString(eNpcDynPropert.GUID);
                }
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Resets the projector for this entity, keyed by its GUID; nothing happens when the projector
    /// system is not registered.
    /// </summary>
    protected void SetProj(T ent)
    {
        ProjectorSys itf = Global.GetSingel().GetSys(GlobalSys.Project) as ProjectorSys;
        if (null != itf)
        {
            itf.ResetProj(GetGUID(ent), ent);
        }
    }
    /// <summary>
    /// /////////////////////////////////虚函/////////////////////////////
    /// </summary>
    public virtual string GetOldGUID(object data)
    {        
        // Reads the GUID stored in the source team data (a Linkman for players, a mercenary record
        // for NPCs) before any entity exists; data of another type yields an empty string.
        if (typeof(T) == typeof(Player))
        {
            GameDef.Linkman linkman = data as GameDef.Linkman;
            if (null != linkman)
            {
                return linkman.player.guid;
            }
        }
        else if (typeof(T) == typeof(NPC))
        {
            tagMercenaryInfor res = data as tagMercenaryInfor;
            if (null != res)
            {
                return res.strGuid;
            }
        }
        return string.Empty;
    }

    public virtual eEntitySys GetSysType()
    {
        return AISystem<T>.GetAISysType();
    }


    /// <summary>
    /// Creates the entity from the same kinds of data GetOldGUID reads; returns null when the data
    /// does not match T or T is neither Player nor NPC.
    /// </summary>
    public virtual Entity CreateEntity(object data)
    {
        if (typeof(T) == typeof(Player))
        {
            GameDef.Linkman linkman = data as GameDef.Linkman;
            if (null != linkman)
                return EntityManager.GetSingel().CreateLinkPlayer(linkman, true, true, false, true);
        }
        else if (typeof(T) == typeof(NPC))
        {
            tagMercenaryInfor res = data as tagMercenaryInfor;
            if (res != null)
                return EntityManager.GetSingel().CreateNpc(res.strGuid, res.nSid, Vector3.zero, res.nLv, res.nStrengLv, true, res.bLockCreate);
        }

        return null;
    }

    public virtual BaseSystem CreateSys()
    {
        if (typeof(T) == typeof(Player))
        {
            return new PlayerAISys();
        }
        else if (typeof(T) == typeof(NPC))
        {
            return new NPCAISys();
        }
        
        return null;
    }
    /// <summary>
    /// Picks the follower AI global state from the fighter type: Friend gets the adherent state,
    /// Mercenary the mercenary state, anything else null.
    /// </summary>
    public virtual AIBase<T, AISystem<T>> SetAdherentState(Enum type)
    {
        GeneratorFighter.FighterType ftype = (GeneratorFighter.FighterType)type;
        switch (ftype)
        {
            case GeneratorFighter.FighterType.Friend:
                {
                    return new AIAdherent<T, AISystem<T>>();
                }
            case GeneratorFighter.FighterType.Mercenary:
                {
                    return new AIMercenary<T, AISystem<T>>();
                }
            default:
                {
                    return null;
                }
        }
    }

    /// <summary>
    /// With exit set, the entity moves to attack group NONE and true is returned; otherwise nothing
    /// changes, and false tells subclasses to apply their own mapping.
    /// </summary>
    public virtual bool SetEntityGroup(Enum type, Entity ent, bool main, bool exit = false)
    {
        if (exit) //离开 设置 为 不会主动攻击，选择静态目标，
        {
            ent.itfAttackGroupId = eEntityAttackGroup.NONE;
            return exit;
        }
        return exit;
    }
    /// <summary>
    /// Respawns one fighter and restores the formation slot and leader carried in param; the
    /// fighter counts as leader only when param has no leader. When no AI system is found, the
    /// entity, possibly null, is returned unconfigured.
    /// </summary>
    public Entity ResurgeSingleFighter(ResurgeParams param, List<string> tmp_lst, bool main)
    {
        RoleRelevant role = CreateFighter(param.m_eActionType, param.m_Data, param.m_fYAngle, tmp_lst, main);
        if (null == role.m_AI) return role.m_Ent;
        role.m_AI.m_vRelPos = param.m_vRelPos;
        role.m_AI.m_LeaderEnt = param.m_Leader as Entity;
        role.m_AI.m_bIsLeader = (null != param.m_Leader) ? false : true;
        return role.m_Ent;
    }
    /// <summary>
    /// Creates the entity and reuses its AI system of type GetSysType, or creates and registers
    /// one. It then sets the attack group as entering (exit false), turns the entity to y_angle and
    /// appends its new GUID to tmp_lst. An entity without a target object is skipped, and an empty
    /// RoleRelevant is returned.
    /// </summary>
    public RoleRelevant CreateFighter(Enum type, object person_data, float y_angle, List<string> tmp_lst, bool main = false)
    {        
        RoleRelevant role = new RoleRelevant(); 
        Entity ent = CreateEntity(person_data);
        if (null != ent && null != ent.itfObjTarget)
        {          
            eEntitySys sys_type = GetSysType();
            BaseSystem sys = ent.itfSysMgr.GetSystem(sys_type);
            if (null == sys)
            {               
                sys = CreateSys();
                sys.InitData(sys_type, ent);        
                ent.itfSysMgr.AddSystem(sys);            
            }
            role.m_AI = sys as AISystem<T>;
            role.m_Ent = ent;
            SetEntityGroup(type, ent, main, false);
            // Only the yaw is replaced; the object's existing pitch and roll are kept.
            Vector3 pos = ent.itfObjTarget.transform.eulerAngles;//加上通过队长传过来的角色方向数据
            pos.y = y_angle;
            ent.itfObjTarget.transform.eulerAngles = pos;
            // Callers index tmp_lst by team position, so one GUID is added per entity built.
            tmp_lst.Add(EntityManager.GetEntityDynPptVal(ent, "GUID") as string);

            if (ent.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
            {
                (ent as Player).LoadCacheAssest();
                LogManager.LogError("加载好友和敌对玩家资源！！！！！！！！！！！！！！！！！！");
            }
            else if (ent.itfEntityType.Equals(eEntityType.E_ET_NPC))
            {
                (ent as NPC).LoadCacheAssest();
                LogManager.LogError("加载佣兵资源！！！！！！！！！！！！！！！！！！");
            }
        }
        return role;
    }

    //leader是好佣的一开始
    public virtual void SetAdherent(List<Entity> tmp_lst, Entity leader, Vector3 pos,Enum type)
    {
        // Followers get the AI global state for type. When the leader is a safe entity, they also
        // get a position taken from their slot in the leader's local space. The leader itself, and
        // followers without a usable leader, warp to pos. A missing AI or move system stops the
        // loop, leaving later entities unplaced.
        Vector3 pos_bak = Vector3.zero;
        for (int i = 0, j = tmp_lst.Count; i < j; ++i)
        {
            AISystem<T> pai = tmp_lst[i].itfSysMgr.GetSystem(GetSysType()) as AISystem<T>;
            MoveEntitySys sysEntity = tmp_lst[i].itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
            if (null == sysEntity || null == pai || null == pai.m_Entity)
            {
                Debug.LogWarning("SetLeader--->sysEntity == null || pai == null || pai.m_Player == null");
                return;
            }
            pos_bak = pos;
            if (!pai.m_Entity.Equals(leader))
            {
                pai.itfGlobalState = SetAdherentState(type);//必要时修改 主状态
                if (EntityManager.IsSafeEntity(leader))
                {
                    pai.m_LeaderEnt = leader;
                    // Example: a leader at (10,0,10) with no rotation and unit scale, plus slot
                    // (0,0,-2), gives (10,0,8); rotating the leader rotates the slot with it.
                    pos_bak = leader.itfObjTarget.transform.localToWorldMatrix.MultiplyPoint3x4(pai.m_vRelPos);
                }                
            }
                //去队长身边
                sysEntity.WarpEx(pos_bak);
            SetProj(pai.m_Entity);
        }
    }
      
    //多佣兵OR玩家 出战 一开始处理 (召唤)
    public virtual List<Entity> CreateAdherent(ArrayList team, Enum type,Vector3 pos, float y_angle, string leader_guid, bool main, out Entity leader, List<string> tmp_guid_group)
    {       
        leader = null;

        // Builds g_MaxGrid slot positions with an offset of two units back along z. idx gets
        // team.Count or g_MaxGrid entries, whichever is smaller, and each member picks its slot
        // through idx.
        Vector3[] pos_last = Sudoku.CreateSquaredLocal(1, g_MaxGrid, new Vector3(0f, 0f, -2f), 1f);//相对三点兵阵相对位置(世界),最后数字精度不能太大，下面计算用的就是这些值
        
        int[] idx=null;
        if (team.Count <= g_MaxGrid)        //生成不重复的括列
        {
            Sudoku.GeneratorGridPos(out idx, team.Count, false);//杂乱数 长度为队伍人数
        }
        else
        {
            Sudoku.GeneratorGridPos(out idx, g_MaxGrid, false);//杂乱数 长度目前为三
        }

        List<Entity> tmp_lst = new List<Entity>();
        string  temp_current_guid = String.Empty;        
        RoleRelevant role = new RoleRelevant();
        // 关系保存组赋值      

        for (int i = 0, j = team.Count; i < j; ++i)
        {
            // The source GUID is read before creation so the leader can be matched against
            // leader_guid.
            temp_current_guid = GetOldGUID(team[i]) as string;//guid
            role = CreateFighter(type, team[i], y_angle, tmp_guid_group, main);
            if (null == role.m_AI || null == role.m_Ent)
            {
                Debug.LogWarning("CreateAdherent--->role.m_PAI == null || role.m_Ent == null");
                // Returns null as soon as any member fails to build.
                return null;
            }
            // If no member matches leader_guid, leader stays null.
            if(temp_current_guid == leader_guid)
            {
                leader = role.m_Ent;
                role.m_AI.m_vRelPos = Vector3.zero;
                role.m_AI.m_bIsLeader = true;
            }
            else
            {                
                // These checks only log. A non-leader at index 3 or later reuses the slots in turn.
                if (i >= idx.Length)
                {
                    LogManager.LogWarning("索引:" + i + "->发生致命bug->" + idx + "->" + pos_last + "->pos_len:" + idx.Length + "->squared_len:" + pos_last.Length);                
                }
                else if (idx[i] >= pos_last.Length)
                {
                    LogManager.LogWarning("索引:" + i + "->发生致命bug->" + idx + "->" + pos_last + "->pos_len:" + idx.Length + "->squared_len:" + pos_last.Length);
                }
                // Example with five members and the leader first: members 1 and 2 take slots
                // idx[1] and idx[2], while members 3 and 4 wrap to idx[0] and idx[1].
                role.m_AI.m_vRelPos = pos_last[idx[i % idx.Length]];
                role.m_AI.m_bIsLeader = false;
                role.m_AI.m_LeaderEnt = null;

                tagAdhereRelPos param = new tagAdhereRelPos();
                param.m_vRelPos = role.m_AI.m_vRelPos;
                param.m_szOldGUID = temp_current_guid;
                // Entry i is this member's new GUID only when tmp_guid_group was empty on entry,
                // since CreateFighter appends one GUID per member in team order.
                param.m_szNewGUID = tmp_guid_group[i];
                param.m_eActionType = type;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ADHERE_REL_POS, param);
            }
            tmp_lst.Add(role.m_Ent);           
        }
      
        return tmp_lst;
    }       
}
