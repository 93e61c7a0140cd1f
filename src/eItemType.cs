/// <summary>
/// Numbers item kinds from Equip at 0 to Depot at 3, with MAX at 4.
/// </summary>
public enum eItemType : byte
{
    Equip,
    Gem,
    Goods,
    Depot,
    MAX
}
