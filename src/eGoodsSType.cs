/// <summary>
/// Goods kinds read from the goods table's LogicID column that the bag shows differently;
/// E_SPECIAL takes its icon from the Ui1 atlas, as TipsPanel shows LogicID 3 (call and sale).
/// </summary>
public enum eGoodsSType : byte
{
    E_SPECIAL = 3,
}
