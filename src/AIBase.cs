/*
 * Base AI state that caches the entity's AI and skill systems on Begin, refusing to start if
 * either is missing or the AI is disabled. End destroys the strategy and clears it, so the next
 * Begin installs a default one.
 */
using UnityEngine;
using AnyPlay;

public class AIBase<T1, T2> : AIState<T1>
    where T1 : Entity
    where T2 : AISystem<T1>
{
    protected const float       g_fInterval = 0.5f;      //  检测间隔时间
    protected const float       g_fAttackInterval = 0.7f;//  攻击时间的间隔

    protected Strategy          m_Strategy;
    protected StrategyType      m_SgyType;
    protected T2                m_AI;
    protected SkillEntitySys    m_Skill;
    protected float             m_fElapsed;
    protected bool              m_bMoveTo;

    public AIBase()
    { }

    public void SetStrategy(StrategyType type)
    {
        this.m_SgyType = type;
        // Passes the field by ref so the static helper can fill in or replace the strategy for
        // this type.
        AISystem<T1>.SetStrategy(type, ref m_Strategy);
    }

    public override bool Begin(T1 t)
    {
        base.Begin(t);
        m_bMoveTo = false;
        // The lookups run only while the fields are null, so later Begin calls reuse the cached
        // systems.
        if (null == m_AI)
            m_AI = t.itfSysMgr.GetSystem(AISystem<T1>.GetAISysType()) as T2;

        if (null == m_AI)
        {
            LogManager.LogWarning("m_AI->null-->Fatal error----》"); return false;
        }

        if (null == m_Skill)
            m_Skill = t.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;

        if (null == m_Skill)
        {
            LogManager.LogWarning("m_skill->null-->Fatal error----》"); return false;
        }

        if (!m_AI.itfEnable)
        {
            // A disabled AI has its state reset before Begin returns false.
            m_AI.ResetAIState();
            LogManager.LogWarning("m_AI Has closed----》"); return false;
        }

        if (m_AI.m_iUseSkillIdx == -1)  //默认为0
        {
            m_AI.m_iUseSkillIdx = 0;
        }

        m_fElapsed = 0.0f;
        // A strategy chosen earlier through SetStrategy is kept; only a missing one becomes
        // NearDistance.
        if (null == m_Strategy)
            SetStrategy(StrategyType.NearDistance);

        return true;
    }

    public override void End(T1 t)
    {
        base.End(t);
        if (null != m_Strategy)
        {
            m_Strategy.OnDestroy();
            m_Strategy = null;
        }
    }

}
