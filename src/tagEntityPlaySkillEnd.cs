using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ENTITY_PLAYSKILL_END: an entity's skill played to its end.
/// </summary>
public class tagEntityPlaySkillEnd : tagBaseEvent
{
    public Entity entityTarget;
    public int nSkillId;
}
