public enum eMonsterType : byte
{
    /// <summary>
    /// None is 0, so an unset monster reads as having no valid type.
    /// </summary>
    None,               // 无效
    Ordinary,           // 普通
    Elite,              // 精英
    BOSS,               // BOSS
    Door,               // 传送门
}
