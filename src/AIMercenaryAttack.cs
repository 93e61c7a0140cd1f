/*
 * An automatic attack that cycles through the flat-cut skills and then the initiative skills,
 * using the first flat-cut entry as the fallback.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;

public class AIMercenaryAttack<T1, T2> : AIAutoAttack<T1, T2> where T1 : Entity where T2 : AISystem<T1> {
    int m_iMax;
    List<tagSkillData> atk;
    protected override int SetFlatCut() {
        if (m_Skill.itfListFlatCutSkill != null && m_Skill.itfListFlatCutSkill.Count > 0) {
            return m_Skill.itfListFlatCutSkill[0].nIndex;
        }
        LogManager.LogWarning("没有技能！");
        return base.SetFlatCut();
    }
    public override bool Begin(T1 t) {
        // Reset before base.Begin, whose first Execute already calls GetSkillID.
        m_iMax = 1;
        atk = null;
        return base.Begin(t);
    }
    protected override int GetSkillID() {
        if (atk == null) {
            atk = new List<tagSkillData>();
            atk.AddRange(m_Skill.itfListFlatCutSkill);
            atk.AddRange(m_Skill.itfListInitiativeSkill);
            if (atk.Count == 1 && atk[0].nIndex.Equals(m_iFlatCutID)) {//技能列表只有一个技能，并且id是平砍id
                m_bOnlyFlat = true;
            }
            m_iMax = atk.Count;
            if (m_iMax <= 0) {
                m_AI.ResetAIState();
                LogManager.LogWarning("没哟陪技能，--->");
                return 0;
            }
        }        
        // Unlike the parent, slot 0 is used: with one flat cut and two initiative skills the index
        // gives 0, 1, 2, 0. An empty list resets the state and returns 0, which stops Execute.
        m_AI.m_iUseSkillIdx %= m_iMax;
        if (atk != null && atk.Count > 0) {
            m_iSkillID = atk[m_AI.m_iUseSkillIdx].nIndex;
            m_AI.m_iUseSkillIdx++;
            return m_iSkillID;
        }
        return base.GetSkillID();
    }
}
