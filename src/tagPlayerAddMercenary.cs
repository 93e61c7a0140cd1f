using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ADD_MERCENARY: the mercenary just added to the roster.
/// </summary>
public class tagPlayerAddMercenary : tagBaseEvent
{
    public tagMercenaryInfor objTag;
}
