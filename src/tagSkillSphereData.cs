using UnityEngine;
using AnyPlay;

/// <summary>
/// A skill projectile in flight toward one target (SkillEntitySys.CreateSkillSphere).
/// </summary>
public class tagSkillSphereData
{
    public tagSkillAttackData attackData;
    public Entity entityAttack;
    public string[] bufferId;
    public bool bFriend;
    public Transform transTargetHurtMount;
    public Vector3 vLastEntityAttackPos;
    public GameObject objSphere;
    public bool bDead;
}
