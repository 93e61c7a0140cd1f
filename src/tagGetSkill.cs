/*
 * Holds a skill id paired with a flag named bAcSkill.
 */
using UnityEngine;
using AnyPlay;

public class tagGetSkill
{
    public int nSkillId;
    public bool bAcSkill;
}
