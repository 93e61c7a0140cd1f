/// <summary>
/// Numbers entity states from NONE at 0 to SPAWN at 7, so the default value is NONE.
/// </summary>
public enum eEntityStates : byte
{
    NONE,
    STAND,
    MOVE,
    SKILL_SINGING,
    SKILL_PLAY,
    SKILL_MOVE,
    DEAD,
    SPAWN
}
