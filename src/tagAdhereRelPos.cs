using UnityEngine;
using AnyPlay;

/// <summary>
/// Payload of E_EVENT_ADHERE_REL_POS: a follower's place relative to its leader, and its old and new GUID.
/// </summary>
public class tagAdhereRelPos : tagBaseEvent
{
    public Vector3 m_vRelPos;
    public string m_szOldGUID;
    public string m_szNewGUID;
    public System.Enum m_eActionType;
}
