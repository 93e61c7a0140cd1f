using AnyPlay;

/// <summary>
/// Payload of E_EVENT_DEL_MERCENARY: the guid of the mercenary just removed from the roster.
/// </summary>
public class tagPlayerDelMercenary : tagBaseEvent
{
    public string strGuid;
}
