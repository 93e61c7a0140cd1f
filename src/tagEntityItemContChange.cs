using AnyPlay;

/// <summary>
/// Event payload: an item moved from container nOldCon to nNewCon.
/// </summary>
public class tagEntityItemContChange : tagBaseEvent
{
    public int nNewCon;
    public int nOldCon;
    public string strItemGuid;
    public Item itemTarget;
    public Entity entityTarget;
}
