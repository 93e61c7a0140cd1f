/*
 * This is a plain data holder with public fields for one mercenary entry and no behaviour of its
 * own.
 */
using UnityEngine;

using AnyPlay;
using GameMsg;

public class tagMercenaryInfor
{
    public string strGuid = string.Empty;
    public int nSid;
    public int nLv;
    public int nCurExp;
    public int nLvUpExp;
    public int nLineFlag;
    public bool bLockCreate;
	public int nStrengLv;
	public int nStrengingExp;
}
