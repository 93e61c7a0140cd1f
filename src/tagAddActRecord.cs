using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ACT_ADD_RECROD: a claim record for activity nActId of type ActType was added.
/// </summary>
public class tagAddActRecord : tagBaseEvent
{
    public eActivityType ActType;
    public int nActId;
    public int nRecordState;
    public int reset_time;
    public int reward_timeout;
}
