/*
 * Holds chapter and level selection state and builds, from the level select table, a list of
 * chapters that each carry the levels they show. InitData fills that list, creates a countdown
 * manager and subscribes to friend-info refresh events. A friend refresh request goes out only
 * when the countdown manager accepts the guid. Each countdown tick is then forwarded to the team
 * setting panel until a negative time removes the guid. AutoPlayNextLevel picks the next level and
 * sets a flag; ChangeNextLevel, called later with the map system, consumes that flag to enter the
 * dungeon or otherwise returns to the major city.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using AnyPlay;
using System.Reflection;
using UnityEngine;

/// <summary>
/// One chapter, filled by InitChapterInfor from the first level select row seen with its ChapterID.
/// m_ListtagLevelInfor stays null until a shown level is added.
/// </summary>
public class tagChapterInfor
{
    public int m_nChapterId;
    public int m_nMajorCityId;
    public string m_strMajorCityLvLimt;
    public int m_nChapterNameId;
    public string m_strChapterPos;

    public List<tagLevelInfor>  m_ListtagLevelInfor;
}

/// <summary>
/// One shown level of a chapter, with ids copied from its level select row as they were read.
/// </summary>
public class tagLevelInfor
{
    public int m_nLevelId;
    public int m_nLevelNameId;
    public int m_nLevelIstrctId;
    public string strRecommendLevel;
}

public class SelectChapterEntitySys : BaseSystem
{

    private CountDownManager m_objCountMag;

    /// <summary>
    /// Set by AutoPlayNextLevel and cleared by ChangeNextLevel, which enters the dungeon only while
    /// this is true.
    /// </summary>
    bool change = false;

    private List<tagChapterInfor > m_ListTagChapterInfor;

    /// <summary>
    /// Both last-unlock ids start at -1 and change only through their properties, never inside this
    /// class.
    /// </summary>
    int m_nLastUnLockMapChapterId = -1;
    public int itfLastUnLockMapChapterId
    {
        get { return m_nLastUnLockMapChapterId; }
        set { this.m_nLastUnLockMapChapterId = value; }
    }
    int m_nLastUnLockSelectChapterId = -1;
    public int itfLastUnLockSelectChapterId
    {
        get { return m_nLastUnLockSelectChapterId; }
        set { this.m_nLastUnLockSelectChapterId = value; }
    }


    int nNowPlayChapterId = -1;
    public int itfNowPlayChapterId
    {
        get { return this.nNowPlayChapterId; }
        set { this.nNowPlayChapterId = value; }
    }

    /// <summary>
    /// Created on first read, so callers never get null. InitChapterInfor fills the list through
    /// this property.
    /// </summary>
    public List<tagChapterInfor> itfListTagChapterInfor
    {
        get
        {
            if (this.m_ListTagChapterInfor == null)
            {
                this.m_ListTagChapterInfor = new List<tagChapterInfor>();
            }
            return this.m_ListTagChapterInfor;
        }
    }

    int nNowSelectLevelId;
    public int itfNowSelectPlayLevelId
    {
        get { return this.nNowSelectLevelId; }
        set { this.nNowSelectLevelId = value; }
    }

    int nNowSelectLevelDifct;
    public int itfNowSelectLevelDifct
    {
        get { return this.nNowSelectLevelDifct; }
        set { this.nNowSelectLevelDifct = value; }
    }
    int nNowPlayLevelId;
    public int itfNowPlayLevelId
    {
        get { return this.nNowPlayLevelId; }
        set { this.nNowPlayLevelId = value; }
    }

    int nNowPlayLevelDifct;
    public int itfNowPlayLevelDifct
    {
        get { return this.nNowPlayLevelDifct; }
        set { this.nNowPlayLevelDifct = value; }
    }

    /// <summary>
    /// Builds the chapter list first, then creates the countdown manager only if none exists yet.
    /// </summary>
    public override bool InitData(Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);
        this.InitChapterInfor();

        if (m_objCountMag == null)
        {
            m_objCountMag = new CountDownManager();
        }

        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_REFRESH_FRIEND_INFO, OnRefreshFriendInfoCallBack);
        return true;
    }

    /// <summary>
    /// Passes refreshed friend info to the TeamSetting on the JoinTeamPanel child of the select
    /// chapter panel, but only when that panel exists and the team setting object is active.
    /// </summary>
    public void OnRefreshFriendInfoCallBack(tagBaseEvent baseEvent)
    {
        RefreshFriendInfo evt = baseEvent as RefreshFriendInfo;
        if (evt != null)
        {
            SelectChapterPanel panel = GuiManager.GetComponentOnRoot<SelectChapterPanel>("SelectChapterPanel");
            if (panel != null)
            {
                GameObject joinTeamPanel = null;
                if (joinTeamPanel == null) joinTeamPanel = GuiManager.GetPanelObj(panel.gameObject, "JoinTeamPanel");
                if (joinTeamPanel != null)
                {
                    TeamSetting teamSetting = joinTeamPanel.GetComponent<TeamSetting>() as TeamSetting;
                    if (teamSetting != null && teamSetting.gameObject.activeSelf && teamSetting.gameObject.activeInHierarchy)
                    {
                        teamSetting.RefreshFriendInfo(evt.m_Info);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Sends a single-player refresh for the guid only when the main player exists and AddToLst
    /// accepts the guid; a refused guid sends nothing. The values 10 and 1 are handed to AddToLst
    /// unchanged, and each tick comes back through UpdateRefreshCountDown.
    /// </summary>
    public void OnRefreshFriendInfo(string guid)
    {
        if (Global.GetSingel().itfMianPlayer != null
            && m_objCountMag != null
            && m_objCountMag.AddToLst(guid, 10f, 1f, UpdateRefreshCountDown))
        {
            FriendEntitySys friendSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
            if (friendSys == null) return;

            friendSys.SendRefreshSinglePlayerMsg(guid);
        }
    }

    /// <summary>
    /// A negative time removes the guid's countdown and logs a warning if the removal fails. The
    /// time, negative or not, is then forwarded to an active TeamSetting.
    /// </summary>
    private void UpdateRefreshCountDown(float times, string guid)
    {
        if (times < 0 && m_objCountMag != null)
        {
            if (!m_objCountMag.FromGUIDRemove(guid))
            {
                LogManager.LogWarning("selectchaptersys 删除倒计时对象失败");
            }
        }

        SelectChapterPanel panel = GuiManager.GetComponentOnRoot<SelectChapterPanel>("SelectChapterPanel");
        if (panel != null)
        {
            GameObject joinTeamPanel = null;
            if (joinTeamPanel == null) joinTeamPanel = GuiManager.GetPanelObj(panel.gameObject, "JoinTeamPanel");
            if (joinTeamPanel != null)
            {
                TeamSetting teamSetting = joinTeamPanel.GetComponent<TeamSetting>() as TeamSetting;
                if (teamSetting != null && teamSetting.gameObject.activeSelf && teamSetting.gameObject.activeInHierarchy)
                {
                    teamSetting.UpdateCountDown(times, guid);
                }
            }
        }
    }

    public override void BackInit()
    {
        
    }
    public override void Destory()
    {
        // OnDestroy runs before the field is cleared. After that, the null field makes
        // OnRefreshFriendInfo and UpdateRefreshCountDown skip their countdown work.
        if (m_objCountMag != null)
        {
            m_objCountMag.OnDestroy();
            m_objCountMag = null;
        }

        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_REFRESH_FRIEND_INFO, OnRefreshFriendInfoCallBack);
        }
    }

    public override void OnTimer()
    {
        
    }
    /// <summary>
    /// Makes two passes over the level select table. Each row's Index value is used to look the row
    /// up again, and rows whose lookup fails are skipped in both passes. The first pass creates one
    /// chapter per distinct ChapterID; rows with ChapterID 1, 1 and 2 give two chapters, each
    /// holding the first matching row's city and position data. The second pass appends shown
    /// levels to their chapter. Chapters already listed are skipped, but levels are appended
    /// without a check, so each call adds them again.
    /// </summary>
    public void InitChapterInfor()
    {
        Dictionary<int, Property<eLevelSelectDataPropert>> dicLevelSelDtPpty = DataManager.GetSingel().itfeLevelSelectDataPropert.GetDictionary();
        if (dicLevelSelDtPpty != null)
        {
            foreach (KeyValuePair<int, Property<eLevelSelectDataPropert>> levelSelPpty in dicLevelSelDtPpty)
            {
                int nOwnLevel = levelSelPpty.Value.ToInt(eLevelSelectDataPropert.Index);
                Property<eLevelSelectDataPropert> ld = DataManager.GetSingel().itfeLevelSelectDataPropert.GetProperty(nOwnLevel);

                if (ld != null)
                {
                    // When the list is empty, the row is added without the duplicate check; the
                    // result is the same as if the check had run.
                    if (this.itfListTagChapterInfor.Count > 0)
                    {
                        tagChapterInfor tci = new tagChapterInfor();

                        int nChapterId = ld.ToInt(eLevelSelectDataPropert.ChapterID);

                        if (!this.itfListTagChapterInfor.Exists(child => { return child.m_nChapterId == nChapterId; }))
                        {
                            tci.m_nChapterId = nChapterId;
                            tci.m_nMajorCityId = ld.ToInt(eLevelSelectDataPropert.MajorCityID);
                            tci.m_strMajorCityLvLimt = ld.ToString(eLevelSelectDataPropert.MajorCityLvLimt);
                            tci.m_nChapterNameId = ld.ToInt(eLevelSelectDataPropert.Chapter_NameID);
                            tci.m_strChapterPos = ld.ToString(eLevelSelectDataPropert.Chapter_Pos);

                            this.itfListTagChapterInfor.Add(tci);
                        }
                    }
                    else
                    {
                        tagChapterInfor tci = new tagChapterInfor();

                        int nChapterId = ld.ToInt(eLevelSelectDataPropert.ChapterID);
                        tci.m_nChapterId = nChapterId;
                        tci.m_nMajorCityId = ld.ToInt(eLevelSelectDataPropert.MajorCityID);
                        tci.m_strMajorCityLvLimt = ld.ToString(eLevelSelectDataPropert.MajorCityLvLimt);
                        tci.m_nChapterNameId = ld.ToInt(eLevelSelectDataPropert.Chapter_NameID);
                        tci.m_strChapterPos = ld.ToString(eLevelSelectDataPropert.Chapter_Pos);

                        this.itfListTagChapterInfor.Add(tci);
                    }

                }
            }




            foreach (KeyValuePair<int, Property<eLevelSelectDataPropert>> levelSelPpty in dicLevelSelDtPpty)
            {
                int nOwnLevel = levelSelPpty.Value.ToInt(eLevelSelectDataPropert.Index);
                Property<eLevelSelectDataPropert> ld = DataManager.GetSingel().itfeLevelSelectDataPropert.GetProperty(nOwnLevel);

                if (ld != null)
                {
                    // Rows with ShowLimt 0 still define their chapter in the first pass, but they
                    // never appear in its level list, and AutoPlayNextLevel skips them as well.
                    if (ld.ToInt(eLevelSelectDataPropert.ShowLimt) == 0)
                    {
                        continue;
                    }
                    int nLevelId = ld.ToInt(eLevelSelectDataPropert.Index);
                    int nLevelNameId = ld.ToInt(eLevelSelectDataPropert.Lv_NameID);
                    int nLevelIstrctId = ld.ToInt(eLevelSelectDataPropert.Lv_IstrctID);
                    tagLevelInfor tLevelInfor = new tagLevelInfor();
                    tLevelInfor.m_nLevelId = nLevelId;
                    tLevelInfor.m_nLevelNameId = nLevelNameId;
                    tLevelInfor.m_nLevelIstrctId = nLevelIstrctId;
                    tLevelInfor.strRecommendLevel = ld.ToString(eLevelSelectDataPropert.RecommendLv);

                    int nChapterId = ld.ToInt(eLevelSelectDataPropert.ChapterID);
                    // Levels are added in the table's enumeration order. A level whose chapter is
                    // not in the list is dropped.
                    tagChapterInfor currTagChapterInfo = this.itfListTagChapterInfor.Find(child => { return child.m_nChapterId == nChapterId; });
                    if (currTagChapterInfo != null)
                    {
                        if (currTagChapterInfo.m_ListtagLevelInfor == null)
                        {
                            currTagChapterInfo.m_ListtagLevelInfor = new List<tagLevelInfor>();
                        }
                        currTagChapterInfo.m_ListtagLevelInfor.Add(tLevelInfor);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 自动挑战下一关卡开关
    /// true 自动打下一关开关已经开启 false 不打下一关了
    /// </summary>
    public bool AutoPlayNextLevel()
    {
        // Example: with current level 3 and shown indexes 2, 5 and 4, the loop ends with 4. With
        // no shown index above 3, nothing is sent, false is returned and the state is unchanged.
        Dictionary<int, Property<eLevelSelectDataPropert>> dicLevelSelDtPpty = DataManager.GetSingel().itfeLevelSelectDataPropert.GetDictionary();
        if (dicLevelSelDtPpty != null)
        {
            int nNextLevel = 0;
            foreach (KeyValuePair<int, Property<eLevelSelectDataPropert>> levelSelPpty in dicLevelSelDtPpty)
            {
                int nOwnLevel = levelSelPpty.Value.ToInt(eLevelSelectDataPropert.Index);
                // The lowest level above the current one that the chapter lists show (ShowLimt not
                // 0), whatever the rows' order.
                if (nOwnLevel > this.itfNowPlayLevelId && levelSelPpty.Value.ToInt(eLevelSelectDataPropert.ShowLimt) != 0
                    && (nNextLevel == 0 || nOwnLevel < nNextLevel))
                {
                    nNextLevel = nOwnLevel;
                }
            }
            if (nNextLevel != 0)
            {
                // The region close is sent and the level id is advanced now, but the new map is
                // entered only when ChangeNextLevel runs and finds change set.
                MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Region_Close);
                change = true;
                this.itfNowPlayLevelId = nNextLevel;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// With a null map system nothing happens, and a pending change stays set. Otherwise a pending
    /// change enters the mercenary dungeon for the current play level and difficulty, both cast to
    /// uint; with no pending change the player goes back to the major city.
    /// </summary>
    public void ChangeNextLevel(MapSys ms)
    {
        if (ms != null)
        {
            if (change)
            {
                change = false;

                Hashtable hashtable = Utility.Hash("map_type", MapType.Dungeon, "map_id", (uint)itfNowPlayLevelId, "Difficulty", (uint)itfNowPlayLevelDifct, "dungeon_type", DungeonType.Mercenary);
                ms.EnterMap(hashtable);
            }
            else
            {
                ms.BackToMajorCity();
                if (ms.itfExitType == eExitType.E_HOME)
                {
                    // Home and chapter exits show BattlePanel with the same arguments. Only a
                    // chapter exit also sets MajorCity.bNeedShowSelectedPanel.
                    GuiManager.GetSingel().ShowPanelObj("BattlePanel", false, true, true);
                }
                else if (ms.itfExitType ==eExitType.E_CHAPTER)
                {
                    GuiManager.GetSingel().ShowPanelObj("BattlePanel", false, true, true);

                    MajorCity.bNeedShowSelectedPanel = true;
                }
            }
        }
    }

    public override void OnReConnection()
    {
        
    }
}
