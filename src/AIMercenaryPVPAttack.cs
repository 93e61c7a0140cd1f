/*
 * A mercenary attack that searches with no candidate list, and clears the lock and begins again
 * once the target is lost.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;
public class AIMercenaryPVPAttack<T1, T2> : AIMercenaryAttack<T1, T2> where T1 : Entity where T2 : AISystem<T1> {
    protected override void AttackEndProcess(T1 t) {
		base.AttackEndProcess(t);
        Begin(t);
    }
    protected override Entity FindEntity(T1 t, List<string> tmp_lst) {
        return m_Strategy.FindFirst(null, null, ref m_AI.m_szLockGUID);
    }
}
