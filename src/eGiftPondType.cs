/// <summary>
/// Numbers pond kinds as ints from E_None at 0 to E_RMB at 10, with E_Max at 11.
/// </summary>
public enum eGiftPondType : int
{
    E_None,
    E_Gold,
    E_Diamond,
    E_Love,
    E_Active,
    E_Gem,
    E_Equip,
    E_Goods,
    E_Tarot,
    E_Mercenary,
    E_RMB,
    E_Max
}
