/*
 * Attacks with the skill in slot m_AI.m_eUseSkillPos against a target from the can-attack list.
 * After a successful cast it drops back to flat cuts, or hands over to automatic attack when
 * m_bAuto is set.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;

public class AIManualAttack<T1, T2> : AIBaseAttack<T1, T2> where T1:Entity where T2 : AISystem<T1> {


    protected override Entity FindEntity(T1 t, List<string> tmp_lst) {
        // The list passed in is ignored; an empty can-attack list gives no target.
        if (AISystem<T1>.m_lstCanAttacked.Count <= 0) {
            return null;
        }
        return m_Strategy.FindFirst(AISystem<T1>.m_lstCanAttacked, null, ref m_AI.m_szLockGUID);
    }

    public override bool Begin(T1 t) {
        if (base.Begin(t)) {
            if (m_AI.m_eUseSkillPos.Equals(eSkillPosType.FlatCut)) {
                m_bOnlyFlat = true;
                m_AI.m_eUseSkillPos = eSkillPosType.FlatCut;
            }
            return true;
        }

        return false;
    }

    protected override int GetSkillID() {
        return m_Skill.GetActiveSkillId(m_AI.m_eUseSkillPos);
    }

    protected override void UseSkillRet(T1 entity) {
        base.UseSkillRet(entity);
        switch (m_eUseResult) {
            case eSkillUseResult.Success:
                if (m_AI.m_bAuto) {//当ai处于自动和手动的转换模式时
                    m_AI.itfAIState = new AIAutoAttack<T1, T2>();
                    LogManager.LogWarning("切换到自动--->" + m_AI.itfAIState);
                    return;
                } else {                    
                    if (!m_bCacheSkill) {
                        //手动使用技能的时候只能使用平砍，
                        m_bOnlyFlat = true;
                        m_AI.m_eUseSkillPos = eSkillPosType.FlatCut;
                    }
                }
                break;

        }
    }
    public override void End(T1 t) {
        base.End(t);
        // Decrements the counter that AIPathfinding reads: it chooses manual attack while
        // m_iManual is above zero.
        m_AI.m_iManual--;
    }


}
