/*
 * Drives the player settings panel. Awake looks up child widgets by name and caches them in
 * fields. Start loads the stored screen, music and language values from the setting system into
 * the pages, subscribes to player property changes, and adapts the account buttons to the last
 * login type. Each click handler reads an index from a child label named "type", writes the choice
 * back to the setting system, applies it and saves it to player prefs. Currency labels refresh on
 * start and when the main player's gold, diamond, love or mobility changes. OnDestroy removes that
 * subscription.
 */
using UnityEngine;
using System;
using AnyPlay;

// 玩家个人设置界面
public class SettingPanel : BasePanel
{
    /// <summary>
    /// Four tab buttons found as BtnPageTitel1 to BtnPageTitel4. Index i matches the byte value of
    /// eSettingPageType that ShowPage compares against.
    /// </summary>
    GameObject[]    m_objBtnPageTitel;                          // 页表标题按钮
    /// <summary>
    /// Four page title objects, PageTitel1 to PageTitel4. ShowPage keeps only the one whose index
    /// equals the chosen page active.
    /// </summary>
    GameObject[]    m_objPageTitel;                             // 页表标题文字
    eSettingPageType m_firstShowPlaneType = eSettingPageType.Screen; //第一次显示的界面
    /// <summary>
    /// Screen grade toggles. UpdateScreenGrade indexes them by the byte value of
    /// eSettingScreenGrade.
    /// </summary>
    UIToggle[]      m_uiToggelPage1;                            // 画面质量开关
    /// <summary>
    /// Four screen option buttons, Slider1Page1 to Slider4Page1. They are clickable only when the
    /// grade is Self, and each one's Foreground sprite shows its on or off state.
    /// </summary>
    UIButton[]      m_uiSpritePage1;                            // 到屏质量下的四个小按钮
    /// <summary>
    /// Two sound buttons whose indices 0 and 1 match the entries of itfMusicTypeEnable.
    /// </summary>
    UIButton[]      m_uiSliderPage2;                            // 音乐选择相关
    /// <summary>
    /// Five language toggles indexed by the byte value of eSettingLanguageType, so valid language
    /// values run from 0 to 4.
    /// </summary>
    UIToggle[]      m_uiToggelPage3;                            // 语言选着相关
    /// <summary>
    /// Read in Start to hide the currency bar for battle and in OnBtnClose to pick the panel to
    /// reopen. It defaults to the main panel.
    /// </summary>
    eSourceOpenPanelType   m_eSourceOpenPanelType = eSourceOpenPanelType.E_Main; //打开设置面板来源
    GameObject      m_objObjPropertyInfor;                      // 货币信息
    GameObject      m_objObjPropertyBack;
    // 货币属性
    UILabel uiGold;
    UILabel uiDiamond;
    UILabel uiAiXin;
    UILabel uiActivity;
    //系统
    SettingSys      m_sysSetting;
    // 临时变量
    GameObject      m_objLastClickLanguage;                     // 最后点击的按钮
    /// <summary>
    /// Public, so it can be assigned in the inspector. Init only searches for it by name when it is
    /// still null.
    /// </summary>
    public GameObject m_objGoogleLogin;
    public GameObject m_objFaceBookLogin;

    /// <summary>
    /// Tint applied to the title of the selected language button.
    /// </summary>
    private Color Dark = new Color(0.75f,0.77f,0.73f);
    private GameObject m_objReportPanel;
    private UILabel m_uiLabelAcount;
    private GameObject m_objButtonShare;

    /// <summary>
    /// Must be set by whoever opens the panel before Start runs, otherwise Start will not hide the
    /// currency bar for a battle opening.
    /// </summary>
    public eSourceOpenPanelType itfSourceOpenPanelType
    {
        get
        {
            return m_eSourceOpenPanelType;
        }
        set
        {
            m_eSourceOpenPanelType = value;
        }
    }
    void Awake()
    {
        Init();

        // All three objects must be found before any of them is shown.
        if (m_objGoogleLogin != null && m_objFaceBookLogin != null && m_objButtonShare != null)
        {
            m_objGoogleLogin.SetActive(true);
            m_objFaceBookLogin.SetActive(true);
            m_objButtonShare.SetActive(true);
        }
    }
        
    // Use this for initialization
    void Start ()
    {
        InitPage(eSettingPageType.Screen);                     // 由于音效音乐需要进行开启和关闭的处理所以在游戏一开始就运行一下下面的函数
        InitPage(eSettingPageType.Music);
        // The language page goes through OnLanguageTypeClick, so opening the panel also reapplies
        // the stored language and saves prefs once.
        InitPage(eSettingPageType.Language);
        //// 监听玩家属性改变事件
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent, false);
        // Fills the currency labels once. Later updates arrive through the property change event.
        RefreshRolePropertyInfor();

        // When opened from battle, both the currency bar and its backing sprite are hidden.
        // Nothing in this class shows them again.
        if (itfSourceOpenPanelType == eSourceOpenPanelType.E_Battle)
        {
            m_objObjPropertyInfor.SetActive(false);
            m_objObjPropertyBack.SetActive(false);
        }
        LoginSys ls = Global.GetSingel().GetSys(GlobalSys.Login) as LoginSys;
        if (ls == null)
            return;
        // Each account type hides the connect button only for its own provider. A visitor sees
        // both buttons, Facebook hides ButtonConect2 and Google hides ButtonConect1.
        if (ls.m_eLastAccountType == eAccountType.Visitor)
        {
            GameObject btnFB = GuiManager.GetPanelObj(m_objFaceBookLogin, "ButtonConect2");
            if (btnFB != null)
                btnFB.SetActive(true);
            GameObject btnGL = GuiManager.GetPanelObj(m_objGoogleLogin, "ButtonConect1");
            if (btnGL != null)
                btnGL.SetActive(true);
            m_uiLabelAcount.text = "*<28948>*";
        }
        else if (ls.m_eLastAccountType == eAccountType.FaceBook)
        {
            m_uiLabelAcount.text = "FaceBook";
            GameObject btnFB = GuiManager.GetPanelObj(m_objFaceBookLogin, "ButtonConect2");
            if (btnFB != null)
                btnFB.SetActive(false);
            GameObject btnGL = GuiManager.GetPanelObj(m_objGoogleLogin, "ButtonConect1");
            if (btnGL != null)
                btnGL.SetActive(true);
        }
        else if (ls.m_eLastAccountType == eAccountType.Googel)
        {
            m_uiLabelAcount.text = "Googel+";
            GameObject btnFB = GuiManager.GetPanelObj(m_objFaceBookLogin, "ButtonConect2");
            if (btnFB != null)
                btnFB.SetActive(true);
            GameObject btnGL = GuiManager.GetPanelObj(m_objGoogleLogin, "ButtonConect1");
            if (btnGL != null)
                btnGL.SetActive(false);
        }
    }

	// Update is called once per frame
	void Update () 
    {

    }

    public void OnDestroy()
    {
        // Unsubscribes only while the event manager still exists, so destroying the panel late in
        // teardown does not call into a missing singleton.
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnDycPropertyChangeEvent);
        }
    }

    /// <summary>
    /// Each lookup runs only while its field is null, so repeated calls are harmless and inspector
    /// assignments are kept. Child names are 1-based while array indices are 0-based: index 0 reads
    /// "PageTitel1".
    /// </summary>
    void Init()
    {
        if (m_objPageTitel == null)
        {
            m_objPageTitel = new GameObject[4];
            for (int i = 0; i != 4; ++i)
            {
                m_objPageTitel[i] = GuiManager.GetPanelObj(gameObject, string.Format("PageTitel{0}", i + 1));
            }
        }

        if (m_objBtnPageTitel == null)
        {
            m_objBtnPageTitel = new GameObject[4];
            for (int i = 0; i != 4; ++i)
            {
                m_objBtnPageTitel[i] = GuiManager.GetPanelObj(gameObject, string.Format("BtnPageTitel{0}", i + 1));
            }
        }

        if (m_uiToggelPage1 == null)
        {
            m_uiToggelPage1 = new UIToggle[4];
            for (int i = 0; i != 4; ++i)
            {
                m_uiToggelPage1[i] = GuiManager.GetComponentOnParent<UIToggle>(gameObject, string.Format("Toggle{0}Page1", i + 1));
            }
        }

        if (m_uiSpritePage1 == null)
        {
            m_uiSpritePage1 = new UIButton[4];
            for (int i = 0; i != 4; ++i)
            {
                m_uiSpritePage1[i] = GuiManager.GetComponentOnParent<UIButton>(gameObject, string.Format("Slider{0}Page1", i + 1));
            }
        }

        if (m_uiSliderPage2 == null)
        {
            m_uiSliderPage2 = new UIButton[2];
            for (int i = 0; i != 2; ++i)
            {
                m_uiSliderPage2[i] = GuiManager.GetComponentOnParent<UIButton>(gameObject, string.Format("Slider{0}Page2", i + 1));
            }
        }

        if (m_uiToggelPage3 == null)
        {
            m_uiToggelPage3 = new UIToggle[5];
            for (int i = 0; i != 5; ++i)
            {
                m_uiToggelPage3[i] = GuiManager.GetComponentOnParent<UIToggle>(gameObject, string.Format("Toggle{0}Page3", i + 1));
            }
        }

        if (m_sysSetting == null)
        {
            // The setting system may be null. InitPage, UpdateScreenGrade and the click handlers
            // then do nothing.
            m_sysSetting = Global.GetSingel().GetSys(GlobalSys.Setting) as SettingSys;
        }
        if (m_objObjPropertyInfor == null)
        {
            m_objObjPropertyInfor = GuiManager.GetPanelObj(gameObject, "ObjPropertyInfor");
        }
        if (m_objObjPropertyBack == null)
        {
            m_objObjPropertyBack = GuiManager.GetPanelObj(gameObject, "SpriteProperty");
        }
        if (uiGold == null)
        {
            // The currency labels are searched under ObjPropertyInfor, so that object has to be
            // resolved first, as it is just above.
            uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelGold");
        }
        if (uiDiamond == null)
        {
            uiDiamond = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelDiamond");
        }
        if (uiAiXin == null)
        {
            uiAiXin = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelAiXin");
        }
        if (uiActivity == null)
        {
            uiActivity = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelActivity");
        }

        if (m_objGoogleLogin == null)
        {
            m_objGoogleLogin = GuiManager.GetPanelObj(gameObject, "GoogleLogin");
        }

        if (m_objFaceBookLogin == null)
        {
            m_objFaceBookLogin = GuiManager.GetPanelObj(gameObject, "FaceBookLogin");
        }

        if (m_objReportPanel == null)
        {
             m_objReportPanel = GuiManager.GetPanelObj(gameObject, "ReportPanel");           
        }

        if (m_uiLabelAcount == null)
        {
            m_uiLabelAcount = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelAcount");
        }

        if (m_objButtonShare == null)
        {
            m_objButtonShare = GuiManager.GetPanelObj(gameObject, "ButtonShare");
        }
    }

    // 属性改变事件
    public void OnDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange changeEvent = baseEvent as tagEntityDynPropertChange;
        // 如果是玩家发生改变
        if (changeEvent.entityTarget == Global.GetSingel().itfMianPlayer)
        { 
            //如果改变的是金币和
            if (changeEvent.eType.Equals(ePlayerDynPropert.Gold) ||
                changeEvent.eType.Equals(ePlayerDynPropert.Diamond) ||
                changeEvent.eType.Equals(ePlayerDynPropert.Love) ||
                changeEvent.eType.Equals(ePlayerDynPropert.Mobility))
            {
                // Only these four properties feed the labels set in RefreshRolePropertyInfor.
                // Other changes to the main player are ignored.
                RefreshRolePropertyInfor();
            }
        }
    }

   public void RefreshRolePropertyInfor()
    {
        // Values are read by property name from the main player. Love is shown against a fixed 999
        // and mobility against 20, so a love value of 35 shows as "35/999".
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/20";
    }
    // 关闭按钮
   public void OnBtnClose()
    {
        // Hides this panel first, then reopens the panel it came from. Any source other than main
        // or battle reopens nothing.
        GuiManager.GetSingel().ShowPanelObj("SettingPanel", false, true, true);
       if (itfSourceOpenPanelType == eSourceOpenPanelType.E_Main)
       {
           GuiManager.GetSingel().ShowPanelObj("MainPanel", true);
       }
       else if (itfSourceOpenPanelType == eSourceOpenPanelType.E_Battle)
       {
           GuiManager.GetSingel().ShowPanelObj("BattlePanel", true);
       }
    }
    // 分类界面的显示和隐藏
    // eSettingPageType eType 页表类型
    public void ShowPage(eSettingPageType eType)
    {
        // The page type's byte value selects the tab. For type 2, PageTitel3 is shown and
        // BtnPageTitel3 gets its light sprite, while every other tab shows its plain Background.
        for (int i = 0; i != 4; ++i)
        {
            // 如果是文字页表
            if (m_objPageTitel[i] != null)
            {
                if (i == (byte)eType)
                {
                    m_objPageTitel[i].SetActive(true);
                }
                else
                {
                    m_objPageTitel[i].SetActive(false);
                }
            }

            //// 如果是按钮页表
            if (m_objBtnPageTitel[i] != null)
            {
                UISprite spiti = GuiManager.GetComponentOnParent<UISprite>(m_objBtnPageTitel[i], "Background");
                if (spiti != null)
                {
                    // Light and background are first set to a common state and then overridden by
                    // the branch below. For the selected tab the end result is light on and
                    // background off.
                    GameObject objLight = GuiManager.GetPanelObj(m_objBtnPageTitel[i], "BackgroundLight");
                    if (objLight != null)
                    {
                        objLight.SetActive(true);
                    }

                    GameObject objBack = GuiManager.GetPanelObj(m_objBtnPageTitel[i], "Background");
                    if (objBack != null)
                    {
                        objBack.SetActive(false);
                    }

                    if (i == (byte)eType)
                    {
                        objBack.SetActive(false);
                        objLight.SetActive(true);
                    }
                    else
                    {
                        objBack.SetActive(true);
                        objLight.SetActive(false);
                    }
                }
            }
        }
    }
    // 点击页表按钮
    public void OnBtnPageTitelClick(GameObject objBtnPageTitiel)
    {
        if (objBtnPageTitiel == null)
        {
            return;
        }
        UILabel labelType = GuiManager.GetComponentOnParent<UILabel>(objBtnPageTitiel, "type");
        if (labelType != null)
        {
            // The tab's hidden "type" label holds the page index as text. int.Parse throws if that
            // text is not a number.
            int intype = int.Parse(labelType.text);
            ShowPage((eSettingPageType)(byte)intype);
        }
    }

    // 开启页表某一项的初始化
    // eType 要开启的页表类型
    public void InitPage(eSettingPageType eType)
    {
        if (m_sysSetting != null)
        {
            // 如果是属质量
             if (eType == eSettingPageType.Screen)
            {
                // The screen page delegates to UpdateScreenGrade, which also applies the screen
                // settings through UpdateScreen.
                UpdateScreenGrade(m_sysSetting.itfScreenGrade);
            }

             else if (eType == eSettingPageType.Music)
             {
                 for (int i = 0; i != 2; ++i)
                 {
                     if (m_uiSliderPage2[i] != null)
                     {
                         UISprite forGround = GuiManager.GetComponentOnParent<UISprite>(m_uiSliderPage2[i].gameObject, "Foreground");
                         if (forGround != null)
                         {
                             // Each Foreground is shown or hidden to match the stored enable flag
                             // for that sound index.
                             forGround.gameObject.SetActive(m_sysSetting.itfMusicTypeEnable[i]);
                         }
                     }
                 }
             }

             else if (eType == eSettingPageType.Language)
             {
                 // The stored language's byte value indexes the toggle array. On the first call
                 // m_objLastClickLanguage is still null, so OnLanguageTypeClick is not skipped and
                 // fully applies the language.
                 int languageType = (byte)m_sysSetting.itfLanguageType;
                 if (m_uiToggelPage3[languageType] != null)
                 {
                     m_uiToggelPage3[languageType].@value = true;
                     OnLanguageTypeClick(m_uiToggelPage3[languageType].gameObject);
                 }
             }
        }
    }

    // 显示画面设置时相应的按钮改变
    void UpdateScreenGrade(eSettingScreenGrade eGrade)
    {
        // Syncs the grade toggle and the four option buttons to the grade. Option buttons are
        // clickable only for Self, and each Foreground shows row eGrade of itfScreenTypeEnable, so
        // preset grades display their fixed flags.
        if (m_sysSetting != null)
        {
            // 对应的画面质量按钮要改变
            if (m_uiToggelPage1[(int)(byte)eGrade] != null)
            {
                m_uiToggelPage1[(int)(byte)eGrade].@value = true;
            }

            // 改变方式按钮
            bool isenabled = (eGrade == eSettingScreenGrade.Self);
            for (int i = 0; i != 4; ++i)
            {
                if (m_uiSpritePage1[i] != null)
                {
                    UIButton uibtn = m_uiSpritePage1[i].GetComponent<UIButton>();
                    if (uibtn != null)
                    {
                        uibtn.isEnabled = isenabled;
                    }

                    UISprite forGround = GuiManager.GetComponentOnParent<UISprite>(m_uiSpritePage1[i].gameObject, "Foreground");
                    if (forGround != null)
                    {
                        forGround.gameObject.SetActive(m_sysSetting.itfScreenTypeEnable[(byte)eGrade, i]);
                    }
                }
            }

            // 这个方法一定要调用
            m_sysSetting.UpdateScreen();
        }
    }
    // 画面质量选择
    public void OnScreenGradeClick(GameObject objToggel)
    {
        if (objToggel != null)
        {
            UILabel labelType = GuiManager.GetComponentOnParent<UILabel>(objToggel, "type");
            if (labelType != null)
            {
                // Same "type" label convention as the tabs. Choosing the current grade returns
                // early, so nothing is saved or reapplied.
                int intype = int.Parse(labelType.text);
                if (m_sysSetting != null)
                {
                    // 不能进行重复操作
                    if (m_sysSetting.itfScreenGrade == (eSettingScreenGrade)(byte)intype)
                    {
                        return;
                    }
                    m_sysSetting.itfScreenGrade = (eSettingScreenGrade)(byte)intype;
                    // The grade is stored and saved before UpdateScreenGrade refreshes the buttons
                    // and applies the screen.
                    m_sysSetting.SavePlayerPrefs();
                }
                UpdateScreenGrade((eSettingScreenGrade)(byte)intype);
            }
        }
    }
    // 画面底层的四个方式
    public void OnScreenTypeSliderChangeVal(GameObject objSlider)
    {
        // Option buttons react only while the grade is Self. Clicks under any other grade are
        // ignored.
        if (objSlider != null && m_sysSetting != null && m_sysSetting.itfScreenGrade == eSettingScreenGrade.Self)
        {
            UISprite forGround = GuiManager.GetComponentOnParent<UISprite>(objSlider, "Foreground");
            if (forGround != null)
            {
                // 图标的状态改变
                forGround.gameObject.SetActive(!forGround.gameObject.activeSelf);
            }
            UILabel labelType = GuiManager.GetComponentOnParent<UILabel>(objSlider, "type");
            if (labelType != null)
            {
                int intype = int.Parse(labelType.text);
                if (m_uiSpritePage1[intype] != null)
                {
                    bool isActive = forGround.gameObject.activeSelf;
                    // The flipped Foreground state becomes the stored flag in row 3 of the
                    // grade-by-option table. The screen is then reapplied and the change saved.
                    m_sysSetting.itfScreenTypeEnable[3, intype] = isActive;
                    m_sysSetting.UpdateScreen();
                    m_sysSetting.SavePlayerPrefs();
                }
            }
        }
    }
    // 音效音乐点击相应的按钮发生改变
    public void OnMusicTypeSliderChangeVal(GameObject objSlider)
    {
        // Same toggle pattern as the screen options but with no grade condition. Index 0 or 1
        // picks the entry in itfMusicTypeEnable, and UpdateMusic applies it before the change is
        // saved.
        if (objSlider != null && m_sysSetting != null)
        {
            UISprite forGround = GuiManager.GetComponentOnParent<UISprite>(objSlider, "Foreground");
            if (forGround != null)
            {
                // 图标的状态改变
                forGround.gameObject.SetActive(!forGround.gameObject.activeSelf);
            }
            UILabel labelType = GuiManager.GetComponentOnParent<UILabel>(objSlider, "type");
            if (labelType != null)
            {
                int intype = int.Parse(labelType.text);
                if (m_uiSliderPage2[intype] != null)
                {
                    bool isActive = forGround.gameObject.activeSelf;
                    m_sysSetting.itfMusicTypeEnable[intype] = isActive;
                    m_sysSetting.UpdateMusic();
                    m_sysSetting.SavePlayerPrefs();
                }
            }
        }
    }

    // 语言切换
    public void OnLanguageTypeClick(GameObject objLanguage)
    {
        if (objLanguage != null && m_sysSetting != null)
        {
            // 已经设置就不重新设置
            if (m_objLastClickLanguage != null && m_objLastClickLanguage == objLanguage) 
            {
                return;
            }
            UILabel uiLabelPage3Titel = GuiManager.GetComponentOnParent<UILabel>(objLanguage, "LabelPage3Titel");
            if (uiLabelPage3Titel != null)
            {
                // The new selection's title is dimmed and the previous one is restored to white,
                // so only one language title is dimmed at a time.
                uiLabelPage3Titel.color = Dark;
            }

            if (m_objLastClickLanguage != null)
            {
                UILabel uiLabelPage3Titel1 = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickLanguage, "LabelPage3Titel");
                if (uiLabelPage3Titel1 != null)
                {
                    uiLabelPage3Titel1.color = Color.white;
                }	
            }

            UILabel labelType = GuiManager.GetComponentOnParent<UILabel>(objLanguage, "type");
            if (labelType != null)
            {
                // The type label gives the language index. The toggle is checked, the language is
                // stored, applied with UpdateLanguage, then saved.
                int intype = int.Parse(labelType.text);
                if (m_uiToggelPage3[intype] != null)
                {
                    m_uiToggelPage3[intype].@value = true;
                    m_sysSetting.itfLanguageType = (eSettingLanguageType)(byte)intype;
                    m_sysSetting.UpdateLanguage();
                    m_sysSetting.SavePlayerPrefs();
                }
            }

            // 记录上一个点击的
            m_objLastClickLanguage = objLanguage;
        }
    }

    public void OnBtnBindAccClick()
    {
        // Account binding only shows a notice box.
        MessageBoxPanel.GetSingel().Pop("Yet open.", eMessageBoxStly.YES);
    }

    public void OnBtnToLoginClick()
    {
        LoginSys ls = Global.GetSingel().GetSys(GlobalSys.Login) as LoginSys;
        if (ls == null)
            return;

        // Logout needs a loaded, non-empty server list. Without one the click does nothing.
        if (ls.m_lstServLst == null || ls.m_lstServLst.Count <= 0)
            return;

        if (ls.m_eLastAccountType == eAccountType.Visitor)
        {
            // A visitor logout clears the remembered account type and saves it before returning to
            // login. Facebook and Google instead log out through the SDK call.
            ls.m_eLastAccountType = eAccountType.None;
            ls.SaveLoginPrefs();

            GameMainObj.GetSingel().RestToLogin();
        }
        else if(ls.m_eLastAccountType == eAccountType.FaceBook)
        {
            LogManager.LogError("调用facebook登出");
            ls.Android_OverseasSdkLoginOut(AldaLio.eLoginType.FaceBook);
        }
        else if(ls.m_eLastAccountType == eAccountType.Googel)
        {
            ls.Android_OverseasSdkLoginOut(AldaLio.eLoginType.Googel);
        }
    }
    public void OnBtnNoticeClick()
    {
        LoginSys ls = Global.GetSingel().GetSys(GlobalSys.Login) as LoginSys;
        if (ls == null)
            return;

        if (ls.m_lstServLst == null || ls.m_lstServLst.Count <= 0)
            return;

        // Needs the last server id. The lookup by gamename only confirms that server is in the
        // list, and the report shown is for the gameid of m_CurSelServ.
        if (string.IsNullOrEmpty(ls.m_sLastSevrId))
            return;
        LoginMsg.MsgL2C_LOGIN_GameServList.GameServInfo sevrInfo = ls.m_lstServLst.Find(delegate(LoginMsg.MsgL2C_LOGIN_GameServList.GameServInfo child) { return child.gamename == ls.m_sLastSevrId; });
        if (sevrInfo != null)
        {
            ShowReport(ls.m_CurSelServ.gameid);
        }
        
    }

    public void ShowReport(int sevrId)
    {
        // The report panel is opened before any lookup, so it opens even when the label or the
        // server is not found.
        m_objReportPanel.SetActive(true);
        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(m_objReportPanel, "LabelReport");
        if (uiLabel == null)
            return;
        BaseSystem baseSys = Global.GetSingel().GetSys(GlobalSys.Login);
        if (baseSys == null)
            return;
        
        LoginSys ls = baseSys as LoginSys;
        if (ls == null)
            return;

        LoginMsg.MsgL2C_LOGIN_GameServList.GameServInfo sevrInfo = ls.m_lstServLst.Find(delegate(LoginMsg.MsgL2C_LOGIN_GameServList.GameServInfo child) { return child.gameid == sevrId; });

        if (sevrInfo != null)
        {
            // The report text comes from the server entry with the matching gameid, and the scroll
            // view position is then reset.
            uiLabel.text = sevrInfo.game_report;
            UIScorllViewEx comScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objReportPanel, "Content");
            if (comScrollView != null)
            {
                comScrollView.ResetPosition();
            }
        }
    }

    public void CloseReportClick()
    {
        // Only hides the report object. Its label keeps the last report text.
        m_objReportPanel.SetActive(false);
    }

    public void OnShareBtnClick()
    {
        LoginSys ls = Global.GetSingel().GetSys(GlobalSys.Login) as LoginSys;
        if (ls == null)
            return;
        // Sharing depends on the account. A visitor gets a message box, Facebook shares directly,
        // and Google shares text fetched from the language table by id.
        if (ls.m_eLastAccountType == eAccountType.Visitor)
        {
            MessageBoxPanel.GetSingel().Pop("*<29031>*", eMessageBoxStly.YES);
        }
        else if (ls.m_eLastAccountType == eAccountType.FaceBook)
        {
            ls.SDKShare(AldaLio.eLoginType.FaceBook);
        }
        else if (ls.m_eLastAccountType == eAccountType.Googel)
        {
            string content = DataManager.GetSingel()._GetLanguageString(28990);
            ls.SDKShare(AldaLio.eLoginType.Googel, content);
        }
    }

    public void GoStoreBtnClick()
    {
        // The store page opens only when the SDK manager singleton exists. Otherwise the click
        // does nothing.
        if (AldaLio.Android_OverseasSdkMgr.GetSingel() != null)
        {
            AldaLio.Android_OverseasSdkMgr.GetSingel().gotoGoogleStore(@"https://play.google.com/store/apps/details?id=com.ralbetor.swar2");
        }        
    }
// 7.6:账户切换处理
    public void RelatedFaceBookAccount()
    {
        // Both linking methods fetch the login system, return silently if it is missing or of
        // another type, then ask it to link the given provider.
        BaseSystem baseSys = Global.GetSingel().GetSys(GlobalSys.Login);
        if (baseSys == null)
            return;

        LoginSys ls = baseSys as LoginSys;
        if (ls == null)
            return;

        ls.RelatedAccount(AldaLio.eLoginType.FaceBook);
    }
    public void RelatedGoogleAccount()
    {
        BaseSystem baseSys = Global.GetSingel().GetSys(GlobalSys.Login);
        if (baseSys == null)
            return;

        LoginSys ls = baseSys as LoginSys;
        if (ls == null)
            return;

        ls.RelatedAccount(AldaLio.eLoginType.Googel);
    }
  }
