/// <summary>
/// Goods kinds read from the goods table's LogicID column that the bag shows differently;
/// E_SPECIAL takes its icon from the Ui1 atlas.
/// </summary>
public enum eGoodsSType : byte
{
    E_SPECIAL = 2,
}
