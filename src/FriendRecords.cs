/*
 * Plain data rows filled by FriendEntitySys: friends with online state, love send and receive
 * times and a battle cooldown; search or recommend results; add requests; blacklist entries; and
 * countdown entries. FriendEntitySys never assigns strPic.
 */
using System;
using UnityEngine;
using AnyPlay;
using GameMsg;


public class tagOwnFriendInfor
{
	public String strPic = string.Empty;
	public String strName = string.Empty;
	public String strGuid = string.Empty;
	public int nLv;
	public int nBattleVal;
	public int nRoleType;
	public int nSex;
	public bool bLink;
	public int nLastSendTime;
	public int nLastRecvTime;
	/// <summary>
	/// Seconds of battle cooldown left; 0 means none. It is set to at most 3600 and reduced by
	/// elapsed real time.
	/// </summary>
	public float fBattleCdTime = 0;
}

public class tagSearchFriendInfor
{
	public String strPic = string.Empty;
	public String strName = string.Empty;
	public String strGuid = string.Empty;
	public int nLv;
	public int nBattleVal;
	public int nRoleType;
	public int nSex;
	public bool bLink;
}

public class tagFriendAddInfor
{
	public String strPic = string.Empty;
	public String strName = string.Empty;
	public String strGuid = string.Empty;
	public int nLv;
	public int nBattleVal;
	public int nRoleType;
	public int nSex;
}

public class tagBlackFriendInfor
{
	public String strPic = string.Empty;
	public String strName = string.Empty;
	public String strGuid = string.Empty;
	public int nLv;
	public int nBattleVal;
	public int nRoleType;
	public int nSex;
}

public class tagCountTimeInfor
{
	public string stringGuid = string.Empty;
	public eCountTimeType countTyp;
	public bool m_bCountTimr;
	public float fLastTime;
	/// <summary>
	/// Reduced by one on each friend timer firing; the entry is dropped once this falls below zero.
	/// </summary>
	public int nTotlalTime;
}
