using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ENTITY_STATES_CHANGE: an entity went from oldStates to newStates.
/// </summary>
public class tagEntityStatesChange : tagBaseEvent
{
    public eEntityStates oldStates;
    public eEntityStates newStates;
    public Entity entityTarget;
}
