/*
 * Picks skills for an automatic attack by cycling through the entity's active skills. In a
 * dungeon, losing the target hands control to pathfinding. When a failed skill is cached, the
 * cycle steps back so the same skill is tried again.
 */
using UnityEngine;
using AnyPlay;

/// <summary>
/// 自动攻击
/// </summary>
public class AIAutoAttack<T1, T2> : AIBaseAttack<T1, T2> where T1 : Entity where T2 : AISystem<T1> {
    protected int[] m_arySkill;

	protected override void AttackEndProcess(T1 t) {
		base.AttackEndProcess(t);
		if (m_AI.m_bDungeon) {
			AIPathfinding<T1, T2> pathfinding = new AIPathfinding<T1, T2>();
			m_AI.itfAIState = pathfinding;
		} 
	}
    
    public override bool Begin(T1 t) {
        // Cleared before base.Begin because base.Begin already calls Execute, which reads this
        // list through GetSkillID.
        m_arySkill = null;
        return base.Begin(t);
    }

    protected override int GetSkillID() {
        if (m_arySkill == null) {
            m_arySkill = m_Skill.GetActiveSkillID();
            if (m_arySkill.Length == 1 && m_arySkill[0].Equals(m_Skill.GetActiveSkillId(eSkillPosType.FlatCut))) {
                //只有一个平砍的时候
                m_bOnlyFlat = true;
            }
        }
        // With more than one skill, slot 0 is skipped. For three skills the index runs 1, 2, then
        // 3 wraps to 0 and is bumped to 1 again.
        if (m_arySkill != null && m_arySkill.Length > 0) {
            //当技能长度不为0的时候要轮回使用每一个技能
            m_AI.m_iUseSkillIdx %= m_arySkill.Length;
            if (m_AI.m_iUseSkillIdx == 0 && m_arySkill.Length > 1) {
                ++m_AI.m_iUseSkillIdx;
            }
            return m_arySkill[m_AI.m_iUseSkillIdx++];
        }
        return base.GetSkillID();
    }

    protected override void UseSkillRet(T1 entity) {
        base.UseSkillRet(entity);
        if (m_bCacheSkill) {//被缓存住了
            //当缓存住的时候要把轮回减1，不然就发出不会允许发出的技能
            --m_AI.m_iUseSkillIdx;
            m_AI.m_iUseSkillIdx = Mathf.Max(0, m_AI.m_iUseSkillIdx);
        }
    }

}
