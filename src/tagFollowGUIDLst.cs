using System.Collections.Generic;
using AnyPlay;

/// <summary>
/// Payload of E_EVENT_FOLLOW_GUID_LIST: follow keys, each "oldGUID&newGUID".
/// </summary>
public class tagFollowGUIDLst : tagBaseEvent
{
    public List<string> m_lstGUID;
}
