/// <summary>
/// Numbers drop kinds from Equip at 0 to Box at 5, with MAX at 6 as the count.
/// </summary>
public enum eDropType : byte
{
    Equip,
    Gem,
    Item,
    BestEquip,
    Money,
    Box,
    MAX
}
