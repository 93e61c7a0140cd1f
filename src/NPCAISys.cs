/*
 * Adds two event hooks to the shared AI system for NPCs; both are registered in InitData and
 * removed in Destory. A monster relive event marks the entity as in a dungeon and records the
 * monster's GUID in m_lstBeingAttacked. A PVP single-fighting event sets m_bPVPIng.
 */
using UnityEngine;
using AnyPlay;

public class NPCAISys : AISystem<NPC>
{
    public enum LockType
    {
        Focus,
        Weakness,
        Free,
    }

    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        #region Event
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE, OnNPCMonsterReliveEvent);                                              // 怪物出生
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PVP_SINGLE_FIGHTING, OnNPCPVPSingle);                                                  // PVP单打
        #endregion

        return true;
    }

    private void OnNPCMonsterReliveEvent(tagBaseEvent baseEvent)
    {
        m_bDungeon = true;

        tagMonsterRelive tagMRelive = baseEvent as tagMonsterRelive;
        if (tagMRelive != null)
        {
            // Keeps each GUID in the list once, even when the same monster revives again.
            if (!m_lstBeingAttacked.Contains(tagMRelive.szGUID))
            {
                m_lstBeingAttacked.Add(tagMRelive.szGUID);
            }
        }
    }

    private void OnNPCPVPSingle(tagBaseEvent baseEvent)
    {
        m_bPVPIng = true;
        if (!m_bIsLeader)
            return;
    }

    public override void Destory()
    {
        base.Destory();

        // Unsubscribing is skipped when the event server no longer exists.
        if (EventServerMgr.IsExits())
        {
            #region Event
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE, OnNPCMonsterReliveEvent);                                             // 怪物出生
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PVP_SINGLE_FIGHTING, OnNPCPVPSingle);                                                  // PVP单打
            #endregion
        }
    }

    public override void OnTimer()
    {
        base.OnTimer();
    }
}
