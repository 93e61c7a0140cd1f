/*
 * Holds one guild member's data. The position name is resolved lazily from the guild system by the
 * member's position level, and the remaining donation is derived from the daily cap and the amount
 * given.
 */
using UnityEngine;
using System.Collections.Generic;

public class tagPersonInfo     //帮会成员个人信息
{   
    public string userGuid = string.Empty;       //用户Guid
    public string userName = string.Empty;       //用户Name
    public tagGuildPosition selfPosition = new tagGuildPosition();   //会长、副会长、长老名字已经权限值
    public string positionName  
    {
        get
        {
            if (selfPosition != null)
            {
                // Only an empty name triggers a lookup by weightLevl. A found position replaces
                // selfPosition outright, so later reads skip the lookup. If none is found, the
                // empty name is returned.
                if (string.IsNullOrEmpty(selfPosition.positionName))
                {
                    GuildSys guildSys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
                    if (guildSys != null)
                    {
                        tagGuildPosition position = guildSys.FindPosition(weightLevl);
                        if (position != null)
                        {
                            selfPosition = position;
                        }
                    }
                }
                return selfPosition.positionName;
            }
            return string.Empty;
        }
    }
    public int weightLevl; //职务等级
    public int level;      //玩家等级
    public int profession; //玩家职业
    public bool bOnline;   //是否在线
    public int sex;        //性别

    public int selfHonor;          //对自己公会献身
    public int todayDonationed;    //今天为帮会捐献
    public int selfDonations{      //还剩余的献身值
        get
        {
            // Example: a cap of 100 with 30 given today leaves 70. Nothing clamps the result, so
            // it goes negative if more than the cap was recorded.
            return selfMaxDonations - todayDonationed;
        }
    }
  
    public int selfMaxDonations;   //为帮会最大献身值
    public int voteCount;          //会长当选票数

    public int lightVal;
    public int darkVal;

    public string targetVoted = string.Empty;   //投票对象目标
    public List<string> appliedes = new List<string>();  //已经申请的帮会,批量的申请
}
