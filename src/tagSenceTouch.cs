using UnityEngine;
using AnyPlay;

/// <summary>
/// Event payload: the ground was touched at vTouchPos (m_bShowTouch: show the touch mark).
/// </summary>
public class tagSenceTouch : tagBaseEvent
{
    public Vector3 vTouchPos;
    public bool m_bShowTouch;
}
