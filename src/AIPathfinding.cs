/*
 * Picks the next step when no target is locked. If the being-attacked list is empty, it walks with
 * AIMove toward the first target found in the can-attack list. Otherwise it enters manual or
 * automatic attack. The strategy is given owner, position and transform before any search.
 */
using UnityEngine;
using System.Collections;
using AnyPlay;
/// <summary>
/// 寻路
/// </summary>
public class AIPathfinding<T1, T2> : AIBase<T1, T2> where T1 : Entity where T2 : AISystem<T1> {
    public override bool Begin(T1 t) {
        if (base.Begin(t)) {
            Hashtable ht = Utility.Hash("owner", t, "role_pos", t.itfObjTarget.transform.position, "transform", t.itfObjTarget.transform);
            m_Strategy.OnInit(ht);
            if (m_AI == null) {
                LogManager.Log("没有ai系统");
            }
            if (AISystem<T1>.m_lstBeingAttacked.Count <= 0) { //没有被攻击
                if (AISystem<T1>.m_lstCanAttacked != null) {
                    if (AISystem<T1>.m_lstCanAttacked.Count == 0) {
                        LogManager.LogWarning("AIPathfinding-->没有可以攻击的目标");
                        m_AI.ResetAIState();
                        return false;
                    }
                    string nextGUID = string.Empty;
                    // A local GUID is used, so the lock on m_AI stays untouched while only a
                    // walking destination is chosen.
                    Entity nextPos = m_Strategy.FindFirst(AISystem<T1>.m_lstCanAttacked, null, ref nextGUID);
                    if (nextPos != null) {
                        m_AI.m_vTarget = nextPos.itfObjTarget.transform.position;
                        AIMove<T1, T2> move = new AIMove<T1, T2>();
                        move.m_vCachePos = nextPos.itfObjTarget.transform.position;
                        // The move counts as finished once within attack distance of that target's
                        // starting position.
                        move.m_fModelDistance = SkillEntitySys.AttackDistance(t, nextPos);
                        move.m_bTolerance = true;
                        m_AI.itfAIState = move;
                        
                    } else {
                        LogManager.LogWarning("没有找到移动目标");
                    }
                }
            } else {
                if (m_AI.m_iManual > 0) {
                    m_AI.itfAIState = new AIManualAttack<T1, T2>();
                } else if (m_AI.m_bAuto) {
                    m_AI.itfAIState = new AIAutoAttack<T1, T2>();
                }
            }
            // Returns true even when no move target or attack state was chosen.
            return true;
        }

        return false;
    }
}
