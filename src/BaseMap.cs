/*
 * Drives one map's life cycle on the client: InitData clears the flags and reads map_type and
 * map_id from the parameter table, then fetches the map system. EnterMapCallBack hands on to
 * MapLoaded, which looks up the map's table row by id, reports entry to the map system, requests
 * the level load and sets up camera and bloom. When loading completes, MapLoadedCallBack places
 * the player, camera follow, NPCs, weather and music, then fires the scene-changed event. LeaveMap
 * switches these off again and clears caches. Table fields are '&'-separated number strings read
 * by ParseMapParams, where a lone "0" means none.
 */
using System;
using System.Collections;
using AnyPlay;
using UnityEngine;

/// <summary>
/// 地图基类
/// </summary>
public class BaseMap
{
    public string m_szMapName;
    public uint m_uMapID;
    public MapType m_eMapType;

    /// <summary>
    /// 主玩家在入场地的时候的朝向
    /// </summary>
    public float m_fPlayerYAngle;

    /// <summary>
    /// 主玩家创建的时候传送的世界坐标点
    /// </summary>
    public Vector3 m_vMainPlayerPos;

    /// <summary>
    /// 主玩家出场地的时候的朝向角度
    /// </summary>
    public float m_fTransferYAngle;

    /// <summary>
    /// 场景音乐
    /// </summary>
    public string[] m_szMapMusic = null;

    protected AttachCamera m_CameraFloow;
    protected FastBloom m_Bloom = null;
    /// <summary>
    /// Row of the map table for m_uMapID, filled in MapLoaded; SetCamera, SetPlayer, SetBloom,
    /// SetCameraFollow and SetNPC all read it while enabling, so MapLoaded must have found the row
    /// first.
    /// </summary>
    public Property<eMapDataPropert> m_MapData = null;
    protected GeneratorFighter m_Fighter = null;
    /// <summary>
    /// Set true in MapLoaded and passed to the map system's AllowEnter; InitData resets it to
    /// false.
    /// </summary>
    protected bool m_bCanEnter = false;
    protected MapSys m_Manage = null;
	
	/// <summary>
	/// Becomes true once MapLoadedCallBack has run for the loaded level; InitData clears it.
	/// </summary>
	public bool m_bMapIng = false;

    /// <summary>
    /// 场景天气
    /// </summary>
    private GameObject m_objWeatherEffect = null;
    /// <summary>
    /// Time.time of the last weather animation roll; UpdateWeather waits at least 3 seconds after
    /// it.
    /// </summary>
    private float m_fLastUpdateWeatherTime = 0;
    /// <summary>
    /// Animation names from the map's WeatherAni field, split on '&amp;'; a first entry of "0"
    /// turns the random animations off.
    /// </summary>
    private string[] m_strWeatherAni = null;

    /// <summary>
    /// Parameter table kept from the last RetrieveArgs call that got a non-null table.
    /// </summary>
    protected Hashtable m_MapParams;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="extra"> 参数列表 </param>
    public virtual void InitData(Hashtable extra)
    {
        // Flags are cleared before parsing so a reused instance starts from a not-entered state
        // even when the parameters are missing.
        m_Manage = null;
        m_bCanEnter = false;
        m_bMapIng = false;

        // With a null table, music and weather timing are not reset and Allocate is skipped, so
        // m_Manage stays null and MapLoaded later skips AllowEnter.
        if (RetrieveArgs(extra))
        {
            m_szMapMusic = null;
            m_fLastUpdateWeatherTime = 0;
            Allocate();
        }
        else
        {
            LogManager.Log("地图额外参数null");
        }
    }

    // 解析额外参数
    public virtual bool RetrieveArgs(Hashtable extra)
    {
        if (null == extra)
        {
            return false;
        }
        m_MapParams = extra;
        if (m_MapParams.ContainsKey("map_type"))
        {
            // The boxed value must be exactly a byte for this unboxing cast to succeed; a boxed
            // int here throws InvalidCastException. A missing key leaves the previous type or id
            // in place.
            m_eMapType = (MapType)(byte)m_MapParams["map_type"];
        }
        if (m_MapParams.ContainsKey("map_id"))
        {
            // Likewise needs a boxed uint.
            m_uMapID = (uint)m_MapParams["map_id"];
        }
        return true;
    }

    // 加载管理器
    public virtual void Allocate()
    {
        // Null if the registered Map system is not a MapSys.
        m_Manage = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
    }

    // 释放数据
    public virtual void Release()
    {
        // Dropping the cached components means the next SetBloom and SetCameraFollow look them up
        // on the camera again.
        m_Manage = null;
        m_MapData = null;
        m_CameraFloow = null;
        m_Bloom = null;
        m_Fighter = null;
    }

    // 切换场景前执行
    public virtual void PerChangeMap()
    {

    }

    // 切换场景后执行
    public virtual void BackChangeMap()
    {

    }

	/// <summary>
	/// 入场
	/// </summary>
    public virtual void EnterMap()
    {
		
    }

	// 进入场景的回调函数
	public virtual void EnterMapCallBack(tagBaseEvent baseEvent)
	{
        MapLoaded(baseEvent);
    }

    /// <summary>
    /// 不要在这个函数里写公共业务逻辑
    /// 只写场景特殊表现
    /// </summary>
    /// <param name="baseEvent"> </param>
    public virtual void MapLoaded(tagBaseEvent baseEvent)
    {
		m_bCanEnter = true;

        // Without the map table interface nothing happens, not even the level load; without a row
        // for this id only an error is logged.
        if (DataManager.GetSingel().itfMapDataPropert != null)
        {
            m_MapData = DataManager.GetSingel().itfMapDataPropert.GetProperty((int)m_uMapID);
            if (m_MapData != null)
            {
                m_szMapName = m_MapData.ToString(eMapDataPropert.MapName);
                // The Music field may list several tracks joined by '&'; each is played in
                // MapLoadedCallBack.
                m_szMapMusic = m_MapData.ToMultiString(eMapDataPropert.Music, "&");

                LogManager.LogWarning("进入场景--->" + m_szMapName);

                if (m_Manage != null)
                {
					m_Manage.AllowEnter(m_bCanEnter, m_uMapID);                
                }

                // MapLoadedCallBack runs once loading completes; camera and bloom are configured
                // straight after the request rather than in that callback.
                LoadLevelManager.GetSingel().LoadLevel(m_szMapName, MapLoadedCallBack);

                SetCamera(true);
                SetBloom(true);
            }
            else
            {
                LogManager.LogError("m_mapdata--null");
            }
        }
    }

    /// <summary>
    /// 公共的进入场景需要处理的逻辑
    /// </summary>
    public virtual void MapLoadedCallBack()
    {
        if (Global.GetSingel().itfMianPlayer != null && Global.GetSingel().itfMianPlayer.itfObjTarget != null)
        {
            // Called only when the main player already has a scene object.
            EntityManager.GetSingel().RebirthMainPlayer();
        }

        m_bMapIng = true;
		
        // The player is placed before camera follow is enabled, and BackChangeMap runs after
        // player, camera follow and NPCs are set up but before weather and music.
        SetPlayer(true, Global.GetSingel().itfMianPlayer);

        SetCameraFollow(true);

        SetNPC(true);
        
        BackChangeMap();

        InitWeather();

        //play background music
        if (m_szMapMusic != null)
        {
            // The audio manager is cleared before this map's tracks are started one after another
            // in list order.
            AudioManager.GetSingel().Clear();

            for (int i = 0; i != m_szMapMusic.Length; i++)
            {
                AudioManager.GetSingel().PlaySound(m_szMapMusic[i], true);
            }
        }

        // Cached main-player assets are loaded on every map type except MajorCity and TaskEvent.
        if (m_eMapType != MapType.MajorCity && m_eMapType != MapType.TaskEvent)
        {
            if (Global.IsExits())
            {
                if (Global.GetSingel().itfMianPlayer != null)
                {
                    Global.GetSingel().itfMianPlayer.LoadCacheAssest();

                    LogManager.LogError("加载主玩家资源！！！！！！！！！！！！！！！！！！");
                }
            }
        }

        if (SceneChangePanel.IsExits())
        {
			SceneChangePanel.GetSingel().Stop();
        }

        //战斗中发包，场景切换延迟的问题 由此解决
        tagMapChanged newData = new tagMapChanged();
        newData.nCurMapId = (int)m_uMapID;
        // Fired last, once player, camera, NPCs, weather and music are in place, carrying the map
        // id as an int.
        EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_SENCE_CHANGED, newData);
    }

    /// <summary>
    /// 公共的离开场景需要处理的逻辑
    /// </summary>
    public virtual void LeaveMap()
    {
        if (Global.GetSingel().itfMianPlayer != null && Global.GetSingel().itfMianPlayer.itfObjTarget != null)
        {
            EntityManager.GetSingel().RebirthMainPlayer();
        }

        LogManager.LogWarning("离开场景--->" + m_szMapName);
        // Switches off camera, player object, bloom, camera follow, then NPCs, which the base does
        // nothing for on disable.
        SetCamera(false);
        SetPlayer(false, Global.GetSingel().itfMianPlayer);
        SetBloom(false);
        SetCameraFollow(false);
        SetNPC(false);

        // PerChangeMap is the subclass hook for leaving; it runs before weather and caches are
        // torn down.
        PerChangeMap();

        DestoryWeather();

        // 离开场景的时候销毁相机特效
        EffectEntitySys.DestoryCameraEff();

        MemberSys memSys = Global.GetSingel().GetSys(GlobalSys.Member) as MemberSys;
        if (null != memSys)
        {
            memSys.ClernCacheHelper();
        }

        // Release nulls m_MapData, so no enabling Set* call may follow it.
        Release();

        if (ResourceManager.IsExits())
        {
            ResourceManager.GetSingel().ClearCaacheAssest();
        }

        ResourceManager.GC();

    }

    /// <summary>
    /// 刷新场景
    /// </summary>
    public virtual void UpdateScene()
    {
        UpdateWeather();
    }

    // 设置相机
    protected virtual bool SetCamera(bool enable)
    {
        // Returns false when there is no 3D camera, and also when the RGBA field has fewer than
        // four values, in which case field of view and clip planes are not set.
        if (Global.GetSingel().itf3DCramera != null)
        {
            Global.GetSingel().itf3DCramera.enabled = enable;
            if (enable)
            {
                float[] ret = null;

                // RGBA holds 0–255 components, e.g. "255&128&0&255" gives (1, 0.502, 0, 1); ret is
                // a float array, so the division is not integer division. The culling mask that
                // leaves out the UI and Projector layers is only applied when a colour is given.
                if (ParseMapParams(m_MapData.ToString(eMapDataPropert.RGBA), out ret))
                {
                    if (ret.Length >= 4)
                    {
                        Global.GetSingel().itf3DCramera.cullingMask = ~(LayerMask.GetMask("UI", "Projector"));
                        Global.GetSingel().itf3DCramera.backgroundColor = new Color(ret[0] / 255, ret[1] / 255, ret[2] / 255, ret[3] / 255);
                    }
                    else
                    {
                        return false;
                    }
                }

                // With an empty or "0" RGBA field these fixed projection values are still applied.
                Global.GetSingel().itf3DCramera.fieldOfView = 35f;
                Global.GetSingel().itf3DCramera.nearClipPlane = 0.3f;
                Global.GetSingel().itf3DCramera.farClipPlane = 2000f;
            }

            return true;
        }
        return false;
    }

    // 设置玩家
    protected virtual bool SetPlayer(bool enable, Entity player)
    {
        // Returns false without a player object; the object is shown or hidden before any
        // placement.
        if (player != null && player.itfObjTarget != null)
        {
            player.itfObjTarget.SetActive(enable);

            if (enable)
            {
                float[] ret = null;

                // PlayerSpawn is "x&z&yAngle": "10&-5&90" puts the player on the ground point
                // found from (10, 0, -5), turned 90 about its up axis. Fewer than three values
                // returns false with the object already active; an empty or "0" field leaves it in
                // place and returns true.
                if (ParseMapParams(m_MapData.ToString(eMapDataPropert.PlayerSpawn), out ret))
                {
                    if (ret.Length >= 3)
                    {
                        m_vMainPlayerPos = Utility.GetGroundPoint(new Vector3(ret[0], 0, ret[1]));

                        m_fPlayerYAngle = ret[2];

                        MoveEntitySys moveSys = player.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
                        if (null != moveSys)
                        {
                            // Without a move system only the rotation below is applied.
                            moveSys.WarpEx(m_vMainPlayerPos);
                        }
                        player.itfObjTarget.transform.rotation = Utility.Rotation(m_fPlayerYAngle, player.itfObjTarget.transform.up);

                    }
                    else
                    {
                        return false;
                    }
                }
                
            }

            return true;
        }
        return false;
    }

    // 设置bloom
    protected virtual bool SetBloom(bool enable)
    {
        // The FastBloom component is looked up on the camera once and cached until Release.
        if (m_Bloom == null && Global.GetSingel().itf3DCramera != null)
        {
            m_Bloom = Global.GetSingel().itf3DCramera.GetComponent<FastBloom>();
        }

        if (m_Bloom == null)
        {
            return false;
        }

        // 开关控制
        m_Bloom.enabled = enable;

        if (enable)
        {
            float[] ret = null;

            // Bloom is "threshold&intensity&blurSize", e.g. "0.5&1.2&2" sets those three in that
            // order; fewer than three values returns false with bloom already enabled.
            if (ParseMapParams(m_MapData.ToString(eMapDataPropert.Bloom), out ret))
            {
                if (ret.Length >= 3)
                {
                    m_Bloom.threshhold = ret[0];
                    m_Bloom.intensity = ret[1];
                    m_Bloom.blurSize = ret[2];
                }
                else
                {
                    return false;
                }
            }
        }

        return true;
    }

    // 设置相机跟随模式
    protected virtual bool SetCameraFollow(bool enable)
    {
        // Same caching as SetBloom, using the AttachCamera component on the camera root object.
        if (m_CameraFloow == null && Global.GetSingel().itfObj3DCrameraRoot != null)
        {
            m_CameraFloow = Global.GetSingel().itfObj3DCrameraRoot.GetComponent<AttachCamera>();
        }
        if (m_CameraFloow == null)
        {
            return false;
        }
        m_CameraFloow.enabled = enable;

        if (enable)
        {
            float[] ret = null;

            // CameraOffset is "x&y&z", e.g. "0&8&-10" becomes the offset vector (0, 8, -10).
            if (ParseMapParams(m_MapData.ToString(eMapDataPropert.CameraOffset), out ret))
            {
                if (ret.Length >= 3)
                {
                    m_CameraFloow.offset = new Vector3(ret[0], ret[1], ret[2]);
                }
                else
                {
                    return false;
                }
            }
        }

        return true;
    }

    // 设置npc
    protected virtual bool SetNPC(bool enable)
    {
        // Disabling does nothing here; entering creates one NPC per value of the MapNPC field,
        // e.g. "3&7" creates NPC rows 3 and 7.
        if (enable)
        {
            float[] ret = null;

            if (ParseMapParams(m_MapData.ToString(eMapDataPropert.MapNPC), out ret))
            {
                for (int j = 0; j < ret.Length; j++)
                {
                    CreateNPC((int)ret[j]);
                }
            }
        }
        return true;
    }

    // 解析地图参数
    // A map table position "x&z&yAngle", read through ParseMapParams as SetPlayer reads the
    // entrance: x and z put on the ground, then the y angle.
    protected void AnalyzeCoord(string src, out Vector3 pos, out float yAngle)
    {
        // If parsing fails or yields fewer than three values, pos stays Vector3.zero and yAngle 0.
        float[] ret = null;
        pos = Vector3.zero;
        yAngle = 0f;
        if (ParseMapParams(src, out ret) && ret.Length >= 3)
        {
            pos = Utility.GetGroundPoint(new Vector3(ret[0], 0, ret[1]));
            yAngle = ret[2];
        }
    }
    /// <summary>
    /// Returns false for a null or empty string and for exactly "0"; "0&amp;0" is not treated as
    /// none and yields [0, 0]. Every piece goes through float.Parse with the current culture, so an
    /// empty piece (as in "1&amp;&amp;2") or text throws FormatException instead of returning
    /// false.
    /// </summary>
    protected bool ParseMapParams(string src, out float[] ret)
    {
        ret = null;
        if (!String.IsNullOrEmpty(src))
        {
            string[] spilt = src.Split('&');
            if (spilt.Length > 0)
            {
                if (spilt.Length == 1 && spilt[0].Equals("0"))
                {
                    return false;
                }

                ret = new float[spilt.Length];
                for (int k = 0; k < spilt.Length; k++)
                {
                    ret[k] = float.Parse(spilt[k]);
                }

                return true;
            }
        }
        return false;
    }

    // 更新天气动画
    private void UpdateWeather()
    {
        // At most one roll per 3 seconds: Random.Range(0, 4) returns 0 to 3, so an animation plays
        // on about one roll in four, chosen uniformly from the list. The time is stamped even when
        // nothing plays.
        if (m_strWeatherAni != null && (m_strWeatherAni[0].CompareTo("0") != 0) && Time.time - m_fLastUpdateWeatherTime >= 3)
        {
            if (UnityEngine.Random.Range(0, 4) == 0)
            {
                int playIndex = UnityEngine.Random.Range(0, m_strWeatherAni.Length);
                PlayWeatherAni(m_strWeatherAni[playIndex]);
            }

            m_fLastUpdateWeatherTime = Time.time;
        }
    }

    // 初始化天气效果
    private void InitWeather()
    {
        // Weather needs both the camera object and the map row; without them only the timer is
        // reset below.
        if (Global.GetSingel().itfObj3DCramera != null && m_MapData != null)
        {
            m_strWeatherAni = m_MapData.ToMultiString(eMapDataPropert.WeatherAni, "&");

            // 创建场景天气粒子效果
            string weatherEffectName = m_MapData.ToString(eMapDataPropert.WeatherEffect);
            if (!String.IsNullOrEmpty(weatherEffectName) && (weatherEffectName.CompareTo("0") != 0))
            {
                m_objWeatherEffect = EffectEntitySys.CreateEffect(weatherEffectName);
                if (m_objWeatherEffect != null)
                {
                    // The effect is parented to the camera's "WeatherEffect" child and reset to
                    // local zero so it moves with the camera; it is not reparented when that child
                    // is absent.
                    Transform weatherEffectParent = Global.GetTransformChild(Global.GetSingel().itfObj3DCramera, "WeatherEffect");
                    if (weatherEffectParent != null)
                    {
                        m_objWeatherEffect.transform.parent = weatherEffectParent;
                        Global.TransformLocalZero(m_objWeatherEffect.transform, true);
                    }
                }
            }
        }

        // 初始化相关变量
        m_fLastUpdateWeatherTime = Time.time;
    }

    // 播放动画
    private void PlayWeatherAni(string strAinName)
    {
        // 播放动画
        if ((Global.GetSingel().itfObj3DCramera != null) && (Global.GetSingel().itfObj3DCramera.animation != null))
        {
            Global.GetSingel().itfObj3DCramera.animation.Play(strAinName);
        }
    }

    // 销毁场景天气
    public void DestoryWeather()
    {
        // Removes the particle object and stops camera animations; clearing the name list stops
        // UpdateWeather from rolling again.
        DestoryWeatherEff();
        DestoryWeatherAni();
        m_strWeatherAni = null;
    }

    // 销毁天气效果
    private void DestoryWeatherEff()
    {
        if (m_objWeatherEffect != null)
        {
            // DestroyImmediate removes the object at once rather than at the end of the frame.
            GameObject.DestroyImmediate(m_objWeatherEffect);
        }
    }

    // 销毁动画效果
    public void DestoryWeatherAni()
    {
        if ((Global.GetSingel().itfObj3DCramera != null) && (Global.GetSingel().itfObj3DCramera.animation != null))
        {
            Global.GetSingel().itfObj3DCramera.animation.Stop();
        }
    }

    /// <summary>
    /// 传送过程中的佣兵信息
    /// </summary>
    public static tagMercenaryInfor[] TransferMercenary()
    {
        // Reads the main player's mercenary system and returns its battle mercenary list as an
        // array, or null when the player has no such system.
        MercenaryEntitySys mercenarySys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY) as MercenaryEntitySys;
        if (null == mercenarySys)
        {
            return null;
        }
        return mercenarySys.itfListBattleMercenaryInfor.ToArray();
    }

    // 打开/关闭 摇杆
    protected virtual void Joystick(bool enable)
    {
        JoystickSys joystick_sys = Global.GetSingel().GetSys(GlobalSys.Joystick) as JoystickSys;
        if (null != joystick_sys)
        {
            if (enable)
            {
                joystick_sys.OpenJoystick(Global.GetSingel().itf3DCramera);
            }
            else
            {
                joystick_sys.CloseJoystick();
            }
        }
    }

    // 打开/关闭 赏金地图
    protected virtual void OpenCampaignMapEx(bool flag)
    {
        CampaignMapSys campaign_sys = Global.GetSingel().GetSys(GlobalSys.CampaignMap) as CampaignMapSys;
        if (null != campaign_sys)
        {
            // Opens or closes it in Dungeon mode.
            campaign_sys.OpenMap(CampaignMapSys.InSceneType.Dungeon, flag);
        }
    }

	/// <summary>
	/// 创建NPC
	/// </summary>
	/// <param name="index"> NPC数据索引 </param>
	protected virtual void CreateNPC(int index)
	{
		// index is both the NPC table row and the id passed to CreateMapNpc.
		Property<eMapNPCDataPropert> mapNpcData = DataManager.GetSingel().itfMapNPCData.GetProperty(index);

		if (mapNpcData != null)
		{
			float[] ret = null;

			// NPCSpawn is "x&z&yAngle" as for the player; the NPC gets a fresh GUID, the ground
			// point under (x, 0, z) and rotation (0, yAngle, 0). An empty or "0" field creates
			// nothing.
			if (ParseMapParams(mapNpcData.ToString(eMapNPCDataPropert.NPCSpawn), out ret))
			{
				EntityManager.GetSingel().CreateMapNpc(Global.CreateGUID(),index,
					Utility.GetGroundPoint(new Vector3(ret[0], 0, ret[1])),
					new Vector3(0, ret[2], 0), false);
			}
		}
	}
}
