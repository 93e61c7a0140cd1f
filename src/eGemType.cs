/// <summary>
/// Numbers five gem colours from Green at 0 to White at 4, with no MAX entry.
/// </summary>
public enum eGemType : byte
{
    Green,
    Red,
    Yellow,
    Purple,
    White,
}
