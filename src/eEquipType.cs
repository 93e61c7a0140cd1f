/// <summary>
/// Numbers eight equipment entries from MainHand at 0 to Artifact at 7, with MAX at 8 as the count.
/// </summary>
public enum eEquipType : byte
{
    MainHand,
    SubHand,
    Head,
    Body,
    Back,
    Necklace,
    Ring,
    Artifact,
    MAX
}
