/// <summary>
/// Numbers three strategies as bytes: SetFire at 0, Weakness at 1 and Freedom at 2.
/// </summary>
public enum eNPCStrategy : byte
{
    SetFire,
    Weakness,
    Freedom,
}
