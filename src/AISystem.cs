/*
 * Per-entity AI system for players, NPCs or monsters, selected by the type argument T. It holds a
 * current AI state and a global AI state; each is ended and begun through its property setter, and
 * both are advanced on every OnTimer. It listens for skill end and stop events and runs the
 * current attack state again when an event belongs to its own entity and skill. When its entity is
 * taunted, it switches into an attack state locked on the taunter, and it drops its lock when the
 * locked entity is destroyed. InitData must run before use to set fields and subscribe; Destory
 * undoes both.
 */
using System;
using System.Collections.Generic;
using AnyPlay;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// Player AI为自动战斗服务包括NPC也是为自动战斗服务
/// </summary>
public class AISystem<T> : BaseSystem where T : Entity
{
    #region 成员变量
    /// <summary>
    /// 领导者
    /// </summary>
    public Entity m_LeaderEnt;
    /// <summary>
    /// 是否是核心领导者
    /// </summary>
    public bool m_bIsLeader;
    /// <summary>
    /// 移动系统
    /// </summary>
    public MoveEntitySys m_Move;
    /// <summary>
    /// 目标GUID
    /// </summary>
    public string m_szLockGUID;
    /// <summary>
    /// 使用技能容器或缓冲槽
    /// </summary>
    public eSkillPosType m_eUseSkillPos;
    /// <summary>
    /// 使用技能的索引
    /// </summary>
    public int m_iCacheSkillID;
    /// <summary>
    /// 目标点
    /// </summary>
    public Vector3 m_vTarget;
    /// <summary>
    /// 队长的相对坐标(队长参考点)
    /// </summary>
    public Vector3 m_vRelPos;
    /// <summary>
    /// AI状态
    /// </summary>
    private AIState<T> m_AIState;
    /// <summary>
    /// 全局AI
    /// </summary>
    private AIState<T> m_GlobalAIState;
    /// <summary>
    /// 实体对象
    /// </summary>
    public T m_Entity;
    /// <summary>
    /// 自动战斗
    /// </summary>
    public bool m_bAuto;
    /// <summary>
    /// 手动cd
    /// </summary>
    public int m_iManual;
    /// <summary>
    /// PVP标示
    /// </summary>
    public bool m_bPVPIng;
    /// <summary>
    /// 副本标示
    /// </summary>
    public bool m_bDungeon;
    /// <summary>
    /// 投影系统
    /// </summary>
    public ProjectorSys m_ProjSys;
    /// <summary>
    /// 总共被攻击数量（被别人）
    /// </summary>
    public static List<string> m_lstBeingAttacked;
    /// <summary>
    /// 总共可以被攻击数量
    /// </summary>
    public static List<string> m_lstCanAttacked;
    /// <summary>
    /// 使用的技能的索引
    /// </summary>
    public int m_iUseSkillIdx;
    /// <summary>
    /// 被嘲讽中
    /// </summary>
    public bool m_bTauntIn;
    /// <summary>
    /// 目标死亡
    /// </summary>
    protected bool m_bLockDead;
    #endregion

    /// <summary>
    /// 获取生成AI系统
    /// </summary>
    /// <returns></returns>
    public static BaseSystem GetAISys()
    {
        // Chooses the concrete AI system by comparing T at run time; a type other than Player, NPC
        // or Monster gets null.
        if (typeof(T) == typeof(Player))
        {
            return new PlayerAISys();
        }
        else if (typeof(T) == typeof(NPC))
        {
            return new NPCAISys();
        }
        else if (typeof(T) == typeof(Monster))
        {
            return new MonsterAISys();
        }
        else
        {
            return null;
        }
    }

    protected bool IsExisteEntityType(eEntityType type)
    {
        // Drop items and map NPCs are ignored by the destroy-list handling, so their removal
        // neither clears the lock nor touches the shared target lists.
        if (eEntityType.E_ET_DROPITEM.Equals(type) || eEntityType.E_ET_MAP_NPC.Equals(type))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// 获取AI系统类型
    /// </summary>
    /// <returns></returns>
    public static eEntitySys GetAISysType()
    {
        if (typeof(T) == typeof(Player))
        {
            return eEntitySys.E_ES_PLAYER_AI;
        }
        else if (typeof(T) == typeof(NPC))
        {
            return eEntitySys.E_ES_NPC_AI;
        }
        else if (typeof(T) == typeof(Monster))
        {
            return eEntitySys.E_ES_MONSTER_AI;
        }
        else
        {
            // Unlike GetAISys, an unlisted T falls back to the player AI system type here.
            return eEntitySys.E_ES_PLAYER_AI;
        }
    }

    /// <summary>
    /// 设置攻击对象
    /// </summary>
    /// <returns></returns>
    public AIBaseAttack<T, AISystem<T>> SetAttack()
    {
        
        // A player or NPC gets an attack state only in a dungeon or in scene PVP, with the dungeon
        // checked first when both flags are set. Otherwise null is returned, and assigning that to
        // itfAIState ends the current state and leaves none.
        if (typeof(T) == typeof(Player))
        {
            if (m_bDungeon)
            {

                //副本专用
                return new AIAutoAttack<T,AISystem<T>>();
            }
            if (m_bPVPIng)
            {
                //场景PVP专用
                return new AIPVPAttack<T, AISystem<T>>();
            }
        }
        else if (typeof(T) == typeof(NPC))
        {
            if (m_bDungeon)
            {
                //副本专用
                return new AIMercenaryAttack<T,AISystem<T>>();
            }
            if (m_bPVPIng)
            {
                //场景PVP专用
                return new AIMercenaryPVPAttack<T, AISystem<T>>();
            }
        }
        else if (typeof(T) == typeof(Monster))
        {
            // Monsters get AIMonsterAttack whatever the dungeon and PVP flags are.
            return new AIMonsterAttack<T>();
        }
        return null;
    }

    /// <summary>
    /// 设置策略
    /// </summary>
    /// <param name="type"></param>
    public static void SetStrategy(StrategyType type, ref Strategy sgy)
    {

        // The old strategy is destroyed before it is replaced; because sgy is passed by ref, the
        // caller's variable receives the new instance.
        if (sgy != null)
        {
            sgy.OnDestroy();
        }
        switch (type)
        {
            case StrategyType.Distance: sgy = new DistanceThresholdStrategy(); break;             //距离阀值优先
            case StrategyType.Hatred: sgy = new HatredStrategy(); break;                          //仇恨值优先
            case StrategyType.NearDistance: sgy = new NearDistanceStrategy(); break;              //距离近优先
            case StrategyType.Focus: sgy = new FocusStrategy(); break;                            //点杀对象优先
            case StrategyType.Weakness: sgy = new WeaknessStrgtegy(); break;                      //威胁值优先
        }
    }

    /// <summary>
    /// 嘲讽结束事件
    /// </summary>
    /// <param name="baseEvent"></param>
    private void TauntEnd(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagEntityTauntEnd taunt = baseEvent as tagEntityTauntEnd;
            // Each AI system subscribes to this event, so only the taunted entity itself clears
            // its flag.
            if (EntityManager.IsSafeEntity(taunt.entityDes) && itfEntity.Equals(taunt.entityDes))
            {
                m_bTauntIn = false;
            }
        }
    }

    /// <summary>
    /// 嘲讽开始事件
    /// </summary>
    /// <param name="baseEvent"></param>
    private void TauntBegin(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagEntityTauntBegin taunt = baseEvent as tagEntityTauntBegin;
            // A monster is subject to taunt only after its spawn sequence has set m_bSpawned;
            // other valid entities always are. The lock moves to the taunter's GUID, and assigning
            // SetAttack ends the current state and begins a fresh attack state aimed at it.
            if (EntityManager.IsSafeEntity(taunt.entityDes) && EntityManager.IsSafeEntity(taunt.entitySrc) && IsSubjectToTaunt(itfEntity) && itfEntity.Equals(taunt.entityDes))
            {
                m_bTauntIn = true;
                m_szLockGUID = EntityManager.GetEntityDynPptVal(taunt.entitySrc, "GUID");
                itfAIState = SetAttack();
            }
        }
    }

    /// <summary>
    /// 是否施加被嘲讽状态
    /// </summary>
    /// <returns></returns>
    private bool IsSubjectToTaunt(Entity src)
    {
        // Returns false for an invalid entity or for a monster that has no monster AI system.
        if (EntityManager.IsSafeEntity(src))
        {
            if (src is Monster)
            {
                MonsterAISys monsterAI = src.itfSysMgr.GetSystem(eEntitySys.E_ES_MONSTER_AI) as MonsterAISys;
                if (monsterAI != null)
                {
                    return monsterAI.m_bSpawned;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 技能使用完毕后
    /// </summary>
    /// <param name="tagBaseEvent"></param>
    private void SkillEnd(tagBaseEvent baseEvent)
    {
        // The event is ignored once the owning entity is gone, has no scene object or is dead.
        if (itfEntity == null || itfEntity.itfObjTarget == null || itfEntity.itfDead)
        {
            string name = "9527";
            if (itfEntity != null && itfEntity.itfObjTarget != null)
            {
                name = itfEntity.itfObjTarget.name;
            }
            LogManager.LogWarning("AIsystem拥有者已经over--》" + name);
            return;
        }
        Entity owner = null;
        int iSkillId = 0;
        // The end and stop events carry the entity and skill ID in matching fields, so one handler
        // serves both subscriptions.
        if (baseEvent is tagEntityPlaySkillEnd)
        {
            tagEntityPlaySkillEnd skillEnd = baseEvent as tagEntityPlaySkillEnd;
            if (skillEnd != null)
            {
                owner = skillEnd.entityTarget;
                iSkillId = skillEnd.nSkillId;
            }
        }

        if (baseEvent is tagEntityPlaySkillStop)
        {
            tagEntityPlaySkillStop skillStop = baseEvent as tagEntityPlaySkillStop;
            if (skillStop != null)
            {
                owner = skillStop.entityTarget;
                iSkillId = skillStop.nSkillId;
            }
        }

        if (owner != null)
        {

            if (itfAIState != null)
            {
                //玩家AI自动战斗
                if (typeof(T) == typeof(Player) && owner is Player && owner.Equals(itfEntity))
                {
                    if (itfAIState is AIBaseAttack<Player, AISystem<Player>>)
                    {
                        AIBaseAttack<Player, AISystem<Player>> skillState = itfAIState as AIBaseAttack<Player, AISystem<Player>>;
                        if (skillState != null && iSkillId.Equals(skillState.m_iSkillID))
                        {
                            skillState.Execute(itfEntity as Player);
                        }
                    }
                }
                //怪物AI自动战斗
                else if (typeof(T) == typeof(Monster) && owner is Monster && owner.Equals(itfEntity))
                {
                    if (iSkillId == 0)
                    {
                        Debug.LogWarning("bug出现");
                    }
                    if (itfAIState is AIBaseAttack<Monster, AISystem<Monster>>)
                    {
                        AIBaseAttack<Monster, AISystem<Monster>> skillState = itfAIState as AIBaseAttack<Monster, AISystem<Monster>>;
                        if (skillState != null && iSkillId.Equals(skillState.m_iSkillID))
                        {
                            skillState.Execute(itfEntity as Monster);
                        }
                    }
                }
                //NPC AI自动战斗
                else if (typeof(T) == typeof(NPC) && owner is NPC && owner.Equals(itfEntity))
                {
                    if (itfAIState is AIBaseAttack<NPC, AISystem<NPC>>)
                    {
                        AIBaseAttack<NPC, AISystem<NPC>> skillState = itfAIState as AIBaseAttack<NPC, AISystem<NPC>>;
                        if (skillState != null && iSkillId.Equals(skillState.m_iSkillID))
                        {
                            skillState.Execute(itfEntity as NPC);
                        }
                    }
                }
            }
        }
        else
        {
            // Reached when the event is neither an end nor a stop event, or when it carries no
            // target entity.
            LogManager.LogError("owner != null && itfEntity != null---->" + owner + "--->" + itfEntity);
        }
    }

    #region 处理
    /// <summary>
    /// 初始化 
    /// </summary>
    /// <param name="eSysType"></param>
    /// <param name="entity"></param>
    /// <returns></returns>
    public override bool InitData(Enum eSysType, Entity entity)
    {
        // Resets the per-entity fields for reuse. The static target lists are created only once
        // and shared by every AISystem with the same T, since each closed generic type has its own
        // statics.
        base.InitData(eSysType, entity);
        m_bTauntIn = false;
        m_bLockDead = false;
        if (m_lstBeingAttacked == null)
        {
            m_lstBeingAttacked = new List<string>();
        }
        if (m_lstCanAttacked == null)
        {
            m_lstCanAttacked = new List<string>();
        }
        m_LeaderEnt = null;
        m_bIsLeader = false;
        m_szLockGUID = null;
        m_Entity = entity as T;
        m_eUseSkillPos = eSkillPosType.FlatCut;
        // The dungeon and PVP flags start false, so SetAttack returns null for players and NPCs
        // until one of them is set.
        m_bPVPIng = false;
        m_bDungeon = false;
        // The move system may be null, and ResetAIState checks for that before stopping movement.
        m_Move = entity.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
        m_ProjSys = Global.GetSingel().GetSys(GlobalSys.Project) as ProjectorSys;
        m_bAuto = false;
        m_iManual = 0;
        // Setting itfAIState to null here ends any state left over from earlier use.
        itfAIState = null;
        // Each subscription here has a matching removal in Destory.
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_PLAYSKILL_END, SkillEnd);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_PLAYSKILL_STOP, SkillEnd);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_TAUNT_BEGIN, TauntBegin);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_TAUNT_END, TauntEnd);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_DESTROY_LIST, OnEntityDestoryListEvent);
        return true;
    }

    protected virtual void OnEntityDestoryListEvent(tagBaseEvent baseEvent)
    {
        // m_bLockDead reports only whether the latest destroy list included the locked target.
        m_bLockDead = false;
        tagEntityDestoryList resID = baseEvent as tagEntityDestoryList;
        if (resID != null)
        {
            foreach (tagEntityDestoryList.tagEntityDestoryData dd in resID.listDestoryData)
            {
                if (IsExisteEntityType(dd.eType))
                {
                    if (dd.strGUID.CompareTo(m_szLockGUID) == 0)
                    {
                        // A match resets the AI state, which also clears m_szLockGUID, before
                        // m_bLockDead is set.
                        ResetAIState();
                        m_bLockDead = true;
                    }

                    // Every destroyed GUID is pruned from both shared lists, whether it was locked
                    // or not.
                    if (m_lstCanAttacked != null && m_lstBeingAttacked != null)
                    {
                        if (m_lstCanAttacked.Contains(dd.strGUID))
                        {
                            m_lstCanAttacked.Remove(dd.strGUID);
                        }
                        if (m_lstBeingAttacked.Contains(dd.strGUID))
                        {
                            m_lstBeingAttacked.Remove(dd.strGUID);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// AI行为
    /// </summary>
    public AIState<T> itfAIState
    {
        get { return m_AIState; }
        set
        {
            // End runs on the outgoing state before the field changes and Begin on the incoming
            // one after, so assigning the same instance restarts it; the bool returned by Begin is
            // discarded.
            if (m_AIState != null)
            {
                m_AIState.End(m_Entity);
            }
            m_AIState = value;
            if (m_AIState != null)
            {
                m_AIState.Begin(m_Entity);
            }
        }
    }

    /// <summary>
    /// 全局AI
    /// </summary>
    public AIState<T> itfGlobalState
    {
        get { return m_GlobalAIState; }
        set
        {
            // Uses the same end-then-begin order as itfAIState, applied to the global state.
            if (m_GlobalAIState != null)
            {
                m_GlobalAIState.End(m_Entity);
            }
            m_GlobalAIState = value;
            if (m_GlobalAIState != null)
            {
                m_GlobalAIState.Begin(m_Entity);
            }
        }
    }

    /// <summary>
    /// 重置状态
    /// </summary>
    public virtual void ResetAIState()
    {

        string name = itfEntity.ToString();
        if (itfEntity != null && itfEntity.itfObjTarget != null)
        {
            name = itfEntity.itfObjTarget.name;
        }
        // Clears the lock to an empty string, returns to flat-cut skill use and stops movement,
        // then ends the current state by assigning null.
        m_szLockGUID = string.Empty;
        m_eUseSkillPos = eSkillPosType.FlatCut;
        if (m_Move != null)
        {
            m_Move.StopMove();
        }
        itfAIState = null;
    }

    /// <summary>
    /// 后端初始化
    /// </summary>
    public override void BackInit() { }

    /// <summary>
    /// 销毁
    /// </summary>
    public override void Destory()
    {
        // Ends the current and global states first, then drops references; events are unsubscribed
        // only while the event manager still exists.
        ResetAIState();
        itfGlobalState = null;
        m_ProjSys = null;
        m_Move = null;
        m_LeaderEnt = null;
        m_bAuto = false;
        m_bDungeon = false;
        m_bPVPIng = false;
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_PLAYSKILL_END, SkillEnd);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_PLAYSKILL_STOP, SkillEnd);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_TAUNT_BEGIN, TauntBegin);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_TAUNT_END, TauntEnd);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_DESTROY_LIST, OnEntityDestoryListEvent);
        }
    }

    /// <summary>
    /// 重新连接时执行
    /// </summary>
    public override void OnReConnection()
    {
    }

    /// <summary>
    /// 计时器
    /// </summary>
    public override void PerOnTimer()
    {
    }

    /// <summary>
    /// 计时器
    /// </summary>
    public override void OnTimer()
    {
        // On each tick the current state is updated before the global state.
        if (m_AIState != null)
        {
            m_AIState.OnUpdate(m_Entity);
        }
        if (m_GlobalAIState != null)
        {
            m_GlobalAIState.OnUpdate(m_Entity);
        }
    }

    /// <summary>
    /// 后端计时器
    /// </summary>
    public override void BackOnTimer() { }

    /// <summary>
    /// 切换地图时前端执行
    /// </summary>
    public override void PerChangeMap()
    {
        m_szLockGUID = string.Empty;
        m_LeaderEnt = null;
        m_bIsLeader = false;
        // Clearing the static lists affects every AI system with the same T, not only this one.
        if (m_lstBeingAttacked != null)
        {
            m_lstBeingAttacked.Clear();
        }
        if (m_lstCanAttacked != null)
        {
            m_lstCanAttacked.Clear();
        }
    }

    /// <summary>
    /// 切换地图后端执行
    /// </summary>
    public override void BackChangeMap() { }
    #endregion

}
