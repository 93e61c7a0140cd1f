using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ENTITY_PLAYSKILL_STOP: an entity's running skill was stopped.
/// </summary>
public class tagEntityPlaySkillStop : tagBaseEvent
{
    public Entity entityTarget;
    public int nSkillId;
}
