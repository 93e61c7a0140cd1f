/*
 * Moves the entity toward m_AI.m_vTarget and resets the AI state on arrival, unless an attack
 * state has taken over.
 */
using UnityEngine;
using AnyPlay;
/// <summary>
/// 这个状态允许被打断
/// </summary>
public class AIMove<T1, T2> : AIBase<T1, T2> where T1: Entity where T2 : AISystem<T1> {
    public bool m_bTolerance;
    public Vector3 m_vCachePos;
    public float m_fModelDistance;
    private bool Reach(T1 t){
        // Without tolerance only the mover's ReachDest ends the move. With tolerance, coming
        // within m_fModelDistance of m_vCachePos also counts.
        if (!m_bTolerance) {
            return false;
        }
        float distance = Vector3.Distance(t.itfObjTarget.transform.position, m_vCachePos);
        if (distance <= m_fModelDistance) {
            return true;
        }
        return false;
    }

    public override bool Begin(T1 t) {
        return base.Begin(t);
    }
    public override void OnUpdate(T1 t) {
        base.OnUpdate(t);
        // The move order is issued only once, when the mover can move; m_bMoveTo stops it from
        // repeating.
        if (!m_bMoveTo && m_AI.m_Move != null && m_AI.m_Move.CanMove()) {
            m_AI.m_Move.Move(m_AI.m_vTarget);
            m_bMoveTo = true;
        }
        if (m_bMoveTo) {
            if (m_AI.m_Move.ReachDest() || Reach(t)) {
                if (m_AI.itfAIState != null && !(m_AI.itfAIState is AIBaseAttack<T1, T2>)) {
                    m_AI.ResetAIState();
                }
            }
        }


    }
}
