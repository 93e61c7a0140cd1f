using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ENTITY_TAUNT_END: the taunt on entityDes ended.
/// </summary>
public class tagEntityTauntEnd : tagBaseEvent
{
    public Entity entityDes;
}
