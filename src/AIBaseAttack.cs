/*
 * Runs the shared attack state for an AI entity. Begin locks a target, finds the flat-cut skill
 * and fires the first Execute. Execute gets a skill from the overridable GetSkillID and casts it
 * according to the skill's target type. UseSkillRet then reacts to the result: it caches the
 * skill, falls back to the flat cut, waits, or starts a chase. OnUpdate either chases the lock
 * until within m_fDistance or retries Execute every g_fAttackInterval. The lock GUID, cached skill
 * ID and skill index live on m_AI, so they outlast one state object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;

/// <summary>
/// 攻击
/// </summary>
public class AIBaseAttack<T1, T2> : AIBase<T1, T2> where T1: Entity where T2 : AISystem<T1> {
    protected bool m_bOnlyFlat;
    protected bool m_bCacheSkill; //缓存技能
    protected int m_iFlatCutID; //平砍技能
    /// <summary>
    /// The distance at which a chase stops, set on range, obstacle or target-list failures to the
    /// skill's attack distance plus m_fRadius.
    /// </summary>
    float m_fDistance; //攻击距离
    protected Entity m_LockEntity;
    protected eSkillUseResult m_eUseResult;
    public int m_iSkillID;
    protected float m_fRadius;
    protected float m_fThreshold;
    /// <summary>
    /// Set when a failed skill was not cached, so OnUpdate calls Execute once more at the next
    /// interval.
    /// </summary>
    protected bool m_bWaitCD;
    /// <summary>
    /// Set in Begin when the flat cut's target type is SelfCircle; the fallback cast then checks
    /// the circle first.
    /// </summary>
    protected bool m_bFlatCutSelfCirle; //平砍是否是圆形

    protected virtual int SetFlatCut() {
        return m_Skill.GetActiveSkillId(eSkillPosType.FlatCut);
    }
    protected virtual void AttackEndProcess(T1 t) {
        string msg = string.Format("开始找对手->Role：{0}->Name：{1}", t, t.itfObjTarget);
        LogManager.LogWarning(msg);
		// Clearing the GUID makes the next Begin search for a new target instead of reusing the
		// lost one.
		m_AI.m_szLockGUID = string.Empty;
    }

    protected virtual Entity FindEntity(T1 t, List<string> tmp_lst) {
        // Begin passes AISystem m_lstBeingAttacked here; the finder writes the chosen GUID into
        // m_AI.m_szLockGUID.
        return m_Strategy.FindFirst(tmp_lst, null, ref m_AI.m_szLockGUID);
    }
    public float itfThreshold {
        set { m_fThreshold = value; }
        get { return m_fThreshold; }
    }
    protected virtual void CacheSkill() {
        // Only non-flat skills are cached. The ID is kept on m_AI so the Success branch of
        // UseSkillRet can recognise it.
        if (m_iFlatCutID != m_iSkillID) {
            m_bCacheSkill = true;
            m_AI.m_iCacheSkillID = m_iSkillID;
        }
    }
    protected virtual int GetSkillID() {
        return 0;
    }
    protected virtual void SetLockGUID(ref Entity ent) {
        ent = EntityManager.GetSingel().GetEntity(m_AI.m_szLockGUID);
    }
    
    protected virtual void SetLockEntity(T1 p, Entity ent) {
        // A null entity means no search ran, so the lock is rebuilt from the GUID kept on m_AI.
        if (ent == null) {
            SetLockGUID(ref ent);
        }
        m_LockEntity = ent;
        // Only the main Player forwards the lock to m_AI.m_ProjSys.SelectRole.
        if (typeof(T1) == typeof(Player)) {
            if (Global.GetSingel().itfMianPlayer != null && p.Equals(Global.GetSingel().itfMianPlayer) && m_AI.m_ProjSys != null) {
                m_AI.m_ProjSys.SelectRole(ent);
            }
        }        
    }

    protected virtual void UseSkillRet(T1 entity) {
        
        // The first pass handles failures that can be retried. The skill is cached, and if
        // m_bCacheSkill is then set, a flat cut is cast in its place. Range failures skip this and
        // are left for the chase branch below. If m_bCacheSkill is false, for example because the
        // failed skill was the flat cut, the state waits for the next interval.
        switch (m_eUseResult) {
            case eSkillUseResult.Erro_States:
            case eSkillUseResult.Erro_BufferStates:
            case eSkillUseResult.Erro_CD:
            case eSkillUseResult.Erro_ListTarget:
            case eSkillUseResult.Erro_Obstacle:
            case eSkillUseResult.Erro_Distance:
                CacheSkill();

                // With no flat-cut skill there is no fallback, so the AI state is reset; the code
                // below still runs.
                if (m_iFlatCutID.Equals(0)) {//平砍是0)
                    LogManager.LogWarning("平砍是--->0");
                    m_AI.ResetAIState();
                }

                if (m_bCacheSkill) {
                    if (m_eUseResult.Equals(eSkillUseResult.Erro_Distance)) {
                        break;
                    }
                    m_iSkillID = m_iFlatCutID;
                    // A self-circle flat cut is cast only if the lock is inside its circle;
                    // otherwise the result becomes a range failure, which starts a chase. If the
                    // skill data is missing, the original failure is kept.
                    if (m_bFlatCutSelfCirle) {
                        var p = DataManager.GetSingel().itfSkillDataPropert.GetProperty(m_iFlatCutID);
                        if (p != null) {//自身攻击是圆形的
                            bool bResult = SelfCircle(entity, p, eSkillAttactTargetType.SelfCircle);
                            if (bResult) {
                                m_eUseResult = m_Skill.UseSkill(m_LockEntity, m_iFlatCutID);
                            } else {
                                m_eUseResult = eSkillUseResult.Erro_Distance;
                            }
                        }
                    }else{
                        m_eUseResult = m_Skill.UseSkill(m_LockEntity, m_iFlatCutID);
                    }
                } else {
                    m_bWaitCD = true;
                }
                break;
        }

        switch (m_eUseResult) {
            case eSkillUseResult.Success:
                // The cache clears only when the skill that succeeded is the cached one. A
                // successful flat-cut fallback therefore leaves the cached skill pending for
                // OnUpdate.
                if (m_AI.m_iCacheSkillID.Equals(m_iSkillID)) {
                    m_bCacheSkill = false;
                    m_AI.m_iCacheSkillID = 0;
                    m_bWaitCD = false;
                }
                break;
            case eSkillUseResult.Erro_UnKonw:
                LogManager.LogWarning("Erro_UnKonw--->" + m_iSkillID);
                break;
            case eSkillUseResult.Erro_SkillExits:
                LogManager.LogWarning("Erro_SkillExits--->" + m_iSkillID);
                break;
            case eSkillUseResult.Erro_ListTarget:
            case eSkillUseResult.Erro_Obstacle://障碍物
            case eSkillUseResult.Erro_Distance: {
                    // Example: a range of 3 with m_fRadius 0.5 makes OnUpdate chase until the lock
                    // is closer than 3.5. The range is read for m_iSkillID, which is the flat cut
                    // if it replaced the failed skill.
                    var p = DataManager.GetSingel().itfSkillDataPropert.GetProperty(m_iSkillID);
                    m_fDistance = p.ToFloat(eSkillDataPropert.AttackDistance) + m_fRadius;
                    m_bMoveTo = true;
                }   
                break;
            case eSkillUseResult.Erro_Attack_GM:
                m_AI.ResetAIState();
                // The reset state is replaced by whatever attack state m_AI.SetAttack returns.
                m_AI.itfAIState = m_AI.SetAttack();
                break;
        }
    }
    //如果自己周围是圆 ，返回ture---->可以攻击
    protected bool SelfCircle(T1 player, Property<eSkillDataPropert> skill, eSkillAttactTargetType type) {
        // AttackTargetTypeVal1 is read as an int to reject radii of zero or less, and as a float
        // for the radius itself. The circle lies on the XZ plane around the attacker. The result
        // is also false when either entity fails IsSafeEntity.
        int iSelfCircle = skill.ToInt(eSkillDataPropert.AttackTargetTypeVal1);
        if (iSelfCircle > 0) {
            if (EntityManager.IsSafeEntity(m_LockEntity) && EntityManager.IsSafeEntity(player)) {
                GVector pos = new GVector(player.itfObjTarget.transform.position.x, player.itfObjTarget.transform.position.z);
                GCircle circle = new GCircle(ref pos, skill.ToFloat(eSkillDataPropert.AttackTargetTypeVal1));
                return circle.Include(m_LockEntity.itfObjTarget.transform.position.x, m_LockEntity.itfObjTarget.transform.position.z);
            }
        } else {
            LogManager.LogWarning("自身圆形半径<=0");
        }
        return false;
    }

	public virtual void Execute(T1 t) {
		if (!m_AI.itfEnable) {
			m_AI.ResetAIState();
			LogManager.LogWarning("m_AI Has closed----》");
			return;
		}
		
        m_iSkillID = GetSkillID();
        // A skill ID of zero or less stops this pass before any cast or lock check.
        if (m_iSkillID <= 0) {
            LogManager.Log("出错了");
            return;
        }

        // Only the main player's non-flat skills are announced through E_EVNET_ATTACK_SKILLID.
        if (m_iSkillID != m_iFlatCutID && t is Player) {
            Player p = t as Player;
            if (p != null && p.itfMianPlayer) {
                AttackSkillID id = new AttackSkillID();
                id.m_iSkillID = m_iSkillID;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVNET_ATTACK_SKILLID, id);
            }
        }
        
        var v = DataManager.GetSingel().itfSkillDataPropert.GetProperty(m_iSkillID);
        if (v != null) {
            eSkillAttactTargetType attackType = (eSkillAttactTargetType)v.ToInt(eSkillDataPropert.AttackTargetType);
            // SelfCircle casts on the attacker after a range check, SelfSingel casts on the
            // attacker directly, and the three target types need a live lock. With no live lock,
            // nothing is cast and UseSkillRet does not run.
            switch (attackType) {
                case eSkillAttactTargetType.SelfCircle: {
                    bool bReult = SelfCircle(t, v, eSkillAttactTargetType.SelfCircle);
                    if (bReult) {
                        m_eUseResult = m_Skill.UseSkill(t, m_iSkillID);
                    } else {
                        m_eUseResult = eSkillUseResult.Erro_Distance;
                    }
                }
                    UseSkillRet(t);//这个方法中是判断AI的状态
                    break;
                case eSkillAttactTargetType.SelfSingel://自己
                    m_eUseResult = m_Skill.UseSkill(t, m_iSkillID);
                    UseSkillRet(t);//这个方法中是判断AI的状态
                    break;
                case eSkillAttactTargetType.TargetSingel:
                case eSkillAttactTargetType.TargetRectangle:
                case eSkillAttactTargetType.TargetCircle:
                    if (m_LockEntity != null && !m_LockEntity.itfDead) {
                        // 在这里决定是否可以攻击，可以攻击m_eUseResult会有返回值；
                        // m_eUseResult不是success的时候还会移动自己的坐标；
                        m_eUseResult = m_Skill.UseSkill(m_LockEntity, m_iSkillID);
                        UseSkillRet(t);//这个方法中是判断AI的状态
                    }
                    break;
            }
        } else {
            LogManager.LogWarning("发生错误，技能没找到---》" + m_iSkillID);
            m_AI.ResetAIState();
        }

        //当技能释放成功后要判断锁定目标是否死亡
        
        if (m_LockEntity == null || (m_LockEntity != null && m_LockEntity.itfDead)) {
            bool bDead = false;
            if (m_LockEntity != null) {
                bDead = m_LockEntity.itfDead;
            }
            string lockName = "锁定目标死了";
            if (m_LockEntity != null && m_LockEntity.itfObjTarget != null) {
                lockName = m_LockEntity.itfObjTarget.name;
            }
            string msg = string.Format("锁定不安全!-->目标是-->{0}-->Attacker-->{1}-->AttackerGroupID-->{2}-->u3d gameobject{3}->lock_Dead->{4}->lock_name->{5}",
                m_LockEntity, t, t.itfAttackGroupId, t.itfObjTarget, bDead, lockName);
            LogManager.LogWarning(msg);
            AttackEndProcess(t);
        }
	}
    public override bool Begin(T1 t) {
        if (base.Begin(t)) {

            if (EntityManager.IsSafeEntity(m_AI.m_Entity)) {
                // Entities in the GM attack group never start attacking.
                if (m_AI.m_Entity.itfAttackGroupId.Equals(eEntityAttackGroup.GM)) {
                    LogManager.LogWarning("GM group--->can't attack");
                    m_AI.ResetAIState();
                    return false;
                }
            }
            // These flags are reset because the same object may begin again, as the PVP subclasses
            // do after losing a target.
            m_bFlatCutSelfCirle = false;
            m_bCacheSkill = false;
            m_bOnlyFlat = false;
            m_eUseResult = eSkillUseResult.Erro_UnKonw;
            Entity entity = null;		    
            
		    //自动攻击要自动找到攻击目标
		    if (string.IsNullOrEmpty(m_AI.m_szLockGUID)) {
                Hashtable ht = Utility.Hash("owner", t, "role_pos", t.itfObjTarget.transform.position, "transform", t.itfObjTarget.transform);
                m_Strategy.OnInit(ht);
                entity = FindEntity(t, AISystem<T1>.m_lstBeingAttacked);                
		    }

		    SetLockEntity(t, entity);
            if (EntityManager.IsSafeEntity(m_LockEntity)) {
                m_bWaitCD = false;
                m_fRadius = SkillEntitySys.AttackDistance(t, m_LockEntity);
                // The flat-cut ID must be known before Execute, since the fallback and the
                // GetSkillID overrides compare against it.
                m_iFlatCutID = SetFlatCut();
                if (m_iFlatCutID == 0) {
                    LogManager.LogWarning("平砍----》0");
                }
                var p = DataManager.GetSingel().itfSkillDataPropert.GetProperty(m_iFlatCutID);
                if (p != null) {
                    //自身攻击是圆形的
                    eSkillAttactTargetType flatCutType = (eSkillAttactTargetType)p.ToInt(eSkillDataPropert.AttackTargetType);
                    switch (flatCutType) {
                        case eSkillAttactTargetType.SelfCircle:
                            m_bFlatCutSelfCirle = true;
                            break;
                    }
                }
                // The first attack fires at once instead of waiting for OnUpdate's interval.
                Execute(t);
                tagEntityBeginAttack ev = new tagEntityBeginAttack();
                ev.m_Ent = t;
                ev.m_szLockGUID = m_AI.m_szLockGUID;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_MAIN_ENTITY_BEGIN_ATTACK, ev);
                return true;
            } else {
                bool bDead = true;
                if (m_LockEntity != null) {
                    bDead = m_LockEntity.itfDead;
                }
                string lockName = "锁定目标不存在";
                if (m_LockEntity != null && m_LockEntity.itfObjTarget != null) {
                    lockName = m_LockEntity.itfObjTarget.name;
                }
                string msg = string.Format("锁定不安全!-->目标是-->{0}-->Attacker-->{1}-->AttackerGroupID-->{2}-->u3d gameobject{3}->lock_Dead->{4}->lock_name->{5}",
                    m_LockEntity, t, t.itfAttackGroupId, t.itfObjTarget, bDead, lockName);
                LogManager.LogWarning(msg);
                // With no usable lock, the state resets and Begin returns false.
                m_AI.ResetAIState();
            }
           
        }
        return false;
    }

    public override void End(T1 t) {
        base.End(t);
        m_bFlatCutSelfCirle = false;
        m_bCacheSkill = false;
        m_bOnlyFlat = false;
        m_bWaitCD = false;
    }
    public override void OnUpdate(T1 t) {
        base.OnUpdate(t);
		if (!m_AI.itfEnable) {
			m_AI.ResetAIState();
			LogManager.LogWarning("m_AI Has closed----》");
			return;
		}
        // In chase mode each update moves toward the lock. Once closer than m_fDistance, the chase
        // ends and Execute runs again. If the lock fails IsSafeEntity, chase mode stays on.
        if (m_bMoveTo) {
            if (EntityManager.IsSafeEntity(m_LockEntity)) {
                if (m_AI.m_Move != null) {
                    m_AI.m_Move.Move(m_LockEntity.itfObjTarget.transform.position);    
                }
                float distance = Vector3.Distance( t.itfObjTarget.transform.position, m_LockEntity.itfObjTarget.transform.position);
                if (m_fDistance > distance) {
                    m_bMoveTo = false;
                    Execute(t);
                }
            }
        } else if (m_fElapsed < Time.time){
            // Outside a chase, attacks are limited to one pass per g_fAttackInterval; m_fElapsed
            // holds the next allowed time.
            m_fElapsed = Time.time + g_fAttackInterval;

            if (m_bOnlyFlat) {
                Execute(t);
            } else {
                // A cached skill and a pending wait are checked separately, so both can trigger
                // Execute in the same interval.
                if (m_bCacheSkill) {
                    Execute(t);
                }
                if (m_bWaitCD){
                    m_bWaitCD = false;
                    Execute(t);
                }
            }
        }
    }
}
