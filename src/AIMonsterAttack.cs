/*
 * Drives a monster's attack cycle by rotating through its flat-cut skills followed by its
 * initiative skills. The position in that rotation is kept in the owning AI system's
 * m_iUseSkillIdx, so it carries over between attack state instances. Begin puts the monster into
 * STAND and returns false without attacking when its attack weight is zero. Otherwise it clears
 * the cached skill list so that GetSkillID rebuilds it on first use.
 */
using System;
using System.Collections.Generic;
using AnyPlay;
using ProtoBuf;
using UnityEngine;

public class AIMonsterAttack<T> : AIBaseAttack<T, AISystem<T>> where T : Entity
{
    private int m_iMax;
    private List<tagSkillData> atk;
	public AIMonsterAttack()  { }
    protected override void AttackEndProcess(T monster)
    {
        // Restarts the attack cycle through the base Begin, which skips this class's threshold
        // check and keeps the cached skill list.
        base.AttackEndProcess(monster);
        base.Begin(monster);
    }

    protected override Entity FindEntity(T monster, List<string> tmp_lst)
    {
        return m_Strategy.FindFirst(null, null, ref m_AI.m_szLockGUID);
    }

    public override bool Begin(T monster)
    {
        m_iMax = 1;
        Monster monsterEnt = monster as Monster;
        if (monsterEnt != null)
        {
            //目标系统没有设置AI系数则使用默认阀值配置
            itfThreshold = monsterEnt.itfDataPropert.ToFloat(eMonsterDataPropert.AttackAniWeight);
            string actName = monsterEnt.itfDataPropert.ToString(eMonsterDataPropert.AttackIdle);
            StatesEntitySys states = monster.itfSysMgr.GetSystem(eEntitySys.E_ES_STATES) as StatesEntitySys;
            if (states != null && states.itfStates != eEntityStates.STAND)
            {
                // A configured idle name of "0" is treated as none, so STAND is set with an empty
                // action name.
                if (actName.Equals("0"))
                {
                    states.SetStates(eEntityStates.STAND, string.Empty);
                }
                else
                {
                    states.SetStates(eEntityStates.STAND, actName);
                }
            }
            if (Mathf.Approximately(itfThreshold, 0))
            {
                if (m_AI == null)
                {
                    m_AI = monster.itfSysMgr.GetSystem(AISystem<Monster>.GetAISysType()) as AISystem<T>;
                    if (m_AI != null)
                        m_AI.ResetAIState();
                }
                return false;
            }
            atk = null;
            return base.Begin(monster);
        }
        return false;
    }

    protected override int GetSkillID()
    {
        ///优化 减少gc刷新
        if (atk == null)
        {
            atk = new List<tagSkillData>();
            atk.AddRange(m_Skill.itfListFlatCutSkill);
            atk.AddRange(m_Skill.itfListInitiativeSkill);
            m_iMax = atk.Count;
            if (atk.Count == 1 && atk[0].nIndex.Equals(m_iFlatCutID))
            {
                m_bOnlyFlat = true;
            }
            if (m_iMax <= 0) m_AI.ResetAIState();//保护最低限度
        }
        if (m_iMax > 0)
        {
            // Example: one flat-cut and two initiative skills give m_iMax 3; with a stored index
            // of 4, 4 % 3 is 1, so atk[1] is returned and the index becomes 2. An empty list
            // resets the AI state and falls back to the base skill ID.
            m_AI.m_iUseSkillIdx %= m_iMax;
        }
        if (atk != null && atk.Count > 0)
        {
            return atk[m_AI.m_iUseSkillIdx++].nIndex;
        }
        return base.GetSkillID();
    }

    protected override int SetFlatCut()
    {
        if (m_Skill.itfListFlatCutSkill.Count > 0)
        {
            return m_Skill.itfListFlatCutSkill[0].nIndex;
        }
        LogManager.LogError("怪物没有配置平砍");
        return base.SetFlatCut();
    }

    protected override void UseSkillRet(T entity)
    {
        base.UseSkillRet(entity);
        // When the skill was cached, this undoes the index advance made by GetSkillID, clamped at
        // zero, so the same entry is chosen next time.
        if (m_bCacheSkill)
        {
            m_AI.m_iUseSkillIdx--;
            m_AI.m_iUseSkillIdx = Mathf.Max(0, m_AI.m_iUseSkillIdx);
        }
    }
}
