/*
 * Drives a monster's target locking from game events. A relive event carrying this monster's GUID
 * installs a hatred strategy told to call Change, and Change locks onto the attacker and starts
 * the attack state. Main-player rebirth and the death of the locked target also put the monster
 * back into attack. Each switch requires m_bSpawned; when it is false the code only logs.
 */
using System;
using AnyPlay;
using UnityEngine;
using GameDef;
using GameMsg;

public class MonsterAISys : AISystem<Monster> {

    /// <summary>
    /// Gate for every switch into the attack state; InitData resets it to false.
    /// </summary>
    public bool m_bSpawned;
    public Strategy m_ChangeLock;

    public override bool InitData(Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);
        m_bSpawned = false;
        m_ChangeLock = null;
    
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MAINPLAYER_REBIRTH, new tagEventData.CallBackFuntion(OnMainPlayerRebirth), false);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE, new tagEventData.CallBackFuntion(OnMonsterSpawn), false);
        }

        return true;
    }

    void OnMonsterSpawn(tagBaseEvent baseEvent)
    {
        if (null != baseEvent)
        {
            tagMonsterRelive tagData = baseEvent as tagMonsterRelive;
            if (null != tagData && null != m_Entity)
            {
                // The relive event reaches every monster; only the one whose GUID matches reacts.
                if (m_Entity.itfDynPropert.ToString(eMonsterDynPropert.GUID).Equals(tagData.szGUID))
                {
                    if (!m_bSpawned)
                    {
                        LogManager.LogWarning("致命错误--->");
                    }
                    // m_ChangeLock is set by reference; OnInit receives this monster, this system
                    // as target, the method name "Change" and the current lock guid.
                    SetStrategy(StrategyType.Hatred, ref m_ChangeLock);
                    m_ChangeLock.OnInit(Utility.Hash("owner", m_Entity, "target", this, "method", "Change", "guid", m_szLockGUID));
                }
            }
        }
    }

    /// <summary>
    /// Entities failing IsSafeEntity are ignored; otherwise the attacker's GUID becomes
    /// m_szLockGUID and a new attack state starts.
    /// </summary>
    public void Change(Entity atk)
    {
        if (!EntityManager.IsSafeEntity(atk))
        {
            return;
        }
        if (m_bSpawned)
        {
            m_szLockGUID = EntityManager.GetEntityDynPptVal(atk, "GUID");

            itfAIState = new AIMonsterAttack<Monster>();
        }
        else
        {
            LogManager.LogWarning("Change fail Monster not spawn-->");
        }
    }

    //销毁操作
    public override void Destory()
    {
        if (EventServerMgr.IsExits())
        {
           
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MAINPLAYER_REBIRTH, new tagEventData.CallBackFuntion(OnMainPlayerRebirth));
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE, new tagEventData.CallBackFuntion(OnMonsterSpawn));
        }

        base.Destory();
        // The lock strategy is destroyed only after the base cleanup has run.
        if (m_ChangeLock != null)
        {
            m_ChangeLock.OnDestroy();
        }
    }

    private void OnMainPlayerRebirth(tagBaseEvent baseEvent)
    {
        tagMainPlayerRebirth tagData = baseEvent as tagMainPlayerRebirth;
        if (null != tagData)
        {
            if (m_bSpawned)
            {
                // An attack state already running is kept rather than restarted.
                if (!(itfAIState is AIBaseAttack<Monster, AISystem<Monster>>))
                {
                    itfAIState = new AIMonsterAttack<Monster>();
                }
            }
            else
            {
                string szName = itfEntity.ToString();
                if (null != itfEntity && null != itfEntity.itfObjTarget)
                {
                    szName = itfEntity.itfObjTarget.name;
                }
                LogManager.LogWarning("OnMainPlayerRebirth-->m_bSpawned==false-->" + szName);
            }
        }
    }

    public override void OnTimer()
    {  
        base.OnTimer();
    }

    protected override void OnEntityDestoryListEvent(tagBaseEvent baseEvent)
    {
        base.OnEntityDestoryListEvent(baseEvent);

        // When the base handler reports the locked target dead, a spawned monster starts a fresh
        // attack state.
        if (m_bLockDead)
        {
            if (m_bSpawned)
            {
                itfAIState = new AIMonsterAttack<Monster>();
            }
            else
            {
                LogManager.LogError("Entity->" + this.itfEntity.ToString() + "-->Name-->" + this.itfEntity.itfObjTarget.name + " Spawn-->" + m_bSpawned);
            }
        }
    }
}
