using AnyPlay;

/// <summary>
/// Payload of E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE: a dynamic property (ePptType) of one of an entity's items went from oldVal to newVal.
/// </summary>
public class tagEntityItemDynPropertChange : tagBaseEvent
{
    public eItemType itemType;
    public System.Enum ePptType;
    public object oldVal;
    public object newVal;
    public Item itemTarget;
    public Entity entityTarget;
}
