using AnyPlay;

/// <summary>
/// Payload of E_EVENT_PLAYER_ITEM_CREATE: an item of type eType came into a player's bag (bUseEquip: into the worn equipment).
/// </summary>
public class tagPlayerItemCreate : tagBaseEvent
{
    public eItemType eType;
    public Item itemTarget;
    public bool bUseEquip;
    public Player playerTarget;
}
