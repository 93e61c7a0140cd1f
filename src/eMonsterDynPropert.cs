/// <summary>
/// Numbers monster properties as bytes, from GUID at 0 to Blade at 28, with MAX at 29 as the count.
/// </summary>
public enum eMonsterDynPropert : byte
{
    GUID,
    DropID,
    HP, 
    Level,
    HP_MAX,
    /// <summary>
    /// Stat numbers here differ from those in eNpcDynPropert: PhysicalAttacks is 5 here but 7
    /// there.
    /// </summary>
    PhysicalAttacks,
    MagicAttack,
    PhysicalDefense,
    MagicDefense,
    Evade,
    Critical,
    Restore,
    PhysicalImmunity,
    MagicImmunity,
    HitRate,
    CritDamage,
    Break,
    Resilience,
    BlockRate,
    BlockValue,
    FireDamage,
    IceDamage,
    LightningDamage,
    FireResistance,
    IceResistance,
    LightningResistance,
    AttackSpeed,
    MovingSpeed,
    Blade,
    MAX
}
