/// <summary>
/// Numbers friend panel menu entries from E_NONE at 0 to E_MAX at 6.
/// </summary>
public enum eFirendPanelTitleMenueType : byte
{
    E_NONE,
    E_FRIEND_LIST,
    E_SEARCH_FRIEND,
    E_ADD_FRIEND,
    E_ACTIVITY_RECORD,
    E_BLACK_FRIEND,
    E_MAX
}
