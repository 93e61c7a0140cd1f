/*
 * Moves one entity with a Unity NavMeshAgent found on the entity's target object, and moves it
 * with position tweens for skill knockback and dashes. Move first checks that a NavMesh exists and
 * that CanMove allows the move. It then sets the agent's destination, switches the states system
 * to MOVE, records a stall checkpoint and fires a move event. StopMove clears the move flag and
 * sets STAND. The periodic OnTimer uses the checkpoint to stop a stalled agent, and stops the move
 * once the agent has no path. CanMove needs the states system that BackInit fetches, so moves are
 * refused until BackInit has run.
 */
using System;
using UnityEngine;
using AnyPlay;

/// <summary>
/// @Desc: 移动系统
/// </summary>
public class MoveEntitySys : BaseSystem
{
    /// <summary>
    /// Fetched once in InitNavMesh. Each later use checks it for null first.
    /// </summary>
    private NavMeshAgent m_Agent = null;
    /// <summary>
    /// Set only by a successful SetDestination in Move and cleared by StopMove. While it is false,
    /// OnTimer and MoveTimeOut do nothing and ReachDest reports arrival.
    /// </summary>
    private bool m_bMove = false;

    public bool itfBMove
    {
        get { return m_bMove; }
    }

    private StatesEntitySys m_sysStates = null;
    private SkillEntitySys m_sysSkill = null;
    private BufferEntitySys m_sysBuffer = null;
    /// <summary>
    /// Stall checkpoint: the time and position when the move began, or when MoveTimeOut last saw
    /// real progress.
    /// </summary>
    private float m_fLastMoveOutTime;
    private Vector3 m_vLastMoveOutPos;

    public override bool InitData(Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        InitNavMesh();
        return true;
    }

    public void InitNavMesh()
    {
        // 获取NavMeshAgent
        m_Agent = base.itfEntity.itfObjTarget.GetComponent<NavMeshAgent>();
        // A target object without an agent only logs an error, and the system keeps working with a
        // null agent.
        if (m_Agent == null)
        {
            LogManager.LogError(base.itfEntity.itfObjTarget.name + "的NavMeshAgent为空！检查模型NavMeshAgent和Colider！！");
        }
        else
        {
            // Lets the agent drive the transform. StopMove sets it back to true after each stop.
            m_Agent.updatePosition = true;
        }
    }

    /// <summary>
    /// Runs after InitData, when the entity's other systems can be fetched from its system manager.
    /// Each lookup happens once, and a missing system stays null and is skipped by later checks.
    /// </summary>
    public override void BackInit()
    {
        if (m_sysStates == null)
        {
            m_sysStates = base.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_STATES) as StatesEntitySys;
        }

        if (m_sysSkill == null)
        {
            m_sysSkill = base.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
        }

        if (m_sysBuffer == null)
        {
            m_sysBuffer = base.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_BUFFER) as BufferEntitySys;
        }
    }

    public override void OnEntityDead()
    {
        // 停止移动
        StopMove();

        // Only entities other than the main player lose their agent here. BackChangeMap sets
        // enabled back to true.
        if (!(base.itfEntity.itfMianPlayer))
        {
            // 怪物死亡禁用 NavMeshAgent
            if (m_Agent != null)
            {
                m_Agent.enabled = false;
            }
        }
    }
    
    public override void Destory()
    {
        base.Destory();

        if (base.itfEntity != null && base.itfEntity.itfObjTarget != null)
        {
            // Turns off every position tween on the object, including those started by
            // SkillAttackDisplacement and SkillDisplacement, so none keeps moving it afterwards.
            TweenPosition[] tPos = base.itfEntity.itfObjTarget.GetComponents<TweenPosition>();
            if (tPos != null)
            {
                for (int i = 0; i != tPos.Length; ++i)
                {
                    tPos[i].enabled = false;
                }
            }
        }

        if (m_sysStates != null)
        {
            m_sysStates = null;
        }

        if (m_sysSkill != null)
        {
            m_sysSkill = null;
        }
    }

    public override void OnReConnection()
    {
    }

    public override void OnTimer()
    {
        if (m_bMove)
        {
            // 移动超时检查
            MoveTimeOut();

            // With neither a pending path nor a current one, the agent has reached its goal or
            // dropped its path, so the move is ended.
            if (base.itfEntity.itfObjTarget.activeSelf
                && m_Agent != null
                && base.itfEntity != null
                && !m_Agent.pathPending
                && !m_Agent.hasPath)
            {
                StopMove();
            }
        }
    }

    public override void PerChangeMap()
    {
        StopMove();
    }

    public override void BackChangeMap()
    {
        // 切换地图后，NavMesh需要重新Bake
        if (m_Agent != null)
        {
            // Disabling and re-enabling in one step makes the agent attach again to the NavMesh of
            // the newly loaded map.
            m_Agent.enabled = false;
            m_Agent.enabled = true;
        }
    }

    public void Warp(Vector3 vDesPos)
    {
        if (m_Agent != null)
        {
            // A direct warp fails when the point is off the NavMesh. The fallback warps to the
            // nearest NavMesh point within 1000 units over area mask 255, and logs an error if
            // there is none.
            if (!m_Agent.Warp(vDesPos))
            {
                NavMeshHit hit;
                if (NavMesh.SamplePosition(vDesPos, out hit, 1000.0f, 255))
                {
                    m_Agent.Warp(hit.position);
                }
                else
                {
                    LogManager.LogError("Warp => NavMesh.SamplePosition erro! Check NavMesh!");
                }
            }
        }
    }

    public void WarpEx(Vector3 vDesPos)
    {
        // Unlike Warp, this forces the height to 1 and always samples, so (10, 35, 4) is snapped
        // to the NavMesh point nearest (10, 1, 4).
        vDesPos.y = 1.0f;
        if (m_Agent != null)
        {
            NavMeshHit hit;
            if (NavMesh.SamplePosition(vDesPos, out hit, 1000.0f, 255))
            {
                m_Agent.Warp(hit.position);
            }
            else
            {
                LogManager.LogError("Warp => NavMesh.SamplePosition erro! Check NavMesh!");
            }
        }
    }

    /// <summary>
    /// 判断NavMesh是否网格化失败
    /// </summary>
    /// <returns></returns>
    public bool IsFailedNavMesh()
    {
        // Rebuilds the triangulation of the whole loaded NavMesh on each call. Zero indices means
        // no NavMesh is loaded.
        NavMeshTriangulation navMeshTrian = NavMesh.CalculateTriangulation();
        if (navMeshTrian.indices.Length == 0)
        {
            return true;
        }
        return false;
    }

    // 是否去目标点会有阻挡
    public bool Obstruct(Vector3 target)
    {
        if (m_Agent != null)
        {
            NavMeshHit hit = new NavMeshHit();
            // Traces along the NavMesh from the agent toward the target and returns true when an
            // edge blocks straight travel.
            return m_Agent.Raycast(target, out hit);
        }
        return false;
    }

    public bool ReachDest()
    {
        // While moving, the entity has arrived only when its path is computed and less than 0.1
        // units remain. When not moving, this returns true.
        if (m_bMove)
        {
            if (m_Agent && !m_Agent.pathPending)
            {
                if (m_Agent.remainingDistance < 0.1f)
                {
                    return true;
                }
                return false;
            }
            return false;
        }
        return !m_bMove;
    }

    /// <summary>
    /// 移动
    /// </summary>
    /// <param name="vDesPos"></param>
    public void Move(Vector3 vDesPos)
    {
        // Every refusal check comes before any side effect, so a refused call leaves the skill,
        // the state and the flag untouched.
        if (IsFailedNavMesh())
        {
            // NavMesh网格化失败
            return;
        }

        if (m_Agent == null)
        {
            return;
        }

        if (!CanMove())
        {
            return;
        }

        if (base.itfEntity != null && base.itfEntity.itfObjTarget != null)
        {
            // A skill that is still singing is cancelled, so a move interrupts it instead of being
            // blocked by it.
            if (m_sysStates != null && m_sysStates.itfStates == eEntityStates.SKILL_SINGING && m_sysSkill != null)
            {
                m_sysSkill.StopSkill();
            }

            // On failure only an error is logged, and the move flag and the state are left as they
            // were.
            if (!m_Agent.SetDestination(vDesPos))
            {
                LogManager.LogError("寻路失败！");
            }
            else
            {
                m_bMove = true;
                if (m_sysStates != null)
                {
                    m_sysStates.SetStates(eEntityStates.MOVE, string.Empty);
                }

                // Starts the stall checkpoint for this move. The same start position is sent as
                // the event's source.
                m_fLastMoveOutTime = Time.time;
                m_vLastMoveOutPos = base.itfEntity.itfObjTarget.transform.position;

                // 事件
                tagEntityMove tagEMove = new tagEntityMove();
                tagEMove.entityTarget = base.itfEntity;
                tagEMove.vSrcPos = m_vLastMoveOutPos;
                tagEMove.vDesPos = vDesPos;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_MOVE, tagEMove);
            }
        }
    }

    public bool CanMove()
    {
        if (base.itfEntity.itfDead || base.itfEntity.itfObjTarget == null || !(base.itfEntity.itfObjTarget.activeSelf))
        {
            return false;
        }

        if (LoadLevelManager.GetSingel().itfLoading)
        {
            return false;
        }

        if (m_sysStates != null)
        {
            // SKILL_PLAY and SKILL_MOVE block walking, unlike SKILL_SINGING, which Move cancels
            // instead. A DontMove buffer control state also blocks walking.
            if (m_sysStates.itfStates == eEntityStates.DEAD 
                || m_sysStates.itfStates == eEntityStates.SKILL_PLAY
                || m_sysStates.itfStates == eEntityStates.SKILL_MOVE)
            {
                return false;
            }

            // 状态控制系统
            if (m_sysBuffer != null && m_sysBuffer.IsCtlStatesExits(eBufferCtlStates.DontMove))
            {
                return false;
            }
            return true;
        }
        // Reached before BackInit, or when the states lookup failed.
        return false;
    }

    public void StopMove()
    {
        // Does nothing unless a move is active, so a repeated call does not set STAND again.
        if (m_bMove)
        {
            m_bMove = false;
            // On an inactive object the agent calls are skipped, but the flag and the state are
            // still reset.
            if (m_Agent != null && m_Agent.gameObject != null && m_Agent.gameObject.activeSelf)
            {
                m_Agent.Stop(true);
                m_Agent.updatePosition = true;
            }

            if (m_sysStates != null)
            {
                m_sysStates.SetStates(eEntityStates.STAND, string.Empty);
            }
        }
    }

    public void MoveTimeOut()
    {
        if (m_bMove)
        {
            // 移动超时
            if ((Time.time - m_fLastMoveOutTime) >= 0.5f)
            {
                float fDis = Vector3.Distance(m_vLastMoveOutPos, base.itfEntity.itfObjTarget.transform.position);
                if (fDis <= 0.5f)
                {
                    StopMove();
                }
                else
                {
                    m_fLastMoveOutTime = Time.time;
                    m_vLastMoveOutPos = base.itfEntity.itfObjTarget.transform.position;
                }
            }
        }
    }

    /// <summary>
    /// 技能击退
    /// </summary>
    /// <param name="vDir">方向</param>
    /// <param name="del">Callback</param>
    public void SkillAttackDisplacement(Vector3 vDir, EventDelegate.Callback del)
    {
        // Tweens the transform over 0.4 s to its position plus twice vDir, so from (5,0,5) with
        // vDir (1,0,0) it ends at (7,0,5). The tween steps on fixed update and eases out.
        TweenPosition tweenPos = TweenPosition.BeginAlone(base.itfEntity.itfObjTarget, 0.4f, base.itfEntity.itfObjTarget.transform.position + vDir * 2.0f, (int)eTweenGroudID.Skill_AttackDisplacement);
        if (tweenPos != null)
        {
            tweenPos.ignoreTimeScale = false;
            tweenPos.mUpdateStly = eUITweenerUpdateStly.OnFixUpdate;
            tweenPos.method = UITweener.Method.EaseOut;
            if (del != null)
            {
                tweenPos.SetOnFinished(del);
            }
        }
    }

    /// <summary>
    /// 判断位移是否阻挡
    /// </summary>
    /// <param name="vDesPos"></param>
    /// <returns>NavMeshPath.status != NavMeshPathStatus.PathComplete return false</returns>
    public bool CanSkillDisplacement(Vector3 vDesPos)
    {
        // True only for a complete path whose every segment points along the start-to-end
        // direction. A bend, an incomplete path, a failed calculation, or a missing NavMesh or
        // agent gives false.
        if (!IsFailedNavMesh() && m_Agent != null)
        {
            NavMeshPath path = new NavMeshPath();
            if (m_Agent.CalculatePath(vDesPos, path))
            {
                if (path.status != NavMeshPathStatus.PathComplete)
                {
                    return false;
                }

                // 判断是否有生硬的拐点  path.corners 拐点
                Vector3 vDirStart = (path.corners[path.corners.Length - 1] - path.corners[0]).normalized;

                // Normalized directions are compared exactly, so even a tiny bend returns false.
                for (int i = 1; i != path.corners.Length; ++i)
                {
                    Vector3 vDirNow = (path.corners[i] - path.corners[i - 1]).normalized;
                    if (vDirStart != vDirNow)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        return false;
    }

    public void SkillDisplacement(Vector3 vDesPos, float fTime, EventDelegate.Callback del)
    {
        // Moves to vDesPos over fTime seconds at constant speed, stepped each frame. It checks no
        // obstruction itself.
        TweenPosition tweenPos = TweenPosition.BeginAlone(base.itfEntity.itfObjTarget, fTime, vDesPos, (int)eTweenGroudID.Skill_Displacement);
        if (tweenPos != null)
        {
            tweenPos.ignoreTimeScale = false;
            tweenPos.mUpdateStly = eUITweenerUpdateStly.OnUpdate;
            tweenPos.method = UITweener.Method.Linear;
            if (del != null)
            {
                tweenPos.SetOnFinished(del);
            }
        }
    }

	public void SetAngentAvoidancePriority(int nVal)
	{
		if(m_Agent != null)
		{
			// In Unity's local avoidance, a lower value gives the agent higher priority.
			m_Agent.avoidancePriority = nVal;
		}
	}
}
