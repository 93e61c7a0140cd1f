using AnyPlay;

/// <summary>
/// Event payload: a boss monster was destroyed.
/// </summary>
public class tagMonsterBoosDestroy : tagBaseEvent
{
    public Entity entityTarget;
}
