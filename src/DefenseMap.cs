/*
 * Runs a wave-defence dungeon in which players guard a door monster while the server spawns enemy
 * waves. MapLoadedCallBack builds the door, a danger zone and a treatment zone, binds the battle
 * panel and registers players. UpdateScene then sorts players into Safe or Danger by the treatment
 * collider every 0.3 seconds: safe players are buffed on a timer, and zone changes swap the door's
 * attack group and start an EnforceTaunt coroutine. VaildRefresh either requests the next wave or
 * pauses every g_iWavInterval waves until NextLevel reaches the server, whose
 * S2C_Defense_FinishFloor reply resumes spawning. Several list lookups share the tmp_guid field
 * through CompGUID.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using MsgId;
using GameMsg;
using AnyPlay;

public class DefenseMap : Dungeon
{
    const int g_iWavInterval = 5;  //每次停下来休息间隔的波数

    /// <summary>
    /// Read-only view of the running combo, which grows with kills and resets to zero when the main
    /// player dies.
    /// </summary>
    public int itfCurComboKill
    {
        get
        {
            return m_iCurCombo;
        }
    }

    /// <summary>
    /// Latches once the door's life reaches zero, so the failure handling runs a single time per
    /// map load; MapLoadedCallBack clears it.
    /// </summary>
    bool m_bDoorDead;

    #region 治疗所,危险区域
    public GameObject m_TreatmentOfPoint;
    public GameObject m_DangerZone;
    #endregion

    /// <summary>
    /// Handle of the running EnforceTaunt coroutine; UpdateScene starts a new taunt only while this
    /// is null, and the coroutine clears it itself when done.
    /// </summary>
    protected IEnumerator m_ietorTaunt;

    /// <summary>
    /// Wave, max wave and combo counters are read from m_MapParams only when the base call
    /// succeeds, yet the method returns true in both cases.
    /// </summary>
    public override bool RetrieveArgs(Hashtable extra)
    {
        if(base.RetrieveArgs(extra))
        {
            if(m_MapParams.ContainsKey("wave"))
            {
                // The starting wave is kept in m_iCacheWave as well, because OnMonsterAppearEvent
                // derives the current wave from it.
                m_iCurWave = m_iCacheWave = (int)m_MapParams["wave"];
            }
            if (m_MapParams.ContainsKey("max_wave"))
            {
                m_iMaxWave = (int)m_MapParams["max_wave"];
            }

            if (m_MapParams.ContainsKey("max_combo"))
            {
                m_iMaxComboKill = (int)m_MapParams["max_combo"];
            }

            if (m_MapParams.ContainsKey("combo"))
            {
                m_iCurCombo = (int)m_MapParams["combo"];
            }
        }
        return true;
    }

    protected override void SettingMapParams(tagBaseEvent baseEvent)
    {
    }

    /// <summary>
    /// Each event subscribed here has a matching removal in Unsubscribe, so the two lists must be
    /// kept in step.
    /// </summary>
    protected override void  Subscribe()
	{
        EventServerMgr.GetSingel().SubscribeEvent(eMsgType.S2C_Defense_FinishFloor, CanRefreshCallBack, false);
		//攻击广播，遍历到时会相应地文本面板
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_ATTACK, OnEntityAttack, false);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MONSTER_APPEAR, OnMonsterAppearEvent, false);
        EventServerMgr.GetSingel().SubscribeEvent(eMsgType.S2C_Region_Revive, S2CRegionRevive, false);
        // UpdateLife runs on this timer and buffs every entity in the heal list.
        TimerMgr.GetSingel().SubscribeTimer(1, UpdateLife);
	}

    public override void Unsubscribe()
	{
        // The singletons may already be torn down when the map unloads, so each one is checked
        // before unsubscribing.
        if ( EventServerMgr.IsExits() )
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eMsgType.S2C_Defense_FinishFloor, CanRefreshCallBack);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MONSTER_APPEAR, OnMonsterAppearEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_ATTACK, OnEntityAttack);
            EventServerMgr.GetSingel().UnSubscribeEvent(eMsgType.S2C_Region_Revive, S2CRegionRevive);
        }
        if (TimerMgr.IsExits())
        {
            TimerMgr.GetSingel().UnSubscribeTimer(UpdateLife);
        }
	}

    public override void Allocate()
    {
        base.Allocate();
        m_lstPlayerGroup = new List<ZoneEntity>();
        m_lstEnemyGroup = new List<ZoneEntity>();
        m_lstHealLife = new List<Entity>();
        // Spawning stays gated in RefreshMonsterProtocol until the first rest pause sets this
        // flag.
        m_bWaitRefresh = false;
    }

    public override void Release()
    {
        base.Release();
    }

    public override void InitData(Hashtable extra)
    {
        // The combo is zeroed before the base runs, so any value set during base.InitData takes
        // precedence.
        m_iCurCombo = 0;
        base.InitData(extra);
    }

    /// <summary>
    /// Applies buffer 20005 to each heal-list entity that EntityManager still reports as live;
    /// SetZone adds and removes entries as players enter and leave the treatment zone.
    /// </summary>
    void UpdateLife()
    {
        if (m_lstHealLife.Count > 0)
        {
            for (int i = 0; i < m_lstHealLife.Count; ++i)
            {
                if (!EntityManager.IsSafeEntity(m_lstHealLife[i]))
                {
                    continue;
                }
                BufferEntitySys sys = m_lstHealLife[i].itfSysMgr.GetSystem(eEntitySys.E_ES_BUFFER) as BufferEntitySys;
                if (null != sys)
                {
                    sys.CreateBuffer(20005, null);
                }
            }
        }
    }

    /// <summary>
    /// Each appearance recomputes the displayed wave as the starting wave plus
    /// m_iRefreshMonsterCount, for example 10 + 3 = 13.
    /// </summary>
    private void OnMonsterAppearEvent(tagBaseEvent baseEvent)
    {
        tagMonsterAppear evt = baseEvent as tagMonsterAppear;
        if (null != m_UI)
        {
            m_iCurWave = m_iCacheWave+ m_iRefreshMonsterCount;
            m_UI.SetWavNum(m_iCurWave);
        }
        Entity ent = null;
        ZoneEntity ent_zone = null;
        int tmp = -99;
        // Every live opponent not yet tracked is added to the enemy group with zone None;
        // EnforceTaunt later walks this list.
        for (int i = 0; i < m_lstOpponentGroup.Count; ++i )
        {
            ent = EntityManager.GetSingel().GetEntity(m_lstOpponentGroup[i]);
            // CompGUID compares against tmp_guid, so it must be set before each FindIndex.
            tmp_guid = m_lstOpponentGroup[i];
            if (null != ent)
            {
                tmp = m_lstEnemyGroup.FindIndex(CompGUID);
                if (-1 == tmp)
                {
                    ent_zone = new ZoneEntity();
                    ent_zone.m_Ent = ent;
                    ent_zone.m_szGUID = m_lstOpponentGroup[i];
                    ent_zone.m_eZone = ZoneType.None;
                    ent_zone.m_eOldZone = ent_zone.m_eZone;
                    m_lstEnemyGroup.Add(ent_zone);
                }
            }
        }
    }

    /// <summary>
    /// Adds each GUID that resolves to a live entity and is not already in the player group, so
    /// repeated calls do not duplicate entries.
    /// </summary>
    void AddResurgeRole(List<string> guid_lst)
    {
        Entity ent = null;
        int tmp = -99;
        ZoneEntity ent_zone = null;
        for (int i = 0; i < guid_lst.Count; ++i)
        {
            ent = EntityManager.GetSingel().GetEntity(guid_lst[i]);
            tmp_guid = guid_lst[i];
            if (null != ent)
            {
                tmp = m_lstPlayerGroup.FindIndex(CompGUID);
                if (-1 == tmp)
                {
                    ent_zone = new ZoneEntity();
                    ent_zone.m_Ent = ent;
                    ent_zone.m_szGUID = guid_lst[i];
                    m_lstPlayerGroup.Add(ent_zone);
                }
            }
        }
    }

    protected override void ResurgeEndProcess(List<string> guid_lst)
    {
        base.ResurgeEndProcess(guid_lst);
        AddResurgeRole(guid_lst);
    }

    /// <summary>
    /// Only attacks whose target is the door reduce the door life shown on the panel; the taunt
    /// events fired by EnforceTaunt target enemies and pass through here without effect.
    /// </summary>
    private void OnEntityAttack(tagBaseEvent baseEvent)
    {
        if (null != baseEvent)
        {
            tagEventAttack evt = baseEvent as tagEventAttack;
            if (null != evt && null != m_Door && evt.desEntity.Equals(m_Door) && null != m_UI)
            {
                int nDoorLife = m_UI.UpdateDoorLife(evt.nVal);
                if (nDoorLife <= 0 && !m_bDoorDead)
                {   //死亡处理
                    m_bDoorDead = true;
                    ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
                    if (null != sys)
                    {   //清记录
                        // Clears the stored wave and combo records in the activity system after
                        // the defence fails.
                        sys.itfUpdateCurWave = 0;
                        sys.itfUpdateCurComboKill = 0;
                        sys.itfUpdateMaxComboKill = 0;
                    }
                    UserInput input = (UserInput)UnityEngine.Object.FindObjectOfType(typeof(UserInput));

                    if (null != input)
                    {
                        // Detaches the door from UserInput, which CreateDoor attached.
                        input.m_DefenseDoor = null;
                    }
                    if (null != m_UI)
                    {
                        m_UI.FailLevel(m_iCurWave, 10, ConstraintExit, InitiativeExit);
                    }
                }
            }
        }
    }

	protected override bool Verify(tagBaseEvent baseEvent)
	{
		return true;
	}

    /// <summary>
    /// No message is sent; EnterMapCallBack is invoked locally with an empty message.
    /// </summary>
    protected override void SendEnterMapMsg()
    {
        tagProtoMsg baseEvnet = new tagProtoMsg();
        EnterMapCallBack(baseEvnet);
    }

    public override void KillEntity(tagBaseEvent baseEvent)
    {
        base.KillEntity(baseEvent);
        if (null != m_UI)
        {
            // The label key is "defense0" while the combo is zero and "defense1" otherwise.
            m_UI.SetKill(m_iKillMonsterCount, m_iCurCombo, Global.GetString("defense" + (m_iCurCombo == 0 ? 0 : 1)));
        }
    }

    protected override void UpdateKillCount(int kill_num, int exclude_num)
    {
        base.UpdateKillCount(kill_num, exclude_num);
        // Excluded kills count toward the combo as well; for example, combo 4 with kill_num 2 and
        // exclude_num 1 becomes 7, which raises a max of 6 to 7.
        m_iCurCombo += kill_num;
        m_iCurCombo += exclude_num;
        m_iMaxComboKill = Mathf.Max(m_iMaxComboKill, m_iCurCombo);
    }

    /// <summary>
    /// The dead player leaves the player group so UpdateScene stops zoning them, and the combo is
    /// banked into the max before being reset.
    /// </summary>
    protected override void MainPlayerDead(tagBaseEvent data)
    {
        if (null != Global.GetSingel().itfMianPlayer && null != m_lstPlayerGroup)
        {
            tmp_guid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
             int tmp = m_lstPlayerGroup.FindIndex(CompGUID);
             if ( -1 != tmp )
             {
                 m_lstPlayerGroup.RemoveAt(tmp);
             }
        }
        else
        {
            LogManager.LogWarning("defense map-->MainPlayerDead--player-->null ||m_lstPlayerGroup-->null");
        }
        m_iMaxComboKill = Mathf.Max(m_iMaxComboKill, m_iCurCombo);
        m_iCurCombo = 0;
        if ( null != m_UI )
        {
            m_UI.ResurgeMainPlayer(ActualResurgeMainPlayer);
        }  
    }

    /// <summary>
    /// Called by the panel when the player revives: the player is warped to the stored spawn point
    /// and facing, put back in the player group and the panel text is refreshed, then the server is
    /// told via C2SRegionRevive.
    /// </summary>
    void ActualResurgeMainPlayer()
    {
        Player player = Global.GetSingel().itfMianPlayer;
        if (null != player)
        {
            MoveEntitySys sys = player.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
            if (null != sys)
            {
                sys.Warp(m_vMainPlayerPos);
            }
            player.itfObjTarget.transform.rotation = Utility.Rotation(m_fPlayerYAngle, player.itfObjTarget.transform.up);
        }

        if (null != Global.GetSingel().itfMianPlayer && null != m_lstPlayerGroup)
        {
            tmp_guid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
            int tmp = m_lstPlayerGroup.FindIndex(CompGUID);
            if ( -1 == tmp)
            {
                ZoneEntity ent = new ZoneEntity();
                ent.m_Ent = Global.GetSingel().itfMianPlayer;
                ent.m_szGUID = tmp_guid;
                m_lstPlayerGroup.Add(ent);
            }
        }
        else
        {
            LogManager.LogWarning("defense map-->ActualResurgeMainPlayer--player-->null ||m_lstPlayerGroup-->null");
        }
        if (null != m_UI)
        {
            // The panel text is marked as able to continue only while the level is neither passed
            // nor failed.
            bool can = !m_UI.m_bPassLevel && !m_UI.m_bFail;
            m_UI.UpdateDefenseTxt(m_iCurWave, m_iKillMonsterCount, m_iCurCombo, can);
        }

        if (Global.IsExits() && null != Global.GetSingel().itfMianPlayer)
        {
            C2SRegionRevive(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID));
        }
    }

    public void ConstraintExit()
    {
        ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (null != sys)
        {
            sys.DefenseExit();
        }
    }

    /// <summary>
    /// The panel's result flag is ignored; both exit paths end in DefenseExit.
    /// </summary>
    public void InitiativeExit(bool ret)
    {
        ConstraintExit();
    }

    /// <summary>
    /// Touching the dungeon's trigger asks the server to finish the floor and advance.
    /// </summary>
    protected override void DungeonAndPlayerCollide()
    {
        NextLevel(true);
    }

    /// <summary>
    /// External refresh requests are dropped until a rest pause has set m_bWaitRefresh; the
    /// internal paths call base.RefreshMonsterProtocol directly to bypass this gate.
    /// </summary>
    public override void RefreshMonsterProtocol()
    {
        if (m_bWaitRefresh)
        {
            base.RefreshMonsterProtocol();
        }
    }

    public override void MapLoadedCallBack()
    {  
        base.MapLoadedCallBack();
        // Zeroing the throttle timestamp lets the first UpdateScene tick run immediately.
        m_fElapsed = 0;
        ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if ( null != sys )
        {
            sys.itfActivity = ActivityDungeonSys.ActivityIn.Defense;
            sys.itfUpdateDefenseState = false;
        }
        GameObject panel = GuiManager.GetSingel().CreatePanelObj("ActivityBattlePanel", "StrechWidth");
        if ( null != panel )
        {
            m_UI = panel.GetComponent<ActivityBattlePanel>();
        }

        // The door must exist before BeginDefense, which reads the door's HP as the starting life.
        CreateDoor();
        CreateDangerZone();
        CreateTreatmentZone();

        if ( null != m_UI )
        {
            m_UI.BeginDefense(m_Door.itfDynPropert.ToInt(eMonsterDynPropert.HP)
                , m_iKillMonsterCount, m_iCurWave, m_iCurCombo, Refresh, ActivityBattlePanel.ActivityType.Defense,m_Door);
        }

        ZoneEntity thing = new ZoneEntity();
        string id=Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
        // The main player's original attack group is cached here; SetZone restores it to players
        // leaving the treatment zone, and UpdateScene restores it to the door.
        m_eCacheMainAtkGroup = Global.GetSingel().itfMianPlayer.itfAttackGroupId;
        tmp_guid = id;
        int tmp = m_lstPlayerGroup.FindIndex(CompGUID);
        if (-1 == tmp)
        {
            thing.m_Ent = Global.GetSingel().itfMianPlayer;
            thing.m_szGUID = id;
            m_lstPlayerGroup.Add(thing);
        }
        AddResurgeRole(m_lstMainGroup);
        m_bDoorDead = false;
    }

    void Refresh()
    {
        VaildRefresh();
    }

    /// <summary>
    /// The server's S2C_Defense_FinishFloor reply resumes spawning; it goes straight to the base
    /// request, so the m_bWaitRefresh gate does not apply.
    /// </summary>
    private void CanRefreshCallBack(tagBaseEvent baseEvent)
    {
        if ( null != m_UI )
        {
            m_UI.UpdateDefenseTxt(m_iCurWave, m_iKillMonsterCount, m_iCurCombo, true);
        }
        base.RefreshMonsterProtocol();
    }

    /// <summary>
    /// Drops the GUID from both tracking lists before the base removes the entity, so zone checks
    /// and taunts stop referring to it.
    /// </summary>
    protected override void RemoveEntity(string guid)
    {
        if(null != m_lstPlayerGroup && null !=m_lstEnemyGroup)
        {
            int tmp = -1;
            tmp_guid = guid;
            tmp = m_lstPlayerGroup.FindIndex(CompGUID);
            if ( -1 != tmp)
            {
                m_lstPlayerGroup.RemoveAt(tmp);
            }

            tmp = m_lstEnemyGroup.FindIndex(CompGUID);
            if ( -1 != tmp)
            {
                m_lstEnemyGroup.RemoveAt(tmp);
            }
        }
        base.RemoveEntity(guid);
    }

    public override void RefreshCallBack(tagBaseEvent baseEvent)
    {
        base.RefreshCallBack(baseEvent);
    }

    /// <summary>
    /// Chooses what happens after a wave. Once m_iCurWave reaches m_iMaxWave the panel shows the
    /// clear screen instead. Otherwise m_iRefreshMonsterCount decides: 0 or 3 keeps spawning (3 % 5
    /// = 3), while 5 or 10 pauses and lets the player continue through the PassLevel button.
    /// </summary>
    protected override void VaildRefresh()
    {
        ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (null != sys)
        {
            if (m_iCurWave >= m_iMaxWave)
            {
                // This defence-state flag also decides in LeaveMap whether the current combo is
                // saved.
                sys.itfUpdateDefenseState = true;
                if ( null != m_UI )
                {
                    m_UI.ThroughBarrier(ThroughDemonCoutDown, ThroughDemonExit);
                }
                return;
            }
            if (0 == m_iRefreshMonsterCount || 0 != (m_iRefreshMonsterCount % g_iWavInterval))
            {
                sys.itfUpdateDefenseState = false;
                base.RefreshMonsterProtocol();
            }
            else
            {
                sys.itfUpdateDefenseState = true;
                m_bWaitRefresh = true;
                if ( null != m_UI )
                {
                    m_UI.PassLevel(NextLevel);
                }
            }
        }
    }

    /// <summary>
    /// The door parameter splits on "&amp;" into exactly four parts: monster id, x, z and y
    /// rotation. The spawn point is snapped to the ground, and the door starts in the GM attack
    /// group.
    /// </summary>
    void CreateDoor()
    { 
        if(null != m_MapData)
        {
            string[] str_params = m_MapData.ToMultiString(eMapDataPropert.Door, "&");
            if(4 == str_params.Length)
            {
                m_Door = EntityManager.GetSingel().CreateMonster(Global.CreateGUID(),int.Parse(str_params[0])
                    , new Vector3(float.Parse(str_params[1]),0f,float.Parse(str_params[2])), false);
                if(null == m_Door)
                {
                    LogManager.LogError("CreateMonster Error--------->");
                    return;
                }
                m_Door.itfObjTarget.transform.position = Utility.GetGroundPoint(m_Door.itfObjTarget.transform.position);
                m_Door.itfAttackGroupId = eEntityAttackGroup.GM;
                m_Door.itfObjTarget.transform.rotation = Utility.Rotation(float.Parse(str_params[3]),m_Door.itfObjTarget.transform.up);

                UserInput input = (UserInput)UnityEngine.Object.FindObjectOfType(typeof(UserInput));

                if ( null != input )
                {
                    input.m_DefenseDoor = m_Door;
                }
            }
            else
            {
                LogManager.LogWarning("door params not match--->at least 4");
            }
        }
    }

    protected override void EndProcess()
    {
    }

    void CreateDangerZone()
    {
        // A missing danger-zone object makes CreateModel build an empty GameObject with a
        // BoxCollider.
        CreateZone(eMapDataPropert.Danger, ref m_DangerZone);
        if( null != m_DangerZone )
        {
            m_DangerZone.name = "DangerZone";
        }
    }

    /// <summary>
    /// The particle instance becomes the treatment zone, and its BoxCollider is what SetZone tests
    /// against. The effect is set to play looped via ParticleAndAnimationEx.
    /// </summary>
    void CreateTreatmentZone()
    {
        GameObject obj = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_PARTICLE, "EF_Kc11");
        if((bool)obj)
        {
            m_TreatmentOfPoint = UnityEngine.Object.Instantiate(obj) as GameObject;
            CreateZone(eMapDataPropert.Doctor, ref m_TreatmentOfPoint);
            if(null != m_TreatmentOfPoint)
             {
                m_TreatmentOfPoint.name = "TreatmentOfPoint";
             }
             ParticleAutoDestory autoDeStory = m_TreatmentOfPoint.GetComponentInChildren<ParticleAutoDestory>();
             if (null != autoDeStory)
             {
                 UnityEngine.Object.Destroy(autoDeStory);
             }
             ParticleAndAnimationEx particleEx = m_TreatmentOfPoint.AddComponent<ParticleAndAnimationEx>();
             if (null != particleEx)
             {
                 particleEx.PlayLoop();
             }
        }
       
    }

    /// <summary>
    /// Zone data needs six "&amp;"-separated parts: x, z, y rotation and the x, y and z scale.
    /// </summary>
    void CreateZone(eMapDataPropert idx, ref GameObject go)
    {
        if (null != m_MapData)
        {
            string[] str_params = m_MapData.ToMultiString(idx, "&");
            if (6 == str_params.Length)
            {
                CreateModel(ref go, str_params);
                if ((bool)go)
                {
                    BoxCollider collider = go.GetComponentInChildren<BoxCollider>();
                    if (null != collider)
                    {
                        // The object is raised by half its scaled box height; with localScale.y 2
                        // and collider size.y 1 it rises 1 unit, so a box centred on its pivot
                        // sits on the ground point.
                        float height = go.transform.localScale.y * collider.size.y * 0.5f;
                        Vector3 pos = go.transform.position;
                        pos.y += height;
                        go.transform.position = pos;
                    }
                }
            }
            else
            {
                LogManager.LogWarning("door params not match--->at least 4");
            }
        }
    }

    /// <summary>
    /// Reuses go when it exists; otherwise it creates one, then ensures a BoxCollider so the zone
    /// has bounds to test.
    /// </summary>
    void CreateModel(ref GameObject go, string[] str_params)
    {
        if (!(bool)go)
        {
            go = new GameObject();
        }
        if ((bool)go)
        {
            if (null == go.collider)
            {
                go.AddComponent<BoxCollider>();
            }
            Vector3 pos = new Vector3(float.Parse(str_params[0]), 0f, float.Parse(str_params[1]));
            go.transform.position = Utility.GetGroundPoint(pos);
            go.transform.rotation = Utility.Rotation(float.Parse(str_params[2]), go.transform.up);
            go.transform.localScale = new Vector3(float.Parse(str_params[3]), float.Parse(str_params[4]), float.Parse(str_params[5]));
        }
    }

    public override void LeaveMap()
    {
        base.LeaveMap();

        ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
        if (null != sys)
        {
            sys.itfActivity = ActivityDungeonSys.ActivityIn.None;
            // The current combo is stored only when the defence state flag is set, whereas the max
            // combo is always stored.
            if (sys.itfUpdateDefenseState)
            {
                sys.itfUpdateCurComboKill = m_iCurCombo;
            }
            sys.itfUpdateMaxComboKill = m_iMaxComboKill;
        }
        // Stops a taunt still in progress so it does not outlive the map.
        if (null != m_ietorTaunt)
        {
            GameMainObj.GetSingel().StopCoroutine(m_ietorTaunt);
            m_ietorTaunt = null;
        }

        MapSys mapSys = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
        if ( null != mapSys )
        {
            mapSys.itfExitType = eExitType.E_NONE;
        }
        m_UI = null;
    }

    /// <summary>
    /// Throttled to one pass every 0.3 seconds. Any live player who moves into a non-Safe zone
    /// flags a change. That flag stays set until a taunt can start: the door then joins GM and
    /// enemies are taunted with int.MinValue + 1.
    /// </summary>
    public override void UpdateScene()
    {
        if (m_fElapsed < (Time.time))
        {
            m_fElapsed = Time.time + 0.3f;
            base.UpdateScene();
            bool can = true;
            // can stays true only if every live player is Safe; it also stays true when the group
            // is empty.
            for (int i = 0; i < m_lstPlayerGroup.Count; ++i)
            {
                if (EntityManager.IsSafeEntity(m_lstPlayerGroup[i].m_Ent))
                {
                    m_lstPlayerGroup[i] = SetZone(m_lstPlayerGroup[i]);
                    if (!m_lstPlayerGroup[i].m_eOldZone.Equals(m_lstPlayerGroup[i].m_eZone) && !m_lstPlayerGroup[i].m_eZone.Equals(ZoneType.Safe))
                    {
                        m_bChange = true;
                    }
                    if (!m_lstPlayerGroup[i].m_eZone.Equals(ZoneType.Safe))
                    {
                        can = false;
                    }
                    m_lstPlayerGroup[i].m_eOldZone = m_lstPlayerGroup[i].m_eZone;
                    if (m_bChange && !m_Door.itfAttackGroupId.Equals(eEntityAttackGroup.GM) && null == m_ietorTaunt)
                    {
                        m_Door.itfAttackGroupId = eEntityAttackGroup.GM;
                        m_bChange = false;
                        m_ietorTaunt = EnforceTaunt(m_lstEnemyGroup, m_Door, int.MinValue + 1, 0.03f);
                        GameMainObj.GetSingel().StartCoroutine(m_ietorTaunt);
                    }
                }
            }

            // With everyone Safe, the door returns to the cached main attack group and enemies are
            // taunted with int.MaxValue; the GM check keeps this from repeating each tick.
            if ( can && null != m_Door && null ==m_ietorTaunt && m_Door.itfAttackGroupId.Equals(eEntityAttackGroup.GM))
            {
                m_Door.itfAttackGroupId = m_eCacheMainAtkGroup;
                m_ietorTaunt = EnforceTaunt(m_lstEnemyGroup, m_Door, int.MaxValue, 0.03f);
                GameMainObj.GetSingel().StartCoroutine(m_ietorTaunt);
            }
        }
    }

    /// <summary>
    /// Fires one synthetic attack event from src at each live entity in the list, waiting interval
    /// seconds between events. It ends at once if src is not live, and always clears m_ietorTaunt
    /// so UpdateScene may start the next taunt.
    /// </summary>
    public IEnumerator EnforceTaunt(List<ZoneEntity> tmp_lst, Entity src ,int val, float interval = 0.1f)
    {
        if (EntityManager.IsSafeEntity(src))
        {

            for (int i = 0; i < tmp_lst.Count; ++i)
            {
                if (EntityManager.IsSafeEntity(tmp_lst[i].m_Ent))
                {
                    tagEventAttack atk = new tagEventAttack();
                    atk.desEntity = tmp_lst[i].m_Ent;
                    atk.srcEntity = src;
                    atk.nVal = val;
                    EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_ATTACK, atk);
                    yield return new WaitForSeconds(interval);
                }
            }
        }
        if (null != m_ietorTaunt)
        {
            GameMainObj.GetSingel().StopCoroutine(m_ietorTaunt);
            m_ietorTaunt = null;
        }
    }

    void ThroughDemonExit(bool ret)
    {
        ThroughDemonCoutDown();
    }

    /// <summary>
    /// After the final wave, either panel choice sends finish-floor with nextfloor false.
    /// </summary>
    void ThroughDemonCoutDown()
    {
        NextLevel(false);
    }

    /// <summary>
    /// Unity's Bounds.Intersects tests whether the two axis-aligned boxes overlap, touching
    /// counted.
    /// </summary>
    bool Inner(Bounds a, Bounds b)
    {
        return a.Intersects(b);
    }

    void NextLevel(bool ret)
    {
        MsgC2S_Defense_FinishFloor payload = new MsgC2S_Defense_FinishFloor();
        payload.nextfloor = ret;
        MsgManager.GetSingel().SendMessage(eMsgType.C2S_Defense_FinishFloor, payload);
    }

    /// <summary>
    /// Only the treatment zone's bounds decide the result: overlapping it means Safe, the GM attack
    /// group and a heal-list entry. Anything outside it is Danger, with the cached main group
    /// restored and the heal entry removed. A non-live entity is returned unchanged; since
    /// ZoneEntity is a class, the same object comes back.
    /// </summary>
    ZoneEntity SetZone(ZoneEntity ent)
    {
        if (EntityManager.IsSafeEntity(ent.m_Ent))
        {
            if (null != ent.m_Ent.itfObjTarget.collider)
            {
                // The danger zone object is checked before its collider is read.
                if (null != m_TreatmentOfPoint && null != m_TreatmentOfPoint.collider && null != m_DangerZone && null != m_DangerZone.collider)
                {
                    if (Inner(ent.m_Ent.itfObjTarget.collider.bounds, m_TreatmentOfPoint.collider.bounds))
                    {
                        ent.m_eZone = ZoneType.Safe;
                        ent.m_Ent.itfAttackGroupId = eEntityAttackGroup.GM;
                        if (!m_lstHealLife.Contains(ent.m_Ent))
                        {
                            m_lstHealLife.Add(ent.m_Ent);
                        }
                    }
                    else
                    {
                        ent.m_eZone = ZoneType.Danger;
                        ent.m_Ent.itfAttackGroupId = m_eCacheMainAtkGroup;
                        if (m_lstHealLife.Contains(ent.m_Ent))
                        {
                            m_lstHealLife.Remove(ent.m_Ent);
                        }
                    }
                }
                else
                {
                    LogManager.LogWarning("m_TreatmentOfPoint.collider != null && m_DangerZone.collider != null");
                }
            }
            else
            {
                LogManager.LogWarning("ent.m_Ent.itfObjTarget.collider == null ");
            }
        }
        return ent;
    }

    /// <summary>
    /// Shared FindIndex predicate; it relies on tmp_guid, which each caller sets just before
    /// searching.
    /// </summary>
    bool CompGUID(ZoneEntity ent)
    {
        return ent.m_szGUID.Equals(tmp_guid);
    }

    protected override void OpenCampaignMapEx(bool flag)
    {
    }

    protected override void ShowRoleCampaignMap(List<string> appear_monster)
    {
    }

    Enum m_eCacheMainAtkGroup;

    /// <summary>
    /// Tracks one entity with its current and previous zone; UpdateScene compares the two to detect
    /// a zone change.
    /// </summary>
    public class ZoneEntity
    {
        public ZoneType m_eOldZone;
        public ZoneType m_eZone;
        public Entity m_Ent;
        public string m_szGUID;

        public ZoneEntity()
        {
            m_eZone = m_eOldZone = ZoneType.None;
        }
    }
    public enum ZoneType
    {
        None,
        Safe,
        Danger,
    }
    ActivityBattlePanel m_UI;

    int m_iCurWave;      //当前波数
    /// <summary>
    /// Starting wave from the map parameters; the current wave is derived as this plus
    /// m_iRefreshMonsterCount.
    /// </summary>
    int m_iCacheWave; 
    int m_iMaxWave;      //场景波数

    int m_iCurCombo;
    /// <summary>
    /// Highest combo reached, updated on kills and on death, and stored in the activity system in
    /// LeaveMap.
    /// </summary>
    int m_iMaxComboKill;

    /// <summary>
    /// Next Time.time at which UpdateScene may run its zone pass.
    /// </summary>
    float m_fElapsed;
    Monster m_Door;
    bool m_bWaitRefresh;

    List<ZoneEntity> m_lstPlayerGroup;
    List<ZoneEntity> m_lstEnemyGroup;
    List<Entity> m_lstHealLife;

    ZoneEntity tmp_zone_ent;
    string tmp_guid;
    /// <summary>
    /// Pending zone-change request from UpdateScene, consumed when the door switches to GM and a
    /// taunt starts.
    /// </summary>
    bool m_bChange;
}
