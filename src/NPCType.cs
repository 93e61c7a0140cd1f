/// <summary>
/// Byte-backed list of three NPC roles, numbered 0 to 2.
/// </summary>
public enum NPCType:byte
{
    Smith,
    GemDealer,
    BattleMaster,
}
