using AnyPlay;

/// <summary>
/// Event payload: a boss monster was clicked.
/// </summary>
public class tagMonsterBoosClick : tagBaseEvent
{
    public Entity entityTarget;
}
