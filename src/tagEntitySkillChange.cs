using AnyPlay;

/// <summary>
/// Payload of E_EVENT_PLAYER_SKILL_CHANGE: an entity's skills changed.
/// </summary>
public class tagEntitySkillChange : tagBaseEvent
{
    public Entity entityTarget;
}
