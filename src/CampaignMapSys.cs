/*
 * Drives a minimap of tracked entities in dungeon or PVP scenes. OpenMap(true) records the scene
 * type, subscribes to entity-destroy events and starts a 0.1-second timer. ShowMapRole then opens
 * the panel, creates the radar and registers allied and enemy GUIDs in m_dictRole. On each tick
 * OnUpdateRole recomputes each tracked entity's position relative to the main player through the
 * radar and pushes it to the panel; in dungeons, destroyed entities are dropped from both panel
 * and dictionary. OpenMap(false) and Destory tear this down through OnDestroy.
 */
using AnyPlay;
using System;
using System.Collections.Generic;
using UnityEngine;

public class CampaignMapSys : BaseSystem
{
    public const float m_fRadius = 20; //纹理区域半径
    public const float m_iMapSize = 180; //ui区域的大小
    /// <summary>
    /// Texture scale passed to Radar.Init along with the radius.
    /// </summary>
    public const float m_fTexScale = 4.5f;
    /// <summary>
    /// 使用地图
    /// </summary>
    private bool m_bUseMap = false;
    public InSceneType m_eSceneType = InSceneType.None;

    public CampaignMapPanel m_UI;

    /// <summary>
    /// Tracked entities keyed by GUID; the panel uses the same key, so DestroyRole and removal here
    /// take the same string.
    /// </summary>
    private Dictionary<string, Entity> m_dictRole;

    private Radar m_Radar = null;
    /// <summary>
    /// A single scratch value that ComputeRoleInfo refills for each entity on every tick.
    /// </summary>
    private MapRole roleTemp = new MapRole();
    public enum InSceneType
    {
        None = 0,
        Dungeon = 1,
        PVP = 2,
    }

    public struct MapRole
    {
        public string m_szName;
        public Vector3 m_vPos;
        public Entity m_Ent;
        public bool m_bInner;
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="eSysType"></param>
    /// <param name="entity"></param>
    /// <returns></returns>
    public override bool InitData(Enum eSysType, Entity entity)
    {
        m_bUseMap = false;
        // An existing dictionary is kept as it is on re-init rather than replaced.
        if (m_dictRole == null)
            m_dictRole = new Dictionary<string, Entity>();
        m_eSceneType = InSceneType.None;
        return base.InitData(eSysType, entity);
    }
    /// <summary>
    /// 是否开启地图
    /// </summary>
    /// <param name="flag"></param>
    public void OpenMap(InSceneType type,bool flag)
    {
        m_bUseMap = flag;
        itfEnable = flag;
        if (flag)
        {
            m_eSceneType = type;
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_DESTROY_LIST, OnEntityDestoryListEvent);

            // The existence check keeps repeated OpenMap(true) calls from registering the timer
            // twice.
            if (!TimerMgr.GetSingel().IsExit(OnUpdateRole))
                TimerMgr.GetSingel().SubscribeTimer(0.1f, OnUpdateRole);
        }
        else
        {
            // Closing hides the panel and drops the subscriptions and the radar, but leaves
            // m_dictRole filled.
            OnDestroy();
        }
    }
    /// <summary>
    /// 怪物被销毁
    /// </summary>
    /// <param name="baseEvent"></param>
    void OnEntityDestoryListEvent(tagBaseEvent baseEvent)
    {
        tagEntityDestoryList evt = baseEvent as tagEntityDestoryList;
        if (evt != null)
        {
            // Only dungeon scenes react; in PVP or None, destroyed entities stay in m_dictRole.
            switch (m_eSceneType)
            {
                case InSceneType.Dungeon:
                    {
                        foreach (var tmp in evt.listDestoryData)
                        {
                            if (m_dictRole != null && m_dictRole.ContainsKey(tmp.strGUID) && m_UI != null)
                            {
                               
                                m_UI.DestroyRole(tmp.strGUID);
                                m_dictRole.Remove(tmp.strGUID);
                            }
                        }
                    }
                    break;
            }
        }
    }

    public override void OnTimer()
    {
        base.OnTimer();
    }

    public void OnUpdateRole()
    {
        // Does nothing until ShowMapRole has set m_UI and added at least one role.
        if (m_bUseMap && m_dictRole != null && m_dictRole.Count > 0 && m_UI != null)
        {
            m_UI.Check();
            // When the panel reports a transform change, the radar is re-initialised with the
            // current pivots so later positions follow the new layout.
            if (m_UI.m_bTransChange)
            {
                m_UI.m_bTransChange = false;
                if (m_Radar == null)
                    m_Radar = new Radar();
                if (m_Radar != null)
                    m_Radar.Init(m_UI.m_objLeftPivot.transform, m_UI.m_objRightPivot.transform, m_UI.m_objTopPivot.transform,
                        m_UI.m_objBottomPivot.transform, m_fRadius, m_fTexScale, Global.GetSingel().itf3DCramera);
            }
            // Positions are relative to the main player, so the loop is skipped while that entity
            // is not safe.
            if (EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer))
            {
                foreach (var tmp in m_dictRole)
                {
                    // Entities whose target object is gone are skipped, not removed.
                    if (m_Radar != null && tmp.Value != null && tmp.Value.itfObjTarget != null)
                    {
                        //方位角 在UI团队中的方向
                        m_Radar.ComputeRoleInfo(ref roleTemp, Global.GetSingel().itfMianPlayer.itfObjTarget.transform, tmp.Value.itfObjTarget.transform, m_UI.m_objPivot.transform);
                        m_UI.OnUpdatePos(tmp.Key,roleTemp);
                    }
                }
            }

        }
    }

    public override void Destory()
    {
        // Unlike OnDestroy, this also nulls m_dictRole; InitData recreates it.
        base.Destory();
        OnDestroy();
        m_dictRole = null;
    }
    public void OnDestroy()
    {
        if (m_UI != null)
            GuiManager.GetSingel().ShowPanelObj(m_UI.name, false, true, true);
        m_eSceneType = InSceneType.None;
        // Each manager is checked for existence first, so teardown can run after that manager is
        // gone.
        if (EventServerMgr.IsExits() && EventServerMgr.GetSingel().IsExit(eEventDef.E_EVENT_ENTITY_DESTROY_LIST, OnEntityDestoryListEvent))
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_DESTROY_LIST, OnEntityDestoryListEvent);
        }
        if (TimerMgr.IsExits() && TimerMgr.GetSingel().IsExit(OnUpdateRole))
            TimerMgr.GetSingel().UnSubscribeTimer(OnUpdateRole);
        if (m_Radar != null)
        {
            m_Radar.OnDestroy();
            m_Radar = null;
        }
    }
    public void ShowTransfer(/*传送阵id*/string tran)
    {
        var panel = GuiManager.GetSingel().GetBasePanel("CampaignMapPanel");
        if (panel != null)
        {

        }
    }
    /// <summary>
    /// Does nothing unless OpenMap(true) was called. The main player gets a panel marker once per
    /// GUID but is not added to m_dictRole here.
    /// </summary>
    public void ShowMapRole (List<string> main_lst,List<string> opponent_lst)
    {
        if (m_bUseMap)
        {
            m_UI = GuiManager.GetSingel().ShowPanelObj("CampaignMapPanel", true).GetComponent<CampaignMapPanel>();
            if (m_UI != null)
            {
                if (m_Radar == null)
                {
                    m_Radar = new Radar();
                    m_Radar.Init(m_UI.m_objLeftPivot.transform, m_UI.m_objRightPivot.transform, m_UI.m_objTopPivot.transform,
                        m_UI.m_objBottomPivot.transform, m_fRadius, m_fTexScale, Global.GetSingel().itf3DCramera);
                }
                string playerGuid = string.Empty;
                if (EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer))
                {
                    playerGuid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
                    if (m_UI.m_dictObjs != null && !m_UI.m_dictObjs.ContainsKey(playerGuid))
                        m_UI.CreateMainPlayer(playerGuid);
                }
                // Allies come from main_lst and enemies from opponent_lst; AddRoles also registers
                // each new GUID in m_dictRole.
                m_UI.CreateSameFaction(AddRoles(main_lst));
                m_UI.CreateEnemyFaction(AddRoles(opponent_lst));
            }
        }
    }

    /// <summary>
    /// Returns one slot per GUID, in list order. Slots for GUIDs with no entity stay default. Slots
    /// for GUIDs that are already tracked also stay default.
    /// </summary>
    MapRole[] AddRoles(List<string> tmp_lst)
    {
        Entity tempEnt = null;
        var array = new MapRole[tmp_lst.Count];
        for (int i = 0; i < tmp_lst.Count; i++)
        {
            if (!m_dictRole.ContainsKey(tmp_lst[i]))
            {
                tempEnt = EntityManager.GetSingel().GetEntity(tmp_lst[i]);
                if (tempEnt != null)
                {

                    m_dictRole.Add(tmp_lst[i], tempEnt);
                    array[i].m_szName = tmp_lst[i];
                    array[i].m_Ent = tempEnt;
                    // Computes the first position at once, so the panel can place the marker
                    // before the first timer tick.
                    m_Radar.ComputeRoleInfo(ref array[i], Global.GetSingel().itfMianPlayer.itfObjTarget.transform, tempEnt.itfObjTarget.transform, m_UI.m_objPivot.transform);
                }
                else
                {
                    LogManager.LogWarning("没有找到实体AddRoles----》null");
                }
            }
            else
            {
                LogManager.LogWarning("AddRoles map role---> same guid");
                continue;
            }
        }
        return array;
    }
}
