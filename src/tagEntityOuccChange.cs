using AnyPlay;

/// <summary>
/// Event payload: an entity changed its profession.
/// </summary>
public class tagEntityOuccChange : tagBaseEvent
{
    public Entity entityTarget;
}
