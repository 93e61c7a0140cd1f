using UnityEngine;

// 帮会技能信息
public class tagGuildSkillInfo
{
    public int skillId;            //技能Id
    public string skillIcon = string.Empty;      //技能icon
    public string skillName = string.Empty;      //技能名
    public int level;              //当前等级
    /// <summary>
    /// curExp and maxExp drive the experience bar, so the fill is curExp / maxExp.
    /// </summary>
    public float curExp;           //经验条显示
    public float maxExp;           //经验条满值
    /// <summary>
    /// Id of the next level's entry; read together with bMax to tell whether an upgrade exists.
    /// </summary>
    public int nextId;             //下一等级的Id
    public bool bMax;              //是否满级
    public string description = string.Empty;    //描述
    public int group;              //技能组
 
    public tagGuildSkillInfo()
    {
        
    }
 
}
