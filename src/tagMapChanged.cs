using AnyPlay;

/// <summary>
/// Event payload: the map nCurMapId was entered.
/// </summary>
public class tagMapChanged : tagBaseEvent
{
    public int nCurMapId;
}
