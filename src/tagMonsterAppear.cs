using System.Collections.Generic;
using AnyPlay;

/// <summary>
/// Event payload: the monsters with these GUIDs appeared.
/// </summary>
public class tagMonsterAppear : tagBaseEvent
{
    public List<string> lstGUID;
}
