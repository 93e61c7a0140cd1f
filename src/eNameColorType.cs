/// <summary>
/// Numbers name colours from E_WHITE at 0 to E_Red at 5, with E_MAX at 6.
/// </summary>
public enum eNameColorType : byte
{
    E_WHITE,
    E_GREEND,
    E_BLUE,
    E_Purple,
    E_DarkGold,
    E_Red,
    E_MAX,
}
