/// <summary>
/// Numbers exit targets from E_NONE at 0 to E_MAX at 8, which is one past E_Guild_PVP.
/// </summary>
public enum eExitType : byte
{
    E_NONE,
    E_HOME,
    E_CHAPTER,
    E_SETTING,
    E_PVPSingle,
    E_PVPPlunder,
    E_Guild,
    E_Guild_PVP,
    E_MAX,
}
