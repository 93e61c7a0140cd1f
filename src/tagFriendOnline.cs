using AnyPlay;

/// <summary>
/// Payload of E_EVENT_FRIEND_ONLINE: a friend came on line (bLine true) or went off line.
/// </summary>
public class tagFriendOnline : tagBaseEvent
{
    public bool bLine;
    public string strFriendGuid;
}
