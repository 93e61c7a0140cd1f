/*
 * Holds the public summary of a guild as shown in guild lists, along with its member list. It also
 * works out, from the player's own applications, whether this guild has already been applied to.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class tagOtherGuildInfo
{
    /// <summary>
    /// bToApply compares this text exactly, so it must use the same format as the entries in the
    /// player's applied list.
    /// </summary>
    public string guid = "{"+Guid.Empty.ToString()+"}";        //公会Guid
    public int indexOfAll;     //排名
    public string guildName = string.Empty;    //公会的名字
    public int curCount = 0;      //当前公会人数
    public int maxCount;     //公会最大人数

    public bool bVip;          //公会vip
    public bool bVote;         //是否执行了投票操作

    public string annoInfo = string.Empty;      //公会公告
    public string president = string.Empty;     //公会会长
    public int onlineCount;    //在线人数

    public int halfBadge;      //一半勋章
    public int otherBadge;     //另一半勋章
    public int guildHonor;    //公会荣耀

    public List<tagPersonInfo> membeies;      //公会成员
    
    public tagOtherGuildInfo()
    {
        this.guildName = string.Empty;
        this.annoInfo = string.Empty;
        this.president = string.Empty;
        this.membeies = new List<tagPersonInfo>();
    }
    public bool bToApply    //是否已经申请
    {
        get
        {   
            bool bSign = false;
            GuildSys guildSys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
            if (guildSys != null)
            {
                // Returns false when the guild system is absent. Otherwise it does a plain string
                // match of this guid against the player's applied guild list.
                bSign = guildSys.itfSelfInfo.selfPersionInfo.appliedes.Contains(guid);
            }
            return bSign; 
        }
    }

}
