/// <summary>
/// Numbers qualities from White at 0 to Unique at 4, with Max at 5 as the count.
/// </summary>
public enum eItemQuality : byte
{
    White,
    Green,
    Blue,
    Purple,
    Unique,
    Max,
}
