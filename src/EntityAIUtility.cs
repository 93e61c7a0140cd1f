/*
 * Maps an entity to its AI system by the entity's type, and lets callers switch the AI of several
 * entities, given by GUID, on or off.
 */
using AnyPlay;
using System.Collections.Generic;

public class EntityAIUtility
{
    /// <summary>
    /// Sets itfEnable to the value of bEnable for each listed entity that is found; unknown GUIDs are
    /// skipped.
    /// </summary>
    public static void SwitchFighterAI(List<string> fighter, bool bEnable)
    {
        // Does nothing when the entity manager is absent or the list is null.
        if (EntityManager.IsExits() && fighter != null)
        {
            Entity itfEntity = null;
            for (int i = 0; i < fighter.Count; i++)
            {
                itfEntity = EntityManager.GetSingel().GetEntity(fighter[i]);
                if (itfEntity != null)
                {
                    var sys = FromEntityAISystem(itfEntity);
                    if (sys != null)
                    {
                        sys.itfEnable = bEnable;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Types are checked in the order Player, NPC, Monster; any other entity type falls back to the
    /// player AI id.
    /// </summary>
    public static eEntitySys FromEntityAISysType(Entity ent)
    {
        if (ent is Player)
        {
            return eEntitySys.E_ES_PLAYER_AI;
        }
        else if (ent is NPC)
        {
            return eEntitySys.E_ES_NPC_AI;
        }
        else if (ent is Monster)
        {
            return eEntitySys.E_ES_MONSTER_AI;
        }
        return eEntitySys.E_ES_PLAYER_AI;
    }

    /// <summary>
    /// A null entity gives null; otherwise the system registered under the mapped id is fetched
    /// from the entity's system manager.
    /// </summary>
    public static BaseSystem FromEntityAISystem(Entity ent)
    {
        if (ent != null)
        {
            var type = FromEntityAISysType(ent);

            return ent.itfSysMgr.GetSystem(type);
        }
        return null;
    }
}
