/*
 * Behaviour states for AI-driven entities: a follower that trails its leader and picks fights, a
 * mercenary variant that chooses its targeting strategy from a lock type, a range detector that
 * runs a hook once anything is found, and a spawn state that hides its object. Begin feeds a
 * key/value table to the shared m_Strategy. OnUpdate then does its work at most every half second
 * through m_fElapsed. Follower states hand over control by assigning a new state to
 * m_AI.itfAIState: a move when too far from the leader, an attack once a target is found.
 */
using AnyPlay;
using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// 宠物(追随、雇佣)AI
/// </summary>
public class AIAdherent<T1, T2> : AIBase<T1, T2> where T1 : Entity where T2 : AISystem<T1>
{
    #region Default
    /// <summary>
    /// Follow tolerance used instead of g_fFollowDist while a lock GUID is set, so a fighting
    /// follower may stray further from its leader before being pulled back.
    /// </summary>
    private const float g_fMobile = 5; //AI移动、切换的距离
    /// <summary>
    /// Sent to the strategy as "threshold"; for distance-based strategies this is the search radius
    /// around the entity.
    /// </summary>
    private const float g_fAtkDist = 8;//AI攻击距离

    /// <summary>
    /// Set by SetParams; until it is true OnUpdate only logs a warning.
    /// </summary>
    private bool m_bInit;
    private T1 m_Self;

    /// <summary>
    /// Follow distance when no target is locked. It is not const because OnUpdate raises it to the
    /// leader's attack distance plus one when that is larger, and it never shrinks again for this
    /// state instance.
    /// </summary>
    private float g_fFollowDist = 2.5f; //默认跟随距离
    #endregion

    #region Method

    /// <summary>
    /// Picks the attack state for the current mode, and PVP wins when both flags are set. Outside
    /// both modes it returns null with a warning, a case OnUpdate avoids by returning early.
    /// </summary>
    protected virtual AIState<T1> SetAdherentAttack()
    {
        if (m_AI.m_bPVPIng){
            return new AIPVPAttack<T1, T2>();
        }else if (m_AI.m_bDungeon){
            return new AIAutoAttack<T1, T2>();
        }

        LogManager.LogWarning("AIAdherent-->SetAdherentAttack-->null");

        return null;
    }

    /// <summary>
    /// Initializes m_Strategy with the entity's transform, the attack distance as threshold, this
    /// entity as owner and the AI's leader; subclasses override it to swap the strategy first.
    /// </summary>
    protected virtual void SetParams(Transform ts)
    {
        Hashtable hash = Utility.Hash( "transform", ts, "threshold", g_fAtkDist, "owner", m_Self, "leader", m_AI.m_LeaderEnt);

        m_Strategy.OnInit(hash);

        m_bInit = true;
    }
    #endregion

    #region Execute

    public override bool Begin(T1 t)
    {
        if (base.Begin(t))
        {
            // The AI's global state is cleared only when this entity is the main player.
            if (EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer) && Global.GetSingel().itfMianPlayer.Equals(t))
            {
                m_AI.itfGlobalState = null;
            }

            // m_Self must be set before SetParams, which passes it to the strategy as owner.
            m_bInit = false;
            m_Self = t;
            SetParams(t.itfObjTarget.transform);

            return true;
        }
        return false;
    }


    public override void OnUpdate(T1 t)
    {
        if (m_bInit)
        {
            base.OnUpdate(t);

            // m_fElapsed holds the next allowed time, so the follow and search logic runs at most
            // twice a second.
            if (m_fElapsed < Time.time)
            {
                m_fElapsed = Time.time + .5f;

                if (m_AI != null)
                {
                    // While taunted, the follower neither follows its leader nor picks targets.
                    if(m_AI.m_bTauntIn){
                        return;
                    }

                    if (EntityManager.IsSafeEntity(m_AI.m_LeaderEnt))
                    {
                        GameObject ob = m_AI.m_LeaderEnt.itfObjTarget;

                        //距离检测
                        float fDist = Vector3.Distance(ob.transform.position, t.itfObjTarget.transform.position);
                        float f = 0;
                        // Example: at 4 units from the leader, a free follower (limit 2.5) moves
                        // back, while a locked one (limit 5) keeps fighting.
                        if (string.IsNullOrEmpty(m_AI.m_szLockGUID))
                            f = g_fFollowDist;
                        else
                            f = g_fMobile;
                        if (fDist > f)
                        {
                            // m_vRelPos is an offset in the leader's local space, so the
                            // destination turns and moves with the leader.
                            m_AI.m_vTarget = ob.transform.localToWorldMatrix.MultiplyPoint3x4(m_AI.m_vRelPos);

                            AIMove<T1, T2> move = new AIMove<T1, T2>();
                            move.m_vCachePos = m_AI.m_vTarget;
                            move.m_fModelDistance = SkillEntitySys.AttackDistance(t, m_AI.m_LeaderEnt);

                            // Example: an attack distance of 3 against a follow distance of 2.5
                            // makes the follow distance 4, and it stays 4 for later checks.
                            if (move.m_fModelDistance > g_fFollowDist)
                                g_fFollowDist = move.m_fModelDistance + 1;

                            move.m_bTolerance = true;
                            if (move == null)
                            {
                                LogManager.LogWarning("AIPathfinding AIMove<T1, T2> move = new AIMove<T1, T2>();" + move);

                                return;
                            }

                            // Handing over to the move state ends this update; the target search
                            // resumes on a later tick once the follower is back within range.
                            m_AI.itfAIState = move;
                            return;
                        }
                    }

                    // An attack that is already running keeps its target.
                    if (m_AI.itfAIState is AIBaseAttack<T1, T2>)
                    {
                        return;
                    }

                    if (!m_AI.m_bPVPIng && !m_AI.m_bDungeon)
                    {
                        return;
                    }

                    if (m_Strategy != null)
                    {
                        bool bFind = false;
                        Entity ent = null;
                        // A search happens only in PVP or when the shared list of attacked GUIDs
                        // has entries. In a dungeon the candidates are those GUIDs; in PVP they
                        // are the owner's default attack-group set. FindFirst writes the chosen
                        // GUID into m_szLockGUID.
                        if (AISystem<T1>.m_lstBeingAttacked.Count > 0 || m_AI.m_bPVPIng)
                        {
                            bFind = true;
                        }
                        if (bFind)
                        {
                            if (m_AI.m_bDungeon)
                            {
                                ent = m_Strategy.FindFirst(AISystem<T1>.m_lstBeingAttacked, null, ref m_AI.m_szLockGUID);
                            }
                            else if (m_AI.m_bPVPIng)
                            {
                                ent = m_Strategy.FindFirst(null, null, ref m_AI.m_szLockGUID);
                            }
                        }

                        if (ent != null)
                        {
                            m_AI.itfAIState = SetAdherentAttack();
                        }
                    }
                }
            }
        }
        else
        {
            LogManager.LogWarning("没有初始化----》onupdate");
        }
    }
    #endregion
}

/// <summary>
/// 佣兵AI
/// </summary>
public class AIMercenary<T1, T2> : AIAdherent<T1, T2> where T1 : Entity where T2 : AISystem<T1>
{
    /// <summary>
    /// Decides which strategy type SetParams installs.
    /// </summary>
    public NPCAISys.LockType m_LockType; //锁定类型

    /// <summary>
    /// Replaces m_Strategy with the type that matches m_LockType, unless it already is that type,
    /// then runs the shared setup. For any other lock type t stays null and the current strategy is
    /// kept.
    /// </summary>
    protected override void SetParams(Transform ts)
    {
        Transform t = null;
        switch (m_LockType)
        {
            case NPCAISys.LockType.Free:
                {
                    if (!(m_Strategy is NearDistanceStrategy))
                    {
                        AISystem<T1>.SetStrategy(StrategyType.NearDistance, ref m_Strategy);
                    }
                    t = ts;
                }
                break;
            case NPCAISys.LockType.Focus:
                if (!(m_Strategy is FocusStrategy))
                {
                    AISystem<T1>.SetStrategy(StrategyType.Focus, ref m_Strategy);
                }
                t = ts;
                break;
            case NPCAISys.LockType.Weakness:
                if (!(m_Strategy is WeaknessStrgtegy))
                {
                    AISystem<T1>.SetStrategy(StrategyType.Weakness, ref m_Strategy);
                }
                t = ts;
                break;
        }

        base.SetParams(t);
    }

    /// <summary>
    /// Makes the same mode choice as the base, but returns the mercenary attack states.
    /// </summary>
    protected override AIState<T1> SetAdherentAttack()
    {
        if (m_AI.m_bPVPIng){
            return new AIMercenaryPVPAttack<T1, T2>(); 
        }else if (m_AI.m_bDungeon){
            return new AIMercenaryAttack<T1, T2>();
        }

        LogManager.LogWarning("AIMercenary-->SetAdherentAttack-->null");

        return null;
    }
}

/// <summary>
/// 检测
/// </summary>
public class AIRangeDetected<T1, T2> : AIBase<T1, T2> where T1 : Entity where T2 : AISystem<T1>
{
    /// <summary>
    /// Threshold handed to the strategy as "threshold" at Begin.
    /// </summary>
    protected float m_fDetectedRange;
    /// <summary>
    /// Latches to true on the first successful search. After that no more searches run, and Execute
    /// is called on every update.
    /// </summary>
    protected bool m_bPass;

    /// <summary>
    /// Hook run on each update once something has been found; it is empty here.
    /// </summary>
    public virtual void Execute(T1 t) { }

    public override bool Begin(T1 t)
    {
        if (base.Begin(t))
        {
            m_bPass = false;
            // The table carries the entity's position at Begin time and its transform, so distance
            // strategies measure from the entity.
            Hashtable hash = Utility.Hash( "owner", t, "threshold", m_fDetectedRange, "role_pos", t.itfObjTarget.transform.position, "transform", t.itfObjTarget.transform);
            m_Strategy.OnInit(hash);

            return true;
        }
        return false;
    }

    public override void OnUpdate(T1 t)
    {
        base.OnUpdate(t);

        if (!m_bPass && m_fElapsed < Time.time)
        {
            m_fElapsed = Time.time + .5f;

            // The found GUID is not needed, so a throwaway string receives it.
            string strTem = string.Empty;
            // Passing null for both lists makes the strategy search the owner's default candidate
            // set.
            Entity ent = m_Strategy.FindFirst(null, null, ref strTem);
            if (ent != null)
            {
                m_bPass = true;
            }
        }

        if (m_bPass)
        {
            Execute(t);
        }
    }
}

/// <summary>
/// spawn行为
/// </summary>
public class AISpawn<T1, T2> : AIRangeDetected<T1, T2> where T1 : Entity where T2 : AISystem<T1>
{
    /// <summary>
    /// Hides the entity's object as soon as the state starts.
    /// </summary>
    public override bool Begin(T1 t)
    {
        if (base.Begin(t))
        {
            if (t.itfObjTarget != null)
            {
                t.itfObjTarget.SetActive(false);
            }

            return true;
        }

        return false;
    }
}

/// <summary>
/// Base of the AI states: Begin reports whether the state should run, and End and OnUpdate do
/// nothing by default.
/// </summary>
public class AIState<T>
{
    #region Execute
    /*
    RETURN_VALUE
    TRUE 执行
    FALSE 不执行
     */
    public virtual bool Begin(T t) { return true; }
    public virtual void End(T t) { }
    public virtual void OnUpdate(T t) { }


    #endregion
}
