/// <summary>
/// Numbers entity kinds from E_ET_NONE at 0 to E_ET_MAX at 6, which is one past E_ET_MAP_NPC.
/// </summary>
public enum eEntityType : byte
{
    E_ET_NONE,
    E_ET_PLAYER,
    E_ET_NPC,
    E_ET_MONSTER,
    E_ET_DROPITEM,
    E_ET_MAP_NPC,
    E_ET_MAX
}
