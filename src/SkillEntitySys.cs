/*
 * Runs one entity's skills: it sorts skill ids into normal-attack, initiative and passive lists,
 * keeps a slot array of equipped ids, checks casts, and plays each cast as a coroutine whose later
 * steps hang off timers on the caster's GameObject. InitData allocates the lists and slots;
 * BackInit caches the sibling systems, rebuilds the lists and applies passives. UseSkill runs
 * CanUseSkill and GetAttackTarget, then keeps the coroutine in m_itorUseSkill, which blocks
 * further casts until the animation-end callback or StopSkill clears it. Each PerOnTimer counts
 * cooldowns down and steers projectile spheres, which land their hit on arrival.
 */
using System;
using System.Collections;
using System.Collections.Generic; 
using UnityEngine;
using AnyPlay;

/// <summary>
/// One instance serves one entity through base.itfEntity. The overridden hooks below (InitData,
/// BackInit, PerOnTimer, PerChangeMap, OnEntityDead, Destory) drive its life cycle, while other
/// code calls UseSkill, StopSkill and ChangeOccu.
/// </summary>
public class SkillEntitySys : AnyPlay.BaseSystem
{
    /// <summary>
    /// Name of the child transform looked up on a hit entity. RunSkillAttack binds hit effects to
    /// it, and projectile spheres aim at it. When an entity has no such child, spheres aim at the
    /// first selected target's position instead.
    /// </summary>
    public static string STR_EFF_HURTMOUNT = "HurtMount";

    /// <summary>
    /// Each tagSkillData pairs a skill's property row (pptData) with its id (nIndex) and carries
    /// its countdown fCD and its starting value fAllCD. UpdateHasListSkill refills these lists,
    /// which drops any running cooldowns. UpdateSkillCD counts down only the normal-attack and
    /// initiative lists.
    /// </summary>
    private List<tagSkillData> m_listFlatCutSkill = null;           //普通攻击
    private List<tagSkillData> m_listInitiativeSkill = null;        //主动技能
    private List<tagSkillData> m_listPassiveSkill = null;           //被动技能

    /// <summary>
    /// Sibling systems of the same entity, looked up in BackInit and nulled in Destory. Until
    /// BackInit runs they are null, so the state checks in CanUseSkill and the self buffs in
    /// RunSkillSelf are skipped.
    /// </summary>
    private StatesEntitySys m_sysStates = null;
    private EffectEntitySys m_sysEffect = null;
    private MoveEntitySys m_sysMove = null;
    private BufferEntitySys m_sysBuffer = null;
    /// <summary>
    /// The running cast. While it is non-null, UseSkill returns Erro_States. It is cleared by the
    /// cast's end callback, by the invalid-input branch of _UseSkill, or by StopSkill, which also
    /// needs it to stop the coroutine.
    /// </summary>
    private IEnumerator m_itorUseSkill = null;
    /// <summary>
    /// Time.realtimeSinceStartup at the last cooldown update. Using real time keeps cooldowns
    /// running at normal speed while a skill slows Time.timeScale.
    /// </summary>
    private float m_fLastUpdateCDTime = 0f;
    /// <summary>
    /// Equipped skill ids, indexed by eSkillPosType cast to int, with 0 meaning an empty slot.
    /// InitData allocates it with 9 entries; before that the getters return 0 or null and the
    /// setter does nothing.
    /// </summary>
    private int[] m_arryActivesSkill = null;
    /// <summary>
    /// True while a time-scale step of the main player's cast is active, so StopSkill knows to put
    /// Time.timeScale back to 1.
    /// </summary>
    private bool m_bSkillTiemScal = false;
    /// <summary>
    /// True while a cast has hidden the player's model. StopSkill shows the model again only when
    /// this is set, whereas PerChangeMap shows it unconditionally.
    /// </summary>
    private bool m_bHideMolde = false;
    /// <summary>
    /// Id of the skill being cast. It is set when the coroutine starts, reported in the stop event,
    /// and reset to 0 when the cast ends or stops.
    /// </summary>
    private int m_nRunSkillID = 0;

    /// <summary>
    /// Projectiles in flight. Each is re-aimed on every PerOnTimer and removed once its flight has
    /// finished and bDead is set; DestoryAllSkillSphere removes them early.
    /// </summary>
    private List<tagSkillSphereData> m_listSkillSphere = null;

    /// <summary>
    /// Created on first access through itfListUnlockSkillId; this class does not otherwise read or
    /// fill it.
    /// </summary>
    private List<int> m_ListUnlockSkillId = null;

    /// <summary>
    /// Allocates the list on first read, so this property does not return null.
    /// </summary>
    public List<int> itfListUnlockSkillId
    {
        get
        {
            if(m_ListUnlockSkillId == null)
            {
                m_ListUnlockSkillId = new List<int>();
            }
            return m_ListUnlockSkillId;
        }
    }


    /// <summary>
    /// Returns the live list itself, so anything a caller adds or removes changes what can be cast.
    /// It is null until InitData runs, and the next two getters behave the same.
    /// </summary>
    public List<tagSkillData> itfListFlatCutSkill
    {
        get
        {
            return m_listFlatCutSkill;
        }
    }
    public List<tagSkillData> itfListPassiveSkill
    {
        get
        {
            return m_listPassiveSkill;
        }
    }
    public List<tagSkillData> itfListInitiativeSkill
    {
        get
        {
            return m_listInitiativeSkill;
        }
    }
    /// <summary>
    /// Live list of projectiles in flight, also null until InitData runs.
    /// </summary>
    public List<tagSkillSphereData> itfListSkillSphere
    {
        get
        {
            return m_listSkillSphere;
        }
    }

    /// <summary>
    /// Copies the profession's four active and four passive ids from the occupation table into the
    /// slot array. Only players are handled, and nothing changes when the profession has no table
    /// row. At startup InitData calls this before BackInit rebuilds the lists, so a
    /// ReplaceNormalAttack skill found by the rebuild ends up in the FlatCut slot. ChangeOccu calls
    /// it after the rebuild, so there the table's skill_a01 is what stays in that slot.
    /// </summary>
    public void AutoUpdateOccuSkill()
    {
        Player player = base.itfEntity as Player;
        if (player != null)
        {
            GameDef.OccuSkill.Skill OccuSkillData = player.GetPlayerOccuSkill((eEntityProfession)player.itfDynPropert.ToInt((int)ePlayerDynPropert.Profession));
            if (OccuSkillData != null)
            {
                SetActiveSkillId(eSkillPosType.FlatCut, OccuSkillData.skill_a01);
                SetActiveSkillId(eSkillPosType.Initiative1, OccuSkillData.skill_a02);
                SetActiveSkillId(eSkillPosType.Initiative2, OccuSkillData.skill_a03);
                SetActiveSkillId(eSkillPosType.Initiative3, OccuSkillData.skill_a04);

                // These passive slots are the ones UseOccuPassiveSkill casts on the entity itself;
                // a 0 id from the table leaves a slot empty, and that slot is skipped.
                SetActiveSkillId(eSkillPosType.Passive1, OccuSkillData.skill_p01);
                SetActiveSkillId(eSkillPosType.Passive2, OccuSkillData.skill_p02);
                SetActiveSkillId(eSkillPosType.Passive3, OccuSkillData.skill_p03);
                SetActiveSkillId(eSkillPosType.Passive4, OccuSkillData.skill_p04);
            }
        }
    }

    //使用职业被动技能
    public void UseOccuPassiveSkill()
    {
        // Steps the enum by one from Passive1 through Passive4, so it relies on those positions
        // having consecutive values.
        for (eSkillPosType setSkillPos = eSkillPosType.Passive1; setSkillPos <= eSkillPosType.Passive4; ++setSkillPos)
        {
            int nSkillId = GetActiveSkillId(setSkillPos);
            if (nSkillId != 0)
            {
                // The caster is its own target. UseSkill refuses while m_itorUseSkill is set or
                // the entity is dead or busy casting, so passives are only applied while idle. For
                // a passive skill UseSkill applies the SelfBuffer list and starts no coroutine.
                UseSkill(base.itfEntity, nSkillId);
            }
        }
    }
    //使用公会技能
    public void UseGuildPassiveSkill()
    {
        // Casts each guild skill id stored in the player's GuildSkillList dynamic property on the
        // player. Ids of 0 or below are skipped, a null list does nothing, and each id goes
        // through the usual UseSkill checks.
        Player player = base.itfEntity as Player;
        if (player != null)
        {
            List<int> NpcSkillId = player.itfDynPropert.ToVal<List<int>>(ePlayerDynPropert.GuildSkillList);
            if (NpcSkillId != null)
            {
                foreach (int nSkillId in NpcSkillId)
                {
                    if (nSkillId > 0)
                    {
                        UseSkill(base.itfEntity, nSkillId);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Collects the non-zero ids of the first four slots (indices 0 to 3) in slot order and drops
    /// the gaps: slots holding 101, 0, 203, 0 give {101, 203}. Before InitData it returns null
    /// rather than an empty array.
    /// </summary>
    public int[] GetActiveSkillID()
    {
        List<int> skillCache = new List<int>();
        if (m_arryActivesSkill != null)
        {
            for (int loop = 0; loop < 4; ++loop)
            {
                if (m_arryActivesSkill[loop] != 0)
                {
                    skillCache.Add(m_arryActivesSkill[loop]);
                }
            }
            return skillCache.ToArray();
        }
        return null;
    }
    /// <summary>
    /// Returns 0, the empty-slot value, before InitData. posType is used as an array index without
    /// a range check, so a value outside 0 to 8 throws.
    /// </summary>
    public int GetActiveSkillId(eSkillPosType posType)
    {
        if (m_arryActivesSkill != null)
        {
            return m_arryActivesSkill[(int)posType];
        }
        return 0;
    }
    /// <summary>
    /// Ignored without error before InitData allocates the slots.
    /// </summary>
    public void SetActiveSkillId(eSkillPosType posType, int nSkillId)
    {
        if (m_arryActivesSkill != null)
        {
            m_arryActivesSkill[(int)posType] = nSkillId;
        }
    }
    /// <summary>
    /// Searches the normal-attack list for the id, one entry at a time. It returns null if the id
    /// is absent or the list is not allocated, and the first match if an id appears twice.
    /// GetInitiativeSkill and GetPassiveSkill do the same on their own lists.
    /// </summary>
    public tagSkillData GetFlatCutSkill(int nSkillId)
    {
        if (m_listFlatCutSkill != null)
        {
            return m_listFlatCutSkill.Find((child) => {
                return child.nIndex == nSkillId;
            });
        }
        return null;
    }
    public tagSkillData GetInitiativeSkill(int nSkillId)
    {
        if (m_listInitiativeSkill != null)
        {
            return m_listInitiativeSkill.Find((child) =>
            {
                return child.nIndex == nSkillId;
            });
        }
        return null;
    }
    public tagSkillData GetPassiveSkill(int nSkillId)
    {
        if (m_listPassiveSkill != null)
        {
            return m_listPassiveSkill.Find((child) =>
            {
                return child.nIndex == nSkillId;
            });
        } 
        return null;
    }
    /// <summary>
    /// Allocates the lists and the 9-entry slot array only when they are null, so a repeated call
    /// keeps their contents. The cooldown clock starts here, so the first UpdateSkillCD subtracts
    /// only the time since initialisation. Slots are filled from the profession table now, but the
    /// skill lists stay empty until BackInit runs UpdateHasListSkill. Returns true.
    /// </summary>
    public override bool InitData(Enum eSysType, AnyPlay.Entity entity)
    {
        base.InitData(eSysType, entity);
        if (m_listFlatCutSkill == null)
        {
            m_listFlatCutSkill = new List<tagSkillData>();
        }
        if (m_listPassiveSkill == null)
        {
            m_listPassiveSkill = new List<tagSkillData>();
        }
        if (m_listInitiativeSkill == null)
        {
            m_listInitiativeSkill = new List<tagSkillData>();
        }
        if (m_listSkillSphere == null)
        {
            m_listSkillSphere = new List<tagSkillSphereData>();
        }
        if (m_arryActivesSkill == null)
        {
            m_arryActivesSkill = new int[9];
        }
        
        m_fLastUpdateCDTime = Time.realtimeSinceStartup;
        AutoUpdateOccuSkill();

        return true;
    }
    /// <summary>
    /// Second-stage initialisation. The sibling systems are cached first because the passives need
    /// m_sysBuffer in RunSkillSelf and m_sysStates for the state checks. The lists are rebuilt
    /// before the passives are applied because UseSkill looks each passive up in
    /// m_listPassiveSkill.
    /// </summary>
    public override void BackInit()
    {
        if (base.itfEntity != null)
        {
            m_sysStates = base.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_STATES) as StatesEntitySys;
            m_sysEffect = base.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_EFFECT) as EffectEntitySys;
            m_sysMove = base.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
            m_sysBuffer = base.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_BUFFER) as BufferEntitySys;
        }

        UpdateHasListSkill();
        UseOccuPassiveSkill();
        UseGuildPassiveSkill();
    }
    /// <summary>
    /// Empties the three skill lists and destroys every projectile in flight, but keeps the slot
    /// array and the unlock list. Cooldowns are lost along with the list entries.
    /// </summary>
    public void Clear()
    {
        if (m_listFlatCutSkill != null)
        {
            m_listFlatCutSkill.Clear();
        }
        if (m_listPassiveSkill != null)
        {
            m_listPassiveSkill.Clear();
        }
        if (m_listInitiativeSkill != null)
        {
            m_listInitiativeSkill.Clear();
        }
        DestoryAllSkillSphere();
    }
    /// <summary>
    /// A dead entity stops its cast; StopSkill does nothing when no cast is running.
    /// </summary>
    public override void OnEntityDead()
    {
        StopSkill();
    }
    /// <summary>
    /// StopSkill runs before the sibling references are nulled, because it resets the state and the
    /// move system's avoidance priority through them.
    /// </summary>
    public override void Destory()
    {
        base.Destory();
        StopSkill();
        Clear();
        m_sysStates = null;
        m_sysEffect = null;
        m_sysMove = null;
        m_sysBuffer = null;
    }
    public override void OnReConnection()
    {
    }
    /// <summary>
    /// On each tick, cooldowns fall by the real time since the previous tick, then every projectile
    /// is re-aimed and finished ones are removed.
    /// </summary>
    public override void PerOnTimer()
    {
        UpdateSkillCD();
        UpdateSkillSphere();
    }
    public override void OnTimer()
    {
    }
    /// <summary>
    /// Projectiles and the running cast are dropped before the map changes. The model is shown
    /// again even when no cast was running, because StopSkill restores it only for a running cast.
    /// </summary>
    public override void PerChangeMap()
    {
        DestoryAllSkillSphere();
        StopSkill();
        EntityManager.SetEntityHideModle(base.itfEntity.itfObjTarget, false);
        m_bHideMolde = false;
    }
    public override void BackChangeMap()
    {
    }
    /// <summary>
    /// On a profession change, the lists are rebuilt from the skill properties, the slots are
    /// refilled from the new profession's table row, and the profession and guild passives are
    /// applied again.
    /// </summary>
    public void ChangeOccu()
    {
        UpdateHasListSkill();
        AutoUpdateOccuSkill();
        UseOccuPassiveSkill();
        UseGuildPassiveSkill();
    }

    /// <summary>
    /// Rebuilds the three skill lists from the entity's Skill_1 to last Skill_N properties. Ids with
    /// no table entry are skipped. Clear also destroys any projectiles in flight, and existing
    /// cooldowns are lost.
    /// </summary>
    public void UpdateHasListSkill()
    {
        if (base.itfEntity != null)
        {
            // Clear empties all three lists first, so the loop below rebuilds them from scratch
            // and no earlier entry is carried over.
            Clear();
            if (base.itfEntity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
            {
                Player liftPlayer = (base.itfEntity as Player);
                if (liftPlayer != null)
                {
                    // Steps the enum from Skill_1 through Skill_20, so the player's skill
                    // properties must be consecutive enum values. Any id without a skill row is
                    // skipped.
                    for (ePlayerDataPropert setKey = ePlayerDataPropert.Skill_1; setKey <= ePlayerDataPropert.Skill_20; ++setKey)
                    {
                        int nSkillId = liftPlayer.itfDataPropert.ToInt(setKey);
                        Property<eSkillDataPropert> pptSkigDataPropert = DataManager.GetSingel().itfSkillDataPropert.GetProperty(nSkillId);
                        if (pptSkigDataPropert != null)
                        {
                            // A new tagSkillData is made for each property, so the same id held in
                            // two properties is added twice.
                            tagSkillData tempSkillData = new tagSkillData();
                            tempSkillData.pptData = pptSkigDataPropert;
                            tempSkillData.nIndex = nSkillId;

                            // FlatCut 1 means a normal attack. Otherwise PassiveType 0 means passive and
                            // any other value means initiative.
                            if (pptSkigDataPropert.ToInt((int)eSkillDataPropert.FlatCut) == 1)
                            {
                                m_listFlatCutSkill.Add(tempSkillData);
                            }
                            else
                            {
                                if (pptSkigDataPropert.ToInt((int)eSkillDataPropert.PassiveType) == (int)eSkillPassiveType.Passive)
                                {
                                    m_listPassiveSkill.Add(tempSkillData);
                                }
                                else
                                {
                                    m_listInitiativeSkill.Add(tempSkillData);
                                }

                                // Only player skills that are not normal attacks are checked. When
                                // several have ReplaceNormalAttack, the one in the highest Skill_
                                // property wins the FlatCut slot; when none has it, the slot keeps
                                // its value.
                                if (pptSkigDataPropert.ToInt((int)eSkillDataPropert.ReplaceNormalAttack) == 1)
                                {
                                    m_arryActivesSkill[(int)eSkillPosType.FlatCut] = nSkillId;
                                }
                            }
                        }
                    }
                }
            }
            else if (base.itfEntity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
            {
                Monster liftMonster = (base.itfEntity as Monster);
                if (liftMonster != null)
                {
                    // Monsters read only Skill_1 through Skill_5 and ignore ReplaceNormalAttack;
                    // otherwise they are sorted the same way as players.
                    for (eMonsterDataPropert setKey = eMonsterDataPropert.Skill_1; setKey <= eMonsterDataPropert.Skill_5; ++setKey)
                    {
                        int nSkillId = liftMonster.itfDataPropert.ToInt(setKey);
                        Property<eSkillDataPropert> pptSkigDataPropert = DataManager.GetSingel().itfSkillDataPropert.GetProperty(nSkillId);
                        if (pptSkigDataPropert != null)
                        {
                            tagSkillData tempSkillData = new tagSkillData();
                            tempSkillData.pptData = pptSkigDataPropert;
                            tempSkillData.nIndex = nSkillId;

                            if (pptSkigDataPropert.ToInt((int)eSkillDataPropert.FlatCut) == 1)
                            {
                                m_listFlatCutSkill.Add(tempSkillData);
                            }
                            else if (pptSkigDataPropert.ToInt((int)eSkillDataPropert.PassiveType) == (int)eSkillPassiveType.Passive)
                            {
                                m_listPassiveSkill.Add(tempSkillData);
                            }
                            else
                            {
                                m_listInitiativeSkill.Add(tempSkillData);
                            }
                        }
                    }
                }
            }
            else if (base.itfEntity.itfEntityType.Equals(eEntityType.E_ET_NPC))
            {
                NPC liftNpc = (base.itfEntity as NPC);
                if (liftNpc != null)
                {
                    // NPCs are handled exactly like monsters, over Skill_1 through Skill_5.
                    for (eNpcDataPropert setKey = eNpcDataPropert.Skill_1; setKey <= eNpcDataPropert.Skill_5; ++setKey)
                    {
                        int nSkillId = liftNpc.itfDataPropert.ToInt(setKey);
                        Property<eSkillDataPropert> pptSkigDataPropert = DataManager.GetSingel().itfSkillDataPropert.GetProperty(nSkillId);
                        if (pptSkigDataPropert != null)
                        {
                            tagSkillData tempSkillData = new tagSkillData();
                            tempSkillData.pptData = pptSkigDataPropert;
                            tempSkillData.nIndex = nSkillId;

                            if (pptSkigDataPropert.ToInt((int)eSkillDataPropert.FlatCut) == 1)
                            {
                                m_listFlatCutSkill.Add(tempSkillData);
                            }
                            else if (pptSkigDataPropert.ToInt((int)eSkillDataPropert.PassiveType) == (int)eSkillPassiveType.Passive)
                            {
                                m_listPassiveSkill.Add(tempSkillData);
                            }
                            else
                            {
                                m_listInitiativeSkill.Add(tempSkillData);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Half the sum of the two entities' depths, each taken as the Z size of its BoxCollider times
    /// its world Z scale; an entity without a BoxCollider adds 0. For example, a collider 1 deep at
    /// scale 2 and one 1 deep at scale 1 give (2 + 1) * 0.5 = 1.5. This turns a centre distance
    /// into an edge distance and stops a dash short of the target.
    /// </summary>
    public static float AttackDistance(Entity lhs, Entity rhs)
    {
        BoxCollider lhsBoxCollider = lhs.itfObjTarget.GetComponent<BoxCollider>();
        float fLhsSize = 0;
        float fRhsSize = 0;
        if (lhsBoxCollider)
        {
            fLhsSize = lhs.itfObjTarget.transform.lossyScale.z * lhsBoxCollider.size.z;
        }
        BoxCollider rhsBoxCollider = rhs.itfObjTarget.GetComponent<BoxCollider>();
        if (rhsBoxCollider)
        {
            fRhsSize = rhs.itfObjTarget.transform.lossyScale.z * rhsBoxCollider.size.z;
        }
        return ((fLhsSize + fRhsSize) * 0.5f);
    }
    /// <summary>
    /// The checks run in order and the first failure is returned: target validity, level loading,
    /// GM groups, the caster's state, the DontAttack buffer, then the rules of the skill itself. A
    /// passive skill returns Success right after the buffer check and skips the list, cooldown and
    /// distance checks. The target is passed by ref because a non-targeted skill replaces it with
    /// the caster, and UseSkill then casts on that.
    /// </summary>
    private eSkillUseResult CanUseSkill(ref Entity entityTarget, int nSkillId)
    {
        if (!EntityManager.IsSafeEntity(entityTarget))
        {
            return eSkillUseResult.Erro_States;
        }
          
        // No cast starts while LoadLevelManager reports loading; this is reported as Erro_UnKonw.
        if (LoadLevelManager.GetSingel().itfLoading == true)
        {
            return eSkillUseResult.Erro_UnKonw;  
        }
         
        // The cast is refused when either the caster or the target belongs to the GM attack group.
        if (base.itfEntity.itfAttackGroupId != null &&
            base.itfEntity.itfAttackGroupId.Equals(eEntityAttackGroup.GM))
        {
            return eSkillUseResult.Erro_Attack_GM;
        }
        if (entityTarget.itfAttackGroupId != null &&
            entityTarget.itfAttackGroupId.Equals(eEntityAttackGroup.GM))
        {
            return eSkillUseResult.Erro_Attack_GM;
        }
        if (m_sysStates != null)
        {
            // A caster that is dead, casting, singing or being moved by a skill cannot start
            // another cast.
            if (base.itfEntity.itfDead || 
                m_sysStates.itfStates == eEntityStates.DEAD ||
                m_sysStates.itfStates == eEntityStates.SKILL_PLAY ||
                m_sysStates.itfStates == eEntityStates.SKILL_SINGING ||
                m_sysStates.itfStates == eEntityStates.SKILL_MOVE)
            {
                return eSkillUseResult.Erro_States;
            }
        }
        if (m_sysBuffer != null && m_sysBuffer.IsCtlStatesExits(eBufferCtlStates.DontAttack))
        {
            return eSkillUseResult.Erro_BufferStates;
        }
        Property<eSkillDataPropert> pptData = DataManager.GetSingel().itfSkillDataPropert.GetProperty(nSkillId);
        if (pptData != null)
        {
            tagSkillData skillData = null;
            // Only normal-attack and initiative skills are looked up here. Any other PassiveType
            // leaves skillData null, which ends as Erro_SkillExits unless the skill is passive.
            if (pptData.ToInt((int)eSkillDataPropert.FlatCut) == 1)
            {
                skillData = GetFlatCutSkill(nSkillId);
            }
            else if (pptData.ToInt((int)eSkillDataPropert.PassiveType) == (int)eSkillPassiveType.Initiative)
            {
                skillData = GetInitiativeSkill(nSkillId);
            }

            if (pptData.ToInt((int)eSkillDataPropert.PassiveType) == (int)eSkillPassiveType.Passive)
            {
                return eSkillUseResult.Success;
            }
            if (skillData == null)
            {
                return eSkillUseResult.Erro_SkillExits;
            }
            // A positive countdown means the skill is still cooling down; UpdateSkillCD brings it
            // down to exactly 0.
            if (skillData.fCD > 0f)
            {
                return eSkillUseResult.Erro_CD;
            }
            // Single-target and target-centred area skills need a different, existing entity
            // within range.
            eSkillAttactTargetType attackType = (eSkillAttactTargetType)pptData.ToInt((int)eSkillDataPropert.AttackTargetType);
            if (attackType == eSkillAttactTargetType.TargetSingel ||
                attackType == eSkillAttactTargetType.TargetRectangle ||
                attackType == eSkillAttactTargetType.TargetCircle)
            {
                if (entityTarget == null || entityTarget.itfObjTarget == null || entityTarget == base.itfEntity) 
                {
                    return eSkillUseResult.Erro_ListTarget;
                }

                float fCurDis = Vector3.Distance(entityTarget.itfObjTarget.transform.position,
                    base.itfEntity.itfObjTarget.transform.position);
                // Edge-to-edge distance. For example, centres 5 apart with sizes summing to 3
                // gives 5 - 1.5 = 3.5, compared against AttackDistance.
                fCurDis -= AttackDistance(entityTarget, base.itfEntity);
                if (fCurDis > pptData.ToFloat((int)eSkillDataPropert.AttackDistance)) //检查边缘距离
                {
                    return eSkillUseResult.Erro_Distance;
                }
            }
            else
            {
                // Every other target type, self-centred or unrecognised, is cast on the caster,
                // and the ref parameter passes this change back to UseSkill.
                entityTarget = base.itfEntity;
            }

            // A dash skill needs its end point to be reachable. The point is the target's position
            // pulled back along the caster's forward by AttackDistance, as _UseSkill computes it
            // later, but here the forward is taken before GetAttackTarget turns the caster. For
            // self-cast skills the target is the caster, so the point lies behind the caster.
            float fDisTime = pptData.ToFloat((int)eSkillDataPropert.DisplacementTime);
            if (fDisTime > 0 && m_sysMove != null)
            {
                Vector3 vDir = base.itfEntity.itfObjTarget.transform.TransformDirection(Vector3.forward);
                float fSizeZ = AttackDistance(entityTarget, base.itfEntity);
                Vector3 vDesPos = entityTarget.itfObjTarget.transform.position - (vDir * fSizeZ);
                if (!m_sysMove.CanSkillDisplacement(vDesPos))
                {
                    return eSkillUseResult.Erro_Obstacle;
                }
            }
            return eSkillUseResult.Success;
        }
        // A skill id without a row ends here as Erro_UnKonw.
        return eSkillUseResult.Erro_UnKonw;
    }
    /// <summary>
    /// Fills the attack data for a cast, with enemies in listAttackEntity and same-group entities
    /// in listFriendEntity. Single-target and self-single skills return at once with one entry.
    /// Rectangle and circle skills build an area on the X/Z plane and scan the monster, player and
    /// NPC lists. It returns false when the target is invalid, the skill data is null, or a
    /// targeted type is aimed at the caster, and outAttackData is already allocated in that last
    /// case.
    /// </summary>
    private bool GetAttackTarget(Entity entityTarget, tagSkillData srcSkillData, out tagSkillAttackData outAttackData)
    {
        outAttackData = null;

        if (EntityManager.IsSafeEntity(entityTarget) && srcSkillData != null)
        {
            outAttackData = new tagSkillAttackData();
            outAttackData.listAttackEntity = new List<Entity>();
            outAttackData.listFriendEntity = new List<Entity>();
            outAttackData.entitySrc = base.itfEntity;
            outAttackData.entityFristSelect = entityTarget;
            outAttackData.vSrcEntityDir = base.itfEntity.itfObjTarget.transform.TransformDirection(Vector3.forward);

            GArea rangeGrid = null;
            GVector gCenter2 = null;
            eSkillAttactTargetType attackType = (eSkillAttactTargetType)srcSkillData.pptData.ToInt((int)eSkillDataPropert.AttackTargetType);
            if (attackType == eSkillAttactTargetType.TargetSingel)
            {
                if (entityTarget == base.itfEntity)
                    return false;

                outAttackData.listAttackEntity.Add(entityTarget);
                // LookAt can tilt the caster; rewriting the local angles with only Y keeps the
                // caster upright and facing the target horizontally.
                base.itfEntity.itfObjTarget.transform.LookAt(entityTarget.itfObjTarget.transform, Vector3.up);
                float fEulerAnglesY = base.itfEntity.itfObjTarget.transform.localEulerAngles.y;
                base.itfEntity.itfObjTarget.transform.localEulerAngles = new Vector3(0f, fEulerAnglesY, 0f);
                return true;
            }
            else if (attackType == eSkillAttactTargetType.TargetRectangle)
            {
                if (entityTarget == base.itfEntity)
                    return false;

                base.itfEntity.itfObjTarget.transform.LookAt(entityTarget.itfObjTarget.transform, Vector3.up);
                float fEulerAnglesY = base.itfEntity.itfObjTarget.transform.localEulerAngles.y;
                base.itfEntity.itfObjTarget.transform.localEulerAngles = new Vector3(0f, fEulerAnglesY, 0f);
                                                
                // The rectangle is anchored at the caster and oriented from the caster's yaw. 450
                // minus yaw equals 90 minus yaw plus one full turn, so yaw 30 gives 420, which is
                // 60 once the turn is removed. AttackTargetTypeVal1 and AttackTargetTypeVal2 are
                // passed as its two dimensions.
                gCenter2 = new GVector(base.itfEntity.itfObjTarget.transform.position.x,
                    base.itfEntity.itfObjTarget.transform.position.z);
                rangeGrid = new GRect(ref gCenter2, 
                    450f - base.itfEntity.itfObjTarget.transform.rotation.eulerAngles.y,
                    srcSkillData.pptData.ToFloat((int)eSkillDataPropert.AttackTargetTypeVal1), 
                    srcSkillData.pptData.ToFloat((int)eSkillDataPropert.AttackTargetTypeVal2));
            }
            else if (attackType == eSkillAttactTargetType.TargetCircle)
            {
                if (entityTarget == base.itfEntity)
                    return false;

                base.itfEntity.itfObjTarget.transform.LookAt(entityTarget.itfObjTarget.transform, Vector3.up);
                float fEulerAnglesY = base.itfEntity.itfObjTarget.transform.localEulerAngles.y;
                base.itfEntity.itfObjTarget.transform.localEulerAngles = new Vector3(0f, fEulerAnglesY, 0f);
                // The circle is centred on the selected target and sized by AttackTargetTypeVal1,
                // so it hits entities around that target.
                gCenter2 = new GVector(entityTarget.itfObjTarget.transform.position.x,
                    entityTarget.itfObjTarget.transform.position.z);
                rangeGrid = new GCircle(ref gCenter2, srcSkillData.pptData.ToFloat((int)eSkillDataPropert.AttackTargetTypeVal1));
            }
            else if (attackType == eSkillAttactTargetType.SelfSingel)
            {
                // Self-single skills hit only the caster, and no area scan is done.
                outAttackData.listAttackEntity.Add(base.itfEntity);
                return true;
            }
            else if (attackType == eSkillAttactTargetType.SelfCircle)
            {
                // The circle is centred on the caster. Because every scan below skips the caster,
                // a self-centred circle does not include the caster itself.
                gCenter2 = new GVector(base.itfEntity.itfObjTarget.transform.position.x,
                    base.itfEntity.itfObjTarget.transform.position.z);
                rangeGrid = new GCircle(ref gCenter2, srcSkillData.pptData.ToFloat((int)eSkillDataPropert.AttackTargetTypeVal1));
            }
            if (rangeGrid != null)
            {
                // When CanAttackSameGroupID is 1, same-group entities in range are hit as well as
                // enemies. Every same-group entity is always recorded as a friend.
                bool bIncludeSelf = (srcSkillData.pptData.ToInt((int)eSkillDataPropert.CanAttackSameGroupID) == 1) ? true : false;
                List<Entity> listMonster = EntityManager.GetSingel().GetListData(eEntityType.E_ET_MONSTER);
                if (listMonster != null)
                {
                    foreach (Entity child in listMonster)
                    {
                        if (child == base.itfEntity) continue;

                        // A monster is skipped when it has a MonsterAISys whose m_bSpawned is
                        // false. Monsters without that system pass this check, and players and
                        // NPCs have no such check.
                        MonsterAISys monsterSpawn = child.itfSysMgr.GetSystem(eEntitySys.E_ES_MONSTER_AI) as MonsterAISys;
                        if (monsterSpawn != null && !monsterSpawn.m_bSpawned)
                        {
                            continue;
                        }

                        // A candidate must be alive, active in the hierarchy and not GM, and both
                        // sides need an attack group, since group equality decides between enemy
                        // and friend.
                        if (!child.itfDead &&
                            child.itfObjTarget.activeSelf &&
                            child.itfAttackGroupId != null &&
                            base.itfEntity.itfAttackGroupId != null &&
                            !child.itfAttackGroupId.Equals(eEntityAttackGroup.GM))
                        {
                            // Only the X and Z of the position are tested, so a difference in
                            // height does not matter.
                            if (rangeGrid.Include(child.itfObjTarget.transform.position.x,
                                child.itfObjTarget.transform.position.z))
                            {
                                if (!child.itfAttackGroupId.Equals(base.itfEntity.itfAttackGroupId))
                                {
                                    outAttackData.listAttackEntity.Add(child);
                                }
                                else
                                {
                                    if (bIncludeSelf)
                                    {
                                        outAttackData.listAttackEntity.Add(child);
                                    }

                                    outAttackData.listFriendEntity.Add(child);
                                }
                            }
                        }
                    }
                }

                // Players and NPCs go through the same filter and sorting as monsters, without the
                // spawn check.
                List<Entity> listPlayer = EntityManager.GetSingel().GetListData(eEntityType.E_ET_PLAYER);
                if (listPlayer != null)
                {
                    foreach (Entity child in listPlayer)
                    {
                        if (child == base.itfEntity) continue;

                        if (!child.itfDead &&
                            child.itfObjTarget.activeSelf &&
                            child.itfAttackGroupId != null &&
                            base.itfEntity.itfAttackGroupId != null &&
                            !child.itfAttackGroupId.Equals(eEntityAttackGroup.GM))
                        {
                            if (rangeGrid.Include(child.itfObjTarget.transform.position.x,
                                child.itfObjTarget.transform.position.z))
                            {
                                if (!child.itfAttackGroupId.Equals(base.itfEntity.itfAttackGroupId))
                                {
                                    outAttackData.listAttackEntity.Add(child);
                                }
                                else
                                {
                                    if (bIncludeSelf)
                                    {
                                        outAttackData.listAttackEntity.Add(child);
                                    }
                                    outAttackData.listFriendEntity.Add(child);
                                }
                            }
                        }
                    }
                }

                List<Entity> listNpc = EntityManager.GetSingel().GetListData(eEntityType.E_ET_NPC);
                if (listNpc != null)
                {
                    foreach (Entity child in listNpc)
                    {
                        if (child == base.itfEntity) continue;

                        if (!child.itfDead &&
                            child.itfObjTarget.activeSelf &&
                            child.itfAttackGroupId != null &&
                            base.itfEntity.itfAttackGroupId != null &&
                            !child.itfAttackGroupId.Equals(eEntityAttackGroup.GM))
                        {
                            if (rangeGrid.Include(child.itfObjTarget.transform.position.x,
                                child.itfObjTarget.transform.position.z))
                            {
                                if (!child.itfAttackGroupId.Equals(base.itfEntity.itfAttackGroupId))
                                {
                                    outAttackData.listAttackEntity.Add(child);
                                }
                                else
                                {
                                    if (bIncludeSelf)
                                    {
                                        outAttackData.listAttackEntity.Add(child);
                                    }
                                    outAttackData.listFriendEntity.Add(child);
                                }
                            }
                        }
                    }
                }
            }
            // Reached for area types after the scans, and for an unrecognised target type with
            // both lists empty.
            return true;
        }
        return false;
    }

    /// <summary>
    /// Callback for ShowUseSkill, run once the skill's animation time has passed.
    /// </summary>
    public delegate void OnSkillPlayFinished();
    /// <summary>
    /// Plays a skill's presentation on a bare GameObject without an entity, so there are no checks,
    /// targets, cooldown, states, damage or buffs. bSkillEff switches on the camera root animation,
    /// model hiding, the terrain effect and time scaling; quakes, the first animation, effects and
    /// sound play regardless of it. Spawned effects are moved to layer nEffLayer. onFinished runs
    /// when SkillAni1's clip length has passed, and at once when there is no clip or no skill row.
    /// </summary>
    public static void ShowUseSkill(GameObject objTarget, int nSkillID, bool bSkillEff, OnSkillPlayFinished onFinished, int nEffLayer = 0)
    {
        Property<eSkillDataPropert> srcSkillData = DataManager.GetSingel().itfSkillDataPropert.GetProperty(nSkillID);
        if (srcSkillData != null)
        {
            // Text fields use an empty string or "0" for none, here and throughout.
            // QuakeSkillBegin is passed to Global.QuakeCamera at once.
            string strQuakeSkillBegin = srcSkillData.ToString((int)eSkillDataPropert.QuakeSkillBegin);
            if (!string.IsNullOrEmpty(strQuakeSkillBegin) && strQuakeSkillBegin.CompareTo("0") != 0)
            {
                Global.QuakeCamera(strQuakeSkillBegin);
            }
            string strCameraRootAni = srcSkillData.ToString((int)eSkillDataPropert.CameraRootAni);
            if (!string.IsNullOrEmpty(strCameraRootAni) && strCameraRootAni.CompareTo("0") != 0 && bSkillEff)
            {
                Global.GetSingel().PlayCameraRootAnimation(strCameraRootAni);
            }

            // QuakeSkillIng has the form "quake&milliseconds", and the named quake fires after
            // that delay, so an entry with 250 after the '&' fires after 0.25 seconds. Any other
            // number of parts turns it off.
            string[] strQuakeSkillIng = srcSkillData.ToMultiString((int)eSkillDataPropert.QuakeSkillIng, "&");
            if (strQuakeSkillIng != null && strQuakeSkillIng.Length == 2)
            {
                TweenTime timeQuakeSkillIng = TweenTime.BeginAlone(objTarget, float.Parse(strQuakeSkillIng[1]) / 1000f, (int)eTweenGroudID.Skill_QuakeSkillIng);
                if (timeQuakeSkillIng != null)
                {
                    EventDelegate.Callback QuakeSkillIngDel = delegate()
                    {
                        Global.QuakeCamera(strQuakeSkillIng[0]);
                    };
                    timeQuakeSkillIng.ignoreTimeScale = false;
                    timeQuakeSkillIng.SetOnFinished(QuakeSkillIngDel);
                }
            }

            // Runs the model-hide chain from ModleHide1 up to ModleHide10 the same way _UseSkill
            // does, but on objTarget and without recording the hidden state, since a static method
            // cannot set m_bHideMolde.
            string[] strModleHideCheck = srcSkillData.ToMultiString((int)eSkillDataPropert.ModleHide1, "&");
            if (strModleHideCheck != null && strModleHideCheck.Length == 2 && bSkillEff)
            {
                int nModleHideIndex = (int)eSkillDataPropert.ModleHide1;
                EventDelegate.Callback ModleHideDel = null;
                ModleHideDel = delegate()
                {
                    if (nModleHideIndex <= (int)eSkillDataPropert.ModleHide10)
                    {
                        string[] strValTemp = srcSkillData.ToMultiString((eSkillDataPropert)nModleHideIndex, "&");
                        if (strValTemp != null && strValTemp.Length == 2)
                        {
                            int nModleHide = int.Parse(strValTemp[0]);
                            float fModleHideTime = float.Parse(strValTemp[1]) / 1000f;
                            TweenTime timeModleHideCheck = TweenTime.BeginAlone(objTarget, fModleHideTime, (int)eTweenGroudID.Skill_HideModle);
                            if (timeModleHideCheck != null)
                            {
                                EntityManager.SetEntityHideModle(objTarget, (nModleHide == 1) ? true : false);
                                timeModleHideCheck.SetOnFinished(ModleHideDel);
                                nModleHideIndex++;
                            }
                        }
                    }
                };
                ModleHideDel();
            }

            // The terrain effect is placed at the object's position and turned to its yaw.
            string strSkillTerrainEff = srcSkillData.ToString((int)eSkillDataPropert.SkillEffTerrain);
            if (strSkillTerrainEff.CompareTo("0") != 0 && bSkillEff)
            {
                GameObject eff = EffectEntitySys.PlayTerrainEff(strSkillTerrainEff, objTarget.transform.position, objTarget.transform.localEulerAngles.y);
                if (eff != null)
                {
                    NGUITools.SetLayer(eff, nEffLayer);
                }
            }

            // The crossfade happens only when the object has an Animation with a clip named by
            // SkillAni1; the length of that same clip times the end below.
            string strSkillAin = srcSkillData.ToString((int)eSkillDataPropert.SkillAni1);
            if (objTarget.animation != null && (objTarget.animation.GetClip(strSkillAin) != null))
            {
                objTarget.animation.CrossFade(strSkillAin);
            }

            GameObject ObjectRoleEff = EffectEntitySys.PlayObjectEff(srcSkillData.ToString((int)eSkillDataPropert.SkillEff1), objTarget);
            if (ObjectRoleEff != null)
            {
                NGUITools.SetLayer(ObjectRoleEff, nEffLayer);
            }
            // Up to three "effect&bone" entries attach extra effects to named bones; entries with
            // fewer than two parts are skipped.
            for (eSkillDataPropert nBoneEffIndex = eSkillDataPropert.SkillEffBindBone1; nBoneEffIndex <= eSkillDataPropert.SkillEffBindBone3; ++nBoneEffIndex)
            {
                string[] strEffectBone = srcSkillData.ToMultiString(nBoneEffIndex, "&");
                if (strEffectBone != null && strEffectBone.Length >= 2)
                {
                    GameObject ObjectRoleEffBone = EffectEntitySys.PlayObjectBoneEff(strEffectBone[0], strEffectBone[1], objTarget);
                    if (ObjectRoleEffBone != null)
                    {
                        NGUITools.SetLayer(ObjectRoleEffBone, nEffLayer);
                    }
                }
            } 

            AudioManager.GetSingel().PlaySound(srcSkillData.ToString((int)eSkillDataPropert.SkillSound1), false);

            // The time-scale chain runs from AniScal1 up to AniScal15 and changes the global
            // Time.timeScale. Each step resets the scale to 1 and then applies the next
            // "scale&milliseconds" entry, so "0.5&200" runs at half speed for a 0.2 second timer.
            // The first entry that does not split into two parts ends the chain with the scale
            // back at 1.
            string[] strAniScalCheck = srcSkillData.ToMultiString((int)eSkillDataPropert.AniScal1, "&");
            if (strAniScalCheck != null && strAniScalCheck.Length == 2 && bSkillEff)
            {
                int nAniScaleIndex = (int)eSkillDataPropert.AniScal1;
                EventDelegate.Callback SuperScalDel = null;
                SuperScalDel = delegate()
                {
                    Time.timeScale = 1f;
                    if (nAniScaleIndex <= (int)eSkillDataPropert.AniScal15)
                    {
                        string[] strValTemp = srcSkillData.ToMultiString((eSkillDataPropert)nAniScaleIndex, "&");
                        if (strValTemp != null && strValTemp.Length == 2)
                        {
                            float fScalVal = float.Parse(strValTemp[0]);
                            float fScalTime = float.Parse(strValTemp[1]) / 1000f;
                            TweenTime timeSuperScaleCheck = TweenTime.BeginAlone(objTarget, fScalTime, (int)eTweenGroudID.Skill_SuperSkillScale);
                            if (timeSuperScaleCheck != null){
                                Time.timeScale = fScalVal;
                                timeSuperScaleCheck.SetOnFinished(SuperScalDel);
                                timeSuperScaleCheck.ignoreTimeScale = false;
                                nAniScaleIndex++;
                            }
                        }
                    }
                };
                SuperScalDel();
            }

            // The end callback is timed by SkillAni1's clip length; without an Animation or a clip
            // the time stays 0.
            float fClipTime = 0f;
            AnimationClip clip = (objTarget.animation != null) ? objTarget.animation.GetClip(srcSkillData.ToString((int)eSkillDataPropert.SkillAni1)) : null;
            if (clip != null)
            {
                fClipTime = clip.length;
            }
            EventDelegate.Callback aniPlayEndDel = delegate()
            {
                string strQuakeSkillEnd = srcSkillData.ToString((int)eSkillDataPropert.QuakeSkillEnd);
                if (!string.IsNullOrEmpty(strQuakeSkillEnd) && strQuakeSkillEnd.CompareTo("0") != 0)
                {
                    Global.QuakeCamera(strQuakeSkillEnd);
                }
                if (onFinished != null)
                {
                    onFinished();
                }
            }; 
             
            // With no clip time, the end quake and onFinished run synchronously, before
            // ShowUseSkill returns.
            if (fClipTime == 0f)
            {
                aniPlayEndDel();
            }
            else
            {
                TweenTime timeAinEnd = TweenTime.BeginAlone(objTarget, fClipTime, (int)eTweenGroudID.Skill_AniPlayEnd);
                if (timeAinEnd != null)
                {
                    timeAinEnd.ignoreTimeScale = false;
                    timeAinEnd.SetOnFinished(aniPlayEndDel);
                }
            }
        }
        else
        {
            if (onFinished != null)
            {
                onFinished();
            }
        }
    }
    /// <summary>
    /// Body of a cast. It records the skill id, waits for the end of the frame, starts the
    /// presentation, applies the front buffs and sets the cooldown. It then schedules the hit and
    /// the end of the animation on TweenTime timers on the caster's GameObject. The coroutine
    /// finishes once these are scheduled, but m_itorUseSkill stays set until aniPlayEndDel runs, so
    /// the cast counts as running for the whole animation.
    /// </summary>
    private IEnumerator _UseSkill(Entity entityTarget, tagSkillData srcSkillData, tagSkillAttackData srcAttackdata)
    {
        m_nRunSkillID = srcSkillData.nIndex;

        // Everything after this point runs at the end of the current frame, so the caster and the
        // target are checked again below.
        yield return new WaitForEndOfFrame();
        // If the caster is no longer valid, StopSkill runs and the coroutine ends here.
        if (!EntityManager.IsSafeEntity(base.itfEntity))
        {
            StopSkill();
            yield break;
        }
        if (entityTarget != null && srcSkillData != null && srcAttackdata != null)
        {
            eSkillAttactTargetType eAttackType = (eSkillAttactTargetType)srcSkillData.pptData.ToInt((int)eSkillDataPropert.AttackTargetType);
            // A single target must still exist; area casts go on with whatever GetAttackTarget
            // collected.
            if (eAttackType == eSkillAttactTargetType.TargetSingel && !EntityManager.IsSafeEntity(entityTarget))
            {
                StopSkill();
                yield break;
            }
            if (eAttackType == eSkillAttactTargetType.TargetSingel ||
                        eAttackType == eSkillAttactTargetType.TargetRectangle || 
                        eAttackType == eSkillAttactTargetType.TargetCircle)
            {
                // Records the caster's forward after GetAttackTarget has turned it; RunSkillAttack
                // uses it as the default knockback direction.
                srcAttackdata.vSrcEntityDir = base.itfEntity.itfObjTarget.transform.forward;
            }

            srcAttackdata.srcSkillData = srcSkillData;
            // SingingTime is in milliseconds. While singing, the caster is in SKILL_SINGING, which
            // blocks other casts and lets a ForceHurtAni hit interrupt this cast through
            // StopSkill. Only the main player's cast drives the SingsPanel bar.
            float fSingingTime = srcSkillData.pptData.ToFloat((int)eSkillDataPropert.SingingTime) / 1000f;
            if (fSingingTime > 0f)
            {
                if (Global.GetSingel().itfMianPlayer == base.itfEntity)
                {
                    SingsPanel.GetSingel().SetTime(fSingingTime);
                }

                if (m_sysStates != null)
                {
                    m_sysStates.SetStates(eEntityStates.SKILL_SINGING, srcSkillData.pptData.ToString((int)eSkillDataPropert.SingingAni));
                }
                if (m_sysEffect != null)
                {
                    m_sysEffect.BindEffect(srcSkillData.pptData.ToString((int)eSkillDataPropert.SingingEff));
                }
                AudioManager.GetSingel().PlaySound(srcSkillData.pptData.ToString((int)eSkillDataPropert.SingingSound), false);

                // An interruption during this wait stops the coroutine before the cooldown below
                // is set, so an interrupted cast costs no cooldown.
                yield return new WaitForSeconds(fSingingTime);
            }

            //屏幕效果
            string strSkyBox = srcSkillData.pptData.ToString((int)eSkillDataPropert.SkyBox);
            // A sky box replaces the terrain view at the caster's position. aniPlayEndDel, or
            // StopSkill for the main player, switches the terrain back on and removes the sky box.
            if (!string.IsNullOrEmpty(strSkyBox) && strSkyBox.CompareTo("0") != 0)
            {
                SenceTerrainCtrl.Enbale(false);
                Global.GetSingel().CreateSkyBox(strSkyBox, base.itfEntity.itfObjTarget.transform.position);
            }

            string strQuakeSkillBegin = srcSkillData.pptData.ToString((int)eSkillDataPropert.QuakeSkillBegin);
            if (!string.IsNullOrEmpty(strQuakeSkillBegin) && strQuakeSkillBegin.CompareTo("0") != 0)
            {
                Global.QuakeCamera(strQuakeSkillBegin);
            }

            //播放摄像机动画
            string strCameraRootAni = srcSkillData.pptData.ToString((int)eSkillDataPropert.CameraRootAni);
            if (!string.IsNullOrEmpty(strCameraRootAni) && strCameraRootAni.CompareTo("0") != 0)
            {
                Global.GetSingel().PlayCameraRootAnimation(strCameraRootAni);
            }

            // Follows the same delayed-quake rule as ShowUseSkill, timed on the caster's
            // GameObject so that StopSkill can cancel it.
            string[] strQuakeSkillIng = srcSkillData.pptData.ToMultiString((int)eSkillDataPropert.QuakeSkillIng, "&");
            if (strQuakeSkillIng != null && strQuakeSkillIng.Length == 2)
            {
                TweenTime timeQuakeSkillIng = TweenTime.BeginAlone(base.itfEntity.itfObjTarget, float.Parse(strQuakeSkillIng[1]) / 1000f, (int)eTweenGroudID.Skill_QuakeSkillIng);
                if (timeQuakeSkillIng != null)
                {
                    EventDelegate.Callback QuakeSkillIngDel = delegate()
                    {
                        Global.QuakeCamera(strQuakeSkillIng[0]);
                    };
                    timeQuakeSkillIng.ignoreTimeScale = false;
                    timeQuakeSkillIng.SetOnFinished(QuakeSkillIngDel);
                }
            }
             
            // Only players hide their model. m_bHideMolde records the hidden state so StopSkill
            // and PerChangeMap can show the model again.
            if (base.itfEntity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
            {
                string[] strModleHideCheck = srcSkillData.pptData.ToMultiString((int)eSkillDataPropert.ModleHide1, "&");
                if (strModleHideCheck != null && strModleHideCheck.Length == 2)
                {
                    int nModleHideIndex = (int)eSkillDataPropert.ModleHide1;
                    EventDelegate.Callback ModleHideDel = null;
                    // The callback chains itself. Each timer runs the next entry from
                    // ModleHide1 up to ModleHide10, and the chain ends at the first
                    // entry that does not have exactly two '&' parts. An entry is
                    // "flag&milliseconds", where flag 1 hides the model and any other value shows
                    // it.
                    ModleHideDel = delegate()
                    {
                        if (nModleHideIndex <= (int)eSkillDataPropert.ModleHide10)
                        {
                            string[] strValTemp = srcSkillData.pptData.ToMultiString((eSkillDataPropert)nModleHideIndex, "&");
                            if (strValTemp != null && strValTemp.Length == 2)
                            {
                                int nModleHide = int.Parse(strValTemp[0]);
                                float fModleHideTime = float.Parse(strValTemp[1]) / 1000f;
                                TweenTime timeModleHideCheck = TweenTime.BeginAlone(base.itfEntity.itfObjTarget, fModleHideTime, (int)eTweenGroudID.Skill_HideModle);
                                if (timeModleHideCheck != null)
                                {
                                    EntityManager.SetEntityHideModle(base.itfEntity.itfObjTarget, (nModleHide == 1) ? true : false);
                                    m_bHideMolde = (nModleHide == 1) ? true : false;
                                    timeModleHideCheck.SetOnFinished(ModleHideDel);
                                    nModleHideIndex++;
                                }
                            }
                        }
                    };
                    ModleHideDel();
                }
            }

                // DisplacementTime is in milliseconds, and this value is also used further down to
                // cap the hit time.
                float fDisplacementTime = srcSkillData.pptData.ToFloat((int)eSkillDataPropert.DisplacementTime) / 1000f;
                if (fDisplacementTime > 0)
                {
                    // A dash needs a live target to dash to; without one the whole cast stops.
                    if (!EntityManager.IsSafeEntity(entityTarget))
                    {
                        StopSkill();
                        yield break;
                    }

                    // Runs when the dash ends and restores the avoidance priority from the
                    // entity's Agent_Priority data value. StopSkill does the same if the cast is
                    // stopped during the dash.
                    EventDelegate.Callback delDisplacement = delegate()
                    {
                        if (m_sysMove != null)
                        {
                            string strAgentPriority = EntityManager.GetEntityDataPptVal(base.itfEntity, "Agent_Priority");
                            if (!string.IsNullOrEmpty(strAgentPriority))
                            {
                                m_sysMove.SetAngentAvoidancePriority(int.Parse(strAgentPriority));
                            }
                        }
                    };

                    if (m_sysMove != null)
                    {
                        // The avoidance priority is set to 0 for the length of the dash.
                        m_sysMove.SetAngentAvoidancePriority(0);
                    }
                    Vector3 vDir = base.itfEntity.itfObjTarget.transform.TransformDirection(Vector3.forward);
                    float fSizeZ = AttackDistance(entityTarget, base.itfEntity);
                    // The dash stops short of the target by AttackDistance along the caster's
                    // forward. For example, a target at z = 10, a caster facing +Z and a combined
                    // half-depth of 1.5 give an end point at z = 8.5.
                    Vector3 vDesPos = entityTarget.itfObjTarget.transform.position - (vDir * fSizeZ);
                    m_sysMove.SkillDisplacement(vDesPos, fDisplacementTime, delDisplacement);
                }

                // Front buffs land now, at the start of the animation. Self buffs go on the
                // caster, and enemy buffs go on every living entity in listAttackEntity, which
                // includes same-group entities when CanAttackSameGroupID is 1; listFriendEntity
                // gets none.
                string[] strFrontSelfBufferId = srcSkillData.pptData.ToMultiString((int)eSkillDataPropert.FrontSelfBuffer, "&");
                RunSkillSelf(strFrontSelfBufferId, srcAttackdata);

                string[] strFrontEnemyBuffer = srcSkillData.pptData.ToMultiString((int)eSkillDataPropert.FrontEnemyBuffer, "&");
                if (strFrontEnemyBuffer != null && 
                    srcAttackdata.listAttackEntity != null)
                {
                    foreach (Entity child in srcAttackdata.listAttackEntity)
                    {
                        if (child != null && child.itfDead == false)
                        {
                            RunSkillBuffer(child, strFrontEnemyBuffer, srcAttackdata);
                        }
                    }
                }
            //cd时间计算
            if (srcSkillData.pptData.ToInt((int)eSkillDataPropert.FlatCut) == 1)
            {
                string strAttackSpeed = EntityManager.GetEntityDynPptVal(base.itfEntity, "AttackSpeed");
                if (!string.IsNullOrEmpty(strAttackSpeed))
                {
                    float fSpeedVal  = float.Parse(strAttackSpeed);
                    fSpeedVal = Mathf.Min(fSpeedVal, 2000f);
                    srcSkillData.fCD = 2f - fSpeedVal / 1000f;
                }else{
                    srcSkillData.fCD = 1f;
                }
                srcSkillData.fAllCD = srcSkillData.fCD;
            }else{
                string strCoolDown = EntityManager.GetEntityDynPptVal(base.itfEntity, "CoolDown");
                if (!string.IsNullOrEmpty(strCoolDown))
                {
                    float fCoolDown = float.Parse(strCoolDown);
                    fCoolDown = Mathf.Min(fCoolDown, 1f);
                    srcSkillData.fCD = (srcSkillData.pptData.ToFloat((int)eSkillDataPropert.CouldTime) / 1000f) * (1 - fCoolDown);
                }
                else
                {
                    srcSkillData.fCD = srcSkillData.pptData.ToFloat((int)eSkillDataPropert.CouldTime) / 1000f;
                }
                srcSkillData.fAllCD = srcSkillData.fCD;
            }

            // The terrain effect plays at the target's position, turned to the caster's yaw; for
            // self casts the target is the caster.
            string strSkillEffTerrain = srcSkillData.pptData.ToString((int)eSkillDataPropert.SkillEffTerrain);
            if (strSkillEffTerrain.CompareTo("0") != 0)
            {
                EffectEntitySys.PlayTerrainEff(strSkillEffTerrain, entityTarget.itfObjTarget.transform.position, base.itfEntity.itfObjTarget.transform.localEulerAngles.y);
            }

            // Normal attacks pick one of up to three animation, effect and sound sets at random,
            // and other skills use set 1. SkillAni2 enables a second set, and SkillAni3 enables a
            // third only when the second exists. Random.Range with int arguments excludes the
            // upper bound, so with both set each of 1, 2 and 3 has an equal chance.
            eSkillDataPropert eRandSkillAin = eSkillDataPropert.SkillAni1;
            eSkillDataPropert eRandSkillEff = eSkillDataPropert.SkillEff1;
            eSkillDataPropert eRandSkillSound = eSkillDataPropert.SkillSound1;
            if (srcSkillData.pptData.ToInt((int)eSkillDataPropert.FlatCut) == 1)
            {
                int nRandLenth = 1;
                string strValTemp = srcSkillData.pptData.ToString((int)eSkillDataPropert.SkillAni2);
                if (!string.IsNullOrEmpty(strValTemp) && strValTemp.CompareTo("0") != 0)
                {
                    nRandLenth = 2;
                }
                strValTemp = srcSkillData.pptData.ToString((int)eSkillDataPropert.SkillAni3);
                if (nRandLenth != 1 && !string.IsNullOrEmpty(strValTemp) && strValTemp.CompareTo("0") != 0)
                {
                    nRandLenth = 3;
                }

                int nRand = UnityEngine.Random.Range(1, nRandLenth + 1);
                if (nRand == 2)
                {
                    eRandSkillAin = eSkillDataPropert.SkillAni2;
                    eRandSkillEff = eSkillDataPropert.SkillEff2;
                    eRandSkillSound = eSkillDataPropert.SkillSound2;
                }
                else if (nRand == 3)
                {
                    eRandSkillAin = eSkillDataPropert.SkillAni3;
                    eRandSkillEff = eSkillDataPropert.SkillEff3;
                    eRandSkillSound = eSkillDataPropert.SkillSound3;
                } 
            }

            // SKILL_PLAY with the chosen animation keeps CanUseSkill refusing until aniPlayEndDel
            // or StopSkill sets STAND.
            if (m_sysStates != null)
            {
                m_sysStates.SetStates(eEntityStates.SKILL_PLAY, srcSkillData.pptData.ToString(eRandSkillAin));
            }
            if (m_sysEffect != null)
            {
                // The chosen effect and up to three "effect&bone" effects are bound to the caster;
                // entries with fewer than two parts are skipped.
                m_sysEffect.BindEffect(srcSkillData.pptData.ToString(eRandSkillEff));
                for (eSkillDataPropert nBoneEffIndex = eSkillDataPropert.SkillEffBindBone1;
                    nBoneEffIndex <= eSkillDataPropert.SkillEffBindBone3;
                    ++nBoneEffIndex)
                {
                    string[] strEffectBone = srcSkillData.pptData.ToMultiString(nBoneEffIndex, "&");
                    if (strEffectBone != null &&
                        strEffectBone.Length >= 2)
                    {
                        m_sysEffect.BindEffect(strEffectBone[0], strEffectBone[1]);
                    }
                }
            }
            AudioManager.GetSingel().PlaySound(srcSkillData.pptData.ToString(eRandSkillSound), false);

            // Only the main player's cast changes the global time scale.
            if (base.itfEntity.itfMianPlayer)
            {
                string[] strAniScalCheck = srcSkillData.pptData.ToMultiString((int)eSkillDataPropert.AniScal1, "&");
                if (strAniScalCheck != null && strAniScalCheck.Length == 2)
                {
                    int nAniScaleIndex = (int)eSkillDataPropert.AniScal1;
                    EventDelegate.Callback SuperScalDel = null;
                    // This chain works like the model-hide chain. Each step resets the time scale
                    // to 1, then applies the next "scale&milliseconds" entry up to
                    // AniScal15. The timers do not ignore time scale, so their duration
                    // stretches with the scale they set.
                    SuperScalDel = delegate()
                    {
                        Time.timeScale = 1f;
                        m_bSkillTiemScal = false;
                        if (nAniScaleIndex <= (int)eSkillDataPropert.AniScal15)
                        {
                            string[] strValTemp = srcSkillData.pptData.ToMultiString((eSkillDataPropert)nAniScaleIndex, "&");
                            if (strValTemp != null && strValTemp.Length == 2)
                            {
                                float fScalVal = float.Parse(strValTemp[0]);
                                float fScalTime = float.Parse(strValTemp[1]) / 1000f;
                                TweenTime timeSuperScaleCheck = TweenTime.BeginAlone(base.itfEntity.itfObjTarget, fScalTime, (int)eTweenGroudID.Skill_SuperSkillScale);
                                if (timeSuperScaleCheck != null)
                                {
                                    Time.timeScale = fScalVal;
                                    m_bSkillTiemScal = true;
                                    timeSuperScaleCheck.SetOnFinished(SuperScalDel);
                                    timeSuperScaleCheck.ignoreTimeScale = false;
                                    nAniScaleIndex++;
                                }
                            }
                        }
                    };
                    SuperScalDel();
                }
            }

            // Damage and post buffs are applied at the hit moment. With SkillSphere set, projectiles
            // carry the hit and the buffs instead, and they land when the sphere arrives.
            EventDelegate.Callback delAttackRun = delegate()
            {
                // Post buffs are read when the hit lands. Self buffs apply at once even in sphere
                // mode, while enemy and friend buffs either travel with the spheres or apply
                // directly.
                string[] strPostSelfBufferId = srcSkillData.pptData.ToMultiString((int)eSkillDataPropert.SelfBuffer, "&");
                RunSkillSelf(strPostSelfBufferId, srcAttackdata);
                string[] strPostEnemyBuff = srcSkillData.pptData.ToMultiString((int)eSkillDataPropert.EnemyBuffer, "&");
                string[] strPostFriendBuff = srcSkillData.pptData.ToMultiString((int)eSkillDataPropert.FriendBuffer, "&");
                if (srcSkillData.pptData.ToInt((int)eSkillDataPropert.SkillSphere) == 1)
                {
                    if (srcAttackdata.listAttackEntity != null)
                    {
                        foreach (Entity child in srcAttackdata.listAttackEntity)
                        {
                            if (child != null)
                            {
                                CreateSkillSphere(child, strPostEnemyBuff, srcAttackdata, false);
                            }
                        }
                    }
                    if (srcAttackdata.listFriendEntity != null)
                    {
                        foreach (Entity child in srcAttackdata.listFriendEntity)
                        {
                            if (child != null)
                            {
                                CreateSkillSphere(child, strPostFriendBuff, srcAttackdata, true);
                            }
                        }
                    }
                }
                else
                {
                    // For direct hits, enemies get the hit effect, the sounds and any knockback,
                    // then their enemy buffs. Friends get the same call without effect and sound,
                    // then their friend buffs. Entities that became invalid since targeting are
                    // skipped.
                    if (srcAttackdata.listAttackEntity != null)
                    {
                        foreach (Entity child in srcAttackdata.listAttackEntity)
                        {
                            if (EntityManager.IsSafeEntity(child))
                            {
                                RunSkillAttack(child, srcAttackdata, null);
                                RunSkillBuffer(child, strPostEnemyBuff, srcAttackdata);
                            }
                        }
                    }
                    if (srcAttackdata.listFriendEntity != null)
                    {
                        foreach (Entity child in srcAttackdata.listFriendEntity)
                        {
                            if (EntityManager.IsSafeEntity(child))
                            {
                                RunSkillAttack(child, srcAttackdata, null, false);
                                RunSkillBuffer(child, strPostFriendBuff, srcAttackdata);
                            }
                        }
                    }
                }
            };

            // The hit moment is RunAttackTime milliseconds after the start, capped by the dash
            // time so the hit does not land before the dash ends. When it is 0 the hit happens at
            // the end of the animation.
            int nRunAttackTime = srcSkillData.pptData.ToInt((int)eSkillDataPropert.RunAttackTime);
            if (nRunAttackTime > 0)
            {
                // For example, RunAttackTime 600 with a 0.4 second dash gives a hit at 0.4
                // seconds.
                float fRunAttackTime = nRunAttackTime / 1000f;
                if (fDisplacementTime > 0)
                {
                    fRunAttackTime = Mathf.Min(fRunAttackTime, fDisplacementTime);
                }
                TweenTime timeRunAttack = TweenTime.BeginAlone(base.itfEntity.itfObjTarget, fRunAttackTime, (int)eTweenGroudID.Skill_RunAttackTime);
                if (timeRunAttack != null)
                {
                    timeRunAttack.ignoreTimeScale = false;
                    timeRunAttack.SetOnFinished(delAttackRun);
                }
            }
             
            // The end of the cast is timed by the length of the chosen variant's clip, or 0 when
            // the caster has no Animation or no such clip.
            float fClipTime = 0f;
            if (base.itfEntity.itfObjTarget.animation != null)
            {
                AnimationClip clip = base.itfEntity.itfObjTarget.animation.GetClip(srcSkillData.pptData.ToString(eRandSkillAin));
                if (clip != null)
                {
                    fClipTime = clip.length;
                }
            }
            // Ends a normal cast. It lands the hit here when no hit time was set, plays the end
            // quake, restores the terrain after a sky box and returns to STAND. It then clears
            // m_itorUseSkill so the next UseSkill is accepted, and fires
            // E_EVENT_ENTITY_PLAYSKILL_END.
            EventDelegate.Callback aniPlayEndDel = delegate()
            {
                if (nRunAttackTime <= 0)
                {
                    delAttackRun();
                }

                string strQuakeSkillEnd = srcSkillData.pptData.ToString((int)eSkillDataPropert.QuakeSkillEnd);
                if (!string.IsNullOrEmpty(strQuakeSkillEnd) && strQuakeSkillEnd.CompareTo("0") != 0)
                {
                    Global.QuakeCamera(strQuakeSkillEnd);
                }
                if (!string.IsNullOrEmpty(strSkyBox) && strSkyBox.CompareTo("0") != 0)
                {
                    SenceTerrainCtrl.Enbale(true);
                    Global.GetSingel().DestorySkyBox();
                }

                if (m_sysStates != null)
                {
                    m_sysStates.SetStates(eEntityStates.STAND, string.Empty);
                }
                m_itorUseSkill = null;
                m_nRunSkillID = 0;

                tagEntityPlaySkillEnd palySkillEnd = new tagEntityPlaySkillEnd();
                palySkillEnd.entityTarget = base.itfEntity;
                palySkillEnd.nSkillId = srcSkillData.nIndex;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_PLAYSKILL_END, palySkillEnd); 
            }; 
             
            // With no clip time the cast ends at once inside the coroutine, including the hit when
            // RunAttackTime is 0; a RunAttackTime timer that has already started still fires
            // later.
            if (fClipTime == 0f)
            {
                aniPlayEndDel();
            }
            else
            {
                TweenTime timeAinEnd = TweenTime.BeginAlone(base.itfEntity.itfObjTarget, fClipTime, (int)eTweenGroudID.Skill_AniPlayEnd);
                if (timeAinEnd != null)
                {
                    timeAinEnd.ignoreTimeScale = false;
                    timeAinEnd.SetOnFinished(aniPlayEndDel);
                }
            }
        }
        else
        {
            // When the inputs are null, the cast is closed the same way without any presentation,
            // provided the state system exists.
            if (m_sysStates != null)
            {
                m_sysStates.SetStates(eEntityStates.STAND, string.Empty);
                m_itorUseSkill = null;
                m_nRunSkillID = 0;

                tagEntityPlaySkillEnd palySkillEnd = new tagEntityPlaySkillEnd();
                palySkillEnd.entityTarget = base.itfEntity;
                palySkillEnd.nSkillId = srcSkillData.nIndex;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_PLAYSKILL_END, palySkillEnd); 
            }
        }

    }
    /// <summary>
    /// Entry point for casting. Returns the reason for any refusal and starts the coroutine only on
    /// Success. Passive skills (PassiveType 0) apply their SelfBuffer immediately and return Success
    /// without playing anything.
    /// </summary>
    public eSkillUseResult UseSkill(Entity entityTarget, int nSkillId)
    {
        // Only one cast runs at a time, and passives applied through UseSkill are refused in the
        // same way while a cast runs.
        if (m_itorUseSkill != null)
        {
            return eSkillUseResult.Erro_States;
        }
        if (!EntityManager.IsSafeEntity(entityTarget))
        {
            return eSkillUseResult.Erro_States;
        }
        Property<eSkillDataPropert> pptData = DataManager.GetSingel().itfSkillDataPropert.GetProperty(nSkillId);
        if (pptData != null)
        {
            tagSkillAttackData tempAttcakData = null;
            tagSkillData skillData = null;
            // CanUseSkill may replace entityTarget with the caster for non-targeted skills, and
            // everything below uses the replaced target.
            eSkillUseResult eResult = CanUseSkill(ref entityTarget, nSkillId);
            if (eResult == eSkillUseResult.Success)
            {
                // Uses the same list choice as CanUseSkill, but passive skills are also looked up
                // so their attack data can be built.
                if (pptData.ToInt((int)eSkillDataPropert.FlatCut) == 1)
                {
                    skillData = GetFlatCutSkill(nSkillId);
                }
                else if (pptData.ToInt((int)eSkillDataPropert.PassiveType) == (int)eSkillPassiveType.Initiative)
                {
                    skillData = GetInitiativeSkill(nSkillId);
                }
                else if (pptData.ToInt((int)eSkillDataPropert.PassiveType) == (int)eSkillPassiveType.Passive)
                {
                    skillData = GetPassiveSkill(nSkillId);
                }

                if (skillData == null)
                {
                    eResult = eSkillUseResult.Erro_SkillExits;
                }
                else if (!GetAttackTarget(entityTarget, skillData, out tempAttcakData))
                {
                    eResult = eSkillUseResult.Erro_ListTarget;
                }
                // Passives stop here with Success even when targeting failed. If the passive is
                // not in m_listPassiveSkill, the attack data stays null and RunSkillSelf applies
                // nothing.
                if (pptData.ToInt((int)eSkillDataPropert.PassiveType) == (int)eSkillPassiveType.Passive)
                {
                    string[] strArryValTemp = pptData.ToMultiString((int)eSkillDataPropert.SelfBuffer, "&");
                    RunSkillSelf(strArryValTemp, tempAttcakData);
                    return eSkillUseResult.Success;
                }

            }
            // Each listed refusal is logged with its reason; Erro_BufferStates has no case and is
            // returned without a log.
            switch (eResult)
            {
                case eSkillUseResult.Erro_UnKonw:
                    {
                        LogManager.Log("释放技能失败，未知原因！");
                    }
                    break;
                case eSkillUseResult.Erro_SkillExits:
                    {
                        LogManager.Log("释放技能失败，技能不存在！技能id=" + nSkillId);
                    }
                    break;
                case eSkillUseResult.Erro_States:
                    {
                        StatesEntitySys entitySys = base.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_STATES) as StatesEntitySys;
                        LogManager.Log("释放技能失败，角色状态错误！entity=" + base.itfEntity.itfObjTarget.name + "状态为：" + entitySys.itfStates);
                    }
                    break;
                case eSkillUseResult.Erro_CD:
                    {
                        LogManager.Log("释放技能失败，CD中！");
                    }
                    break;
                case eSkillUseResult.Erro_Distance:
                    {
                        LogManager.Log("释放技能失败，距离不足够！"); 
                    }
                    break;
                case eSkillUseResult.Erro_ListTarget:
                    {
                        LogManager.Log("释放技能失败，选择攻击目标错误！"); 
                    }
                    break;
                case eSkillUseResult.Erro_Obstacle:
                    {
                        LogManager.Log("释放技能失败，有障碍物！"); 
                    }
                    break;
                case eSkillUseResult.Erro_Attack_GM:
                    {
                        LogManager.Log("释放技能失败，攻击组别为GM！");
                    }
                    break;
                case eSkillUseResult.Success:
                    {
                        // Movement stops before the cast starts. The coroutine runs on
                        // GameMainObj, so StopSkill stops it through the same object.
                        if (m_sysMove != null)
                        {
                            m_sysMove.StopMove();
                        }
                        m_itorUseSkill = _UseSkill(entityTarget, skillData, tempAttcakData);
                        GameMainObj.GetSingel().StartCoroutine(m_itorUseSkill);
                    }
                    break;
            }
            return eResult;
        }
        // A skill id without a row is reported as Erro_SkillExits without a log.
        return eSkillUseResult.Erro_SkillExits;
    }
    /// <summary>
    /// Cancels the running cast and undoes its side effects. It does nothing when no cast is
    /// running, so a second call has no effect. Projectiles already in flight are not touched and
    /// still land.
    /// </summary>
    public void StopSkill()
    {
        if (m_itorUseSkill != null)
        {
            GameMainObj.GetSingel().StopCoroutine(m_itorUseSkill);
            m_itorUseSkill = null;
            if (SingsPanel.iftInstance != null)
            {
                SingsPanel.GetSingel().Stop();
            }
            if (m_sysStates != null)
            {
                m_sysStates.SetStates(eEntityStates.STAND, string.Empty);
            }

            if (base.itfEntity.itfObjTarget != null)
            {
                // Every TweenTime on the caster's GameObject is disabled and destroyed. This
                // cancels the pending hit, the end callback, delayed quakes and the model-hide and
                // time-scale chains, and any other TweenTime on that object goes as well. Because
                // aniPlayEndDel never runs, no PLAYSKILL_END event is fired.
                TweenTime[] arryComponent = base.itfEntity.itfObjTarget.GetComponents<TweenTime>();
                if (arryComponent != null)
                {
                    for (int loop = 0; loop != arryComponent.Length; ++loop)
                    {
                        arryComponent[loop].enabled = false;
                        UnityEngine.Object.Destroy(arryComponent[loop]);
                    }
                }
            }
            // The camera quake, sky box, camera root animation, camera attachment style and time
            // scale are reset only for the main player's cast.
            if (base.itfEntity.itfMianPlayer )
            {
                Global.UnQuakeCamera();
                SenceTerrainCtrl.Enbale(true);
                if (Global.IsExits())
                {
                    Global.GetSingel().DestorySkyBox();
                    if(Global.GetSingel().itfObj3DCrameraRoot != null)
                    {
                        Global.GetSingel().itfObj3DCrameraRoot.animation.Stop();
                    }                                    
                    Global.GetSingel().SetAttachCameraRootStly(eAttachStly.Ordinary);
                }
                Time.timeScale = 1f;
            }

            if (base.itfEntity.itfMianPlayer && m_bSkillTiemScal)
            {
                Time.timeScale = 1f;
                m_bSkillTiemScal = false;
            }

            // Shows the model again if a player's cast hid it.
            if (m_bHideMolde)
            {
                EntityManager.SetEntityHideModle(base.itfEntity.itfObjTarget, false);
                m_bHideMolde = false;
            }

            // Restores the avoidance priority that a dash set to 0, since the dash-end callback
            // may not have run.
            if (m_sysMove != null)
            {
                string strAgentPriority = EntityManager.GetEntityDataPptVal(base.itfEntity, "Agent_Priority");
                if (!string.IsNullOrEmpty(strAgentPriority))
                {
                    m_sysMove.SetAngentAvoidancePriority(int.Parse(strAgentPriority));
                }
            }

            // Reports the stop with the id of the interrupted skill, then clears that id.
            tagEntityPlaySkillStop playSkillStop = new tagEntityPlaySkillStop();
            playSkillStop.entityTarget = base.itfEntity;
            playSkillStop.nSkillId = m_nRunSkillID;
            m_nRunSkillID = 0;
            if (EventServerMgr.IsExits())
            {
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_PLAYSKILL_STOP, playSkillStop); 
            }
        }
    }

    /// <summary>
    /// Subtracts the real time since the last update from every non-zero countdown in the
    /// normal-attack and initiative lists and clamps at 0, so a 1.5 second countdown after a 0.4
    /// second gap becomes 1.1. Passive skills have no countdown here.
    /// </summary>
    private void UpdateSkillCD()
    {
        float fCurTime = Time.realtimeSinceStartup;
        float fDistance = fCurTime - m_fLastUpdateCDTime;
        if (m_listFlatCutSkill != null)
        {
            tagSkillData child = null;
            for (int loop = m_listFlatCutSkill.Count, iter = 0; iter != loop; ++iter)
            {
                child = m_listFlatCutSkill[iter];
                if (child.fCD != 0f)
                {
                    child.fCD -= fDistance;
                }
                if (child.fCD < 0f)
                {
                    child.fCD = 0f;
                }
            }
        }
        if (m_listInitiativeSkill != null)
        {
            tagSkillData child = null;
            for (int loop = m_listInitiativeSkill.Count, iter = 0; iter != loop; ++iter)
            {
                child = m_listInitiativeSkill[iter];
                if (child.fCD != 0f)
                {
                    child.fCD -= fDistance;
                }
                if (child.fCD < 0f)
                {
                    child.fCD = 0f;
                }
            }
        }
        // The clock is reset after both lists, so the next call measures from this point.
        m_fLastUpdateCDTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// Creates each buffer id on the caster's own buffer system, with the attack data as its
    /// source, and skips "0" entries. Nothing happens without attack data, buffer ids or a cached
    /// buffer system. Ids are read with int.Parse, so a non-numeric entry throws.
    /// </summary>
    private void RunSkillSelf(string[] strBufferId, tagSkillAttackData srcAttackData)
    {
        if (srcAttackData != null &&
            strBufferId != null &&
            m_sysBuffer != null &&
            m_sysBuffer != null)
        {
            for (int loop = 0; loop != strBufferId.Length; ++loop)
            {
                if (strBufferId[loop].CompareTo("0") != 0)
                {
                    m_sysBuffer.CreateBuffer(int.Parse(strBufferId[loop]), srcAttackData);
                }
            }
        }
    }
    /// <summary>
    /// Creates each buffer id on the target's buffer system. Unlike RunSkillSelf, "0" entries are
    /// not skipped and are passed on as id 0. Nothing happens when the list is null or the target
    /// has no buffer system.
    /// </summary>
    private void RunSkillBuffer(Entity entityTarget, string[] strBufferId, tagSkillAttackData srcAttackData)
    {
        if (strBufferId != null)
        {
            BufferEntitySys bufferSys = entityTarget.itfSysMgr.GetSystem(eEntitySys.E_ES_BUFFER) as BufferEntitySys;
            if (bufferSys != null)
            {
                for (int loop = 0; loop != strBufferId.Length; ++loop)
                {
                    bufferSys.CreateBuffer(int.Parse(strBufferId[loop]), srcAttackData);
                }
            }
        }
    }
    /// <summary>
    /// Applies the visible part of a hit to one entity. With bPlayAttackEff it binds the skill's
    /// hit effect to the target's HurtMount and plays the skill's hit sound plus the target's own
    /// AttackSound value. With ForceHurtAni set, a target that is standing, moving or singing is
    /// knocked along a direction and held in SKILL_MOVE until the displacement callback sets STAND.
    /// A singing target's own cast is stopped first.
    /// </summary>
    private void RunSkillAttack(Entity entityTarget, tagSkillAttackData srcAttackData, tagSkillSphereData sphereData, bool bPlayAttackEff = true)
    {
        if (EntityManager.IsSafeEntity(entityTarget) && srcAttackData != null)
        {
            if (bPlayAttackEff)
            {
                EffectEntitySys effectSyd = entityTarget.itfSysMgr.GetSystem(eEntitySys.E_ES_EFFECT) as EffectEntitySys;
                if (effectSyd != null)
                {
                    effectSyd.BindEffect(srcAttackData.srcSkillData.pptData.ToString((int)eSkillDataPropert.AttackTargetEff), STR_EFF_HURTMOUNT);
                }
                AudioManager.GetSingel().PlaySound(srcAttackData.srcSkillData.pptData.ToString((int)eSkillDataPropert.AttackTargetSound), false);

                //攻击被击中都播放声音
                string strHitSound = EntityManager.GetEntityDataPptVal(entityTarget, "AttackSound");
                if (!string.IsNullOrEmpty(strHitSound) && strHitSound.CompareTo("0") != 0)
                {
                    AudioManager.GetSingel().PlaySound(strHitSound, false);
                }
                

            }
            bool bForce = (srcAttackData.srcSkillData.pptData.ToInt((int)eSkillDataPropert.ForceHurtAni) == 1) ? true : false;
            if (bForce)
            {
                StatesEntitySys sysStates = entityTarget.itfSysMgr.GetSystem(eEntitySys.E_ES_STATES) as StatesEntitySys;
                if (sysStates != null)
                {
                    if (sysStates.itfStates == eEntityStates.STAND ||
                        sysStates.itfStates == eEntityStates.MOVE ||
                        sysStates.itfStates == eEntityStates.SKILL_SINGING)
                    {
                        if (sysStates.itfStates == eEntityStates.SKILL_SINGING)
                        {
                            SkillEntitySys skillSys = entityTarget.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
                            if (skillSys != null)
                            {
                                skillSys.StopSkill();
                            }
                        }
                        MoveEntitySys sysMove = entityTarget.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
                        if (sysMove != null)
                        {
                            // The default knockback direction is the caster's forward recorded at
                            // cast time. A sphere hit uses the sphere's forward, a self-centred
                            // circle pushes targets away from the caster, and a target-centred
                            // circle pushes the other targets away from the first selected one.
                            Vector3 vTemp = srcAttackData.vSrcEntityDir;
                            if (sphereData != null)
                            {
                                vTemp = sphereData.objSphere.transform.TransformDirection(Vector3.forward);
                            }
                            else
                            {
                                eSkillAttactTargetType attackType = (eSkillAttactTargetType)srcAttackData.srcSkillData.pptData.ToInt((int)eSkillDataPropert.AttackTargetType);
                                if (attackType == eSkillAttactTargetType.SelfCircle)
                                {
                                    // InverseTransformPoint followed by TransformDirection gives,
                                    // for a uniformly scaled caster, the offset from the caster to
                                    // the target in world axes, which is then normalised.
                                    Vector3 vLocal = base.itfEntity.itfObjTarget.transform.InverseTransformPoint(entityTarget.itfObjTarget.transform.position);
                                    vTemp = base.itfEntity.itfObjTarget.transform.TransformDirection(vLocal);
                                    vTemp.Normalize();
                                }
                                else if (attackType == eSkillAttactTargetType.TargetCircle &&
                                    srcAttackData.entityFristSelect != entityTarget &&
                                    srcAttackData.entityFristSelect.itfObjTarget != null)
                                {
                                    // Same construction, relative to the first selected target, so
                                    // entities around it are pushed outward from it.
                                    Vector3 vLocal = srcAttackData.entityFristSelect.itfObjTarget.transform.InverseTransformPoint(entityTarget.itfObjTarget.transform.position);
                                    vTemp = srcAttackData.entityFristSelect.itfObjTarget.transform.TransformDirection(vLocal);
                                    vTemp.Normalize();
                                }
                            }

                            sysMove.StopMove();
                            // SKILL_MOVE keeps the target from casting until the displacement
                            // ends.
                            sysStates.SetStates(eEntityStates.SKILL_MOVE, string.Empty);
                            EventDelegate.Callback delDisplacement = delegate()
                            {
                                sysStates.SetStates(eEntityStates.STAND, string.Empty);
                            };
                            sysMove.SkillAttackDisplacement(vTemp, delDisplacement);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Creates a projectile that flies from the caster's SkillSphereBronBone toward the target's HurtMount,
    /// or toward the first target's position when the HurtMount is missing.
    /// </summary>
    private void CreateSkillSphere(Entity entityTarget, string[] bufferID, tagSkillAttackData srcAttackdata, bool bFriend)
    {
        // A sphere is made only for a valid target and caster, non-null attack data and a skill
        // whose SkillSphere flag is 1.
        if (EntityManager.IsSafeEntity(entityTarget) 
            && EntityManager.IsSafeEntity(base.itfEntity)
            && srcAttackdata != null
            && m_listSkillSphere != null 
            && srcAttackdata.srcSkillData.pptData.ToInt((int)eSkillDataPropert.SkillSphere) == 1)
        {
            tagSkillSphereData sphreData = new tagSkillSphereData();
            sphreData.attackData = srcAttackdata;
            sphreData.entityAttack = entityTarget;
            sphreData.bufferId = bufferID;
            sphreData.bFriend = bFriend;
            sphreData.transTargetHurtMount = Global.GetTransformChild(entityTarget.itfObjTarget, STR_EFF_HURTMOUNT);
            // The fallback is the first selected target's position, so a sphere for another target
            // without a HurtMount flies to the first target instead.
            sphreData.vLastEntityAttackPos = (sphreData.transTargetHurtMount != null) ? sphreData.transTargetHurtMount.position : sphreData.attackData.entityFristSelect.itfObjTarget.transform.position;
            GameObject objSphere = new GameObject();
            Global.TransformLocalZero(objSphere.transform, true);
            objSphere.name = base.itfEntity.itfObjTarget.name + "SkillSphere";

            // The sphere starts at the caster's child named by SkillSphereBronBone, or at the
            // caster's root when there is no such child. The visual effect is parented to the
            // sphere object with a zeroed local transform.
            Transform sphereBind = Global.GetTransformChild(base.itfEntity.itfObjTarget, srcAttackdata.srcSkillData.pptData.ToString((int)eSkillDataPropert.SkillSphereBronBone));
            objSphere.transform.position = sphereBind != null ? sphereBind.position : base.itfEntity.itfObjTarget.transform.position;

            string strSkillBall = srcAttackdata.srcSkillData.pptData.ToString((int)eSkillDataPropert.SkillSphereEff);
            GameObject eff = EffectEntitySys.CreateEffect(strSkillBall);
            if (eff != null)
            {
                eff.transform.parent = objSphere.transform;
                Global.TransformLocalZero(eff.transform, false);
            }
            sphreData.objSphere = objSphere;
            // The first flight starts at once, and the sphere is then kept in the list so that
            // PerOnTimer can re-aim it.
            SkillSphereMove(sphreData);
            m_listSkillSphere.Add(sphreData);
        }
    }
    /// <summary>
    /// Steers one projectile toward its target's HurtMount, or toward the last known point once the
    /// target is no longer valid, so the sphere follows a moving target. Each call restarts a
    /// TweenPosition lasting distance / 15 seconds, a speed of 15 units per second, so 6 units away
    /// gives 0.4 seconds. When the tween finishes, it lands the hit (effect and sound only for
    /// enemies) and the buffs, and marks the sphere bDead.
    /// </summary>
    private void SkillSphereMove(tagSkillSphereData dataSphere)
    {
        if (dataSphere != null &&
            dataSphere.objSphere != null &&
            !dataSphere.bDead)
        {
            Vector3 vEntityPos = Vector3.zero;
            if (EntityManager.IsSafeEntity(dataSphere.entityAttack))
            {
                vEntityPos = (dataSphere.transTargetHurtMount != null) ? dataSphere.transTargetHurtMount.position : dataSphere.attackData.entityFristSelect.itfObjTarget.transform.position;
                dataSphere.vLastEntityAttackPos = vEntityPos;
            }
            else
            {
                vEntityPos = dataSphere.vLastEntityAttackPos;
            }
            dataSphere.objSphere.transform.LookAt(vEntityPos);
            float fSpeed = 15f;
            float fDistance = Vector3.Distance(dataSphere.objSphere.transform.position, vEntityPos);
            TweenPosition tweenPos = TweenPosition.Begin(dataSphere.objSphere, fDistance / fSpeed, vEntityPos);
            if (tweenPos != null)
            { 
                tweenPos.ignoreTimeScale = false;
                EventDelegate.Callback delOver = delegate()
                {
                    RunSkillAttack(dataSphere.entityAttack, dataSphere.attackData, dataSphere, !dataSphere.bFriend);
                    RunSkillBuffer(dataSphere.entityAttack, dataSphere.bufferId, dataSphere.attackData);
                    dataSphere.bDead = true;
                };
                tweenPos.SetOnFinished(delOver);
            }
        }
    }
    /// <summary>
    /// The index advances only past kept spheres, because removing a finished one shifts the next
    /// sphere into the same index. SkillSphereMove skips dead spheres, which are then destroyed.
    /// </summary>
    private void UpdateSkillSphere()
    {
        if (m_listSkillSphere != null && m_listSkillSphere.Count > 0)
        {
            int loop = 0;
            while (loop != m_listSkillSphere.Count)
            {
                tagSkillSphereData child = m_listSkillSphere[loop];
                if (child != null)
                {
                    SkillSphereMove(child);
                }

                if (child.bDead)
                {
                    DestorySkillSphere(child);
                }
                else
                {
                    ++loop;
                }
            }
        } 
    }
    /// <summary>
    /// Destroying the sphere object also destroys its TweenPosition, so a sphere removed before
    /// arrival never lands its hit or buffs.
    /// </summary>
    private void DestorySkillSphere(tagSkillSphereData dataSphere)
    {
        if (m_listSkillSphere != null && dataSphere != null)
        {
            if (dataSphere.objSphere != null)
            {
                UnityEngine.Object.Destroy(dataSphere.objSphere);
            }
            m_listSkillSphere.Remove(dataSphere);
        }
    }
    /// <summary>
    /// Removes from the front until the list is empty, since each DestorySkillSphere call shrinks
    /// it by one.
    /// </summary>
    public void DestoryAllSkillSphere()
    {
        if (m_listSkillSphere != null)
        {
            while (m_listSkillSphere.Count > 0)
            {
                DestorySkillSphere(m_listSkillSphere[0]);
            }
        }
    }

    /// <summary>
    /// Preloads the particle and audio resources a skill names. These cover singing, the three
    /// variants' effects and sounds, bone effects, the terrain, sphere and hit effects and the hit
    /// sound, plus those of every buffer in its five buffer lists.
    /// </summary>
    private void _LoadCacheAssestOnSkillData(tagSkillData data)
    {
        if (data == null)
        {
            return;
        }
        #region 技能资源缓存
        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, data.pptData.ToString((int)eSkillDataPropert.SingingEff));
        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_AUDIO, data.pptData.ToString((int)eSkillDataPropert.SingingSound));
        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, data.pptData.ToString((int)eSkillDataPropert.SkillEff1));
        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_AUDIO, data.pptData.ToString((int)eSkillDataPropert.SkillSound1));
        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, data.pptData.ToString((int)eSkillDataPropert.SkillEff2));
        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_AUDIO, data.pptData.ToString((int)eSkillDataPropert.SkillSound2));
        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, data.pptData.ToString((int)eSkillDataPropert.SkillEff3));
        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_AUDIO, data.pptData.ToString((int)eSkillDataPropert.SkillSound3));
        for (eSkillDataPropert nBoneEffIndex = eSkillDataPropert.SkillEffBindBone1;
            nBoneEffIndex <= eSkillDataPropert.SkillEffBindBone3;
            ++nBoneEffIndex)
        {
            string[] strEffectBone = data.pptData.ToMultiString(nBoneEffIndex, "&");
            if (strEffectBone != null &&
                strEffectBone.Length >= 2)
            {
                ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, strEffectBone[0]);
            }
        }
        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, data.pptData.ToString((int)eSkillDataPropert.SkillEffTerrain));
        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, data.pptData.ToString((int)eSkillDataPropert.SkillSphereEff));
        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, data.pptData.ToString((int)eSkillDataPropert.AttackTargetEff));
        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_AUDIO, data.pptData.ToString((int)eSkillDataPropert.AttackTargetSound));
        _LoadCacheAssestOnBuffer(data.pptData.ToMultiString((int)eSkillDataPropert.FrontSelfBuffer, "&"));
        _LoadCacheAssestOnBuffer(data.pptData.ToMultiString((int)eSkillDataPropert.FrontEnemyBuffer, "&"));
        _LoadCacheAssestOnBuffer(data.pptData.ToMultiString((int)eSkillDataPropert.SelfBuffer, "&"));
        _LoadCacheAssestOnBuffer(data.pptData.ToMultiString((int)eSkillDataPropert.EnemyBuffer, "&"));
        _LoadCacheAssestOnBuffer(data.pptData.ToMultiString((int)eSkillDataPropert.FriendBuffer, "&"));

        #endregion 资源缓存
    }
    /// <summary>
    /// Buffer ids are read with TryParse, so non-numeric entries and ids of 0 or below are skipped.
    /// So are ids without a buffer row, and everything when DataManager does not exist. Bone-effect
    /// fields must split into exactly two parts on '&amp;', and only the first part is loaded.
    /// </summary>
    private void _LoadCacheAssestOnBuffer(string[] strBuffers)
    {
        if (strBuffers != null &&
            strBuffers.Length > 0 &&
            DataManager.IsExits())
        {
            for (int loop = 0; loop != strBuffers.Length; ++loop)
            {
                int nBufferId = 0;
                if (int.TryParse(strBuffers[loop], out nBufferId) &&
                    nBufferId > 0)
                {
                    Property<eBufferDataPropert> pptBufferData = DataManager.GetSingel().itfBufferDataPropert.GetProperty(nBufferId);
                    if (pptBufferData != null)
                    {
                        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, pptBufferData.ToString((int)eBufferDataPropert.E_BDPT7_EFFECT1));
                        string[] arryBindBone = pptBufferData.ToMultiString((int)eBufferDataPropert.E_BDPT8_EFFECT2, "&");
                        if (arryBindBone != null && arryBindBone.Length == 2)
                        {
                            ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, arryBindBone[0]);
                        }
                        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_AUDIO, pptBufferData.ToString((int)eBufferDataPropert.E_BDPT9_SOUND));

                        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, pptBufferData.ToString((int)eBufferDataPropert.E_BDPT10_CHEST_EFFECT));
                        arryBindBone = pptBufferData.ToMultiString((int)eBufferDataPropert.E_BDPT11_BONE_EFFECT, "&");
                        if (arryBindBone != null && arryBindBone.Length == 2)
                        {
                            ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, arryBindBone[0]);
                        }
                        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_AUDIO, pptBufferData.ToString((int)eBufferDataPropert.E_BDPT12_SOUND));
                        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_PARTICLE, pptBufferData.ToString((int)eBufferDataPropert.E_BDPT13_ABSROB_EFFECT));
                        ResourceManager.LoadResources<UnityEngine.Object>(ResourceManager.STR_PATH_AUDIO, pptBufferData.ToString((int)eBufferDataPropert.E_BDPT14_ABSROB_SOUND));
                    }
                }
            }
        }
    }
    /// <summary>
    /// Preloads resources for normal-attack and initiative skills only; passive skills are not
    /// preloaded. It must run after InitData, because foreach over a null list throws.
    /// </summary>
    public void LoadCacheAssest()
    {
        foreach (tagSkillData child in m_listFlatCutSkill)
        {
            _LoadCacheAssestOnSkillData(child);
        }
        foreach (tagSkillData child in m_listInitiativeSkill)
        {
            _LoadCacheAssestOnSkillData(child);
        }
    }
}
