/*
 * Numbers 32 recast data entries: Index at 0 and RandBase at 1, then stats from Strengt at 2 to
 * AllResistance at 31, with no MAX entry.
 */
using System;

public enum eEquipReCastDataPropert : byte
{
    Index,
    RandBase,
    Strengt,
    Dexterity,
    Intellect,
    Constitution,
    HP_MAX,
    PhysicalAttacks ,
    MagicAttack ,
    PhysicalDefense ,
    MagicDefense ,
    Evade ,
    Critical ,
    Restore ,
    PhysicalImmunity ,
    MagicImmunity ,
    HitRate ,
    CritDamage ,
    Break ,
    Resilience ,
    BlockRate ,
    BlockValue, 
    FireDamage ,
    IceDamage ,
    LightningDamage ,
    FireResistance ,
    IceResistance ,
    LightningResistance ,
    CoolDown, 
    AttackSpeed, 
    MovingSpeed,
    /// <summary>
    /// AllResistance, at 31, has no entry of that name in eEquipDataPropert, which ends at
    /// MovingSpeed.
    /// </summary>
    AllResistance,
}
