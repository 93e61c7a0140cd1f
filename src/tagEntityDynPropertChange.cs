using AnyPlay;

/// <summary>
/// Payload of E_EVENT_PLAYER_DYNPROPERT_CHANGE: an entity's dynamic property eType went from oldVal to newVal.
/// </summary>
public class tagEntityDynPropertChange : tagBaseEvent
{
    public System.Enum eType;
    public object oldVal;
    public object newVal;
    public Entity entityTarget;
}
