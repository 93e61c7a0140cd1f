/// <summary>
/// Numbers source panels as bytes, from E_NONE at 0 to E_MAX at 4.
/// </summary>
public enum ePlayerInforFromPanelType : byte
{
    E_NONE,
    E_PVP_Rank,
    E_FRIEND,
    E_CHAT,
    E_MAX,
}
