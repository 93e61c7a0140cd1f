/*
 * Keeps a player's stats and gameplay subsystems in step. InitSystem registers the per-entity
 * systems, plus an extra set and two item-event subscriptions for the main player, then caches the
 * buffer, bag, title and skill systems. CalculateAllData rebuilds every dynamic stat from the
 * static data property, the level table and the title, equipment and buffer bonuses, writing each
 * value through SetDynPropert so a change event fires. Item events and ChangeOucc only set flags,
 * and OnTimer turns them into one recalculation or HP refill on the next tick. Death, occupation
 * change and teardown swap or release the GameObject and the cached systems.
 */
using UnityEngine;
using AnyPlay;
using System;
using System.Collections.Generic;
using GameDef;

/// <summary>
/// 玩家
/// </summary>
public class Player : Entity
{
    //动态属性
    Property<ePlayerDynPropert> m_dynPropert;
    /// <summary>
    /// 接口 动态属性
    /// </summary>
    public Property<ePlayerDynPropert> itfDynPropert
    {
        // Holds the computed runtime stats. InitData creates it if absent, and every Calculate
        // method writes into it through SetDynPropert.
        get { return m_dynPropert; }
        set { m_dynPropert = value; }
    }

    //静态属性
    Property<ePlayerDataPropert> m_dataPropert;
    /// <summary>
    /// 接口 静态属性
    /// </summary>
    public Property<ePlayerDataPropert> itfDataPropert
    {
        // Holds the static configuration for the current profession. It is only assigned from
        // outside or by ChangeOucc, and supplies base stats, agent sizes, sounds and the death
        // animation.
        get { return m_dataPropert; }
        set { m_dataPropert = value; }
    }

    // 是否需要计算 全部属性
    private bool m_bNeedCalculateAllData = false;
    /// <summary>
    /// 接口 是否需要计算 全部属性
    /// </summary>
    public bool itfNeedCalculateAllData
    {
        // OnTimer reads this deferred request and clears it before recalculating, so several
        // requests set within one tick lead to one CalculateAllData pass. The gem or
        // random-property event handler and ChangeOucc set it.
        get { return m_bNeedCalculateAllData; }
        set { m_bNeedCalculateAllData = value; }
    }

    /// <summary>
    /// Same deferred pattern as the recalculation flag: OnTimer clears it and then passes
    /// int.MaxValue to SetEntityHp.
    /// </summary>
    bool m_bNeedFullOfBlood = false;
    public bool itfNeedFullOfBlood
    {
        get { return m_bNeedFullOfBlood; }
        set { m_bNeedFullOfBlood = value; }
    }

    /// <summary>
    /// False until the first CalculateAllData pass. That pass sets it and passes int.MaxValue to
    /// SetEntityHp once, so later recalculations leave current HP alone.
    /// </summary>
    bool m_bInitCalculate = false;
    public bool itfInitCalculate
    {
        get { return m_bInitCalculate; }
        set { m_bInitCalculate = value; }
    }

    /// <summary>
    /// Cached system references, looked up after BackInit in InitSystem and cleared in Destory.
    /// Each Calculate method checks them for null, so a missing system only drops its own bonus
    /// from the result.
    /// </summary>
    BufferEntitySys m_sysBuffer;
    BagEntitySys m_sysbag;
    TitleEntitySys m_sysTitel;
    SkillEntitySys m_sysSkill;

    // 初始化数据
    public override void InitData()
    {
        // Runs the base setup first, then creates the dynamic property only when none exists, so
        // calling it again keeps the values already stored.
        base.InitData();
        if (null == m_dynPropert)
        {
            m_dynPropert = new Property<ePlayerDynPropert>();
        }
        itfEntityType = eEntityType.E_ET_PLAYER;
    }

    /// <summary>
    /// Each system is created, initialised with its enum key and this player, and added only if
    /// InitData returns true. A system that fails InitData is left out without any log, and later
    /// lookups for its key get null.
    /// </summary>
    public override void InitSystem(Entity entity)
    {
        base.InitSystem(entity);
        BaseSystem system;
        system = new MoveEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_MOVE, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }

        system = new StatesEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_STATES, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }

        // The property-view system is added only for players other than the main player.
        if(!itfMianPlayer)
        {
            system = new PropertyViewEntitySys();
            if (null != system && system.InitData(eEntitySys.E_ES_PROPERTYVIEW, this))
            {
                itfSysMgr.AddSystem(system);
            }
            else
            {
            }
        }

        //HurtBlood
        system = new HurtBloodEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_HURTBLOOD, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //BAG
        system = new BagEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_BAG, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //装备
        system = new EquipEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_EQUIP, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //技能
        system = new SkillEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_SKILL, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //特效
        system = new EffectEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_EFFECT, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //BUFFER
        system = new BufferEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_BUFFER, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //佣兵
        system = new MercenaryEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_MERCENARY, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //佣兵觉醒
        system = new MercenaryMixEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_MERCENARY_MIX, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //佣兵强化
        system = new MercenaryStrengthEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_MERCENARY_STRENGTH, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //称号系统
        system = new TitleEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_TITLE, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        
        // The main-player systems are added before BackInit so they are part of the same
        // post-initialisation pass as the common ones.
        if (itfMianPlayer)
        {
            InitMianPlayerSystem();
        }
        
        // BackInit runs only after every AddSystem call, and the cached references are fetched
        // after it, so the lookups see the final set of systems.
        itfSysMgr.BackInit();

        // The "as" cast yields null when the key is absent or maps to another type. The null
        // checks also keep references already cached by an earlier call.
        if (null == m_sysBuffer)
        {
            m_sysBuffer = itfSysMgr.GetSystem(eEntitySys.E_ES_BUFFER) as BufferEntitySys;
        }
        if (null == m_sysbag)
        {
            m_sysbag = itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        }
        if (null == m_sysTitel)
        {
            m_sysTitel = itfSysMgr.GetSystem(eEntitySys.E_ES_TITLE) as TitleEntitySys;
        }
        if (null == m_sysSkill)
        {
            m_sysSkill = itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
        }
    }

    /// <summary>
    /// Called only from InitSystem when the player is the main player. Besides adding main-player
    /// systems, it subscribes the two item handlers. Destory removes those subscriptions under the
    /// same main-player condition.
    /// </summary>
    void InitMianPlayerSystem()
    {
        BaseSystem system;
        system = new EuipCastEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_EQUIPCAST, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //全身强化

        system = new BodyPartStrengthSys();
        if (null != system && system.InitData(eEntitySys.E_ES_BODY_STRENGTH, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //装备重铸
        system = new EuipReCastEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_EQUI_RE_PCAST, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        system = new GemMixAndMosaicEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_GEMMIX_MOSAIC, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }

        //SelectChapterEntitySys 选章节信息
        system = new SelectChapterEntitySys();
        if (null != system && system.InitData(eEntitySys.E_SELECT_CHAPTER, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //AI系统
        system = new PlayerAISys();
        if (null != system && system.InitData(eEntitySys.E_ES_PLAYER_AI, this))
        {
            PlayerAISys fss = system as PlayerAISys;
            // The AI system is registered disabled, so it does nothing until other code turns it
            // on.
            fss.itfEnable = false;
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        //聊天系统
        system = new ChatEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_CHAT, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }

        //好友系统
        system = new FriendEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_FRIEND, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }

        //邮件系统
        system = new MailEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_Mail, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }

        //仓库系统
        system = new DepotEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_DEPOT, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }

        //拍卖系统
        system = new ActionHouseEntitySys();
        if (null != system && system.InitData(eEntitySys.E_ES_AcHouse, this))
        {
            itfSysMgr.AddSystem(system);
        }
        else
        {
        }
        // Both handlers filter on entityTarget themselves, because these events reach every
        // subscriber.
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CON_CHANGE,
            OnEntityItemConChangeEvent, false);

        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE,
            OnEntityItemDynPptChangeEvent, false);
    }

    /// <summary>
    /// Each flag is cleared before its work runs, so a flag set again during that work is handled
    /// on the next tick rather than lost.
    /// </summary>
    public override void OnTimer()
    {
        base.OnTimer();
        if (m_bNeedCalculateAllData)
        {
            m_bNeedCalculateAllData = false;
            CalculateAllData();
        }
        if (m_bNeedFullOfBlood)
        {
            itfNeedFullOfBlood = false;
            EntityManager.GetSingel().SetEntityHp(this,int.MaxValue);
        }
    }

    public override void OnPickedUp()
    {
    }

    /// <summary>
    /// The collider is disabled and the death sound plays, then the DEAD state starts with the
    /// configured death animation. After that, the main player and other players take separate
    /// paths.
    /// </summary>
    public override void OnDead()
    {
        base.OnDead();
        // Disabling the collider stops the dead body from blocking or being hit.
        BoxCollider col = itfObjTarget.GetComponent<BoxCollider>();
        if (col != null)
        {
            col.enabled = false;
        }
        AudioManager.GetSingel().PlaySound(itfDataPropert.ToString(ePlayerDataPropert.DeadSound), false);
        string strAni = itfDataPropert.ToString(ePlayerDataPropert.DeadAni);
        StatesEntitySys statesSys = itfSysMgr.GetSystem(eEntitySys.E_ES_STATES) as StatesEntitySys;
        if (null != statesSys)
        {
            statesSys.SetStates(eEntityStates.DEAD, strAni);
        }
        
        if (itfMianPlayer == true)
        {
            // Sets game time back to normal speed, in case it was changed before death, so the
            // death handling and UI run at full speed.
            Time.timeScale = 1.0f;
            PlayerAISys sysAI = itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;

            // The main-player-dead event fires only when the AI system exists and is not in PVP.
            // In PVP, or without an AI system, the main player gets no death event from here.
            if (null != sysAI && sysAI.m_bPVPIng == false)
            {
                tagBaseEvent mainPlayerDeadEvent = new tagBaseEvent();
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_MAIN_PLAYER_DEAD, mainPlayerDeadEvent);
            }
        }
        else
        {
            // For other players, the GameObject is destroyed from the animation-end callback, so
            // the death animation plays out. Destory runs at once and releases references while
            // the object is still on screen.
            AnimationListener.AnimationEnd deadCallBack = () => 
            {
                EntityManager.DestoryEntityObject(this);
            };
            AnimationListener animaLiten = AnimationListener.Begin(itfObjTarget, strAni, deadCallBack);
            Destory();
        }
    }

    /// <summary>
    /// Clears the cached systems after the base teardown, so any later stat calculation on this
    /// instance skips every bonus.
    /// </summary>
    public override void Destory()
    {
        base.Destory();
        m_sysbag = null;
        m_sysBuffer = null;
        m_sysTitel = null;
        m_sysSkill = null;
        // Unsubscribes only the main player, matching InitMianPlayerSystem. The IsExits check
        // avoids creating or touching the event manager during shutdown.
        if (itfMianPlayer == true && EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CON_CHANGE,
                OnEntityItemConChangeEvent);

            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE,
                OnEntityItemDynPptChangeEvent);
        }
    }

    //进入大都市
    public void EnterMajorCity()
    {
        // Entering the major city only clears every effect on the player, if the effect system
        // exists.
        EffectEntitySys sys = itfSysMgr.GetSystem(eEntitySys.E_ES_EFFECT) as EffectEntitySys;
        if (null != sys)
        {
            sys.ClearAllEffect();
        }
    }

    /// <summary>
    /// Reacts when an item on this player changes container. Events for other entities, or of
    /// another type, are ignored.
    /// </summary>
    void OnEntityItemConChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityItemContChange conChangeEvent = baseEvent as tagEntityItemContChange;
        if (null != conChangeEvent && this == conChangeEvent.entityTarget)
        {
            // Acts only when container 1 is the source or the destination. For example, a move
            // from 2 to 1 or from 1 to 0 triggers it, and a move from 2 to 3 does not.
            if (conChangeEvent.nNewCon == 1 ||
                conChangeEvent.nOldCon == 1)
            {
                // The order matters. Buffers are cleared first so stale passive bonuses are not
                // counted. Stats are then recalculated without combat power. Passive skills are
                // reapplied, and the buffer flag asks for a further pass that includes the new
                // buffers. If either cached system is null, nothing happens.
                if (m_sysBuffer != null && m_sysSkill!=null)
                {
                    m_sysBuffer.Clear();
                    CalculateAllData(false);
                    m_sysSkill.UseOccuPassiveSkill();
                    m_sysSkill.UseGuildPassiveSkill();
                    m_sysBuffer.m_bNeedCalculatePpt = true;
                }
            }
        }
    }

    /// <summary>
    /// Handles property changes on this player's equipment. It only sets the recalculation flag, so
    /// the work waits for OnTimer.
    /// </summary>
    void OnEntityItemDynPptChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityItemDynPropertChange dynPptChgEvent = baseEvent as tagEntityItemDynPropertChange;
        if (null != dynPptChgEvent &&
            this == dynPptChgEvent.entityTarget &&
            dynPptChgEvent.itemType.Equals(eItemType.Equip))
        {
            // Only equipment in container 1 counts, and only changes to its gem list or random
            // property list trigger a recalculation.
            if (null != m_sysbag && m_sysbag.itfItemMgr.GetEquipContainerId(dynPptChgEvent.itemTarget) == 1)
            {
                if(dynPptChgEvent.ePptType.Equals(eEquipDynPropert.GemList) ||
                    dynPptChgEvent.ePptType.Equals(eEquipDynPropert.RandPropertList))
                {
                    m_bNeedCalculateAllData = true;
                }
            }
        }
    }

    /// <summary>
    /// 设置 动态属性
    /// </summary>
    /// <typeparam name="T">值类型</typeparam>
    /// <param name="eType">属性类型</param>
    /// <param name="val">值</param>
    public void SetDynPropert<T>(ePlayerDynPropert eType, T val)
    {
        // If the dynamic property is null, the call does nothing and fires no event.
        if (null != itfDynPropert)
        {
            // The old value is read as an object before the write, so the change event can carry
            // both values.
            object oldVal = itfDynPropert.ToVal<object>(eType);
            itfDynPropert.SetVal<T>(eType, val);
            tagEntityDynPropertChange DynPropertChange = new tagEntityDynPropertChange();
            DynPropertChange.eType = eType;
            DynPropertChange.oldVal = oldVal;
            DynPropertChange.newVal = val;
            DynPropertChange.entityTarget = this;
            // Fires on every call, including each stat written during CalculateAllData, whether or
            // not the value changed.
            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, DynPropertChange);
            
            GameObject guildPanel = GuiManager.GetSingel().GetRootPanelObj("GuildPanel");
            // The reward popup is shown only while the guild panel is missing or inactive, and
            // only on a MajorCity map.
            if (guildPanel == null || !guildPanel.activeInHierarchy)
            {
                MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                if (mapSys != null)
                {
                    BaseMap baseMap = mapSys.itfMap;
                    if (baseMap != null)
                    {
                        switch (baseMap.m_eMapType)
                        {
                            case MapType.MajorCity:
                                {
                                    if (eType == ePlayerDynPropert.Diamond ||
                                        eType == ePlayerDynPropert.Gold ||
                                        eType == ePlayerDynPropert.Love ||
                                        eType == ePlayerDynPropert.Mobility)
                                    {
                                        // Example: Gold changing from 100 to 150 gives a
                                        // difference of 50, so a popup shows 50 gold. A drop from
                                        // 150 to 100 gives -50, and no popup appears.
                                        int newVal = (int)DynPropertChange.newVal;
                                        int nOldVal = (int)DynPropertChange.oldVal;
                                        int dltVal = newVal - nOldVal;
                                        if (dltVal > 0)
                                        {
                                            tagRewardItemInfor mRewardInfo = new tagRewardItemInfor();
                                            if (eType == ePlayerDynPropert.Diamond)
                                                mRewardInfo.itemType = eGiftPondType.E_Diamond;
                                            else if (eType == ePlayerDynPropert.Gold)
                                                mRewardInfo.itemType = eGiftPondType.E_Gold;
                                            else if (eType == ePlayerDynPropert.Love)
                                                mRewardInfo.itemType = eGiftPondType.E_Love;
                                            else if (eType == ePlayerDynPropert.Mobility)
                                                mRewardInfo.itemType = eGiftPondType.E_Active;

                                            // The sid of -1 marks a currency reward rather than a
                                            // specific item. The amount is the same difference
                                            // worked out above.
                                            mRewardInfo.nSid = -1;
                                            mRewardInfo.nNum = (int)DynPropertChange.newVal - (int)DynPropertChange.oldVal;
                                            ShowRewardPanel.GetSingel().ShowRewardInfo(mRewardInfo);
                                        }
                                    }
                                }
                                break;
                        }
                    }
                }
            }

        }
    }

    /// <summary>
    /// Per-level stat growth. Rows are indexed by the profession value as a byte, from 0 to 4.
    /// Columns follow CalculateDynBaseData's index: 0 for Strengt, 1 for Dexterity, 2 for Intellect
    /// and 3 for Constitution. A profession byte outside 0 to 4 throws IndexOutOfRangeException.
    /// </summary>
    static int[,] arryAllVal = new int[,]{
        {1,1,1,1},
        {4,2,2,4},
        {1,3,6,2},
        {2,2,4,4},
        {3,4,2,3} 
    };
    //等级属性加成
    int GetBaseDataAddationOnLevel(eEntityProfession eProfession, int nIndex, int nLevel)
    {
        // Levels below 1 add nothing, and level 1 also adds 0 through (nLevel - 1). Example:
        // profession byte 1, index 0 and level 10 give 4 * 9 = 36.
        if (nLevel < 1) return 0;
        return arryAllVal[(byte)eProfession, nIndex] * (nLevel - 1);
    }

    //计算 动态基础属性
    private void CalculateDynBaseData(ePlayerDynPropert eType)
    {
        // Only the four primary stats are derived here. Any other type returns without writing
        // anything.
        if (eType != ePlayerDynPropert.Strengt &&
            eType != ePlayerDynPropert.Dexterity &&
            eType != ePlayerDynPropert.Intellect &&
            eType != ePlayerDynPropert.Constitution)
        {
            return;
        }

        int nIndex = 0;
        ePlayerDataPropert ePropertIndex = ePlayerDataPropert.Strengt;
        if (eType == ePlayerDynPropert.Strengt)
        {
            nIndex = 0;
            ePropertIndex = ePlayerDataPropert.Strengt;
            
        }
        else if (eType == ePlayerDynPropert.Dexterity)
        {
            
            nIndex = 1;
            ePropertIndex = ePlayerDataPropert.Dexterity;
        }
        else if (eType == ePlayerDynPropert.Intellect)
        {
            
            nIndex = 2;
            ePropertIndex = ePlayerDataPropert.Intellect;
        }
        else if (eType == ePlayerDynPropert.Constitution)
        {
            nIndex = 3;
            ePropertIndex = ePlayerDataPropert.Constitution;
        }

        // Profession and level come from the dynamic property, so they must be set before the
        // first calculation.
        eEntityProfession cccupation = itfDynPropert.ToVal<eEntityProfession>(ePlayerDynPropert.Profession);
        int myevel = itfDynPropert.ToInt(ePlayerDynPropert.Level);

        // The value starts from the same-named static base stat plus level growth. Example: a base
        // of 20 with a level bonus of 36 gives 56 before any bonuses.
        float val = itfDataPropert.ToInt(ePropertIndex);
        val += GetBaseDataAddationOnLevel(cccupation, nIndex, myevel);
        
        // Bonuses apply in a fixed order. The title adjusts the value in place. Equipment then
        // computes a separate addition from the title-adjusted value, which is added afterwards.
        // The buffer adjusts the total last.
        if (null != m_sysTitel)
        {
            m_sysTitel.CalculateTitelAdd(ePropertIndex.ToString(), ref val);
        }
        float propertUseEquip = 0;
        if (null != m_sysbag)
        {
            m_sysbag.CalculatePropertUseEquipAdd(ePropertIndex.ToString(), val, ref propertUseEquip);
        }
        val += propertUseEquip;
        if (null != m_sysBuffer)
        {
            m_sysBuffer.CalculatePropertBufferAdd(ePropertIndex.ToString(), ref val);
        }
        // The float total is cast to int, which drops any fraction. For example, 56.9 is stored as
        // 56.
        this.SetDynPropert<int>(eType, (int)val);
    }

    // 计算 动态属性 (转换)
    void CalculateDynTransformData()
    {
        // These derived stats read the primary stats, so they must run after CalculateDynBaseData
        // for all four. HP max is computed last.
        CalculatePhysicalAttacks();
        CalculateMagicAttack();
        CalculatePhysicalDefense();
        CalculateMagicDefense();
        CalculateEvade();
        CalculateCritical();
        CalculateRestore();
        CalculateHpMax();
    }

    // 计算 肉搏攻击力
    void CalculatePhysicalAttacks()
    {
        // Example: Strengt 50 gives 100 before the title, equipment and buffer steps, which run in
        // the same order as in CalculateDynBaseData.
        float val = itfDynPropert.ToInt(ePlayerDynPropert.Strengt) * 2;
        if (null != m_sysTitel)
        {
            m_sysTitel.CalculateTitelAdd(ePlayerDynPropert.PhysicalAttacks.ToString(), ref val);
        }
        float curBodyPartPropertAddition = 0;
        if (null != m_sysbag)
        {
            m_sysbag.CalculatePropertUseEquipAdd(ePlayerDynPropert.PhysicalAttacks.ToString(), val, ref curBodyPartPropertAddition);
        }
        val += curBodyPartPropertAddition;
        if (null != m_sysBuffer)
        {
            m_sysBuffer.CalculatePropertBufferAdd(ePlayerDynPropert.PhysicalAttacks.ToString(), ref val);
        }
        SetDynPropert<int>(ePlayerDynPropert.PhysicalAttacks, (int)val);
    }

    // 计算 魔法攻击力
    void CalculateMagicAttack()
    {
        // Example: Intellect 40 gives 80 before the bonus steps.
        float val = itfDynPropert.ToInt(ePlayerDynPropert.Intellect) * 2;
        if (null != m_sysTitel)
        {
            m_sysTitel.CalculateTitelAdd(ePlayerDynPropert.MagicAttack.ToString(), ref val);
        }
        float curBodyPartPropertAddition = 0;
        if (null != m_sysbag)
        {
            m_sysbag.CalculatePropertUseEquipAdd(ePlayerDynPropert.MagicAttack.ToString(), val, ref curBodyPartPropertAddition);
        }
        val += curBodyPartPropertAddition;
        if (null != m_sysBuffer)
        {
            m_sysBuffer.CalculatePropertBufferAdd(ePlayerDynPropert.MagicAttack.ToString(), ref val);
        }
        SetDynPropert<int>(ePlayerDynPropert.MagicAttack, (int)val);
    }

    // 计算 肉搏防御
    void CalculatePhysicalDefense()
    {
        // Uses Strengt one to one, so Strengt 50 gives 50 before the bonus steps.
        float val = itfDynPropert.ToInt(ePlayerDynPropert.Strengt);
        if (null != m_sysTitel)
        {
            m_sysTitel.CalculateTitelAdd(ePlayerDynPropert.PhysicalDefense.ToString(), ref val);
        }
        float curBodyPartPropertAddition = 0;
        if (null != m_sysbag)
        {
            m_sysbag.CalculatePropertUseEquipAdd(ePlayerDynPropert.PhysicalDefense.ToString(), val, ref curBodyPartPropertAddition);
        }
        val += curBodyPartPropertAddition;
        if (null != m_sysBuffer)
        {
            m_sysBuffer.CalculatePropertBufferAdd(ePlayerDynPropert.PhysicalDefense.ToString(), ref val);
        }
        SetDynPropert<int>(ePlayerDynPropert.PhysicalDefense, (int)val);
    }

    // 计算 魔法防御
    void CalculateMagicDefense()
    {
        // Uses Intellect one to one, so Intellect 40 gives 40 before the bonus steps.
        float val = itfDynPropert.ToInt(ePlayerDynPropert.Intellect);
        if (null != m_sysTitel)
        {
            m_sysTitel.CalculateTitelAdd(ePlayerDynPropert.MagicDefense.ToString(), ref val);
        }
        float curBodyPartPropertAddition = 0;
        if (null != m_sysbag)
        {
            m_sysbag.CalculatePropertUseEquipAdd(ePlayerDynPropert.MagicDefense.ToString(), val, ref curBodyPartPropertAddition);
        }
        val += curBodyPartPropertAddition;
        if (null != m_sysBuffer)
        {
            m_sysBuffer.CalculatePropertBufferAdd(ePlayerDynPropert.MagicDefense.ToString(), ref val);
        }
        SetDynPropert<int>(ePlayerDynPropert.MagicDefense, (int)val);
    }

    // 计算 躲闪
    void CalculateEvade()
    {
        // Evade is kept as a float. Example: Dexterity 500 gives 500 * 0.0004 = 0.2 before the
        // bonus steps.
        float val = itfDynPropert.ToFloat(ePlayerDynPropert.Dexterity) * 0.0004f;
        if (null != m_sysTitel)
        {
            m_sysTitel.CalculateTitelAdd(ePlayerDynPropert.Evade.ToString(), ref val);
        }
        float curBodyPartPropertAddition = 0;
        if (null != m_sysbag)
        {
            m_sysbag.CalculatePropertUseEquipAdd(ePlayerDynPropert.Evade.ToString(), val, ref curBodyPartPropertAddition);
        }
        val += curBodyPartPropertAddition;
        if (null != m_sysBuffer)
        {
            m_sysBuffer.CalculatePropertBufferAdd(ePlayerDynPropert.Evade.ToString(),ref val);
        }
        SetDynPropert<float>(ePlayerDynPropert.Evade, val);
    }

    // 计算 暴击几率
    void CalculateCritical()
    {
        // Uses twice the Evade factor on the same stat. Example: Dexterity 500 gives 0.4 before
        // the bonus steps, and the result is stored as a float.
        float val = itfDynPropert.ToFloat(ePlayerDynPropert.Dexterity) * 0.0008f;
        if (null != m_sysTitel)
        {
            m_sysTitel.CalculateTitelAdd(ePlayerDynPropert.Critical.ToString(), ref val);
        }
        float curBodyPartPropertAddition = 0;
        if (null != m_sysbag)
        {
            m_sysbag.CalculatePropertUseEquipAdd(ePlayerDynPropert.Critical.ToString(), val, ref curBodyPartPropertAddition);
        }
        val += curBodyPartPropertAddition;
        if (null != m_sysBuffer)
        {
            m_sysBuffer.CalculatePropertBufferAdd(ePlayerDynPropert.Critical.ToString(), ref val);
        }
        SetDynPropert<float>(ePlayerDynPropert.Critical, val);
    }

    // 计算 体力
    void CalculateRestore()
    {
        // Uses Constitution one to one, and the result is stored as an int.
        float val = itfDynPropert.ToInt(ePlayerDynPropert.Constitution);
        if (null != m_sysTitel)
        {
            m_sysTitel.CalculateTitelAdd(ePlayerDynPropert.Restore.ToString(), ref val);
        }
        float curBodyPartPropertAddition = 0;
        if (null != m_sysbag)
        {
            m_sysbag.CalculatePropertUseEquipAdd(ePlayerDynPropert.Restore.ToString(), val, ref curBodyPartPropertAddition);
        }
        val += curBodyPartPropertAddition;
        if (null != m_sysBuffer)
        {
            m_sysBuffer.CalculatePropertBufferAdd(ePlayerDynPropert.Restore.ToString(), ref val);
        }
        SetDynPropert<int>(ePlayerDynPropert.Restore, (int)val);
    }

    // 计算 HP 最大值
    void CalculateHpMax()
    {
        // Example: Constitution 100 gives 3000 before the bonus steps.
        float val = itfDynPropert.ToInt(ePlayerDynPropert.Constitution) * 30;
        if (null != m_sysTitel)
        {
            m_sysTitel.CalculateTitelAdd(ePlayerDynPropert.HP_MAX.ToString(), ref val);
        }
        float curBodyPartPropertAddition = 0;
        if (null != m_sysbag)
        {
            m_sysbag.CalculatePropertUseEquipAdd(ePlayerDynPropert.HP_MAX.ToString(), val, ref curBodyPartPropertAddition);
        }
        val += curBodyPartPropertAddition;
        if (null != m_sysBuffer)
        {
            m_sysBuffer.CalculatePropertBufferAdd(ePlayerDynPropert.HP_MAX.ToString(), ref val);
        }
        SetDynPropert<int>(ePlayerDynPropert.HP_MAX, (int)val);
    }

    //计算 动态配置属性
    void CalculateDynConfigData()
    {
        // This walks the dynamic enum range from PhysicalImmunity to MovingSpeed. Only members
        // with a same-named data property are calculated, so it depends on the enum order and on
        // the names matching between the two enums.
        for (ePlayerDynPropert eDynPropertType = ePlayerDynPropert.PhysicalImmunity;
            eDynPropertType <= ePlayerDynPropert.MovingSpeed;
            eDynPropertType++)
        {
            // Both enums are matched through their names as strings. A name missing from the data
            // enum is skipped, so its dynamic value keeps whatever was there before.
            if (Enum.IsDefined(typeof(ePlayerDataPropert), eDynPropertType.ToString()))
            {
                Enum eE = Enum.Parse(typeof(ePlayerDataPropert), eDynPropertType.ToString()) as Enum;
                if (eE != null)
                {
                    float val = itfDataPropert.ToFloat((ePlayerDataPropert)eE);
                    //火电冰要包含全抗
                    if (eDynPropertType == ePlayerDynPropert.FireResistance ||
                        eDynPropertType == ePlayerDynPropert.IceResistance ||
                        eDynPropertType == ePlayerDynPropert.LightningResistance)
                    {
                        // Fire, ice and lightning resistance each include AllResistance. That
                        // value must be computed first, which is why CalculateAllData calls
                        // CalculateAllResistance earlier.
                        val += itfDynPropert.ToFloat(ePlayerDynPropert.AllResistance);
                    }
                    if (null != m_sysTitel)
                    {
                        m_sysTitel.CalculateTitelAdd(eDynPropertType.ToString(), ref val);
                    }
                    float curBodyPartPropertAddition = 0;
                    if (null != m_sysbag)
                    {
                        m_sysbag.CalculatePropertUseEquipAdd(eDynPropertType.ToString(), val, ref curBodyPartPropertAddition);
                    }
                    val += curBodyPartPropertAddition;
                    if (null != m_sysBuffer)
                    {
                        m_sysBuffer.CalculatePropertBufferAdd(eDynPropertType.ToString(), ref val);
                    }
                    this.SetDynPropert<float>(eDynPropertType, val);
                }
            }
        }
    }

    //计算全抗属性
    void CalculateAllResistance()
    {
        // Starts from 0 because there is no base stat, so the result comes only from the title,
        // equipment and buffer bonuses.
        float val = 0;
        if (null != m_sysTitel)
        {
            m_sysTitel.CalculateTitelAdd(ePlayerDynPropert.AllResistance.ToString(), ref val);
        }
        float curBodyPartPropertAddition = 0;
        if (null != m_sysbag)
        {
            m_sysbag.CalculatePropertUseEquipAdd(ePlayerDynPropert.AllResistance.ToString(), val, ref curBodyPartPropertAddition);
        }
        val += curBodyPartPropertAddition;
        if (null != m_sysBuffer)
        {
            m_sysBuffer.CalculatePropertBufferAdd(ePlayerDynPropert.AllResistance.ToString(), ref val);
        }
        this.SetDynPropert<float>(ePlayerDynPropert.AllResistance, val);
    }

    //计算 刃星值
    void CalculateBlade()
    {
        // Starts from 0 and skips the title step, so only equipment and buffers contribute.
        float val = 0;
        float curBodyPartPropertAddition = 0;
        if (null != m_sysbag)
        {
            m_sysbag.CalculatePropertUseEquipAdd(ePlayerDynPropert.Blade.ToString(), val, ref curBodyPartPropertAddition);
        }
        val += curBodyPartPropertAddition;
        if (null != m_sysBuffer)
        {
            m_sysBuffer.CalculatePropertBufferAdd(ePlayerDynPropert.Blade.ToString(), ref val);
        }
        this.SetDynPropert<float>(ePlayerDynPropert.Blade, val);
    }

    //计算 战斗力
    void CalculateCombat()
    {
        // Combat power is level times 48 plus the equipment's combat value. Example: level 10 with
        // equipment worth 300 gives 480 + 300 = 780.
        int val = 1;
        int myevel = itfDynPropert.ToInt(ePlayerDynPropert.Level);
        val = myevel * 48;
        if(null!= m_sysbag)
        {
            val += m_sysbag.CalculateUseEquipCombat();
        }
        this.SetDynPropert<int>(ePlayerDynPropert.Combat, val);
    }

    //更新移动速度
    void UpdateMoveSpeed()
    {
        // Does nothing when the object has no NavMeshAgent.
        UnityEngine.NavMeshAgent navMesh = itfObjTarget.GetComponent<UnityEngine.NavMeshAgent>();
        if (navMesh != null)
        {
            // MovingSpeed is stored ×100, so a value of 350 gives a NavMeshAgent speed of 3.5.
            navMesh.speed = itfDynPropert.ToFloat(ePlayerDynPropert.MovingSpeed) / 100f;
        }
    }

    /// <summary>
    /// 重算所有数据
    /// </summary>
    public void CalculateAllData(bool bCalculateCombat = true)
    {
        // The order is required. The primary stats come first. AllResistance must precede the
        // config stats that add it. Derived stats read the primary stats. Movement speed is
        // applied only after MovingSpeed may have been rewritten in this pass.
        CalculateDynBaseData(ePlayerDynPropert.Strengt);
        CalculateDynBaseData(ePlayerDynPropert.Dexterity);
        CalculateDynBaseData(ePlayerDynPropert.Intellect);
        CalculateDynBaseData(ePlayerDynPropert.Constitution);
        CalculateAllResistance();
        CalculateDynTransformData();
        CalculateDynConfigData();
        CalculateBlade();
        if (bCalculateCombat)
        {
            CalculateCombat();
        }
        UpdateMoveSpeed();
        // On the first pass only, HP is refilled once the new maximum exists. Later passes leave
        // current HP unchanged.
        if (!m_bInitCalculate)
        {
            m_bInitCalculate = true;
            EntityManager.GetSingel().SetEntityHp(this, int.MaxValue);
        }
        // Fires after all stats are written, so listeners see a consistent set instead of the
        // per-stat change events.
        tagEntityDynPropertCalculateEnd calculateEnd = new tagEntityDynPropertCalculateEnd();
        calculateEnd.entityTarget = this;
        EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CALCULATE_END, calculateEnd);
    }

    /// <summary>
    /// 获取玩家职业
    /// </summary>
    public GameDef.OccuList.Occu GetPlayerOccu(eEntityProfession eProfession)
    {
        // Returns the first list entry whose occu byte equals the profession, or null if the list
        // is absent or has no match.
        List<GameDef.OccuList.Occu> occus = itfDynPropert.ToVal<List<GameDef.OccuList.Occu>>(ePlayerDynPropert.ProfessionList);
        if (occus != null)
        {
            return occus.Find(delegate(GameDef.OccuList.Occu child) { return child.occu == (byte)eProfession; });
        }
        return null;
    }

    /// <summary>
    /// 获取玩家职业技能
    /// </summary>
    public GameDef.OccuSkill.Skill GetPlayerOccuSkill(eEntityProfession eProfession)
    {
        // Same lookup as GetPlayerOccu, but over the profession skill list.
        List<GameDef.OccuSkill.Skill> skills = itfDynPropert.ToVal<List<GameDef.OccuSkill.Skill>>(ePlayerDynPropert.ProfessionSkill);
        if (skills != null)
        {
            return skills.Find(delegate(GameDef.OccuSkill.Skill child) { return child.occu == (byte)eProfession; });
        }
        return null;
    }

    //变更职业
    public void ChangeOucc()
    {
        // Reads the profession and sex already stored in the dynamic property, so callers must set
        // those before calling.
        int nProfession = itfDynPropert.ToInt(ePlayerDynPropert.Profession);
        int nSex = itfDynPropert.ToInt(ePlayerDynPropert.SEX);

        // Without config data for the profession, this logs and returns before anything is
        // changed.
        Property<ePlayerDataPropert> data = DataManager.GetSingel().itfPlayerDataPropert.GetProperty(nProfession);
        if (data == null)
        {
            LogManager.LogError("没有 " + nProfession + "职业的配置档，转职失败！");
            return;
        }
        ProjectorSys sysPro = Global.GetSingel().GetSys(GlobalSys.Project) as ProjectorSys;

        // The static data is replaced before the model loads. If no model is found, the new data
        // stays in place with the old GameObject, and the system refresh below still runs.
        this.itfDataPropert = data;

        // The new model takes the old object's transform, tag, name, layer and active state, so
        // lookups by name or tag still find the player.
        GameObject obj = EntityManager.LoadEntityGameObject<Player>(nProfession, (eEntitySex)nSex);
        if (obj != null)
        {
            obj.transform.localPosition = itfObjTarget.transform.localPosition;
            obj.transform.localScale = itfObjTarget.transform.localScale;
            obj.transform.eulerAngles = itfObjTarget.transform.eulerAngles;
            obj.tag = itfObjTarget.tag;
            obj.name = itfObjTarget.name;
            obj.layer = itfObjTarget.layer;
            obj.SetActive(itfObjTarget.activeSelf);

            // The new object survives scene loads and gets a NavMeshAgent sized from the new data,
            // which adds an agent if the model lacks one.
            GameObject.DontDestroyOnLoad(obj);

            UnityEngine.NavMeshAgent navMesh = obj.GetComponent<UnityEngine.NavMeshAgent>();
            if(navMesh == null)
            {
                navMesh = obj.AddComponent<UnityEngine.NavMeshAgent>();
            }

            navMesh.radius = data.ToFloat(ePlayerDataPropert.Agent_Radio);
            navMesh.height = data.ToFloat(ePlayerDataPropert.Agent_Hight);
            navMesh.angularSpeed = 720;
            navMesh.acceleration = 100;
            navMesh.obstacleAvoidanceType = UnityEngine.ObstacleAvoidanceType.LowQualityObstacleAvoidance;
            navMesh.avoidancePriority = data.ToInt(ePlayerDataPropert.Agent_Priority);
            navMesh.enabled = true;

            // The projector is removed while the old object still exists, then re-added once
            // itfObjTarget points at the new object, so it follows the new model. The camera root
            // is moved to it as well.
            sysPro.DestroyProject(this, true);
            GameObject.DestroyImmediate(itfObjTarget);
            itfObjTarget = obj;
            sysPro.AddProjector(this,true,!itfMianPlayer);
            Global.GetSingel().AttachCameraRootObject(obj);
            BoxCollider col = obj.GetComponent<BoxCollider>();
            if (col != null)
            {
                col.enabled = false;
            }
        }
        else
        {
            LogManager.LogError("没有 " + nProfession + " " + (eEntitySex)nSex  + "职业的基础模型！");
        }
        // After the swap, buffers are cleared, animations reset to STAND, equipment re-attached,
        // navigation and skills refreshed. The full recalculation is deferred to the next OnTimer
        // through the flag.
        if (m_sysBuffer != null)
        {
            m_sysBuffer.Clear();
        }
        StatesEntitySys ses = itfSysMgr.GetSystem(eEntitySys.E_ES_STATES) as StatesEntitySys;
        if (ses != null)
        {
            ses.OnInitAni();
            ses.SetStates(eEntityStates.STAND, string.Empty);
        }
        EquipEntitySys eSys = itfSysMgr.GetSystem(eEntitySys.E_ES_EQUIP) as EquipEntitySys;
        if (eSys != null)
        {
            eSys.ChangeEquipOnInit();
        }
        MoveEntitySys mSys = itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
        if (mSys != null)
        {
            mSys.InitNavMesh();
        }
        SkillEntitySys skSys = itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
        if (skSys != null)
        {
            skSys.ChangeOccu();
        }
        itfNeedCalculateAllData = true;

        tagEntityOuccChange entityOccuChange = new tagEntityOuccChange();
        entityOccuChange.entityTarget = this;
        EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PLAYER_OCCU_CHANGE, entityOccuChange);
    }
    
    //加载 缓存资源
    public void LoadCacheAssest()
    {
        // Does nothing when the resource manager does not exist. Otherwise it preloads skill
        // assets and the attack and death sounds named in the static data.
        if (ResourceManager.IsExits())
        {
            SkillEntitySys skillSys = itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
            if (null != skillSys)
            {
                skillSys.LoadCacheAssest();
            }

            //音频
            ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_AUDIO, itfDataPropert.ToString(ePlayerDataPropert.AttackSound));
            ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_AUDIO, itfDataPropert.ToString(ePlayerDataPropert.DeadSound));
        }
    }
}
