/*
 * Assigns PVP attack groups: PK, friend and mercenary fighters each get group 1 on the main side
 * and group 2 on the other, once the base class has dealt with leaving entities.
 */
using System;
using System.Runtime.CompilerServices;
using AnyPlay;
using UnityEngine;


public class PVPFighter<T>:Fighter<T> where T:Entity
{
    public override bool SetEntityGroup(Enum type, Entity ent, bool main, bool exit = false)
    {
        if (base.SetEntityGroup(type, ent, main, exit))
        {
            return true;
        }
        // When exit is false, the base returns false and leaves the group unchanged, so the PVP
        // mapping always runs for entering entities.
        PVPType  pvp_type=(PVPType)type;
        switch (pvp_type)
        {
            // GeneratorFighter.SetFollowers passes PVPType.Mercenary for PK fighters rather than
            // PVPType.PK.
            case PVPType.PK:
                {
                    if (main)
                    {
                        ent.itfAttackGroupId = eEntityAttackGroup.PVPPK1;
                    }
                    else
                    {
                        ent.itfAttackGroupId = eEntityAttackGroup.PVPPK2;
                    }
                }
                break;
            case PVPType.Friend:
                {
                    if (main)
                    {
                        ent.itfAttackGroupId = eEntityAttackGroup.PVPFriend1;
                    }
                    else
                    {
                        ent.itfAttackGroupId = eEntityAttackGroup.PVPFriend2;
                    }
                }
                break;
            case PVPType.Mercenary:
                {
                    if (main)
                    {
                        ent.itfAttackGroupId = eEntityAttackGroup.PVPMercenary1;
                    }
                    else
                    {
                        ent.itfAttackGroupId = eEntityAttackGroup.PVPMercenary2;
                    }
                }
                break;
            // Unlisted types keep their group and return false.
            default:
                {
                    return false;
                }
        }
        return true;
    }
}
