using System.Collections.Generic;
using UnityEngine;
using AnyPlay;

/// <summary>
/// One use of a skill: the caster, the targets it hits and the skill used.
/// </summary>
public class tagSkillAttackData
{
    public Entity entitySrc;
    public Entity entityFristSelect;
    public Vector3 vSrcEntityDir;
    public List<Entity> listAttackEntity;
    public List<Entity> listFriendEntity;
    public tagSkillData srcSkillData;
}
