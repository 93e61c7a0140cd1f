/// <summary>
/// Numbers attack groups as bytes: NONE is 0, six paired groups take 1 to 12 with each 1 entry odd
/// and each 2 entry even, and GM is 13.
/// </summary>
public enum eEntityAttackGroup : byte
{
    NONE,
    DungeonMercenary1,
    DungeonMercenary2,
    DungeonFriend1,
    DungeonFriend2,
    PVPMercenary1,
    PVPMercenary2,
    PVPFriend1,
    PVPFriend2,
    PVPPK1,
    PVPPK2,
    TaskEvent1,
    TaskEvent2,
    GM
}
