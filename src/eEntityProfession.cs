/// <summary>
/// Numbers professions 0 to 4, then ALL is set to 10, so MONSTER, NPC and MAX follow as 11, 12 and
/// 13, and 5 to 9 stay unused.
/// </summary>
public enum eEntityProfession : byte
{
    Beginner,
    Knight,
    Magician,
    Pastor,
    Hunter,
    ALL = 10,
    MONSTER,
    NPC,
    MAX
}
