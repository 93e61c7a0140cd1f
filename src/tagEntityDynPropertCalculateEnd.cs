using AnyPlay;

/// <summary>
/// Event payload: an entity's properties were calculated again.
/// </summary>
public class tagEntityDynPropertCalculateEnd : tagBaseEvent
{
    public Entity entityTarget;
}
