using AnyPlay;

/// <summary>
/// Event payload: m_Ent began attacking the entity m_szLockGUID.
/// </summary>
public class tagEntityBeginAttack : tagBaseEvent
{
    public Entity m_Ent;
    public string m_szLockGUID;
}
