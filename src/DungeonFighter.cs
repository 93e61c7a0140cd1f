/*
 * Assigns dungeon attack groups to fighters. Mercenaries and friends each get one group for the
 * main side and another for the other side, once the base class has dealt with the leaving case.
 */
using System;
using System.Runtime.CompilerServices;
using AnyPlay;
using UnityEngine;


public class DungeonFighter<T>:Fighter<T> where T:Entity
{
    public override bool SetEntityGroup(Enum type, Entity ent, bool main, bool exit = false)
    {
        // The base returns true only when exit is set, after moving the entity to group NONE, so
        // leaving entities skip the dungeon mapping.
        if (base.SetEntityGroup(type, ent, main, exit))
        {
            return true;
        }

        DungeonType dg_type = (DungeonType)type;
        switch (dg_type)
        {
            case DungeonType.Mercenary:
                {
                    if (main)
                    {
                        ent.itfAttackGroupId = eEntityAttackGroup.DungeonMercenary1;
                    }
                    else
                    {
                        ent.itfAttackGroupId = eEntityAttackGroup.DungeonMercenary2;
                    }
                }
                break;
            case DungeonType.Friend:
                {
                    if (main)
                    {
                        ent.itfAttackGroupId = eEntityAttackGroup.DungeonFriend1;
                    }
                    else
                    {
                        ent.itfAttackGroupId = eEntityAttackGroup.DungeonFriend2;
                    }

                }
                break;
            // Any other dungeon type leaves the group unchanged and reports false.
            default:
                {
                    return false;
                }
        }
        return true;
    }
}
