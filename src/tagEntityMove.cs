using UnityEngine;
using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ENTITY_MOVE: an entity starts a move from vSrcPos to vDesPos.
/// </summary>
public class tagEntityMove : tagBaseEvent
{
    public Entity entityTarget;
    public Vector3 vSrcPos;
    public Vector3 vDesPos;
}
