/*
 * Bootstraps the game as a persistent MonoBehaviour singleton. Awake reads the channel and host
 * settings, caps the frame rate, picks the log output and starts analytics. InitGame, called from
 * LauncherManager, builds the resource cache, starts DataManager.InitData and, in its callback,
 * creates the manager singletons through InitSystem and loads the Login level. Update does nothing
 * until InitGame has run, then drives TimerMgr and the Android back key. RestToLogin and
 * OnApplicationQuit tear the managers down in a fixed order: the first rebuilds them and returns
 * to Login, the second releases them for good.
 */
using System;
using UnityEngine;
using System.Collections;
using AnyPlay;


/// <summary>
/// 游戏程序入口
/// </summary>
public class GameMainObj : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to run Awake; GetSingel returns null before that, which
	/// LauncherManager and LoadLevelManager check.
	/// </summary>
	private static GameMainObj    g_Singel = null;
    /// <summary>
    /// Awake overwrites the host IP and port with Version.GetChannelInfo, so values serialized on
    /// the component are replaced at startup.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    public string m_szHostIP = string.Empty;
    [SerializeField]
    [HideInInspector]
    public string m_szHostPort = string.Empty;   
    [SerializeField]
    [HideInInspector]
    public eLanguageDataPropert  LanguageType = eLanguageDataPropert.CHINA;
    [SerializeField]
    [HideInInspector]
    public string ClientVersion = "0.0.0";
    [SerializeField]
    [HideInInspector]
    public eChannelType  ChannelType = eChannelType.Android_Ralbetor_18110;
    /// <summary>
    /// Set by InitGame; until then Update and OnApplicationQuit return at once.
    /// </summary>
    private bool m_bInitGame = false;
    /// <summary>
    /// True while the quit prompt is open, so further Escape presses don't reopen it; only a write
    /// through itfShowQuit clears it.
    /// </summary>
    private bool m_bShowQuit = false;

    private static TDGAAccount g_TDGAAccount = null;
    public static TDGAAccount itfTDGAAccount { get { return GameMainObj.g_TDGAAccount; } set { GameMainObj.g_TDGAAccount = value; } }
    /// <summary>
	/// 单例接口
	/// </summary>
	/// <returns></returns>
	public static GameMainObj GetSingel()
	{
		return g_Singel;
	}
    public bool itfShowQuit { get { return m_bShowQuit; } set { m_bShowQuit = value; } }
	void Awake()
	{		
		// Only the first instance becomes the singleton and survives scene loads; any later
		// instance still runs the rest of Awake.
		if( g_Singel == null )
		{
			g_Singel = this;
			GameObject.DontDestroyOnLoad( this );
		}
        string szChannel;
        string szPayChannel;
        Version.GetChannelInfo(out szChannel, out szPayChannel, out m_szHostIP, out m_szHostPort);
        // vSync is turned off because Unity ignores targetFrameRate while vSyncCount is nonzero,
        // so the 30 fps cap below takes effect.
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 30;
        Application.runInBackground = true;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        InitSdk();
        TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID", szChannel);//请使用游戏在GA上的App ID进行统计
        if ((Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer))
        {
            LogManager.SetLogFuc(null);
        }
        else
        {
            LogManager.SetLogFuc(NGUIDebug.LodCallBack);
        }
    }

	// Use this for initialization
	void Start ()
    {          
	}
    /// <summary>
    /// ResourceManager is created first so its cache exists before data and panels load. The loader
    /// panel is shown right after InitData is started, and CloseLaderPanel hides it one frame after
    /// the callback runs.
    /// </summary>
    public void InitGame()
    {
        ResourceManager.GetSingel();
        DataManager.GetSingel().InitData(() => 
        {
            this.InitSystem();
            StartCoroutine(CloseLaderPanel());
            StartCoroutine(PlayLoginMusic());
            Application.LoadLevel("Login");
        });
        GuiManager.GetSingel().ShowPanelObj("LoaderPanel", true);
        // The flag is set here rather than in the callback, so Update and quit cleanup run even
        // while data is still loading.
        m_bInitGame = true;
    }
    /// <summary>
    /// 一些SDK初始化
    /// </summary>
    void InitSdk()
    {
    }
	void Update () 
	{
        if(!m_bInitGame)
            return;
		// 更新定时器信息
        if (TimerMgr.IsExits())
        {
            TimerMgr.GetSingel().UpdateTime();
        }

        //检查Andorid返回键
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape)&&!m_bShowQuit)
            {
                GuiManager.GetSingel().ShowPanelObj("QuitTipPanel", true, false, true);
                m_bShowQuit = true;
            }
        }

    }

    IEnumerator CloseLaderPanel()
    {
        yield return null;       
        GuiManager.GetSingel().ShowPanelObj("LoaderPanel",false,true,false);
    }
    IEnumerator PlayLoginMusic()
    {
        yield return null;
        AudioManager.GetSingel().PlaySound(eAudioID.Music_GameStart_01, true);
    }

    /// <summary>
    /// Creates the managers by calling their GetSingel. RestToLogin destroys them and then calls
    /// this again to rebuild them. The FPS panel appears only in Windows and macOS editor or player
    /// builds.
    /// </summary>
    void InitSystem()
    {
        AudioManager.GetSingel();
        TimerMgr.GetSingel();
        EventServerMgr.GetSingel();
        LoadLevelManager.GetSingel();
        GuiManager.GetSingel();
        if (Application.platform == RuntimePlatform.WindowsEditor ||
            Application.platform == RuntimePlatform.WindowsPlayer ||
            Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            GuiManager.GetSingel().ShowPanelObj("FpsPanel", true);
        }
        MsgManager.GetSingel();
        Global.GetSingel().InitData();
        EntityManager.GetSingel();
        GFunc.InitINT();
        TaskEventManager.GetSingel();
    }
	
    /// <summary>
    /// Managers are destroyed first, then the static panels, then ResourceManager, whose Destory
    /// also unloads unused assets and forces a collection. The system sleep timeout is restored
    /// last.
    /// </summary>
    void OnApplicationQuit()
    {
        if (!m_bInitGame)
            return;
        g_TDGAAccount = null;
        TalkingDataGA.OnEnd();
		StopAllCoroutines();
        if (TaskEventManager.IsExits())
        {
            TaskEventManager.GetSingel().Destory();
        }
        if (AudioManager.IsExits())
        {
            AudioManager.GetSingel().Destory();
        }
        if (LoadLevelManager.IsExits())
        {
            LoadLevelManager.GetSingel().Destory();
        }
        if (Global.IsExits())
        {
            Global.GetSingel().Destory();
        }
        if (EntityManager.IsExits())
        {
            EntityManager.GetSingel().Destory();
        }
        if (DataManager.IsExits())
        {
            DataManager.GetSingel().Destory();
        }
        if (GuiManager.IsExits())
        {
            GuiManager.GetSingel().Destory();
        }
        if (MsgManager.IsExits())
        {
            MsgManager.GetSingel().Destory();
        }
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().Destory();
        }
        if (TimerMgr.IsExits())
        {
            TimerMgr.GetSingel().Destory();
        }
        MessageBoxPanel.Destory();
        QueuingPanel.Destory();
        TitleInfoPanel.Destory();
        AnnoInfoPanel.Destory();
        if(ResourceManager.IsExits())
        {
            ResourceManager.GetSingel().Destory();
        }        
        Screen.sleepTimeout = SleepTimeout.SystemSetting;
    }
    /// <summary>
    /// Unlike OnApplicationQuit, this keeps DataManager and the analytics account, and closes
    /// GuiManager's panels instead of destroying the manager.
    /// </summary>
    public void RestToLogin()
    {
        StopAllCoroutines();
        if (TaskEventManager.IsExits())
        {
            TaskEventManager.GetSingel().Destory();
        }
        if (AudioManager.IsExits())
        {
            AudioManager.GetSingel().Destory();
        }
        if (LoadLevelManager.IsExits())
        {
            LoadLevelManager.GetSingel().Destory();
        }
        if (EntityManager.IsExits())
        {
            EntityManager.GetSingel().Destory();
        }
        if (Global.IsExits())
        {
            Global.GetSingel().Destory();
        }
        if (GuiManager.IsExits())
        {
            GuiManager.GetSingel().DestoryAllPanelObj(true);
        }
        if (MsgManager.IsExits())
        {
            MsgManager.GetSingel().Destory();
        }
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().Destory();
        }
        if (TimerMgr.IsExits())
        {
            TimerMgr.GetSingel().Destory();
        }
        MessageBoxPanel.Destory();
        QueuingPanel.Destory();
        TitleInfoPanel.Destory();
        AnnoInfoPanel.Destory();
        // GetSingel creates an instance if none exists, so this works even without one; the next
        // line then recreates the manager with an empty cache.
        ResourceManager.GetSingel().Destory();
        ResourceManager.GetSingel();
        InitSystem();
        Application.LoadLevel("Login");
        StartCoroutine(PlayLoginMusic());
    }
}
public class Version
{
	/// <summary>
	/// 获取设备唯一ID
	/// </summary>
	/// <returns></returns>
	public static string GetDeviceId()
	{
        // Falls back to SystemInfo.deviceUniqueIdentifier only when TalkingDataGA.GetDeviceId
        // returns null.
        string devideid = TalkingDataGA.GetDeviceId();
        if (devideid == null)
        {
            return SystemInfo.deviceUniqueIdentifier;
        }
        else
            return devideid;
	}

    /// <summary>
    /// Returns the same fixed strings on every call; Awake stores the host and port in m_szHostIP
    /// and m_szHostPort.
    /// </summary>
    public static void GetChannelInfo(out string stringChannelID,out string strPayChannel, out string strIP, out string strPort)
    {
        stringChannelID = "Android_Malaysia";
        strPayChannel = ePayChannelType.Google.ToString();
        strIP = "203.0.113.10";
        strPort = "18110";
    }   
}
