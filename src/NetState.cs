/// <summary>
/// Byte-sized connection stage: Drop is 0, Login is 1, Game is 2.
/// </summary>
public enum NetState : byte
{
    Drop,
    Login,
    Game,
}
