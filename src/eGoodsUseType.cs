/// <summary>
/// How a goods item is used, read from the goods table's LogicID column: used at once, or
/// exchanged for the equipment its MagicEquipID names.
/// </summary>
public enum eGoodsUseType : byte
{
    E_DIRECT,
    E_CHEME,
}
