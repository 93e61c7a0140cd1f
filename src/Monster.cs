/*
 * Gives a monster its systems, property updates and death sequence. InitData creates the dynamic
 * property store. InitSystem tries to register movement, states, property view, hurt blood, skill,
 * effect, buffer and monster AI systems, then caches the buffer system. CalculateAllData copies
 * the matching data values into the dynamic properties with buff adjustments, sets Blade from
 * buffs alone, applies the move speed and then fires an event. OnDead disables collision and
 * pathing, plays the death sound and animation, and knocks the body back. When the animation ends
 * it sinks the body and, once the sink finishes, destroys the entity object.
 */
using UnityEngine;
using AnyPlay;

//有动态属性的物体
public class Monster : Entity
{
    //动态属性
    private Property<eMonsterDynPropert> m_dynPropert;

    /// <summary>
    /// Not created in InitData; it must be assigned through itfDataPropert before the calculations
    /// or OnDead read it.
    /// </summary>
    private Property<eMonsterDataPropert> m_dataPropert;

    /// <summary>
    /// Looked up after all systems are registered. It stays null if the buffer system failed its
    /// InitData, and then no buff adjustments are made.
    /// </summary>
    private BufferEntitySys m_sysBuffer;

    public Property<eMonsterDynPropert> itfDynPropert { get { return m_dynPropert; } }

    public Property<eMonsterDataPropert> itfDataPropert
    {
        get { return m_dataPropert; }
        set { m_dataPropert = value; }
    }


    public override void InitData()
    {
        base.InitData();

        if (m_dynPropert == null)
        {
            m_dynPropert = new Property<eMonsterDynPropert>();
        }

        itfEntityType = (System.Enum)eEntityType.E_ET_MONSTER;
    }

    public override void InitSystem(Entity entity)
    {
        base.InitSystem(entity);

        BaseSystem io_sys = null;

        //移动系统
        io_sys = new MoveEntitySys();
        if (io_sys != null && io_sys.InitData((System.Enum)eEntitySys.E_ES_MOVE, this))
        {
            itfSysMgr.AddSystem(io_sys);
        }
        else { }

        //状态系统
        io_sys = new StatesEntitySys();
        if (io_sys != null && io_sys.InitData((System.Enum)eEntitySys.E_ES_STATES, this))
        {
            itfSysMgr.AddSystem(io_sys);
        }
        else { }

        //属性显示系统
        io_sys = new PropertyViewEntitySys();
        if (io_sys != null && io_sys.InitData((System.Enum)eEntitySys.E_ES_PROPERTYVIEW, this))
        {
            itfSysMgr.AddSystem(io_sys);
        }
        else { }

        //扣血表现
        io_sys = new HurtBloodEntitySys();
        if (io_sys != null && io_sys.InitData((System.Enum)eEntitySys.E_ES_HURTBLOOD, this))
        {
            itfSysMgr.AddSystem(io_sys);
        }
        else { }

        //技能
        io_sys = new SkillEntitySys();
        if (io_sys != null && io_sys.InitData((System.Enum)eEntitySys.E_ES_SKILL, this))
        {
            itfSysMgr.AddSystem(io_sys);
        }
        else { }

        //特效
        io_sys = new EffectEntitySys();
        if (io_sys != null && io_sys.InitData((System.Enum)eEntitySys.E_ES_EFFECT, this))
        {
            itfSysMgr.AddSystem(io_sys);
        }
        else { }

        //buff
        io_sys = new BufferEntitySys();
        if (io_sys != null && io_sys.InitData((System.Enum)eEntitySys.E_ES_BUFFER, this))
        {
            itfSysMgr.AddSystem(io_sys);
        }
        else { }

        //AI系统
        io_sys = new MonsterAISys();
        if (io_sys != null && io_sys.InitData((System.Enum)eEntitySys.E_ES_MONSTER_AI, this))
        {
            MonsterAISys mosterSys = io_sys as MonsterAISys;
            itfSysMgr.AddSystem(io_sys);
        }
        else { }

        //实体管理器加载完所有系统的时候，
        itfSysMgr.BackInit();

        // The lookup comes after BackInit, once every system has been added to the manager.
        if (m_sysBuffer == null)
        {
            m_sysBuffer = itfSysMgr.GetSystem((System.Enum)eEntitySys.E_ES_BUFFER) as BufferEntitySys;
        }
    }
    public override void OnTimer()
    {
        base.OnTimer();
    }

    /// <summary>
    /// Picking a monster has no effect.
    /// </summary>
    public override void OnPickedUp()
    {
    }

    public override void OnDead()
    {
        base.OnDead();

        // A disabled collider takes no part in physics or raycasts.
        BoxCollider io_Collider = itfObjTarget.GetComponent<BoxCollider>();
        if (io_Collider != null)
        {
            io_Collider.enabled = false;
        }

        AudioManager.GetSingel().PlaySound(itfDataPropert.ToString(eMonsterDataPropert.DeadSound), false);

        string states = itfDataPropert.ToString(eMonsterDataPropert.DeadAni);

        //状态系统
        StatesEntitySys io_StateSys = itfSysMgr.GetSystem((System.Enum)eEntitySys.E_ES_STATES) as StatesEntitySys;
        if (io_StateSys != null)
        {
            io_StateSys.SetStates(eEntityStates.DEAD, states);
        }

        // This sets itfDead before the knockback and the animation listener are set up; the rest
        // of the method still works on itfObjTarget.
        Destory();

        NavMeshAgent agent = itfObjTarget.GetComponent<NavMeshAgent>();
        if (agent != null)
        {
            agent.enabled = false;
        }

        //  随机范围路径
        Vector3 vec = itfObjTarget.transform.TransformDirection(Vector3.back);

        // The knockback lasts 0.4 s and covers a random 0.5 to 2 units. A monster at the origin
        // facing +z that rolls 1.2 slides to (0,0,-1.2).
        TweenPosition tweenPos = TweenPosition.BeginAlone(itfObjTarget, 0.4f, itfObjTarget.transform.position + vec * Random.Range(0.5f, 2f), (int)eTweenGroudID.Dead_Back);

        if (tweenPos != null)
        {
            // With ignoreTimeScale false, the knockback follows the game's time scale and slows or
            // pauses with it.
            tweenPos.ignoreTimeScale = false;
            tweenPos.mUpdateStly = eUITweenerUpdateStly.OnFixUpdate;
            tweenPos.method = UITweener.Method.EaseOut;
        }

        // This runs when the death animation named by DeadAni ends. It reads the position at that
        // moment, so the effect appears where the knockback left the body.
        AnimationListener.AnimationEnd HandlerDeadAnimationEnd = delegate()
        {
            EffectEntitySys.PlayTerrainEff(itfDataPropert.ToString(eMonsterDataPropert.DeadEff), itfObjTarget.transform.position, itfObjTarget.transform.localEulerAngles.y);

            if (agent != null)
            {
                agent.enabled = false;
            }

            // The body sinks 2 units over 3 s. This reuses the captured tweenPos variable.
            tweenPos = TweenPosition.BeginAlone(itfObjTarget, 3, itfObjTarget.transform.position + Vector3.down * 2, (int)eTweenGroudID.Dead_Down);

            if (tweenPos != null)
            {
                EventDelegate.Callback tweenFinish = delegate()
                {
                    // The entity object is removed only once the sink tween reports it has
                    // finished.
                    EntityManager.DestoryEntityObject(this);
                };

                tweenPos.SetOnFinished(tweenFinish);
            }
        };

        AnimationListener listener = AnimationListener.Begin(itfObjTarget, states, HandlerDeadAnimationEnd);
    }

    /// <summary>
    /// The dead flag is set before the base teardown runs.
    /// </summary>
    public override void Destory()
    {
        itfDead = true;
        base.Destory();
    }

    /// <summary>
    /// 重新设置动态属性值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="eType"></param>
    public void SetDynPropert<T>(eMonsterDynPropert eType, T val)
    {
        if (itfDynPropert != null)
        {
            object oldVal = itfDynPropert.ToVal<object>(eType);
            itfDynPropert.SetVal<T>(eType, val);

            tagEntityDynPropertChange tagDynPropert = new tagEntityDynPropertChange();
            tagDynPropert.eType = eType;

            tagDynPropert.oldVal = oldVal;
            tagDynPropert.newVal = val;

            tagDynPropert.entityTarget = this;

            EventServerMgr.GetSingel().FireEvent((System.Enum)eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE,
                        (tagBaseEvent)(tagDynPropert));
        }
    }

    /// <summary>
    /// 更新移动速度
    /// </summary>
    private void UpdateMoveSpeed()
    {
        NavMeshAgent agent = itfObjTarget.GetComponent<NavMeshAgent>();

        if (agent != null)
        {
            // The stored speed is divided by 100, so a MovingSpeed of 350 gives an agent speed of
            // 3.5.
            agent.speed = itfDynPropert.ToFloat(eMonsterDynPropert.MovingSpeed) / 100;
        }
    }

    /// <summary>
    /// 计算所有需要实时计算的数据
    /// </summary>
    public void CalculateAllData()
    {
        // The order matters: MovingSpeed must be computed before UpdateMoveSpeed reads it, and the
        // end event goes last so its listeners see the final values.
        CalculateDynConfigData();
        CalculateBlade();

        UpdateMoveSpeed();

        tagEntityDynPropertCalculateEnd closeGame = new tagEntityDynPropertCalculateEnd();

        closeGame.entityTarget = this;

        // 发送角色设置状态成功的消息
        EventServerMgr.GetSingel().FireEvent((System.Enum)eEventDef.E_EVENT_PLAYER_DYNPROPERT_CALCULATE_END,
                    (tagBaseEvent)(closeGame));
    }

    /// <summary>
    /// 计算命中
    /// </summary>
    /// <returns></returns>
    private void CalculateBlade()
    {
        // Blade starts at zero and takes only what the buffer system adds. It is written through
        // SetDynPropert, so unlike the other values it fires a change event.
        float io_fValue = 0;

        if (m_sysBuffer != null)
        {
            m_sysBuffer.CalculatePropertBufferAdd(eMonsterDynPropert.Blade.ToString(), ref io_fValue);
        }

        SetDynPropert(eMonsterDynPropert.Blade, io_fValue);
    }

    /// <summary>
    /// 计算属性
    /// </summary>
    private void CalculateDynConfigData()
    {
        // Covers every dynamic property from Level to MovingSpeed that has a data property with the
        // same name. Names with no match are skipped and keep their old value. The values are
        // written directly, so no change event fires for them.
        for (eMonsterDynPropert i = eMonsterDynPropert.Level; i <= eMonsterDynPropert.MovingSpeed; ++i)
        {
            if (System.Enum.IsDefined(typeof(eMonsterDataPropert), i.ToString()))
            {
                System.Enum eNpcDataProp = System.Enum.Parse(typeof(eMonsterDataPropert), i.ToString()) as System.Enum;

                if (eNpcDataProp != null)
                {
                    // The buffer system may change this value in place through the ref argument
                    // before it is stored.
                    float io_fValue = itfDataPropert.ToFloat((eMonsterDataPropert)eNpcDataProp);

                    if (m_sysBuffer != null)
                    {
                        m_sysBuffer.CalculatePropertBufferAdd(i.ToString(), ref io_fValue);
                    }

                    itfDynPropert.SetVal<float>(i, io_fValue);
                }
            }
        }
    }

    /// <summary>
    /// 怪物位置同步一次
    /// </summary> 
    public void AutoWarp()
    {
        // An entity that EntityManager does not report as safe, or an inactive object, is skipped.
        // Otherwise the move system is warped to the object's current position.
        if (!EntityManager.IsSafeEntity(this) || !itfObjTarget.activeSelf)
        {
            return;
        }
        MoveEntitySys io_moveSys = itfSysMgr.GetSystem((System.Enum)eEntitySys.E_ES_MOVE) as MoveEntitySys;
        if (io_moveSys != null)
        {
            io_moveSys.Warp(itfObjTarget.transform.position);
        }
    }
}
