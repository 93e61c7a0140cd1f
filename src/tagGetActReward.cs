using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ACT_GET_REWARD: the reward of an activity step was taken.
/// </summary>
public class tagGetActReward : tagBaseEvent
{
    public eActivityType ActType;
    public int nActId;
}
