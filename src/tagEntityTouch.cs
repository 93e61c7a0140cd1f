using AnyPlay;

/// <summary>
/// Event payload: an entity was touched.
/// </summary>
public class tagEntityTouch : tagBaseEvent
{
    public Entity entityTarget;
}
