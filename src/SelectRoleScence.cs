/*
 * Role selection mode for ScenceManager; each of its hooks is empty.
 */
using UnityEngine;

public class SelectRoleScence : BaseScence
{
    public SelectRoleScence()
    {
    }
    public override void EnterScence()
    {
    }
    public override void LeaveScence()
    {
    }
}
