using AnyPlay;

/// <summary>
/// Payload of E_EVENT_REFRESH_FRIEND_INFO: a friend's record after the server refreshed it.
/// </summary>
public class RefreshFriendInfo : tagBaseEvent
{
    public tagOwnFriendInfor m_Info;
}
