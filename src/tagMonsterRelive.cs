using AnyPlay;

/// <summary>
/// Event payload: the monster szGUID, of type eType, came back to life.
/// </summary>
public class tagMonsterRelive : tagBaseEvent
{
    public string szGUID;
    public eMonsterType eType;
}
