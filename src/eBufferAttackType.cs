/// <summary>
/// Kinds of a hit, as bits of one mask (BufferEntitySys.IsBufferAttackTypeExits tests a bit), so
/// every kind, Normal too, has its own non-zero bit.
/// </summary>
public enum eBufferAttackType
{
    Normal = 1,
    Miss = 2,
    Block = 4,
    Critical = 8,
    Absorb = 16,
}
