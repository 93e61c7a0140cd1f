/*
 * Gives an NPC its systems, stats and death sequence. InitSystem tries to register movement,
 * states, property view, hurt blood, skill, effect, buffer and NPC AI systems, then caches the
 * buffer system. CalculateAllData grows each matching data value by level, adds a rank bonus to
 * five combat stats, applies buffs, sets Blade from buffs alone, applies the move speed and fires
 * an event. OnDead plays the death sound and animation. When the animation ends it plays an
 * effect, sinks the body and destroys the entity object after the sink. LoadCacheAssest loads the
 * skill, death and attack resources ahead of use.
 */
using UnityEngine;
using AnyPlay;

//有动态属性的物体
public class NPC : Entity
{
    //动态属性
    private Property<eNpcDynPropert> m_dynPropert;

    /// <summary>
    /// Not created in InitData; it must be assigned through itfDataPropert before the calculations,
    /// OnDead or LoadCacheAssest read it.
    /// </summary>
    private Property<eNpcDataPropert> m_dataPropert;

    /// <summary>
    /// Stays null if the buffer system failed its InitData, and then stats get no buff adjustment.
    /// </summary>
    private BufferEntitySys m_sysBuffer;

    public Property<eNpcDynPropert> itfDynPropert { get { return m_dynPropert; } }

    public Property<eNpcDataPropert> itfDataPropert
    {
        get { return m_dataPropert; }
        set { m_dataPropert = value; }
    }


    public override void InitData()
    {
        base.InitData();

        if (m_dynPropert == null)
        {
            m_dynPropert = new Property<eNpcDynPropert>();
        }

        itfEntityType = (System.Enum)eEntityType.E_ET_NPC;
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
        io_sys = new NPCAISys();
        if (io_sys != null && io_sys.InitData((System.Enum)eEntitySys.E_ES_NPC_AI, this))
        {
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
    /// Picking an NPC has no effect.
    /// </summary>
    public override void OnPickedUp()
    {
    }

    public override void OnDead()
    {
        base.OnDead();

        BoxCollider io_Collider = itfObjTarget.GetComponent<BoxCollider>();
        if (io_Collider != null)
        {
            io_Collider.enabled = false;
        }

        AudioManager.GetSingel().PlaySound(itfDataPropert.ToString(eNpcDataPropert.DeadSound), false);

        string states = itfDataPropert.ToString(eNpcDataPropert.DeadAni);

        //状态系统
        StatesEntitySys io_StateSys = itfSysMgr.GetSystem((System.Enum)eEntitySys.E_ES_STATES) as StatesEntitySys;
        if (io_StateSys != null)
        {
            io_StateSys.SetStates(eEntityStates.DEAD, states);
        }

        // The handler runs when the DeadAni animation ends. The body sinks 2 units over 3 s, and
        // the entity object is removed once the sink finishes.
        AnimationListener.AnimationEnd HandlerDeadAnimationEnd = delegate()
        {
            EffectEntitySys.PlayTerrainEff(itfDataPropert.ToString(eNpcDataPropert.DeadEff), itfObjTarget.transform.position, itfObjTarget.transform.localEulerAngles.y);

            TweenPosition tweenPos = TweenPosition.Begin(itfObjTarget, 3, itfObjTarget.transform.position + Vector3.down * 2);

            if (tweenPos != null)
            {
                EventDelegate.Callback tweenFinish = delegate()
                {
                    EntityManager.DestoryEntityObject(this);
                };

                tweenPos.SetOnFinished(tweenFinish);
            }
        };

        AnimationListener listener = AnimationListener.Begin(itfObjTarget, states, HandlerDeadAnimationEnd);

        // Here the animation listener is started before Destory, and the nav agent is turned off
        // afterwards.
        Destory();

        NavMeshAgent agent = itfObjTarget.GetComponent<NavMeshAgent>();
        if (agent != null)
        {
            agent.enabled = false;
        }
    }

    public override void Destory()
    {
        base.Destory();
    }

    /// <summary>
    /// 重新设置动态属性值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="eType"></param>
    public void SetDynPropert<T>(eNpcDynPropert eType, T val)
    {
        // Reads the old value as an object before overwriting it, then fires the change event with
        // the old value, the new value and this NPC. If the store is null, nothing happens.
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
            // The stored speed is divided by 100, so 250 gives an agent speed of 2.5.
            agent.speed = itfDynPropert.ToFloat(eNpcDynPropert.MovingSpeed) / 100;
        }
    }

    /// <summary>
    /// 计算所有需要实时计算的数据
    /// </summary>
    public void CalculateAllData()
    {
        // MovingSpeed must be computed before UpdateMoveSpeed reads it, and the end event goes
        // last so its listeners see the final values.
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
        // Blade is the buff total alone, starting from zero. It is written through SetDynPropert,
        // so a change event fires.
        float io_fValue = 0;

        if (m_sysBuffer != null)
        {
            m_sysBuffer.CalculatePropertBufferAdd(eNpcDynPropert.Blade.ToString(), ref io_fValue);
        }

        SetDynPropert(eNpcDynPropert.Blade, io_fValue);
    }

    //计算物理攻击，魔法攻击，物理防御，魔法防御，血量
    private void CalculateDynConfigData()
    {
        // Level and rank are read from the dynamic store before the loop, so they must already
        // hold values.
        int nLv = itfDynPropert.ToInt(eNpcDynPropert.Level);   //等级
        int nRase = itfDynPropert.ToInt(eNpcDynPropert.Swallow_Lv);   //品阶

        // Only properties from HP_MAX to MovingSpeed that also exist by name in the data enum are
        // computed; the others keep their old value.
        for (eNpcDynPropert i = eNpcDynPropert.HP_MAX; i <= eNpcDynPropert.MovingSpeed; ++i)
        {
            string attractName = i.ToString();
            if (System.Enum.IsDefined(typeof(eNpcDataPropert), attractName))
            {
                System.Enum eNpcDataProp = System.Enum.Parse(typeof(eNpcDataPropert), attractName) as System.Enum;
                
                if (eNpcDataProp != null)
                {
                    float base1 = itfDataPropert.ToFloat((eNpcDataPropert)eNpcDataProp);

                    if (System.Enum.IsDefined(typeof(eNpcDataPropert), attractName + "_Up"))
                    {
                        System.Enum eNpcDataGrowProp = System.Enum.Parse(typeof(eNpcDataPropert), attractName + "_Up") as System.Enum;
                        if (eNpcDataGrowProp != null)
                        {
                            // Growth is linear in level above 1: a base of 100, level 5 and an _Up
                            // of 0.2 give 100 × (4 × 0.2 + 1) = 180. At level 1 the base is
                            // unchanged.
                            base1 *= (nLv - 1) * itfDataPropert.ToFloat((eNpcDataPropert)eNpcDataGrowProp) + 1;
                        }
                    }
                    else if (((attractName.CompareTo("AttackSpeed") != 0)  && (attractName.CompareTo("MovingSpeed") != 0)))
                    {
                        LogManager.LogError("eNpcDataPropert没有" + attractName + "的Up成长属性！");
                    }

                    //物理攻击，魔法攻击，物理防御，魔法防御，血量会加品阶修正
                    if (i == eNpcDynPropert.HP_MAX || i == eNpcDynPropert.PhysicalAttacks || i == eNpcDynPropert.MagicAttack ||
                        i == eNpcDynPropert.PhysicalDefense || i == eNpcDynPropert.MagicDefense)
                    {
                        // Each rank adds 10% of the current value: rank 3 turns 180 into 180 + 54
                        // = 234. The bonus applies after level growth and before buffs.
                        base1 += base1 * 0.1f * nRase;
                    }

                    if (m_sysBuffer != null)
                    {
                        // The buffer system may change the value in place through ref, as the last
                        // step before it is stored.
                        m_sysBuffer.CalculatePropertBufferAdd(i.ToString(), ref base1);
                    }

                    itfDynPropert.SetVal<float>(i, base1);
                }
            }
        }
    }

    public void LoadCacheAssest()
    {

        // Nothing loads when ResourceManager.IsExits() returns false.
        if (!ResourceManager.IsExits())
        {
            return;
        }

        SkillEntitySys skillSys = itfSysMgr.GetSystem((System.Enum)eEntitySys.E_ES_SKILL) as SkillEntitySys;
        if (skillSys != null)
        {
            skillSys.LoadCacheAssest();
        }

        // The loaded objects are not kept here. The particle path is used for DeadEff and the
        // audio path for both sounds.
        ResourceManager.LoadResources<Object>(ResourceManager.STR_PATH_PARTICLE, itfDataPropert.ToString(eNpcDataPropert.DeadEff));
        ResourceManager.LoadResources<Object>(ResourceManager.STR_PATH_AUDIO, itfDataPropert.ToString(eNpcDataPropert.AttackSound));

        ResourceManager.LoadResources<Object>(ResourceManager.STR_PATH_AUDIO, itfDataPropert.ToString(eNpcDataPropert.DeadSound));
    }
}
