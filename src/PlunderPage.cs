/*
 * Drives the plunder page of the PVP panel from a MsgS2C_Rob_PlayerRobData message. It shows the
 * protection countdown, the being-robbed times and money, the remaining daily raids and the
 * refresh cost, and it builds a colored raid report for the report box. A window of at most
 * g_MaxBeingRobber targets is cut from the message's target list, using begin and end cursors kept
 * on PVPSys. Each target becomes a RobberyRole through a temporary linked player and is handed to
 * the ToBePlunder page. OpenPage either asks PVPSys for data, builds the UI once from cached data
 * through SetPlunderPage, or rebuilds only the report when PVPSys flags new records.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using UnityEngine;
using GameMsg;
using GameDef;

public class PlunderPage : MultipleItemPage
{
    /// <summary>
    /// Caps how many targets one window of GetRobberLst takes, and is the denominator in
    /// UpdateRightDyncDesc, so two teammates read "2/3".
    /// </summary>
    public const int g_MaxBeingRobber = 3;

    public UILabel   leftProtectTime;
    public UILabel   beingRobTimes;
    public UILabel   beingRobMoney;
    public UILabel   dayRobberNum;
    public UILabel   BattleOfFriend;
    public UILabel   m_labChangeCost;          // 刷新费用
    public UILabel   m_labRemainTimes;//连胜剩余时间暂时屏蔽2014年12月27日09:27:40
    public GameObject m_FixedTextGroup = null;
    public GameObject m_DynTextGroup = null;
    public GameObject m_LeftDesc;
    public GameObject m_RightDesc;


    /// <summary>
    /// Last message given to SetPlunderPage; the update methods return early or do nothing while it
    /// is null.
    /// </summary>
    public MsgS2C_Rob_PlayerRobData m_msgData;

    // 战斗报告
    public string m_szReportContent = string.Empty;

    /////////////////////////////////////////
    public string itfBeingRobTimes
    {
        get { return beingRobTimes.text; }
        set
        {
            if(null != beingRobTimes)
            {
                // The value goes with a digit pattern and a color tag into FormatColorString on a
                // localized template, and the result gets a black color prefix; while the label is
                // not yet bound by SelectLable, the write is dropped.
                string strValue = Utility.FormatColorString("*<28703>*", new string[]{"[A05A00]"}, "[0-9]+", value);
                beingRobTimes.text = "[000000]" + strValue;
            }
        }
    }

    public string itfBeingRobMoney
    {
        get { return beingRobMoney.text; }
        set
        {
            if(null != beingRobMoney)
            {
                // Same formatting as itfBeingRobTimes, on the money template.
                string strValue = Utility.FormatColorString("*<28704>*", new string[]{"[A05A00]"}, "[0-9]+", value);
                beingRobMoney.text =  "[000000]" + strValue;
            }
        }
    }

    public string itfDayRobberNum
    {
        get { return dayRobberNum.text; } 
        set 
        {
            if(null != dayRobberNum)
            {
                dayRobberNum.text = value;
            }
            
        }
    }

    public string itfBattleOfFriend
    {
        get { return BattleOfFriend.text; }
        set
        {
            if(null != BattleOfFriend)
            {
                BattleOfFriend.text = value;
            }
        }
    }

    /////////////////////////////////////////
    public void UpdateCountDown(string desc)
    {
        if(null != leftProtectTime)
        {
            leftProtectTime.text = desc;
        }
    }

    public void BeginCountDown()
    {
        PVPPanel m_pvp = GetRootPanel<PVPPanel>();
        if(null != m_pvp && null != m_pvp.m_PVPSys)
        {
            // The callback is registered before the countdown starts, so each tick from PVPSys is
            // formatted by SetCountDown and written to leftProtectTime.
            m_pvp.m_PVPSys.m_funUpdateProtectedTime = RefreshProtectTime;
            m_pvp.m_PVPSys.BeginCountDown();
        }
    }

    public string RefreshProtectTime(int times)
    {
        // The text is written as a side effect; the return value is always empty.
        UpdateCountDown(SetCountDown(times));
        return string.Empty;
    }

    /// <summary>
    /// Formats seconds as zero-padded hh:mm:ss. For 3725, hour is 1, the remainder is 125, minute
    /// is 2 and second is 5, giving "01:02:05". Zero or less returns the localized template
    /// unchanged. Hours have no cap, so 360000 gives "100:00:00".
    /// </summary>
    public string SetCountDown(int times)
    {
        string szCount = "*<28403>*";
        if(times > 0)
        {
            szCount = string.Empty;
            int hour = times / 3600;
            int secondmod = times - hour * 3600;
            int minute = secondmod / 60;
            int second = secondmod - minute * 60;
            if(hour >= 10)
            {
                szCount += hour.ToString();
            }
            else
            {
                szCount += "0" + hour.ToString();
            }

            szCount += ":";
            if(minute >= 10)
            {
                szCount += minute.ToString();
            }
            else
            {
                szCount += "0" + minute.ToString();
            }

            szCount += ":";
            if(second >= 10)
            {
                szCount += second.ToString();
            }
            else
            {
                szCount += "0" + second.ToString();
            }
            
        }
        
        return szCount;
    }

    public void UpdateDayRobber()
    {
        if(null == m_msgData)
            return;

        PVPPanel m_pvp = GetRootPanel<PVPPanel>();
        if(null != m_pvp && null != m_pvp.m_PVPSys && null != m_pvp.m_PVPSys.m_RobberData)
        {
            // Shows remaining over maximum, for example "2/5"; without robber data, only the
            // remaining count is shown.
            itfDayRobberNum = m_msgData.leftrobtimes.ToString() + "/" + m_pvp.m_PVPSys.m_RobberData.m_iMaxRobTimes.ToString();
        }
        else
        {
            itfDayRobberNum = m_msgData.leftrobtimes.ToString() + string.Empty;
        }
    }

    /// <summary>
    /// Returns at most g_MaxBeingRobber targets starting at PVPSys's begin cursor. It returns null
    /// when there is no message, no target list, an empty list or no panel or system. With refresh,
    /// the window starts at the previous end cursor and the end cursor moves past it; without
    /// refresh, the begin cursor is reused and the end cursor stays.
    /// </summary>
    private List<GSRobTarget> GetRobberLst(bool refresh)
    {
        if(null != m_msgData)
        {
            if(null != m_msgData.robtarget && null != m_msgData.robtarget.target)
            {
                if(m_msgData.robtarget.target.Count > 0)
                {
                    PVPPanel m_pvp = GetRootPanel<PVPPanel>();
                    if(null != m_pvp && null != m_pvp.m_PVPSys)
                    {
                        // The window size is the smaller of the cap and the list size, so a list
                        // of 2 targets gives a window of 2.
                        int target = g_MaxBeingRobber;
                        if(m_msgData.robtarget.target.Count < g_MaxBeingRobber)
                        {
                            target = m_msgData.robtarget.target.Count;
                        }

                        if(refresh)
                        {
                            m_pvp.m_PVPSys.itfBeginCursor = m_pvp.m_PVPSys.itfEndCursor;
                        }
                        if(m_pvp.m_PVPSys.itfBeginCursor + target > m_msgData.robtarget.target.Count)
                        {
                            Debug.LogWarning("itfBeginCursor_--->" + m_pvp.m_PVPSys.itfBeginCursor);
                            Debug.LogWarning("数量--->" + target + "    当前拥有的数量--->" + m_msgData.robtarget.target.Count);
                            m_pvp.m_PVPSys.itfBeginCursor = m_msgData.robtarget.target.Count - target;
                        }
                        // GetRange throws ArgumentException when the cursor plus the count runs
                        // past the list; the check before this moves the window back to the list's
                        // last targets in that case. For example, with 5 targets, a cursor of 3 and
                        // a count of 3 show the targets at 2, 3 and 4; the next refresh starts
                        // again at 0, as the cursor wraps.
                        List<GSRobTarget> robTargetLst = m_msgData.robtarget.target.GetRange(m_pvp.m_PVPSys.itfBeginCursor, target);
                        if(refresh)
                        {
                            m_pvp.m_PVPSys.itfEndCursor = m_pvp.m_PVPSys.itfBeginCursor + target;
                        }

                        return robTargetLst;
                    }
                }
                else
                {
                    Debug.LogWarning("没有掠夺的对象---->");
                }
            }
        }
        return null;
    }

    
    public void RefreshRobberQueue(List<GSRobTarget> rob, bool refresh)
    {
        Debug.LogWarning("RefreshRobberQueue");
        // Advances the window with refresh set and rebuilds the target rows from m_msgData.
        UpdateToBePlunderPage(GetRobberLst(true));
    }

    public void SetPlunderPage(MsgS2C_Rob_PlayerRobData data,bool refresh)
    {
        // Set first, so that OpenPage does not build the page again from the cached data.
        m_bInitUI = true;
        m_msgData = data;

        // Labels are written first, then the target rows, and the team setting page is opened
        // last.
        UpdateDyncDesc();
        UpdateToBePlunderPage(GetRobberLst(refresh));

        PVPPanel pan = GetRootPanel<PVPPanel>();
        BasePage _TeamSettingPage = pan.GetPage<PVPTeamSettingPage>(PVPPanel.PageIdx.TeamSetting);
        _TeamSettingPage.OpenPage();     // 调用组队好友初始化，刷新好友
    }
    
    /// <summary>
    /// Reads name, sex, job, combat and ranking from a temporary player created from the link
    /// record, then destroys that player. It returns null only when LinkMan is null. If no player
    /// can be created, a role with default values is returned and the money is not set.
    /// </summary>
    public PVPSys.RobberyRole GetRoleBaseInfo(Linkman LinkMan, int money)
    {
        if(null == LinkMan)
        {
            Debug.LogWarning("GetRoleBaseInfo LinkMan--->");
            return null;
        }

        PVPSys.RobberyRole _RobberyRole = new PVPSys.RobberyRole();
        Player _Player = EntityManager.GetSingel().CreateLinkPlayer(LinkMan, false, false, false, false);        //建临时对象
        if(null != _Player)
        {                
            int Profession = (int)(_Player.itfDynPropert.ToInt(ePlayerDynPropert.Profession));
            _RobberyRole.m_szName = _Player.itfDynPropert.ToString(ePlayerDynPropert.NAME);
            _RobberyRole.m_szGUID = LinkMan.player.guid;
            _RobberyRole.m_iSex = (int)(_Player.itfDynPropert.ToInt(ePlayerDynPropert.SEX));
            _RobberyRole.m_iJob = Profession;
            _RobberyRole.m_szJobName = Global.GetJobName((eEntityProfession)Profession);
            _RobberyRole.m_iCombat = (int)(_Player.itfDynPropert.ToInt(ePlayerDynPropert.Combat));
            _RobberyRole.m_iMoney = money;
            _RobberyRole.m_iRanking = (int)(_Player.itfDynPropert.ToInt(ePlayerDynPropert.sport_rank_order));
            // Every target row starts unprotected.
            _RobberyRole.m_bProtection = false;
            EntityManager.DestoryLinkEntity(_Player);
        }
        return _RobberyRole;
    }

    public void UpdateToBePlunderPage(List<GSRobTarget> robber)
    {
        PVPPanel pan = GetRootPanel<PVPPanel>();
        if(null != pan && null != pan.m_PVPSys)
        {
            // The page index is set even when the list is null or empty; in that case the
            // ToBePlunder page keeps its old rows.
            pan.CurPage = 7;
            if(null != robber && robber.Count > 0)
            {
                ToBePlunder _ToBePlunder = pan.GetPage<ToBePlunder>(PVPPanel.PageIdx.TobePredatory);
                if(null != _ToBePlunder)
                {
                    ArrayList AddList = new ArrayList();
                    PVPSys.RobberyRole _RobberyRole = null;
                    for(int i = 0; i < robber.Count; i++)
                    {
                        // Each entry supplies its link record and robbable money. Rows whose
                        // conversion returns null are logged and skipped, so the list shown can be
                        // shorter than the window.
                        _RobberyRole = GetRoleBaseInfo(robber[i].robber, robber[i].canrobmoney);
                        if (null != _RobberyRole)
                        {
                            AddList.Add(_RobberyRole);
                        }
                        else
                        {
                            Debug.LogWarning("GetRoleBaseInfo---->return null");
                        }
                    }
                    _ToBePlunder.ShowItem(AddList);
                }
            }
        }
    }

    public void OnRefreshTarget()
    {
        if(null != m_msgData)
        {
            PVPPanel pan = GetRootPanel<PVPPanel>();
            if(null != pan && null != pan.m_PVPSys)
            {
                // Asks PVPSys to refresh the targets; nothing happens before a message has
                // arrived.
                pan.m_PVPSys.RefleshTarget(true);
            }
        }
    }

    /////////////////////////////////////////
    public override void SelectLable(UILabel lbl, string[] txt)
    {
        // Text labels take txt[0] to txt[6] in the order of UpdateFixedText's array. The cases
        // after title read no txt and only store the label, so that the property setters can write
        // to it later.
        base.SelectLable(lbl, txt);
        switch (lbl.name)
        {
            case "remain_desc":
            {       
                lbl.text = txt[0];
            } break;
            case "cost_desc":
            {       
                lbl.text = txt[1];
            } break;
            case "change_btn":
            {      
                lbl.text = txt[2];
            } break;
            case "leftProtectTimeDesc":
            {
                lbl.text = txt[3];
            }break;
            case "rule_btn":
            {      
                lbl.text = txt[4];
            } break;
            case "battlefield_btn":
            {      
                lbl.text = txt[5];
            } break;
            case "title":
            {
                lbl.text = txt[6];
            }break;
            case "cost":
            {
                m_labChangeCost = lbl;
            } break;
            case "beingRobTimes":
            {
                beingRobTimes = lbl;
            } break;
            case "leftProtectTime":
            {
                leftProtectTime = lbl;
            } break;
            case "beingRobMoney":
            {
                beingRobMoney = lbl;
            } break;
            case "remain":
            {
                dayRobberNum = lbl;
            } break;
        }
    }

    public void UpdateDyncDesc()
    {
        if(null != m_msgData)
        {    
            // A positive time starts PVPSys's countdown, which ticks through RefreshProtectTime;
            // zero or less writes SetCountDown's fallback text at once.
            if(m_msgData.leftprotecttime > 0)
            {
                BeginCountDown();
            }
            else
            {
                RefreshProtectTime(m_msgData.leftprotecttime);
            }
            
            itfBeingRobTimes = m_msgData.beingrobtimes.ToString();
            itfBeingRobMoney = m_msgData.beingrobmoney.ToString();
            
            //刷新费用
            if(null != m_labChangeCost)
                m_labChangeCost.text = m_msgData.refleshmoney.ToString();

            // 今日剩余掠夺次数
            UpdateDayRobber();

            // 战报
            UpdateReport();
        }
    }

    public void UpdateReport()
    {
        if(null != m_msgData)
        {
            PVPPanel pan = GetRootPanel<PVPPanel>();
            
            if(null != pan && null != pan.m_PVPSys)
            {   
                // Clearing the flag makes OpenPage skip the report rebuild until PVPSys sets the
                // flag again.
                pan.m_PVPSys.itfUpdateRobRecordFlag = false;
            }

            List<RobReportToClient> record = m_msgData.beingrobrecord;   

            string szText = string.Empty;
            // The report is rebuilt from scratch on each call, so lines do not pile up across
            // refreshes.
            m_szReportContent =string.Empty;
            
            int len = record.Count;
            for(int i = 0; i < len; i++)
            {
                szText = "*<28487>*";
                // The template is adapted to the language before Format fills in the raider's name
                // and the money taken.
                DataManager.GetSingel().AdaptationLabelLanguage(ref szText);             // 修正外语环境下的fromat顺序
                szText =string.Format(szText, record[i].robber.player.name, record[i].robmoney);
                
                //用正则表达式把战报文本中每行高亮的数字显示为白色
                Regex regex = new Regex(@"\\n");                  //定义要搜索“\n”的正则表达式
                // The verbatim pattern matches a literal backslash followed by n in the template,
                // not a newline character. A record whose text lacks that marker, or has no number
                // after it, adds nothing to the report.
                Match mat = regex.Match(szText);                 //对szText执行指定的正则表达式
                if(mat.Success)
                {                          				
                    regex = new Regex(@"[0-9]+");            //定义要搜索“数字”的正则表达式
                    string strr = szText.Substring(mat.Index + mat.Length);
                    Match ma = regex.Match(strr);       //对strr执行指定的正则表达式
                    if (ma.Success)
                    {
                        // Keeps the text up to and including the marker, then opens a red tag. In
                        // the rest, the first number is wrapped in a white tag, so "x 500 y"
                        // becomes "x [ffffff]500[-] y".
                        string sss = szText.Substring(0, mat.Index + mat.Length);
                        sss = sss + "[ff0000]";

                        strr = strr.Insert(ma.Index + ma.Length, "[-]");
                        strr = strr.Insert(ma.Index, "[ffffff]");
                        
                        // The closing tag ends the red span; the record's time and a blank line
                        // follow.
                        string ss = sss + strr + "[-]\n";                                 //拼接含数字的一行文本
                        ss = ss + Global.GetTime(record[i].createtime);                    // 时间戳
                        ss = ss + "\n\n";
                        m_szReportContent = m_szReportContent + ss;                        //累加显示在战报窗口的所有文本
                    }
                }
            }
        }
    }

    public void UpdateRightDyncDesc()
    {
        if (null != m_msgData)
        {
            if(null == m_msgData.teammer)
            {
                itfBattleOfFriend = "0";
            }
            else if( null == m_msgData.teammer.teamer)
            {
                itfBattleOfFriend = "0";
            }
            else
            {
                itfBattleOfFriend = (m_msgData.teammer.teamer.Count).ToString();
            }
            // A missing team or missing member list counts as zero teammates.
            itfBattleOfFriend += "/" + g_MaxBeingRobber;
            // Shows the remaining raids without the maximum, unlike UpdateDayRobber.
            itfDayRobberNum = m_msgData.leftrobtimes.ToString();
        }
    }

    /////////////////////////////////////////
    public override void OpenPage()
    {
        base.OpenPage();

        UpdateFixedText();
        SettingText(m_DynTextGroup, null);       

        PVPPanel pan = GetRootPanel<PVPPanel>();
        if(null != pan && null != pan.m_PVPSys)
        {
            // If the data was never loaded, PVPSys is asked for it. If it is loaded but the UI is
            // not built, the page is filled from the cached message. Otherwise only the report is
            // rebuilt, and only when PVPSys has flagged new records.
            if(!pan.m_PVPSys.m_RobberData.m_bInit)
            {
                pan.m_PVPSys.GetPVPPlunderData();
            }
            else if (!m_bInitUI)
            {
                m_bInitUI = true;
                SetPlunderPage(pan.m_PVPSys.m_RobberData.m_MsgData, false);
            }           
            else if(pan.m_PVPSys.itfUpdateRobRecordFlag)
            {
                UpdateReport();
            }
        }
   }

    public void UpdateFixedText()
    {
        // The order must match SelectLable's indices: remain_desc, cost_desc, change_btn,
        // leftProtectTimeDesc, rule_btn, battlefield_btn, title.
        string[] szLableTxts = { 
            "*<28687>*",          // "剩余掠夺时间：",
            "*<28701>*",          // "更换对手需要：",
            "*<28700>*",          // "更换对手",
            "*<28705>*",          // "被掠夺次数：",
            "*<28707>*",          // "规  则",
            "*<28708>*",          // "战报",
            "*<28289>*"           // "掠  夺",
        };
        this.SettingText(m_FixedTextGroup, szLableTxts);
    }

    public override void OnDestroy()
    {
        base.OnDestroy();
        // Cleared so that later update calls on this page return early.
        m_msgData = null;
    }

    // 关闭页面
    public override void ClosePage( )
    {
        base.ClosePage();
    }

    // 规则
    public void OnRule() 
    {
         // Opens a secondary box that uses the rule button's text key as its title.
         GameObject newGui_1 = GuiManager.GetSingel().ShowPanelObj("SecondaryBox", true) as GameObject;
         if (newGui_1)
         {
             SecondaryBox box = newGui_1.GetComponent<SecondaryBox>();
             if (null != box)
             {
                 box.SettingContent("*<28707>*", "*<48009>*", true);
             }
         }
    }

    // 战报
    public void Battlefield()
    {
       PVPPanel pan = GetRootPanel<PVPPanel>();
       if(null != pan)
       {
            // The report box opens only when the ToBePlunder page exists, and it shows
            // m_szReportContent as UpdateReport last built it.
            ToBePlunder _ToBePlunder = pan.GetPage<ToBePlunder>(PVPPanel.PageIdx.TobePredatory);
            if(null != _ToBePlunder)
            {
                GameObject infoGui = GuiManager.GetSingel().ShowPanelObj("SecondaryBox", true) as GameObject;
                if (infoGui)
                {
                    SecondaryBox box = infoGui.GetComponent<SecondaryBox>();
                    if (null != box)
                    {
                        box.SettingContent("*<28708>*", m_szReportContent, false); 
                    }
                }
            }
       }
    }
}
