/*
 * Describes one guild position and fills in what it lacks from the guild system. An empty weight
 * list is taken over from the registered position of the same level, and the number of holders is
 * queried again on every read.
 */
using System.Collections.Generic;
using UnityEngine;


public class tagGuildPosition      //帮会职务
{
    public int positionLevel = -1;       //职务等级    
    public string positionName = string.Empty;     //职务名

    //进行的权重操作
    public List<eWeightInfo> wight = new List<eWeightInfo>();//权重1表示可以让人申请加入公会，权重2表示会长或者副会长能踢出帮会成员，权重3表示会长能修改帮会信息，权重4表示会长能修改自己的信息，权重5表示会长，副会长，长老支持投票
    public List<eWeightInfo> wightes
    {
        get
        {
            GuildSys guildSys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
            // An empty list means the weights were never filled in. After the matching position's
            // list is assigned, both objects hold the same list, so later reads return it without
            // another lookup.
            if (wight.Count == 0 && guildSys != null)
            {
                tagGuildPosition position = guildSys.FindPosition(positionLevel);
                if (position != null)
                {
                    wight = position.wight;
                }
            }
            return wight;
        }
        set
        {
            wight = value;
        }
    }
    public int curChildCount            //职务拥有人数
    {
        get
        {
            int nCount = 0;
            GuildSys guildSys = Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys;
            if (guildSys != null)
            {
                nCount = guildSys.QueryCount(positionLevel);  
            }
            return nCount;
        }
    }
}
