/*
 * Manages which game map is active: a current map and at most one pending map that is being
 * entered. EnterMap builds the pending map from a Hashtable's map_type and map_id, initialises it
 * and starts its entry. AllowEnter then either promotes it, leaving the old current map, or
 * releases it. A server region-exit message and a change of the main player's MajorCityID both
 * lead to BackToMajorCity, which enters that major city through EnterMap. Timer ticks update only
 * the current map's scene, while map-change hooks reach both maps.
 */
using System;
using System.Collections;
using AnyPlay;

public class MapSys : BaseSystem
{

    #region Varibles
    /// <summary>
    /// m_Map is the map in use and m_CacheMap the pending one; each is null when absent.
    /// </summary>
    BaseMap m_Map;
    BaseMap m_CacheMap;

    eExitType m_eExitType;
    uint m_uCurMajorID;

    #endregion

    #region Method
    /// <summary>
    /// False when there is no current map; the pending map is not considered.
    /// </summary>
    public bool IsDungeon
    {
        get
        {
            if (m_Map != null)
            {
                if (m_Map.m_eMapType.Equals(MapType.Dungeon) || m_Map.m_eMapType.Equals(MapType.Defense) || m_Map.m_eMapType.Equals(MapType.Demon))
                {
                    return true;
                }
            }
            return false;
        }
    }
    public bool IsPVP
    {
        get
        {
            if (m_Map != null && m_Map.m_eMapType.Equals(MapType.PVP))
            {
                return true;
            }
            return false;
        }
    }
    /// <summary>
    /// Matches against both the current and the pending map. With a current map id of 5, a request
    /// with map_id 5 counts as the same; a missing map_id is compared as 0.
    /// </summary>
    bool IsSameMap(Hashtable extra)
    {
        uint map_id = 0;
        if (extra.ContainsKey("map_id"))
        {
            // Unboxing needs a boxed uint exactly, and a boxed int throws here. BackToMajorCity
            // converts to uint before boxing for this reason.
            map_id = (uint)extra["map_id"];
        }

        if (m_Map != null && m_Map.m_uMapID.Equals(map_id))
        {
            return true;
        }
        if (m_CacheMap != null && m_CacheMap.m_uMapID.Equals(map_id))
        {
            return true;
        }
        return false;
    }
    #endregion

    #region Properties

    public BaseMap itfMap
    {
        get { return m_Map; }
    }
    public eExitType itfExitType
    {
        get { return m_eExitType; }
        set { m_eExitType = value; }
    }
    #endregion


    #region INTERFACE

    public bool InMap(uint map_id) {
        // Also requires m_bMapIng on the current map; the pending map never counts.
        if (m_Map != null && m_Map.m_uMapID.Equals(map_id)&&m_Map.m_bMapIng)
        {
            return true;
        }
        return false;
    }

    public override bool InitData(Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        // 监听服务器退出地图， 回到主城
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Region_Exit, S2C_Region_ExitCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnReceiveDycPropertyChangeEvent);

        m_CacheMap = null;
        m_Map = null;
        return true;
    }

    #region Switch To Map
    /// <summary>
    /// Ignored unless map_id matches the pending map. With allow set, the old current map is left
    /// and the pending one becomes current; otherwise the pending map is released and the current
    /// one stays.
    /// </summary>
    public void AllowEnter(bool allow, uint map_id)
    {
        if (m_CacheMap != null && m_CacheMap.m_uMapID.Equals(map_id))
        {
            if (allow)
            {
                if (m_Map != null)
                {
                    m_Map.LeaveMap();
                }
                m_Map = m_CacheMap;
                m_CacheMap = null;
            }
            else
            {
                if (m_CacheMap != null)
                {
                    m_CacheMap.Release();
                    m_CacheMap = null;
                }
            }
        }
    }
    #endregion

    /// <summary>
    ///  关闭当前地图，回到大世界
    /// </summary>
    void S2C_Region_ExitCallBack(tagBaseEvent baseEvent)
    {
        // 关闭确认框显示
        if (MessageBoxPanel.IsInit())
        {
            MessageBoxPanel.Destory();
        }

        // Any open message box is closed before the player is sent back to the major city.
        BackToMajorCity();
    }

    public void OnReceiveDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange entityChangeEvent = baseEvent as tagEntityDynPropertChange;
        // Reacts only to the main player's MajorCityID change; other entities and properties are
        // ignored.
        if (Global.GetSingel().itfMianPlayer != null && entityChangeEvent != null && entityChangeEvent.entityTarget.Equals(Global.GetSingel().itfMianPlayer) && entityChangeEvent.eType.Equals(ePlayerDynPropert.MajorCityID))
        {
            // 如果主城切换了 则回到主城
            BackToMajorCity();
        }
    }
    #endregion

    public override void OnTimer()
    {
        base.OnTimer();

        // Only the current map is updated; a pending map gets no scene updates until it is
        // promoted.
        if (m_Map != null)
        {
            m_Map.UpdateScene();
        }
    }
    public override void Destory()
    {
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Region_Exit, S2C_Region_ExitCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnReceiveDycPropertyChangeEvent);
        }
        // After unsubscribing, both maps are left through LeaveMap, including the pending one,
        // which is not released.
        base.Destory();

        if (m_Map != null)
        {
            m_Map.LeaveMap();
            m_Map = null;
        }
        if (m_CacheMap != null)
        {
            m_CacheMap.LeaveMap();
            m_CacheMap = null;
        }
    }

    public override void PerChangeMap()
    {
        // Both maps receive the hook, current map first.
        if (m_Map != null)
        {
            m_Map.PerChangeMap();
        }
        if (m_CacheMap != null)
        {
            m_CacheMap.PerChangeMap();
        }
    }

    public override void BackChangeMap()
    {
        if (m_Map != null)
        {
            m_Map.BackChangeMap();
        }
        if (m_CacheMap != null)
        {
            m_CacheMap.BackChangeMap();
        }
    }

    public void BackToMajorCity()
    {
        if (Global.GetSingel().itfMianPlayer != null)
        {
            // The city id comes from the main player's dynamic property. If that city is already
            // current or pending, EnterMap ignores the call.
            uint nMajorCityID = (uint)Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.MajorCityID);
            Hashtable hashtable = Utility.Hash("map_type", MapType.MajorCity, "map_id", nMajorCityID);
            EnterMap(hashtable);
        }
    }

    /// <summary>
    /// Only sends the change request. A later change of the player's MajorCityID reaches
    /// OnReceiveDycPropertyChangeEvent and moves the player to the city.
    /// </summary>
    public void C2SMajorCityID(int id)
    {
        GameMsg.MsgC2S_Player_ChangeCity _msg = new GameMsg.MsgC2S_Player_ChangeCity();
        _msg.cityid = id;
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Player_ChangeCity, _msg);
    }

    public override void BackInit()
    {
        base.BackInit();
    }

    /// <summary>
    /// Validates the arguments, replaces any pending map with a new one of the requested type, and
    /// starts entering it. m_Map stays current until AllowEnter accepts the new map.
    /// </summary>
    public void EnterMap(Hashtable extra)
    {
        if (extra == null)
        {
            LogManager.Log("地图参数null mapsys");
            return;
        }
        if (IsSameMap(extra))
        {
            LogManager.LogWarning("重复进入同一个地图");
            return;
        }
        MapType type = MapType.None;
        if (extra.ContainsKey("map_type"))
        {
            // Unboxes a MapType; a missing key leaves None, which falls to the default case and
            // leaves no pending map.
            type = (MapType)extra["map_type"];
        }

        // Only one pending map exists at a time, so the previous one is released before it is
        // replaced.
        if (m_CacheMap != null)
        {
            m_CacheMap.Release();
            m_CacheMap = null;
        }
        switch (type)
        {
            case MapType.Dungeon:
                m_CacheMap = new Dungeon();
                break;
            case MapType.MajorCity:
                m_CacheMap = new MajorCity();
                break;
            case MapType.PVP:
                PVPMap DuelArenaMap = new PVPMap();
                m_CacheMap = DuelArenaMap;
                break;
            case MapType.Demon:
                m_CacheMap = new DemonMap();
                break;
            case MapType.Defense:
                m_CacheMap = new DefenseMap();
                break;
            case MapType.TaskEvent:
                m_CacheMap = new TaskEventMap();
                break;
            case MapType.Hero:
                m_CacheMap = new HeroMap();
                break;
            case MapType.Boss:
                m_CacheMap = new BossMap();
                break;
            case MapType.Guild:
                m_CacheMap = new GuildMap();
                break;
            case MapType.GuildPVP:
                m_CacheMap = new GuildPVPMap();
                break;
            // Any earlier pending map has already been released above.
            default: m_CacheMap = null;
                break;
        }
        if (m_CacheMap != null)
        {
            // The new map receives the same Hashtable before its entry starts.
            m_CacheMap.InitData(extra);
            m_CacheMap.EnterMap();
        }
    }
}
