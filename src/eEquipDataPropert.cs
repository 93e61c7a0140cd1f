/*
 * Numbers 46 equipment data entries as bytes, from Index at 0 to MovingSpeed at 45, with the stat
 * block running from Strengt at 17 to the end and no MAX entry.
 */
using System;

public enum eEquipDataPropert : byte
{
    Index,
    Name,
    EquipType,
    Quality,
    NeedLevel,
    ModleManID,
    ModleWonmanID,
    Icon,
    Info,
    IsBind,
    NeedEntityProfession,
    ShopMoney ,
    ShopDiamond,
    MosaicHoleNum,
    CastBaseExp,
    CastLvMax,
    CastNeedMoney,
    /// <summary>
    /// Stat names here recur in eEquipReCastDataPropert and ePlayerDynPropert with other numbers,
    /// Strengt being 17 here but 2 and 56 there, so convert between them by name rather than by
    /// casting.
    /// </summary>
    Strengt,
    Dexterity,
    Intellect,
    Constitution,
    HP_MAX,
    PhysicalAttacks,
    MagicAttack,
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
    IceResistance,
    LightningResistance ,
    CoolDown ,
    AttackSpeed,
    MovingSpeed
}
