/*
 * Target-selection strategies for AI states. A strategy is configured from a key/value table
 * through OnInit or SetParams, both of which go through RetrieveArgs. Callers then ask for targets
 * with FindFirst, which calls the subclass's Finding and writes the first result's GUID back
 * through a ref string. Threshold strategies filter a candidate list with Check, which may lower
 * m_fThreshold during a pass to keep the best entity so far, and restore it afterwards. Focus and
 * weakness strategies wrap inner threshold strategies. The hatred strategy instead reacts to
 * attack events and calls a reflected method when the top attacker changes.
 */
using AnyPlay;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// 目标策略
/// </summary>
public class Strategy
{
    /// <summary>
    /// Guards the one-time event subscription in subclasses' OnInit.
    /// </summary>
    protected bool m_bInit;

    /// <summary>
    /// Resolved from the "method" name on the "target" object's type; it stays as before when
    /// either key is missing, and is null when no public method of that name exists.
    /// </summary>
    protected MethodInfo m_Method;
    protected string m_szMethodName;
    protected object m_Target;
    protected Entity m_Self;

    /// <summary>
    /// (字符串----》类型);(可反射[策略是一个类]----》非可反射[策略是一个Array])
    /// Target----》target_object
    /// Method----》method_name
    /// Owner---》owner_entity
    /// </summary>
    protected Hashtable m_Hash;

    public Strategy()
    {
        m_bInit = false;
    }

    /// <summary>
    /// 建立关系
    /// </summary>
    /// <returns></returns>
    public virtual bool RetrieveArgs(Hashtable hash)
    {
        // Each call replaces the stored table. A table without "owner" keeps the previous m_Self,
        // with a warning only if there is none yet.
        m_Hash = hash;
        if(m_Hash != null)
        {
            if (m_Hash.ContainsKey("owner"))
            {
                m_Self = m_Hash["owner"] as Entity;
            }
            else if (m_Self == null)
            {
                LogManager.LogWarning("Strategy owner----->null");
            }

            if (m_Hash.ContainsKey("target") && m_Hash.ContainsKey("method"))
            {
                    m_szMethodName = m_Hash["method"] as string;
                    m_Target = m_Hash["target"];

                    System.Type tType = m_Target.GetType();
                    m_Method = tType.GetMethod(m_szMethodName);
            }

            // Returns true whenever a table was given, even one with none of the known keys.
            return true;
        }

        return false;
    }

    public virtual void OnInit(Hashtable hash)
    {
        RetrieveArgs(hash);
    }

    /// <summary>
    /// Clears the table in place, so any other holder of the same table also sees it emptied.
    /// </summary>
    public virtual void OnDestroy()
    {
        m_Self = null;
        m_Method = null;
        m_Target = null;
        if (m_Hash != null){
            m_Hash.Clear();
        }
        m_Hash = null;
    }

    /// <summary>
    /// 设置参数
    /// </summary>
    public virtual void SetParams(Hashtable hash)
    {
        RetrieveArgs(hash);
    }

    /// <summary>
    /// 找出候选集
    /// </summary>
    /// <returns></returns>
    protected virtual List<Entity> FindCandidateSet(List<string> guids, List<Entity> sample)
    {
        // Candidates come from one of three sources, in this priority. When both lists are null,
        // all candidates for the owner's attack group are taken. Given GUIDs are resolved,
        // skipping unsafe entities and GM-group entities. Otherwise the sample list itself is
        // returned, not a copy.
        List<Entity> lstEnt = new List<Entity>();
        if (guids == null && sample == null)
        {
            lstEnt.AddRange(EntityManager.GetSingel().FindCandidateEntity(m_Self.itfAttackGroupId));
        }
        else if (guids != null)
        {
            Entity ent = null;
            for (int i = 0; i < guids.Count; ++i)
            {
                ent = EntityManager.GetSingel().GetEntity(guids[i]);
                if (EntityManager.IsSafeEntity(ent))
                {
                    if (ent.itfAttackGroupId.Equals(eEntityAttackGroup.GM))
                    {
                        continue;
                    }

                    lstEnt.Add(ent);
                }
            }
        }
        else if (sample != null)
        {
            lstEnt = sample;
        }
        return lstEnt;
    }

    public virtual Entity FindFirst(List<string> guids, List<Entity> sample, ref string guid)
    {
        Entity[] ets = Finding(guids, sample, ref guid);
        if (ets != null && ets.Length > 0)
        {
            // Only the first entity counts; its GUID goes into guid, which callers store as their
            // lock target.
            guid = EntityManager.GetEntityDynPptVal(ets[0], "GUID");
            return ets[0];
        }
        return null;
    }

    /// <summary>
    /// 找出所有在威胁距离内的
    /// </summary>
    public virtual Entity[] Finding(List<string> guids, List<Entity> sample, ref string guid) { return null; }

}

/// <summary>
/// 仇恨性策略
/// </summary>
public class HatredStrategy : Strategy
{
    /// <summary>
    /// A new top attacker replaces the current one only when the old top value divided by the new
    /// one is below this rate, that is, when the new threat exceeds the old by more than a third.
    /// </summary>
    private const float g_fRate = 0.75f;

    /// <summary>
    /// Threat value of the current top attacker; it is reset to 0 by OnInit.
    /// </summary>
    private int m_iMax;
    private string m_szMaxHurtGUID = string.Empty;
    /// <summary>
    /// GUID the owner is currently attacking, taken from the "guid" key or from the begin-attack
    /// event.
    /// </summary>
    private string m_szLockGUID;

    /// <summary>
    /// Accumulated threat of each attacker against m_Self.
    /// </summary>
    private Dictionary<Entity, int> m_dictStatistical;

    public override bool RetrieveArgs(Hashtable hash)
    {
        if (base.RetrieveArgs(hash))
        {
            //# 攻击对象的guid 以确定当前主玩家锁定对象
            if (m_Hash.ContainsKey("guid"))
            {
                m_szLockGUID = m_Hash["guid"] as string;
            }
        }

        return true;
    }


    public override void OnInit(Hashtable hash)
    {
        base.OnInit(hash);
        // Events are subscribed once per instance. Repeated OnInit calls only reset the top-threat
        // tracking and keep the per-attacker totals.
        if (!m_bInit)
        {
            m_bInit = true;
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MAIN_ENTITY_BEGIN_ATTACK, OnAttacker);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_ATTACK, OnWeightStatistical);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_DESTROY_LIST, OnEntityDestoryListEvent);
        }

        m_iMax = 0;
        m_szMaxHurtGUID = string.Empty;
        if (m_dictStatistical == null)
        {
            m_dictStatistical = new Dictionary<Entity, int>();
        }
    }

    /// <summary>
    /// Finds the dictionary key whose GUID matches, and the caller removes it, because removing
    /// inside this foreach would break the enumeration.
    /// </summary>
    private Entity DeleteEntity(string target_guid)
    {
        string strTem = string.Empty;
        foreach (var item in m_dictStatistical)
        {
            strTem = EntityManager.GetEntityDynPptVal(item.Key, "GUID");

            if (strTem.Equals(target_guid))
            {
                return item.Key;
            }
        }

        return null;
    }

    private void OnEntityDestoryListEvent(tagBaseEvent baseEvent)
    {
        tagEntityDestoryList pDestoryList = baseEvent as tagEntityDestoryList;
        if (pDestoryList != null)
        {
            if (m_dictStatistical != null)
            {
                Entity target = null;
                foreach (tagEntityDestoryList.tagEntityDestoryData destory in pDestoryList.listDestoryData)
                {
                    target = DeleteEntity(destory.strGUID);

                    if (target != null)
                    {
                        // When the top attacker is destroyed its value resets to 0, so the next
                        // attack event selects a new top at once.
                        if (destory.strGUID.Equals(m_szMaxHurtGUID))
                        {
                            m_iMax = 0;
                        }

                        m_dictStatistical.Remove(target);
                    }
                }
            }
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        m_dictStatistical.Clear();

        if(EventServerMgr.IsExits()){
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_ATTACK, OnWeightStatistical);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_DESTROY_LIST, OnEntityDestoryListEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MAIN_ENTITY_BEGIN_ATTACK, OnAttacker);
        }
    }
    #region 策略

    /// <summary>
    /// Records which target the owner has just started attacking and ignores events for other
    /// entities.
    /// </summary>
    private void OnAttacker(tagBaseEvent baseEvent)
    {
        tagEntityBeginAttack pData = baseEvent as tagEntityBeginAttack;
        if (pData != null && pData.m_Ent.Equals(m_Self))
        {
            m_szLockGUID = pData.m_szLockGUID;
        }
    }

    /// <summary>
    /// 该角色是否处于攻击状态
    /// </summary>
    /// <param name="ent"></param>
    /// <returns></returns>
    private bool IsAIAttackState(Entity ent)
    {
        if (ent is Player)
        {
            AISystem<Player> sys = ent.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as AISystem<Player>;
            if (sys != null && sys.itfAIState is AIBaseAttack<Player, AISystem<Player>>)
            {
                return true;
            }
        }
        else if (ent is NPC)
        {
            AISystem<NPC> sys = ent.itfSysMgr.GetSystem(eEntitySys.E_ES_NPC_AI) as AISystem<NPC>;
            if (sys != null && sys.itfAIState is AIBaseAttack<NPC, AISystem<NPC>>)
            {
                return true;
            }
        }
        else if (ent is Monster)
        {
            AISystem<Monster> sys = ent.itfSysMgr.GetSystem(eEntitySys.E_ES_MONSTER_AI) as AISystem<Monster>;
            if (sys != null && sys.itfAIState is AIBaseAttack<Monster, AISystem<Monster>>)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 行为权重统计
    /// </summary>
    private void OnWeightStatistical(tagBaseEvent baseEvent)
    {
        // A taunted monster ignores threat updates entirely.
        if (EntityManager.IsSafeEntity(m_Self) && m_Self is Monster)
        {
            MonsterAISys mAiSys = m_Self.itfSysMgr.GetSystem(eEntitySys.E_ES_MONSTER_AI) as MonsterAISys;
            if (mAiSys != null && mAiSys.m_bTauntIn)
            {
                return;
            }
        }

        if (baseEvent != null)
        {
            tagEventAttack pAttackData = baseEvent as tagEventAttack;
            if (pAttackData != null)
            {
                //已经离场就删除数据
                if (!EntityManager.IsSafeEntity(pAttackData.srcEntity) && m_dictStatistical.ContainsKey(pAttackData.srcEntity))
                {
                    m_dictStatistical.Remove(pAttackData.srcEntity);
                    return;
                }

                // 选定攻击目标
                if (EntityManager.IsSafeEntity(pAttackData.desEntity) && pAttackData.desEntity.Equals(m_Self))
                {
                    if (!m_dictStatistical.ContainsKey(pAttackData.srcEntity))
                    {
                        m_dictStatistical.Add(pAttackData.srcEntity, 0);
                    }

                    if (pAttackData.nVal.Equals(-2147483647))
                    {
                        m_iMax += pAttackData.nVal;
                    }

                    // A negative value cannot push an already negative total lower.
                    if (m_dictStatistical[pAttackData.srcEntity] < 0 && pAttackData.nVal < 0)
                        return;

                    // int.MaxValue overwrites the total instead of being added to it.
                    if (pAttackData.nVal.Equals(int.MaxValue))
                    {
                        m_dictStatistical[pAttackData.srcEntity] = pAttackData.nVal;
                    }
                    else
                    {
                        m_dictStatistical[pAttackData.srcEntity] += pAttackData.nVal;
                    }

                    //获取最大仇恨
                    int max = 0;
                    Entity ent = null;
                    foreach (var item in m_dictStatistical)
                    {
                        if (item.Value > max)
                        {
                            max = item.Value;
                            ent = item.Key;
                        }
                    }

                    if (ent != null)
                    {
                        //是否超出75%
                        if (max > m_iMax)
                        {
                            float f = (float)m_iMax / (float)max;

                            if (f < g_fRate)
                            {
                                m_iMax = max;
                                m_szMaxHurtGUID = EntityManager.GetEntityDynPptVal(ent, "GUID");

                                // No callback is made when the owner is already attacking the new
                                // top attacker.
                                if (IsAIAttackState(m_Self) && !string.IsNullOrEmpty(m_szLockGUID) && m_szMaxHurtGUID.Equals(m_szLockGUID))
                                {
                                    return;
                                }

                                if (m_Method != null)
                                {
                                    // The reflected method receives the entity as its only
                                    // argument.
                                    m_Method.Invoke(m_Target, new object[] { ent });
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    #endregion
}

/// <summary>
/// 集火对象更换
/// </summary>
public class FocusStrategy : Strategy
{
    /// <summary>
    /// Entity whose chosen target this strategy follows, read from "leader".
    /// </summary>
    protected Entity m_Leader;
    /// <summary>
    /// 就近方策略
    /// </summary>
    private NearDistanceStrategy m_Dist;

    /// <summary>
    /// Last lock GUID taken from the leader's begin-attack event; repeats of the same GUID are
    /// ignored.
    /// </summary>
    private string m_szCurLockGUID;

    public override void OnDestroy()
    {
        if(EventServerMgr.IsExits()){
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MAIN_ENTITY_BEGIN_ATTACK, OnChangeTarget);
        }
        base.OnDestroy();
    }

    public override void OnInit(Hashtable hash)
    {
        base.OnInit(hash);
        if (!m_bInit)
        {
            m_bInit = true;
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MAIN_ENTITY_BEGIN_ATTACK, OnChangeTarget);
            m_szCurLockGUID = string.Empty;
        }

        // Fallback nearest-target search, built once from the first table.
        if (m_Dist == null)
        {
            m_Dist = new NearDistanceStrategy();
            m_Dist.OnInit(hash);
        }
    }

    /// <summary>
    /// 切换攻击目标
    /// </summary>
    /// <param name="baseEvent"></param>
    private void OnChangeTarget(tagBaseEvent baseEvent)
    {
        tagEntityBeginAttack pData = baseEvent as tagEntityBeginAttack;
        if (pData != null)
        {
            // Only the leader's events matter, and only when they name a new target.
            if (pData.m_Ent.Equals(m_Leader) && !m_szCurLockGUID.Equals(pData.m_szLockGUID))
            {
                m_szCurLockGUID = pData.m_szLockGUID;
                ChangeAttack(pData.m_szLockGUID);
            }
        }
    }

    /// <summary>
    /// 立即转去指定对象
    /// </summary>
    private void ChangeAttack(string guid)
    {
        // Players and monsters get the new lock GUID and have their state cleared. NPCs get a
        // mercenary attack state for dungeon or PVP, and are left unchanged outside both modes.
        if (m_Self is Player)
        {
            AISystem<Player> sys = m_Self.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as AISystem<Player>;
            if (sys != null)
            {
                sys.m_szLockGUID = guid;
                sys.itfAIState = null;
            }
        }
        else if (m_Self is NPC)
        {
            AISystem<NPC> sys = m_Self.itfSysMgr.GetSystem(eEntitySys.E_ES_NPC_AI) as AISystem<NPC>;
            if (sys != null)
            {
                if (sys.m_bDungeon)
                {
                    sys.m_szLockGUID = guid;
                    sys.itfAIState = new AIMercenaryAttack<NPC, AISystem<NPC>>();
                }
                else if (sys.m_bPVPIng)
                {
                    sys.m_szLockGUID = guid;
                    sys.itfAIState = new AIMercenaryPVPAttack<NPC, AISystem<NPC>>();
                }
            }
        }
        else if (m_Self is Monster)
        {
            AISystem<Monster> sys = m_Self.itfSysMgr.GetSystem(eEntitySys.E_ES_MONSTER_AI) as AISystem<Monster>;
            if (sys != null)
            {
                sys.m_szLockGUID = guid;
                sys.itfAIState = null;
            }
        }
    }

    /// <summary>
    /// Reads the leader's lock GUID from its AI system, or returns empty when no matching system
    /// exists.
    /// </summary>
    private string LeaderTarget()
    {
        if (m_Leader is Player)
        {
            AISystem<Player> sys = m_Leader.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as AISystem<Player>;
            if (sys != null)
            {
                return sys.m_szLockGUID;
            }
        }
        else if (m_Leader is NPC)
        {
            AISystem<NPC> sys = m_Leader.itfSysMgr.GetSystem(eEntitySys.E_ES_NPC_AI) as AISystem<NPC>;
            if (sys != null)
            {
                return sys.m_szLockGUID;
            }
        }
        else if (m_Leader is Monster)
        {
            AISystem<Monster> sys = m_Leader.itfSysMgr.GetSystem(eEntitySys.E_ES_MONSTER_AI) as AISystem<Monster>;
            if (sys != null)
            {
                return sys.m_szLockGUID;
            }
        }

        return string.Empty;
    }

    public override bool RetrieveArgs(Hashtable hash)
    {
        if (base.RetrieveArgs(hash))
        {
            if (m_Hash.ContainsKey("leader"))
            {
                m_Leader = m_Hash["leader"] as Entity;
            }
        }
        else
        {
            LogManager.LogWarning("FocusStrategy RetrieveArgs");
            return false;
        }

        return true;
    }

    /// <summary>
    /// Prefers the leader's current target. If that cannot be found, it asks the nearest-distance
    /// strategy, which writes its GUID into guid, and then looks that GUID up. It returns a
    /// one-element array whose entry may be null.
    /// </summary>
    public override Entity[] Finding(List<string> guids, List<Entity> sample, ref string guid)
    {
        Entity ent = null;
        if (EntityManager.IsSafeEntity(m_Leader))
        {
            ent = EntityManager.GetSingel().GetEntity(LeaderTarget());
        }
        if (ent == null)
        {
            m_Dist.FindFirst(guids, sample, ref guid);
            ent = EntityManager.GetSingel().GetEntity(guid);
        }
        return new Entity[] { ent };
    }
}

/// <summary>
/// 基于阀值检测的策略
/// </summary>
public class ThresholdDetectionStrategy : Strategy
{
    protected Vector3 m_vRolePos;
    protected float m_fThreshold;
    /// <summary>
    /// Value m_fThreshold returns to after each Execute, because Check overrides may lower
    /// m_fThreshold while filtering.
    /// </summary>
    protected float m_fOldThreshold;
    /// <summary>
    /// When false, Execute keeps only the last entity that passes Check.
    /// </summary>
    protected bool m_bAll;

    /// <summary>
    /// Point that distances are measured from; with none set, the base Check rejects every entity.
    /// </summary>
    protected Transform m_Trans;

    public override bool RetrieveArgs(Hashtable hash)
    {
        if (base.RetrieveArgs(hash))
        {
            if (m_Hash.ContainsKey("all"))
            {
                m_bAll = (bool)m_Hash["all"];
            }
            if (m_Hash.ContainsKey("role_pos"))
            {
                m_vRolePos = (Vector3)m_Hash["role_pos"];
            }
            if (m_Hash.ContainsKey("threshold"))
            {
                // Both the working threshold and the reset threshold take the new value.
                m_fOldThreshold = m_fThreshold = (float)m_Hash["threshold"];
            }

            if(m_Hash.ContainsKey("transform")){
                m_Trans = (Transform)m_Hash["transform"];
            }
        }
        else
        {
            LogManager.LogWarning("ThresholdDetectionStrategy RetrieveArgs");
            return false;
        }

        return true;
    }

    public override void OnInit(Hashtable hash)
    {
        // Defaults are set before the table is read: one result and no threshold limit, unless the
        // table says otherwise.
        m_bAll = false;
        m_fOldThreshold = m_fThreshold = float.PositiveInfinity;
        base.OnInit(hash);
    }


    public virtual List<Entity> Execute(List<Entity> tmp)
    {
        List<Entity> lstResult = new List<Entity>();
        for (int i = 0; i != tmp.Count; ++i)
        {
            if (EntityManager.IsSafeEntity(tmp[i]) && Check(tmp[i]))
            {
                lstResult.Add(tmp[i]);
                // Example with NearDistanceStrategy, a threshold of 8 and distances 6, 9, 3: 6
                // passes and lowers the threshold to 6, 9 fails, 3 passes, and only the entity at
                // 3 remains.
                if (!m_bAll)
                {
                    if (lstResult.Count > 1)
                        lstResult.RemoveAt(0);
                }
            }
        }

        m_fThreshold = m_fOldThreshold;

        return lstResult;
    }

    public virtual bool Check(Entity ent)
    {
        if(m_Trans != null)
        {
            return true;
        }
        return false;
    }

    public override Entity[] Finding(List<string> guids, List<Entity> sample, ref string guid)
    {
        List<Entity> list = FindCandidateSet(guids, sample);
        return Execute(list).ToArray();
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        m_Trans = null;
    }
}

/// <summary>
/// 基于距离类型的阀值检测
/// </summary>
public class DistanceThresholdStrategy : ThresholdDetectionStrategy
{
    public override bool Check(Entity ent)
    {
        if (base.Check(ent))
        {
            // The radius is fixed and the threshold is not changed, so with m_bAll the result is
            // every entity within range.
            float f = (ent.itfObjTarget.transform.position - m_Trans.position).magnitude;

            if (f <= m_fThreshold)
            {
                return true;
            }
        }

        return false;
    }
}

/// <summary>
/// 就近方策略
/// </summary>
public class NearDistanceStrategy : ThresholdDetectionStrategy
{
    public override bool Check(Entity ent)
    {
        if (base.Check(ent))
        {
            float f = (ent.itfObjTarget.transform.position - m_Trans.position).magnitude;

            // Lowering the threshold lets only nearer or equally near entities pass afterwards, so
            // the last kept entity is the nearest one.
            if (f <= m_fThreshold)
            {
                m_fThreshold = f;
                return true;
            }
        }

        return false;
    }
}

/// <summary>
/// 近方且血少基于门槛检测
/// </summary>
public class HPThresholdStrategy : ThresholdDetectionStrategy
{
    /// <summary>
    /// An entity with an HP value passes only if that value is below the threshold, which then
    /// drops to it, so the lowest HP wins. An entity without an HP value passes on the base check
    /// and leaves the threshold unchanged.
    /// </summary>
    public override bool Check(Entity ent)
    {
        string strHp = EntityManager.GetEntityDynPptVal(ent, "HP");
        if (!string.IsNullOrEmpty(strHp))
        {
            float f = float.Parse(strHp);

            if (f < m_fThreshold)
            {
                m_fThreshold = f;
                return true;
            }
            return false;
        }

        return base.Check(ent);
    }
}

/// <summary>
/// 优先攻击弱点策略（从属性上来决定）
/// </summary>
public class WeaknessStrgtegy : Strategy
{
    /// <summary>
    /// Entity whose position centres the distance search when it is safe.
    /// </summary>
    private Entity m_Leader;
    //就近
    private DistanceThresholdStrategy m_Dist;
    /// <summary>
    /// Picks the lowest-HP entity among those the distance filter returns.
    /// </summary>
    private HPThresholdStrategy m_HP;
    public override bool RetrieveArgs(Hashtable hash)
    {
        if (base.RetrieveArgs(hash))
        {
            if (m_Hash.ContainsKey("leader"))
            {
                m_Leader = m_Hash["leader"] as Entity;
            }

            if (EntityManager.IsSafeEntity(m_Leader))
            {
                if (m_Hash.ContainsKey("transform"))
                {
                    // Overwrites the transform in the caller's own table, so the inner strategies
                    // built from that table in OnInit measure from the leader.
                    m_Hash["transform"] = m_Leader.itfObjTarget.transform;
                }
            }
        }
        else
        {
            LogManager.LogWarning("FocusStrategy RetrieveArgs");
            return false;
        }

        return true;
    }

    public override void OnInit(Hashtable hash)
    {
        base.OnInit(hash);

        // Inner strategies are built once, from the table after RetrieveArgs has swapped in the
        // leader's transform.
        if (m_Dist == null)
        {
            m_Dist = new DistanceThresholdStrategy();
            m_Dist.OnInit(hash);
        }

        if (m_HP == null)
        {
            m_HP = new HPThresholdStrategy();
            m_HP.OnInit(hash);
            // The shared table's threshold is the attack range; the HP search starts unlimited.
            m_HP.SetParams(Utility.Hash("threshold", float.PositiveInfinity));
        }
    }

    public override Entity[] Finding(List<string> guids, List<Entity> sample, ref string guid)
    {
        List<Entity> lstResult = new List<Entity>();

        // Switches the distance filter to return every in-range entity rather than one, and the
        // GUID it would report is discarded.
        Hashtable h = Utility.Hash("all", true);
        m_Dist.SetParams(h);
        string strIgnoredGuid = string.Empty;
        lstResult.AddRange(m_Dist.Finding(guids, sample, ref strIgnoredGuid));

        // The HP pass uses the in-range list as its sample and returns the weakest entity, whose
        // GUID FindFirst then records.
        return m_HP.Finding(null, lstResult, ref guid);
    }

    /// <summary>
    /// Tears down the inner strategies before the base clears the shared fields.
    /// </summary>
    public override void OnDestroy()
    {
        m_HP.OnDestroy();
        m_Dist.OnDestroy();
        m_HP = null;
        m_Dist = null;

        base.OnDestroy();
    }
}
