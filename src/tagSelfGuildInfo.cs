/*
 * Holds everything the local player knows about guilds and runs two countdowns, one for handing
 * over the president post and one for disbanding, on a single timer callback. Setting either
 * countdown subscribes OnTimeMgrCall once. Each call lowers both counters, clamped at zero, and
 * raises OnTransferSurplus at throttled points. When both counters reach zero, it unsubscribes and
 * fires one last time.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;
using GameDef;

public class tagSelfGuildInfo
{
    public int creatGuild;                 //创建需要的元宝
    public int toVip;                      //Vip
    public int count;                      //贡献度
    public int advent;                     //活跃度
    private int deleteTimeCount;           //解散公会时的倒数时间
    public int dkpVal;                     //DKP积分
    public int lastWeekRank;               //上一周的排行
    public OnTransferSurplus OnTransferSurplus;   //转移会长，解散公会自定义的自定义的回调方法

    private int transferTime;                     //转移会长倒数时间

    public tagOtherGuildInfo selfGuild = new tagOtherGuildInfo();       //自己的公会资料
    public List<tagOtherGuildInfo> otheies = new List<tagOtherGuildInfo>();            //其他公会资料

    public string setTargetPresident = string.Empty;                   //设置候任会长
    public List<tagPersonInfo> applyList= new List<tagPersonInfo>();  //公会申请列表

    public List<tagGuildSkillInfo> skillList = new List<tagGuildSkillInfo>();          //公会技能列表

    public List<tagGuildPosition> positionList = new List<tagGuildPosition>();       //职务列表（会长、副会长、长老）

    public tagPersonInfo selfPersionInfo = new tagPersonInfo();          //自己的信息

    public List<GuildLog> logList = new List<GuildLog>();        //公会日志信息

    public bool IsGuilder    //判断是否有公会
    {
        get
        {
            // Having a guild means a guild record exists whose guid Global.IsGUIDEmpty does not
            // treat as empty.
            return (selfGuild != null && !Global.IsGUIDEmpty(selfGuild.guid));
        }
    }

    public bool IsPresident     //判断是否是会长
    {
        get
        {
            // Position level 0 is treated as the president rank.
            return (selfPersionInfo.selfPosition != null && selfPersionInfo.selfPosition.positionLevel == 0);
        }
    }
    public int itfDeleteTime
    {
        get
        {
            return deleteTimeCount;
        }
        set
        {
            deleteTimeCount = value;
            // The IsExit check prevents a second subscription when the other countdown has already
            // started the shared callback.
            bool bHas = TimerMgr.GetSingel().IsExit(OnTimeMgrCall);
            if (!bHas && deleteTimeCount > 0)
            {
                TimerMgr.GetSingel().SubscribeTimer(1.0f, OnTimeMgrCall);
            }
        }
    }

    public int changePresident
    {
        get
        {
            return transferTime;
        }
        set
        {
            transferTime = value;
            bool bHas = TimerMgr.GetSingel().IsExit(OnTimeMgrCall);
            if (!bHas && transferTime > 0)
            {
                TimerMgr.GetSingel().SubscribeTimer(1.0f, OnTimeMgrCall);
            }
        }
    }

    private void OnTimeMgrCall()
    {
        transferTime--;
        if (transferTime < 0)
        {
            transferTime = 0;
        }
        // Both counters fall on every call even when only one was set, and the clamp keeps an idle
        // counter at zero.
        deleteTimeCount--;
        if (deleteTimeCount < 0)
        {
            deleteTimeCount = 0;
        }
        if (transferTime == 0 && deleteTimeCount == 0)
        {
            TimerMgr.GetSingel().UnSubscribeTimer(OnTimeMgrCall);
            if (OnTransferSurplus != null)
            {
                OnTransferSurplus();
            }
        }
        else
        {
            bool bNeedCall = false;
            // Above an hour it notifies once per whole hour, between a minute and an hour once per
            // whole minute, and in the last minute on every call. For example, 7200 and 120
            // notify, but 7199 does not.
            if (transferTime > 3600)
            {
                if (transferTime % 3600 == 0)
                {
                    bNeedCall = true;
                }
            }
            else if ((transferTime < 3600 && transferTime > 60) && transferTime % 60 == 0)
            {
                bNeedCall = true;
            }
            else if (transferTime <= 60)
            {
                bNeedCall = true;
            }

            // While a disband countdown is running, the callback fires on every call regardless of
            // the transfer throttling.
            if (bNeedCall || deleteTimeCount > 0)
            {
                if (OnTransferSurplus != null)
                {
                    OnTransferSurplus();
                }
            }
        }
    }

    public bool bHasNewApply;

    public bool itfHasNewApply
    {
        get
        {   
            // True if the flag was set or any application is still pending in applyList.
            return bHasNewApply || applyList.Count > 0;
        }
    }

}
