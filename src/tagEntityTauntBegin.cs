using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ENTITY_TAUNT_BEGIN: entitySrc taunted entityDes.
/// </summary>
public class tagEntityTauntBegin : tagBaseEvent
{
    public Entity entitySrc;
    public Entity entityDes;
}
