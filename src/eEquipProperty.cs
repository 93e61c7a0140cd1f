/// <summary>
/// Stat names as the item properties carry them (tagItemAddPropert.strPptName), which are the
/// stat column names of the equip, gem and recast tables.
/// </summary>
public static class eEquipProperty
{
    /// <summary>
    /// Each value is the column name itself, letter for letter, so a value must keep its exact
    /// spelling, as in Strengt, or it no longer matches its table column.
    /// </summary>
    public const string Strengt = "Strengt";
    public const string Dexterity = "Dexterity";
    public const string Intellect = "Intellect";
    public const string Constitution = "Constitution";
    public const string HP_MAX = "HP_MAX";
    public const string PhysicalAttacks = "PhysicalAttacks";
    public const string MagicAttack = "MagicAttack";
    public const string PhysicalDefense = "PhysicalDefense";
    public const string MagicDefense = "MagicDefense";
    public const string Evade = "Evade";
    /// <summary>
    /// Critical and CritDamage are two separate names, each matching its own column, so an item can
    /// add one without the other.
    /// </summary>
    public const string Critical = "Critical";
    public const string Restore = "Restore";
    public const string PhysicalImmunity = "PhysicalImmunity";
    public const string MagicImmunity = "MagicImmunity";
    public const string HitRate = "HitRate";
    public const string CritDamage = "CritDamage";
    public const string Break = "Break";
    public const string Resilience = "Resilience";
    /// <summary>
    /// BlockRate and BlockValue are likewise separate stats with separate columns.
    /// </summary>
    public const string BlockRate = "BlockRate";
    public const string BlockValue = "BlockValue";
    public const string FireDamage = "FireDamage";
    public const string IceDamage = "IceDamage";
    public const string LightningDamage = "LightningDamage";
    public const string FireResistance = "FireResistance";
    public const string IceResistance = "IceResistance";
    public const string LightningResistance = "LightningResistance";
    public const string CoolDown = "CoolDown";
    public const string AttackSpeed = "AttackSpeed";
    public const string MovingSpeed = "MovingSpeed";
    /// <summary>
    /// AllResistance is its own name. Nothing here splits it into the three resistances above.
    /// </summary>
    public const string AllResistance = "AllResistance";
}
