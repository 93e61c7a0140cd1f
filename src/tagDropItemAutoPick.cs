using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ENTITY_AUTO_PICKUP: a drop item is there to be picked up.
/// </summary>
public class tagDropItemAutoPick : tagBaseEvent
{
    public DropItem Item;
}
