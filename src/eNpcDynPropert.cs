/// <summary>
/// Numbers NPC properties as bytes, from GUID at 0 to Blade at 30, with MAX at 31 as the count.
/// </summary>
public enum eNpcDynPropert : byte
{
    GUID,
    HP, 
    Exp,
    Exp_Max,
    Level,
    Swallow_Lv,
    /// <summary>
    /// The stat block begins at HP_MAX, 6, and unlike ePlayerDynPropert it has no CoolDown or
    /// AllResistance entry.
    /// </summary>
    HP_MAX ,
    PhysicalAttacks ,
    MagicAttack,
    PhysicalDefense ,
    MagicDefense,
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
    BlockValue , 
    FireDamage ,
    IceDamage ,
    LightningDamage ,
    FireResistance ,
    IceResistance ,
    LightningResistance , 
    AttackSpeed , 
    MovingSpeed,
    Blade,
    MAX
}
