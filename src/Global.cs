/*
 * Process-wide singleton that owns the SystemManager and the persistent 3D camera and hosts shared
 * helpers. InitData runs only while no manager exists: it builds the camera, registers each game
 * system in a fixed order, runs the manager's BackInit, then subscribes a 0.05 second timer and
 * three server messages. The timer, the map-change calls and Destory forward to the manager.
 * Destory also unsubscribes, destroys the camera root and the screenshot, and clears the instance,
 * so the next GetSingel builds a fresh one. Static helpers cover child lookup, transforms, enums,
 * GUIDs, time formatting and error popups.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using UnityEngine;

using AnyPlay;
using GameMsg;
using GameDef;
using LoginMsg;

public class Global
{
	#region 系统
	/// <summary>
	/// Created only by InitData, so a non-null value marks the instance as initialized; while it is
	/// null, GetSys returns null and OnTimer and the map-change calls do nothing.
	/// </summary>
	SystemManager m_SysMgr;
	
	public BaseSystem GetSys(System.Enum type)
	{
		if (m_SysMgr != null)
		{
			return m_SysMgr.GetSystem(type);
		}
		return null;
	}
	
	public SystemManager itfSystem { get { return m_SysMgr; } }
	#endregion
	#region 3DCamera
	
	/// <summary>
	/// These are static, so they outlive one Global instance; InitCamera3D fills them and marks the
	/// root DontDestroyOnLoad so it survives scene loads, and Destory destroys the root and nulls
	/// all three.
	/// </summary>
	static GameObject	m_obj3DCrameraRoot 	= null;
	static GameObject	m_obj3DCramera 		= null;
	static Camera		m_camera3D			= null;
	
	public GameObject 	itfObj3DCrameraRoot				{ get { return m_obj3DCrameraRoot; 	} }
	public GameObject 	itfObj3DCramera					{ get { return m_obj3DCramera; 		} }
	public Camera 		itf3DCramera					{ get { return m_camera3D; 		} }
	#endregion
	#region Agent
	
	UIRoot 				m_uiRoot;
	/// <summary>
	/// Static backing for itfMianPlayer; GetSrvTime and CreateSafeGUID read it, and Destory clears
	/// it.
	/// </summary>
	static Player 		m_MianPlayer 					= null;
	#endregion
	#region LastEntity
	static	Entity 		m_entityLastTouch				= null;
	public static Entity itfLastTouchEntity	{ get {return m_entityLastTouch; } set {m_entityLastTouch = value;} }
	#endregion
	#region SkyBox
	GameObject			m_objSkyBox						= null;
	#endregion
	#region 时间矫正
	/// <summary>
	/// GetSrvTime subtracts this from Time.realtimeSinceStartup, so it must hold that clock's
	/// value, in seconds, at the main player's login.
	/// </summary>
	public static float g_fMainPlayerLoginTime = 0;
	#endregion
	#region 屏幕截图
	Texture2D			m_textScreenShot				= null;
	#endregion
	
	MapSys m_mapSys = null;
	
	#region Singel
	/// <summary>
	/// Lazy singleton behind a private constructor. IsExits lets static helpers check for an
	/// instance without creating one; Destory sets this back to null, so the next GetSingel returns
	/// a new, uninitialized Global.
	/// </summary>
	static Global		g_Mgr							= null;
	Global() { }
	public static Global GetSingel()
	{
		if (g_Mgr == null) { g_Mgr = new Global(); }
		return g_Mgr;
	}
	public static bool IsExits() { return g_Mgr != null; }
	public void InitData()
	{
		// Later calls see the manager already set and do nothing. BackInit runs only after
		// InitSystem has added every system, and the timer and server events are subscribed after
		// that.
		if (m_SysMgr == null)
		{
			m_SysMgr = new SystemManager();
			
			// 3DCamera
			InitCamera3D();
			
			// System
			InitSystem();
			
			// 初始化后置处理
			m_SysMgr.BackInit();

            TimerMgr.GetSingel().SubscribeTimer(0.05f, OnTimer);
			
			EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Error_ID, S2CErrorIDCallBack);
			EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Error_Str, S2CErrorStrCallBack);
			EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_AnswerGlobalSetup, OnLoginDataCallBack);
			
            // Clearing it lets the next AnswerGlobalSetup message be accepted, since
            // OnLoginDataCallBack fills the setup only while it is null.
            g_GlobalSetup = null;
		}
	}

    /// <summary>
    /// Only the first answer that carries a setup is kept; later ones are ignored until InitData
    /// clears the field. Nine fields are copied, so worldBossWeakCost, worldBossOfflineCost and
    /// lvLimitForWorldBoss stay at 0. An event of another type, or one without a setup, is skipped.
    /// </summary>
    void OnLoginDataCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg recvEvent = baseEvent as tagProtoMsg;
        if (recvEvent != null)
        {
            MsgS2C_LOGIN_AnswerGlobalSetup answer = recvEvent.GetMsg<MsgS2C_LOGIN_AnswerGlobalSetup>();
            if (answer != null)
            {
                GameDef.GlobalSetupForClient recvSetup = answer.setup;

                if (recvSetup != null && g_GlobalSetup == null)
                {
                    g_GlobalSetup = new GlobalSetup();
                    g_GlobalSetup.reviveDiam = recvSetup.reviveDiam;
                    g_GlobalSetup.reviveMoney = recvSetup.reviveMoney;
                    g_GlobalSetup.mercenaryComposeMoney = recvSetup.mercenaryComposeMoney;
                    g_GlobalSetup.lvLimitForhero30 = recvSetup.lvLimitForhero30;
                    g_GlobalSetup.lvLimitForDemon48 = recvSetup.lvLimitForDemon48;
                    g_GlobalSetup.lvLimitForDefense = recvSetup.lvLimitForDefense;
                    g_GlobalSetup.guildExploreCost = recvSetup.guildExploreCost;
                    g_GlobalSetup.guildDonateMoney = recvSetup.guildDonateMoney;
                    g_GlobalSetup.createGuildMoney = recvSetup.createGuildMoney;
                }
            }
        }
    }


    public class GlobalSetup
    {
        public int reviveMoney;
        public int reviveDiam;
        public int createGuildMoney;
        public int guildDonateMoney;
        public int guildExploreCost;
        public int lvLimitForDemon48;
        public int lvLimitForDefense;
        public int lvLimitForhero30;
        public int mercenaryComposeMoney;

        public int worldBossWeakCost;
        public int worldBossOfflineCost;
        public int lvLimitForWorldBoss;
    }

    public GlobalSetup g_GlobalSetup = null;
	/// <summary>
	/// Shows the server's error text as given, in a box with a single YES button.
	/// </summary>
	void S2CErrorStrCallBack(tagBaseEvent baseEvent)
	{
		if (baseEvent != null)
		{
			tagProtoMsg recvEvent = baseEvent as tagProtoMsg;
			if (recvEvent != null)
			{
				MsgS2C_Error_Str pMsg = recvEvent.GetMsg<MsgS2C_Error_Str>();
				if (pMsg != null)
				{
					MessageBoxPanel.GetSingel().Pop(pMsg.errstr, eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
				}
			}
		}		
	}
	
	void S2CErrorIDCallBack(tagBaseEvent baseEvent)
	{
		if (baseEvent != null)
		{
			tagProtoMsg recvEvent = baseEvent as tagProtoMsg;
			if (recvEvent != null)
			{
				MsgS2C_Error_ID pMsg = recvEvent.GetMsg<MsgS2C_Error_ID>();
				if (pMsg != null)
				{
					// Error ids map to language rows offset by one million, e.g. errid 42 looks up
					// row 1000042.
					int iDescIndex = 1000000 + pMsg.errid;
					MessageBoxPanel.GetSingel().Pop(DataManager.GetSingel().GetLanguageString(iDescIndex), eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
				}
			}
		}
	}
	
	/// <summary>
	/// Each system is added to the manager only if its InitData returns true for its GlobalSys id;
	/// a system that fails is dropped without notice. m_mapSys is taken from the new MapSys whether
	/// or not it was added.
	/// </summary>
	void InitSystem()
	{
		#region Login
		BaseSystem pSys = null;
		pSys = new LoginSys();
		if (pSys != null && pSys.InitData(GlobalSys.Login))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion
		
		#region Map

		pSys = new MapSys();
		if (pSys != null && pSys.InitData(GlobalSys.Map))
		{
			m_SysMgr.AddSystem(pSys);
		}
		m_mapSys = pSys as MapSys;
		#endregion
		
		#region Project
		pSys = new ProjectorSys();
		if (pSys != null && pSys.InitData(GlobalSys.Project))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion
        #region PVP
        pSys = new PVPSys();
        if (pSys != null && pSys.InitData(GlobalSys.PVP))
        {
            m_SysMgr.AddSystem(pSys);
        }
        #endregion
      
		#region PlayerInfor
		pSys = new PlayerInforEntitySys();
		if (pSys != null && pSys.InitData(GlobalSys.PlayerInfor))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion
		
		#region RewardPond
		pSys = new RewardPondSys();
		if (pSys != null && pSys.InitData(GlobalSys.RewardPond))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion
		
		#region Activity
		
		pSys = new ActivitySys();
		if (pSys != null && pSys.InitData(GlobalSys.Activity))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion

		#region ShopSys
		
		pSys = new ShopSys();
		if (pSys != null && pSys.InitData(GlobalSys.Shop))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion
		
		#region Guide
		
		pSys = new GuideSys();
		if (pSys != null && pSys.InitData(GlobalSys.Guide))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion
		
		#region ActivityDungeon
		
		pSys = new ActivityDungeonSys();
		if (pSys != null && pSys.InitData(GlobalSys.ActivityDungeon))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion
		
		#region CampaignMapSys
		
		pSys = new CampaignMapSys();
		if (pSys != null && pSys.InitData(GlobalSys.CampaignMap))
		{
			m_SysMgr.AddSystem(pSys);
			// 该系统需动态Action使用
			CampaignMapSys campaignMapSys = pSys as CampaignMapSys;
			if (campaignMapSys != null)
			{
				campaignMapSys.itfEnable = false;
			}
		}
		#endregion
		
		#region Member
		
		pSys = new MemberSys();
		if (pSys != null && pSys.InitData(GlobalSys.Member))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion
		
		#region LuckCards
		
		pSys = new LuckCardsSys();
		if (pSys != null && pSys.InitData(GlobalSys.LuckCards))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion
		
		#region Joystick
		
		pSys = new JoystickSys();
		if (pSys != null && pSys.InitData(GlobalSys.Joystick))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion
		
		#region Polt

	
		pSys = new PoltSys();
		if (pSys != null && pSys.InitData(GlobalSys.Polt))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion
		
		#region LevelGude
		
		pSys = new LevelGuidSys();
		if (pSys != null && pSys.InitData(GlobalSys.LevelGuide))
		{
			m_SysMgr.AddSystem(pSys);
		}
		#endregion

        #region Guild
        pSys = new GuildSys();
        if (pSys != null && pSys.InitData(GlobalSys.Guild))
        {
            m_SysMgr.AddSystem(pSys);
        }
        #endregion

        #region PaySys
        pSys = new PaySys();
        if (pSys != null && pSys.InitData(GlobalSys.Pay))
        {
            m_SysMgr.AddSystem(pSys);
        }
        #endregion

        #region Setting
        pSys = new SettingSys();
        if (pSys != null && pSys.InitData(GlobalSys.Setting))
        {
            m_SysMgr.AddSystem(pSys);
        }
        #endregion
    }
	public Player itfMianPlayer { get { return m_MianPlayer; } set { m_MianPlayer = value; } }
	
	/// <summary>
	/// TimerMgr calls this every 0.05 seconds once InitData has run, and each tick is forwarded to
	/// the manager.
	/// </summary>
	void OnTimer()
	{
		if (m_SysMgr != null)
		{
			m_SysMgr.OnTimer();
		}
	}
	
	/// <summary>
	/// Unsubscribes only from the timer and event managers that still exist, clears the player and
	/// touch references, destroys the camera root, shuts down the systems and the screenshot, and
	/// drops the singleton last.
	/// </summary>
	public void Destory()
	{
		m_mapSys = null;
		if (TimerMgr.IsExits())
        {
            TimerMgr.GetSingel().UnSubscribeTimer(OnTimer);
		}
		
		if (EventServerMgr.IsExits())
		{
			EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Error_ID, S2CErrorIDCallBack);
			EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Error_Str, S2CErrorStrCallBack);
			EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_AnswerGlobalSetup, OnLoginDataCallBack);
		}

        m_MianPlayer = null;
		m_entityLastTouch = null;
		
		if (m_obj3DCrameraRoot != null)
		{
			GameObject.DestroyImmediate(m_obj3DCrameraRoot);
		}
		m_obj3DCrameraRoot = null;
		m_obj3DCramera = null;
		m_camera3D = null;
		
		if (m_SysMgr != null)
		{
			m_SysMgr.Destory();
		}
		
		// 销毁截屏
		DestroyScreenShot();
		
		g_Mgr = null;
	}
	
	public void PerChangeMap()
	{
		if (m_SysMgr != null)
		{
			m_SysMgr.PerChangeMap();
		}
	}
	public void BackChangeMap()
	{
		if (m_SysMgr != null)
		{
			m_SysMgr.BackChangeMap();
		}
	}
	
	/// <summary>
	/// Depth-first search: each child's name is compared, then that child's subtree is searched
	/// before its next sibling, so the first match in that order wins, even when a shallower match
	/// lies further on. A null root gives null.
	/// </summary>
	public static Transform GetTransformChild(GameObject objTransform, string strChildName)
	{
		if (objTransform == null) { return null; }
		
		Transform transChild = null;
		foreach (Transform it in objTransform.transform)
        {
            if (it && it.name.CompareTo(strChildName) == 0)
            {
                return it;
            }
			
			transChild = GetTransformChild(it.gameObject, strChildName);
			if (transChild)
			{
				return transChild;
			}
        }
		return null;
	}
	
	public static void DestroyAllChild(ref Transform objTransParent, bool bImmediately = false)
	{
		if (objTransParent != null)
		{
			// Walks the indices from last to first, so DestroyImmediate, which detaches a child at
			// once, never shifts a child not yet visited; with Destroy, the children remain until
			// the end of the frame.
			for (int i = objTransParent.childCount - 1; i >= 0; --i)
			{
				Transform transform = objTransParent.GetChild(i);
				if (bImmediately)
				{
					GameObject.DestroyImmediate(transform.gameObject);
				}
				else
				{
					GameObject.Destroy(transform.gameObject);
				}
			}
		}
	}
	
	/// <summary>
	/// Loads the Camera3DRoot prefab, places the instance at a fixed pose and finds the Camera3D
	/// child anywhere below it. If the prefab does not load, all three camera fields stay null and
	/// the camera helpers skip their work.
	/// </summary>
	void InitCamera3D()
	{
		GameObject objectRoot = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_CAMERA, "Camera3DRoot");
		if (objectRoot != null)
		{
			m_obj3DCrameraRoot = UnityEngine.Object.Instantiate(objectRoot) as GameObject;
			if (m_obj3DCrameraRoot != null)
			{
				m_obj3DCrameraRoot.SetActive(true);
				m_obj3DCrameraRoot.name = "Camera3DRoot";
				m_obj3DCrameraRoot.transform.localScale = Vector3.one;
				m_obj3DCrameraRoot.transform.localPosition = new Vector3(3.07f, 1.8f, 7.86f);
				m_obj3DCrameraRoot.transform.localEulerAngles = new Vector3(3.9f, -157.5f, 0);
				
				m_obj3DCramera = GetTransformChild(m_obj3DCrameraRoot, "Camera3D").gameObject;
				m_camera3D = m_obj3DCramera.GetComponent<Camera>();
				
				
				m_camera3D.backgroundColor = new Color(0, 0, 0);
				GameObject.DontDestroyOnLoad(m_obj3DCrameraRoot);
			}
		}
	}
	
	
	public static void QuakeCamera(string strQuakeName)
	{
		if (Global.IsExits() 
		    && Global.GetSingel().itfObj3DCramera != null 
		    && Global.GetSingel().itfObj3DCramera.animation != null )
		{
			// Stopping first halts every clip on the camera before the named clip plays.
			Global.GetSingel().itfObj3DCramera.animation.Stop();
			Global.GetSingel().itfObj3DCramera.animation.Play(strQuakeName);
		}
	}
	
	public static void UnQuakeCamera()
	{
		if (Global.IsExits() && Global.GetSingel().itfObj3DCramera != null)
		{
			// Resets the camera under the root to zero position, zero rotation and unit scale,
			// clearing any offset a quake clip left behind.
			TransformLocalZero(Global.GetSingel().itfObj3DCramera.transform, true);
		}
	}
	
	/// <summary>
	/// Adds an AttachCamera to the root if none exists, and a null objTarget clears the target.
	/// AttachCameraRootObject and SetAttachCameraRootStly never add the component, so they have no
	/// effect until this has run.
	/// </summary>
	public void AttachCameraRoot(GameObject objTarget, Vector3 vOffest)
	{
		if (m_obj3DCrameraRoot != null)
		{
			AttachCamera pAttachCamera = m_obj3DCrameraRoot.GetComponent<AttachCamera>();
			if (pAttachCamera == null) { pAttachCamera = m_obj3DCrameraRoot.AddComponent<AttachCamera>(); }
			
			if (pAttachCamera != null) 
			{ 
				pAttachCamera.offset = vOffest; 
				pAttachCamera.target = objTarget != null ? objTarget.transform : null; 
			}
		}
	}
	
	public void AttachCameraRootObject(GameObject objTarget)
	{
		if (m_obj3DCrameraRoot != null)
		{
			AttachCamera pAttachCamera = m_obj3DCrameraRoot.GetComponent<AttachCamera>();
			
			if (pAttachCamera != null) 
			{ 
				pAttachCamera.target = objTarget != null ? objTarget.transform : null; 
			}
		}
	}
	
	public void SetAttachCameraRootStly(eAttachStly eStly)
	{
		if (m_obj3DCrameraRoot != null)
		{
			AttachCamera pAttachCamera = m_obj3DCrameraRoot.GetComponent<AttachCamera>();
			if (pAttachCamera != null) 
			{ 
				// The style enum is stored as a byte in mStly.x.
				pAttachCamera.mStly.x = (byte)eStly;
			}
		}
	}
	
	public void PlayCameraRootAnimation(string strAnimationName)
	{
		// Plays the clip only when the root's Animation actually has it.
		if (m_obj3DCrameraRoot != null && m_obj3DCrameraRoot.animation.GetClip(strAnimationName) != null)
		{
			m_obj3DCrameraRoot.animation.Play(strAnimationName);
		}
	}
	
	public void CreateSkyBox(string strSkyBox, Vector3 vPos)
	{
		// DestorySkyBox leaves the field pointing at the destroyed object; Unity's null check
		// treats a destroyed object as null, so after a failed load the position step is skipped.
		DestorySkyBox();
		
		GameObject subGameObject = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_SKYBOX, strSkyBox);
		if ( subGameObject != null )
		{
            m_objSkyBox = UnityEngine.Object.Instantiate(subGameObject) as GameObject;
		}
		else
		{
			AnyPlay.LogManager.Log("没有" + strSkyBox + "的天空盒！");
		}
		if (m_objSkyBox != null)
		{
			m_objSkyBox.transform.localPosition = vPos;
		}
	}
	
	public void DestorySkyBox()
	{
		if (m_objSkyBox != null)
		{
			GameObject.DestroyImmediate(m_objSkyBox);
		}
	}
	
	public static void TransformLocalZero(Transform transTarget, bool bScale = false)
	{
		if (transTarget != null)
		{
			transTarget.localPosition = Vector3.zero;
			transTarget.localEulerAngles = Vector3.zero;
			if (bScale)
			{
				transTarget.localScale = Vector3.one;
			}
		}
	}
	
	public static T GetEnum<T>(string strEnumName)
	{
		// Returns default(T) when T is not an enum or the name is not defined, and IsDefined
		// matches names case-sensitively; for an enum that default is the zero value, whether or
		// not it is named.
		if (typeof(T).IsEnum)
		{
			if (System.Enum.IsDefined(typeof(T), strEnumName))
			{
				return (T)System.Enum.Parse(typeof(T), strEnumName);
			}
		}
		return default(T);
	}
	
	public static bool IsGUIDEmpty(string strGUID)
	{
		// Only the braced form of Guid.Empty matches; unbraced text or null returns false.
		string strEmptyGUID = "{" + System.Guid.Empty.ToString() + "}";
		return strEmptyGUID.CompareTo(strGUID) == 0;
	}
	
	public static string CreateGUID()
	{
		return "{" + System.Guid.NewGuid().ToString().ToUpper() + "}";
	}
	
	public static string CreateSafeGUID()
	{
		if (Global.IsExits() && Global.GetSingel().itfMianPlayer != null)
		{
			string strMainPlayerGUID = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
			
			string strGUID = CreateGUID();
			// Generates new GUIDs until one differs from the main player's GUID string.
			while (strGUID.CompareTo(strMainPlayerGUID) == 0)
			{
				strGUID = CreateGUID();
			} 
			return strGUID;
		}
		return CreateGUID();
	}
	
	public static string GetJobName(eEntityProfession eProfession)
	{
		// Any other profession gives an empty string.
		string strProfession = string.Empty;
		if (eEntityProfession.Beginner == eProfession)
		{
			strProfession = DataManager.GetSingel().GetLanguageString(28231);
		}
		else if (eEntityProfession.Knight == eProfession)
		{
			strProfession = DataManager.GetSingel().GetLanguageString(28232);
		}
		else if (eEntityProfession.Magician == eProfession)
		{
			strProfession = DataManager.GetSingel().GetLanguageString(28233);
		}
		else if (eEntityProfession.Pastor == eProfession)
		{
			strProfession = DataManager.GetSingel().GetLanguageString(28234);
		}
		else if (eEntityProfession.Hunter == eProfession)
		{
			strProfession = DataManager.GetSingel().GetLanguageString(28235);
		}
		return strProfession;
	}
	
	// 获取服务器时间
	public long GetSrvTime()
	{
    	if (itfMianPlayer != null)
		{
			// Adds the local seconds elapsed since login to the server's login time, truncated to
			// whole seconds. For example, logging in at realtime 100.0, now at 160.7 and
			// LoginTime 1000 gives 1060. Returns 0 when there is no main player.
			return ((long)(Time.realtimeSinceStartup - g_fMainPlayerLoginTime)) + itfMianPlayer.itfDynPropert.ToLong(ePlayerDynPropert.LoginTime);	
		}
		return 0;
	}
	
	public static string GetTime(long lTime)
	{
		// Treats lTime as seconds from the Unix epoch with a fixed eight-hour shift and no
		// time-zone lookup, so 0 formats as 08:00 on the epoch day.
		System.DateTime baseTime = new System.DateTime(1970, 1, 1, 8, 0, 0);
		return baseTime.AddSeconds(lTime).ToString("yyyy-MM-dd HH:mm");
	}
	
	/// <summary>
	/// The screen size is read before waiting, and the pixels are read only at WaitForEndOfFrame,
	/// when the frame has finished rendering; itftextScreenShot stays null until this step
	/// completes.
	/// </summary>
	IEnumerator _ScreenShot()
	{
		int width = Screen.width;
        int height = Screen.height;
		
		yield return new WaitForEndOfFrame();
		 
        m_textScreenShot = new Texture2D(width, height, TextureFormat.RGB24, false);
        m_textScreenShot.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        m_textScreenShot.Apply();
	}
	
	public void ScreenShot()
	{
		DestroyScreenShot();
		
		// Without a GameMainObj to run the coroutine, only the old screenshot is removed.
		if (GameMainObj.GetSingel() != null)
		{
			GameMainObj.GetSingel().StartCoroutine(_ScreenShot());
		}
	}
	
	public void DestroyScreenShot()
	{
		if (m_textScreenShot != null)
		{
			GameObject.Destroy(m_textScreenShot);
			m_textScreenShot = null;
		}
	}
	public Texture2D itftextScreenShot { get { return m_textScreenShot; } } 

    /// <summary>
    /// Text by key. No language row is known for these keys, so the key itself is shown, as an
    /// unresolved "*&lt;N&gt;*" marker is.
    /// </summary>
    public static string GetString(string strKey)
    {
        return strKey;
    }

    public static string GetMsgRetDesc(MsgId.eGameResult ret) 
    {
        // Fixed texts cover the two currency shortages, and every other result gives an empty
        // string.
        switch (ret)
        {
            case MsgId.eGameResult.eGT_GAME_Diam: return "钻石不足";
            case MsgId.eGameResult.eGT_GAME_Money: return "金币不足";
            default: return string.Empty;
        }
    }

    public bool IsEnterInDungeon()
    {
        if(m_mapSys != null)
        {
            // This is an exact type match, so a map whose type derives from Dungeon returns false.
            return m_mapSys.itfMap.GetType() == typeof(Dungeon);
        }
        return false;
    }
	#endregion
}
