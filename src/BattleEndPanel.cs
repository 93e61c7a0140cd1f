/*
 * End-of-round battle screen. Awake fills any unassigned widget references by child name, then
 * shows the stored screenshot sized to the screen, or a placeholder if there is none. Button
 * handlers continue the chapter, leave the region with a recorded exit type, reopen the battle
 * panel, or switch between the screenshot and a damage table. Another handler shares the
 * screenshot through the login system. The screenshot and battle figures come from systems reached
 * through the Global singleton.
 */
using UnityEngine;
using GameMsg;
public class BattleEndPanel : BasePanel
{
    public UILabel m_Content = null;//副本查看内容
    public UILabel m_Describe = null;//描述显示内容
    public GameObject m_Group = null;//功能按钮
    public UITexture m_uiPic;
    public UISprite uiPicBack;
    public UITexture uiPicBackNull;
    public GameObject m_objCutPanel;
    public GameObject m_objDataPanel;
    public GameObject m_objBackPicBtn;
    public GameObject m_objLookDataBtn;
    public GameObject m_objSharePicBtn;

    private void Awake()
    {
        // Widgets must be resolved before ShowPic, which dereferences m_uiPic, uiPicBack and
        // uiPicBackNull.
        InitWidget();
        if (m_objSharePicBtn != null)
        {
            m_objSharePicBtn.SetActive(true);
        }
        ShowPic();
    }

    public void SettingContent( string desc )
    {
        if( m_Content != null )
        {

            m_Content.text = desc;
        }
    }

	void OnDisable()
	{
	}

    #region 按钮响应
    public void EnterNextTurn()	// 继续下一轮战斗
    {
        // When the chapter system can play the next level, this panel just hides; otherwise an
        // exit message with no body leaves the region. Nothing happens if the system is missing.
        SelectChapterEntitySys select = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_SELECT_CHAPTER) as SelectChapterEntitySys;
        if(select!=null)
        {
            bool bResult = select.AutoPlayNextLevel();
            // 副本可以继续打,进入下一轮副本,隐藏副本一轮结束界面
            if (bResult)
            {
                GuiManager.GetSingel().ShowPanelObj(name, false, true, true);
            }
            // 副本已经打不了进入关卡选择界面
            else
            {
                MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Region_Exit);
            }
            
        }
    }

    //再次挑战副本
    public void Again()
    {
        MapSys pMap = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if (pMap == null)
        {
            return;
        }
        // E_HOME is recorded on the map system before any exit call. Demon and Defense activities
        // use their own exit calls and return before the generic exit message.
        pMap.itfExitType = eExitType.E_HOME;
        ActivityDungeonSys pSys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (pSys != null)
        {
            switch (pSys.itfActivity)
            {
                case ActivityDungeonSys.ActivityIn.Demon:
                    pSys.DemonExit();
                    return;
                case ActivityDungeonSys.ActivityIn.Defense:
                    pSys.DefenseExit();
                    return;
            }
        }
        MsgC2S_Region_Exit pMsg = new MsgC2S_Region_Exit();
        MsgManager.GetSingel().SendMessage<MsgC2S_Region_Exit>(MsgId.eMsgType.C2S_Region_Exit, pMsg);
    }
    private void NextAction()
    {
        GuiManager.GetSingel().ShowPanelObj("BattlePanel", false, true, true);
        GuiManager.GetSingel().ShowPanelObj(name, false, true, true);
    }

    public void BackSelect()	// 回到关卡选择界面
    {
        MapSys pMap = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if (pMap == null)
        {
            return;
        }
        // Same exit request as Again, but with E_CHAPTER recorded as the exit type.
        pMap.itfExitType = eExitType.E_CHAPTER;
        GameMsg.MsgC2S_Region_Exit send = new GameMsg.MsgC2S_Region_Exit();
        MsgManager.GetSingel().SendMessage<MsgC2S_Region_Exit>(MsgId.eMsgType.C2S_Region_Exit, send);
    }

    public void NotExit()	// 不退出地图
    {
        // The object returned by ShowPanelObj is used directly; the battle panel reopens with its
        // exit-dungeon button enabled before this panel hides.
        BattlePanel pPanel = GuiManager.GetSingel().ShowPanelObj("BattlePanel", true).GetComponent<BattlePanel>();
        if (pPanel != null)
            pPanel.OpenExitDugeonBtn(true);
        GuiManager.GetSingel().ShowPanelObj(name, false, true, true);
    }

    #endregion
    //图片搜集
    public void InitWidget()
    {
        // Each field is looked up by child name only when it is still null, so references set on
        // the component are kept.
        if (m_uiPic == null)
        {
            m_uiPic = GuiManager.GetComponentOnParent<UITexture>(gameObject, "TexturePic");
        }
        if (uiPicBack == null)
        {
            uiPicBack = GuiManager.GetComponentOnParent<UISprite>(gameObject,"BackgroundPic");
        }
        if (uiPicBackNull == null)
        {
            uiPicBackNull = GuiManager.GetComponentOnParent<UITexture>(gameObject, "BackgroundNullPic");
        }
        if (m_objBackPicBtn == null)
        {
            m_objBackPicBtn = GuiManager.GetPanelObj(gameObject, "BackPic");
        }
        if (m_objLookDataBtn == null)
        {
            m_objLookDataBtn = GuiManager.GetPanelObj(gameObject, "LookData");
        }
        if (m_objCutPanel == null)
        {
            m_objCutPanel = GuiManager.GetPanelObj(gameObject, "CutPic");
        }
        if (m_objDataPanel == null)
        {
            m_objDataPanel = GuiManager.GetPanelObj(gameObject, "BattleData");
        }
        if (m_objSharePicBtn == null)
        {
            m_objSharePicBtn = GuiManager.GetPanelObj(gameObject, "EnterNext");
        }
    }
    #region 按钮点击响应
    //查看战斗伤害数据响应
    public void OnLookDataBtnClick()
    {
        // These four toggles are the inverse of OnBackPicBtnClick, switching from the screenshot
        // view to the data table.
        m_objLookDataBtn.SetActive(false);
        m_objBackPicBtn.SetActive(true);
        m_objDataPanel.SetActive(true);
        m_objCutPanel.SetActive(false);

        MemberSys pMemberSys = Global.GetSingel().GetSys(GlobalSys.Member) as MemberSys;
        if (pMemberSys == null)
        {
            return;
        }
        // Item1 holds the main player's name, output and hurt figures. Helper i fills row
        // Item(i+2), so two helpers fill Item2 and Item3. A missing row object is skipped; a row
        // missing any of its three labels is still shown but left unfilled.
        GameObject pItem1 = GuiManager.GetPanelObj(m_objDataPanel, "Item1");
        if (pItem1 != null)
        {
            UILabel pLabelName = GuiManager.GetComponentOnParent<UILabel>(pItem1, "LabelName");
            UILabel pLabeOutData = GuiManager.GetComponentOnParent<UILabel>(pItem1, "LabeOut");
            UILabel pLabeHurt = GuiManager.GetComponentOnParent<UILabel>(pItem1, "LabeHurt");
            if (pLabelName != null && pLabeOutData != null && pLabeHurt != null)
            {
                pLabelName.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.NAME);
                pLabeOutData.text = pMemberSys.itfMainPlayerOutData.ToString();
                pLabeHurt.text = pMemberSys.itfMainPlayerHurtData.ToString();
            }
            pItem1.SetActive(true);
        }
        for (int i = 0; i != pMemberSys.itfCurHelpList.Count; ++i)
        {

            GameObject pItem = GuiManager.GetPanelObj(m_objDataPanel, "Item" + (i + 2).ToString());
            if (pItem != null)
            {
                UILabel pLabelName = GuiManager.GetComponentOnParent<UILabel>(pItem, "LabelName");
                UILabel pLabeOutData = GuiManager.GetComponentOnParent<UILabel>(pItem, "LabeOut");
                UILabel pLabeHurt = GuiManager.GetComponentOnParent<UILabel>(pItem, "LabeHurt");
                if (pLabelName != null && pLabeOutData != null && pLabeHurt != null)
                {
                    pLabelName.text = pMemberSys.itfCurHelpList[i].name;
                    pLabeOutData.text = pMemberSys.itfCurHelpList[i].nOutData.ToString();
                    pLabeHurt.text = pMemberSys.itfCurHelpList[i].nHurtData.ToString();
                }
                pItem.SetActive(true);
            }
        }
    }

    //返回图
    public void OnBackPicBtnClick()
    {
        m_objLookDataBtn.SetActive(true);
        m_objBackPicBtn.SetActive(false);
        m_objDataPanel.SetActive(false);
        m_objCutPanel.SetActive(true);
    }

    //分享图片
    public void OnShareFaceBookPicClick()
    {
        // A missing screenshot or a visitor account gets a message box instead of a share, and a
        // missing login system returns silently. Any other account type passes the stored
        // screenshot to the SDK share call.
        if (Global.GetSingel().itftextScreenShot != null)
        {
            var v = Global.GetSingel().GetSys(GlobalSys.Login);
            if (v == null)
            {
                return;
            }
            LoginSys sv = v as LoginSys;
            if (sv == null)
            {
                return;
            }
            if (sv.m_eLastAccountType == eAccountType.Visitor)
            {
                MessageBoxPanel.GetSingel().Pop(MsgIDDefine.MSG_TEXT_EN_BATTLEEND_VISTOR_1, eMessageBoxStly.YES, null, null, null, MsgIDDefine.MSG_TEXT_EN_BATTLEEND_VISTOR_TITLE, MsgIDDefine.MSG_TEXT_EN_BATTLEEND_VISTOR_BUTTON);
            }
            else
            {
                sv.SDKScreenFackbookShare(Global.GetSingel().itftextScreenShot);
            }
        }
        else
            MessageBoxPanel.GetSingel().Pop(MsgIDDefine.MSG_TEXT_EN_BATTLEEND_NOTHING, eMessageBoxStly.YES, null, null, null, MsgIDDefine.MSG_TEXT_EN_BATTLEEND_VISTOR_TITLE, MsgIDDefine.MSG_TEXT_EN_BATTLEEND_VISTOR_BUTTON);
    }
    #endregion 

    public void ShowPic()
    {
        if (Global.GetSingel().itftextScreenShot != null)
        {
            uiPicBackNull.gameObject.SetActive(false);
            m_uiPic.mainTexture = Global.GetSingel().itftextScreenShot;
            // These values reduce to height = 750 × Screen.height / 1280, because the aspect ratio
            // cancels Screen.width. On a 1920×1080 screen: 750 / (1280 / 1920) = 1125, and 1125 /
            // 1.778 ≈ 632.8, truncated to 632.
            int WH = 1280;
            int HT = 720;
            //获取当前widget的大小  为了计算出此图片的真实比例
            UIWidget currentUIwidget = m_uiPic.GetComponent<UIWidget>();

            float beforeHeight = currentUIwidget.localSize.x;
            float beforeWidth = currentUIwidget.localSize.y;

            int currentWidth = Screen.width;
            int currentHeight = Screen.height;
            //获取当前的设备宽高比
            float fAspect = (float)currentWidth / (float)currentHeight;
            float fScaledHeight = 750 / ((float)WH / (float)currentWidth);
            beforeWidth = fScaledHeight / fAspect;
            currentUIwidget.height = (int)beforeWidth;
            // The height is capped 10 below the background sprite's height, so the picture never
            // reaches the frame's full height.
            if (currentUIwidget.height >= uiPicBack.height)
            {
                currentUIwidget.height = uiPicBack.height - 10;
            }
        }
        else
        {
            // Without a screenshot only the placeholder is turned on; the picture widget keeps its
            // current texture and size.
            uiPicBackNull.gameObject.SetActive(true);
        }
    }
}
