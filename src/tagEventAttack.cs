using AnyPlay;

/// <summary>
/// Event payload: srcEntity hit desEntity for nVal (nAttackTypeMask: eBufferAttackType bits).
/// </summary>
public class tagEventAttack : tagBaseEvent
{
    public Entity srcEntity;
    public Entity desEntity;
    public int nVal;
    public int nAttackTypeMask;
}
