using UnityEngine;
using AnyPlay;

/// <summary>
/// Event payload: a scroll list made one of its items.
/// </summary>
public class tagGuiScorllViewItemCreate : tagBaseEvent
{
    public GameObject objItem;
}
