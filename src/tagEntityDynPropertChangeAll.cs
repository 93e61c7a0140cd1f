using AnyPlay;

/// <summary>
/// Payload of E_EVENT_PLAYER_DYNPROPERT_CHANGE_ALL: many of a player's properties changed at once.
/// </summary>
public class tagEntityDynPropertChangeAll : tagBaseEvent
{
    public Entity entityTarget;
}
