/*
 * Plays a monster's spawn sequence and then hands the monster over to attacking. Execute runs a
 * one-shot setup block once the base state reports m_bPass: it announces the relive start, turns
 * the model to face the main player and enters SPAWN. It also plays the born sound, animation and
 * effect, and records in m_fElapsed when the animation ends. Once that time has passed, it marks
 * the monster AI as spawned, which lets taunts apply to it, announces the relive and replaces
 * itself with a new AIMonsterAttack.
 */
using System;
using AnyPlay;
using ProtoBuf;
using UnityEngine;

/// <summary>
/// 怪物出生AI
/// </summary>
public class AIMonsterSpawn : AISpawn<Monster, MonsterAISys>
{
    /// <summary>
    /// 头部标示
    /// </summary>
    private bool head;

	public AIMonsterSpawn()  { }
    /// <summary>
    /// Reads the born range into the base detection range and re-arms the one-shot spawn
    /// block, so a reused state plays the spawn sequence again.
    /// </summary>
    public override bool Begin(Monster monster)
    {
        m_fDetectedRange = monster.itfDataPropert.ToFloat(eMonsterDataPropert.Born_Range);
        head = true;
        return base.Begin(monster);
    }

    public override void Execute(Monster monster)
    {
        base.Execute(monster);
        // head is true until this block has run; Begin sets it again, so the block fires once per
        // spawn.
        if (m_bPass && head)
        {
            tagMonsterRelive monsterRelive = new tagMonsterRelive();
            monsterRelive.szGUID = monster.itfDynPropert.ToString(eMonsterDynPropert.GUID);
            monsterRelive.eType = (eMonsterType)(byte)monster.itfDataPropert.ToInt(eMonsterDataPropert.Type);
            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_MONSTER_RELIVE_BEGIN, monsterRelive);
            head = false;
            string animationName = monster.itfDataPropert.ToString(eMonsterDataPropert.BornAni);
            StatesEntitySys stateSys = monster.itfSysMgr.GetSystem(eEntitySys.E_ES_STATES) as StatesEntitySys;
            if (stateSys != null)
            {
                if (monster.itfObjTarget != null)
                {
                    monster.itfObjTarget.SetActive(true);
                    if (Global.GetSingel().itfMianPlayer != null)
                    {
                        monster.itfObjTarget.transform.LookAt(Global.GetSingel().itfMianPlayer.itfObjTarget.transform, Vector3.up);
                        // Only the yaw from LookAt is kept, so the monster turns toward the player
                        // without tilting.
                        float angle = monster.itfObjTarget.transform.localEulerAngles.y;
                        monster.itfObjTarget.transform.localEulerAngles = new Vector3(0, angle, 0);
                    }
                }
                stateSys.SetStates(eEntityStates.SPAWN, string.Empty);
            }
            AudioManager.GetSingel().PlaySound(monster.itfDataPropert.ToString(eMonsterDataPropert.BornSound), false);

            if (!animationName.Equals("0"))
            {
                
                AnimationClip clip = monster.itfObjTarget.GetComponent<Animation>().GetClip(animationName);
                
                if (clip != null)
                {
                    // Example: a 1.5 second clip started at time 10 sets m_fElapsed to 11.5, and
                    // the handover below waits until then. A missing clip sets 0, so the handover
                    // can happen in the same call. A name of "0" leaves m_fElapsed as it was.
                    m_fElapsed = Time.time + clip.length;
                    monster.itfObjTarget.GetComponent<Animation>().Play(animationName);
                }
                else
                {
                    m_fElapsed = 0;
                }
            }

            animationName = monster.itfDataPropert.ToString(eMonsterDataPropert.BornEff);
            if (!animationName.Equals("0"))
            {
                EffectEntitySys effectSys = monster.itfSysMgr.GetSystem(eEntitySys.E_ES_EFFECT) as EffectEntitySys;
                if (effectSys != null)
                {
                    effectSys.BindEffect(animationName);
                }
            }
        }

        // This can run in the same call as the setup block when m_fElapsed is already in the past.
        if (m_bPass && !head && m_fElapsed < Time.time)
        {
            //设置ai为已经出生状态
            MonsterAISys monsterAI = m_AI as MonsterAISys;
            if (monsterAI != null)
            {
                monsterAI.m_bSpawned = true;
            }
            else
            {
                LogManager.LogError("出现致命错误，没有找到monsterai");
            }

            //怪出现事件
            tagMonsterRelive monsterReliveEnd = new tagMonsterRelive();
            monsterReliveEnd.szGUID = monster.itfDynPropert.ToString(eMonsterDynPropert.GUID);
            monsterReliveEnd.eType = (eMonsterType)(byte)monster.itfDataPropert.ToInt(eMonsterDataPropert.Type);
            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_MONSTER_RELIVE, monsterReliveEnd);
            AIMonsterAttack<Monster> attack = new AIMonsterAttack<Monster>();
            // Assigning through itfAIState ends this state and begins the attack state.
            m_AI.itfAIState = attack;
        }
    }
}
