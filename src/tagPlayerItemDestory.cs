using AnyPlay;

/// <summary>
/// Payload of E_EVENT_PLAYER_ITEM_DESTORY: an item of type eType left a player's bag (bUseEquip: from the worn equipment).
/// </summary>
public class tagPlayerItemDestory : tagBaseEvent
{
    public eItemType eType;
    public string strItemGuid;
    public bool bUseEquip;
    public Player playerTarget;
}
