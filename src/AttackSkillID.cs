using AnyPlay;

/// <summary>
/// Payload of E_EVNET_ATTACK_SKILLID: the skill the attack AI is about to use.
/// </summary>
public class AttackSkillID : tagBaseEvent
{
    public int m_iSkillID;
}
