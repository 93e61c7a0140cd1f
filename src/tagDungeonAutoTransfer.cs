using UnityEngine;
using AnyPlay;

/// <summary>
/// Payload of E_EVENT_AUTO_ENTERY_TRANSFER: a dungeon's portal appeared at vPosition.
/// </summary>
public class tagDungeonAutoTransfer : tagBaseEvent
{
    public Vector3 vPosition;
}
