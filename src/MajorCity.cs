/*
 * Runs the main city map. EnterMap completes entry at once by calling EnterMapCallBack without a
 * message. Enabling the camera places the 3D camera root from the map's offset and view parameters
 * and attaches an NPCCameraCallBack, which is destroyed when the camera is disabled. Once the map
 * has loaded, the main player's AI is reset, the player is scaled to 1.2 and revived, and a panel
 * is picked from the map manager's exit type, which is then set back to E_NONE. Leaving restores
 * the scale, sets the player's HP and destroys all map NPCs.
 */
using UnityEngine;
using System.Collections;
using AnyPlay;

/// <summary>
/// 主城
/// </summary>
public class MajorCity : BaseMap
{
    public MajorCity()
    {
    }

    /// <summary>
    /// Component added to the camera root while the camera is enabled; the null check keeps a
    /// single copy across repeated enables.
    /// </summary>
    private NPCCameraCallBack m_CameraCall;
    public static bool m_bNeedShowPVPPanel;
    public static bool bNeedShowSelectedPanel = false;

    public override void InitData(Hashtable extra)
    {
        base.InitData(extra);
    }


    /// <summary>
    /// 加载,只调用一次
    /// </summary>
    public override void EnterMap()
    {
        base.EnterMap();
        // No enter message is sent; the callback runs at once with null.
        EnterMapCallBack(null);
    }

    /// <summary>
    /// 设置摄像机
    /// </summary>
    /// <param name="enable"></param>
    /// <returns></returns>
    protected override bool SetCamera(bool enable)
    {
        // Camera work proceeds, and true is returned, only when the base setup succeeds.
        if (base.SetCamera(enable))
        {
            if (enable)
            {
                if (Global.GetSingel().itfObj3DCrameraRoot != null)
                {
                    float[] param = null;
                    // 位置
                    if (ParseMapParams(m_MapData.ToString(eMapDataPropert.CameraOffset), out param))
                    {
                        // Needs at least three values and ignores any extra ones; parsed values 0,
                        // 5, -10 put the root at local position (0, 5, -10).
                        if (param.Length >= 3)
                        {
                            Global.GetSingel().itfObj3DCrameraRoot.transform.localPosition = new Vector3(param[0], param[1], param[2]);
                        }
                    }
                    // 角度
                    if (ParseMapParams(m_MapData.ToString(eMapDataPropert.CameraView), out param))
                    {
                        // Same rule for the view: the first three values become local Euler angles
                        // in degrees.
                        if (param.Length >= 3)
                        {
                            Global.GetSingel().itfObj3DCrameraRoot.transform.localEulerAngles = new Vector3(param[0], param[1], param[2]);
                        }
                    }
                }
                if (m_CameraCall == null)
                {
                    m_CameraCall = Global.GetSingel().itfObj3DCrameraRoot.AddComponent<NPCCameraCallBack>();
                }
            }
            else if (m_CameraCall != null)
            {
                Object.Destroy(m_CameraCall);
                m_CameraCall = null;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// 地图已加载完成
    /// </summary>
    public override void MapLoadedCallBack()
    {
        base.MapLoadedCallBack();
        SetCameraFollow(false);

        if (Global.GetSingel().itfMianPlayer != null)
        {
            PlayerAISys sys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;
            if (sys != null)
            {
                sys.ResetAIState(); //急速跑中状态处理
            }
        }

        if (Global.GetSingel().itfMianPlayer != null && Global.GetSingel().itfMianPlayer.itfObjTarget != null)
        {  
            Global.GetSingel().itfMianPlayer.EnterMajorCity();  //大人 
            Global.GetSingel().itfMianPlayer.itfObjTarget.transform.localScale = Vector3.one * 1.2f; //玩家变大
            // Revives the main player on entry, inside the same guard as the scale change.
            EntityManager.GetSingel().RebirthMainPlayer();//进主城自动重生
        }

        if (m_Manage != null)
        {
            // The exit type tells where the player came back from; values without a case open no
            // panel.
            switch (m_Manage.itfExitType)
            {
                case eExitType.E_CHAPTER:
                    GuiManager.GetSingel().ShowPanelObj("SelectChapterPanel", true);
                    break;
                case eExitType.E_NONE:
                case eExitType.E_HOME:
                case eExitType.E_SETTING:
                    GuiManager.GetSingel().ShowPanelObj("MainPanel", true);
                    break;
                case eExitType.E_PVPSingle:
                case eExitType.E_PVPPlunder:
                    PVPSys pvpSys = Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys;
                    if (pvpSys != null)
                    {
                        pvpSys.OpenPVPUI();
                        // Both PVP exits open the PVP UI, and only a plunder exit also shows the
                        // gold tip.
                        if (m_Manage.itfExitType == eExitType.E_PVPPlunder)
                        {
                            pvpSys.OpenGetGoldTip();
                        }
                    }
                    break;
                case eExitType.E_Guild:
                    {
                        GameObject panelObj = GuiManager.GetSingel().ShowPanelObj("GuildPanel", true);
                        if (panelObj != null)
                        {
                            GuildPanel guildPanel = panelObj.GetComponent<GuildPanel>();
                            if (guildPanel != null)
                            {
                                // A guild exit passes 3 to OpenTitel, while a guild PVP exit
                                // passes 2.
                                guildPanel.OpenTitel(3);
                            }
                        }
                    }
                    break;
                case eExitType.E_Guild_PVP:
                    {
                        GameObject panelObj = GuiManager.GetSingel().ShowPanelObj("GuildPanel", true);
                        if (panelObj != null)
                        {
                            GuildPanel guildPanel = panelObj.GetComponent<GuildPanel>();
                            if (guildPanel != null)
                            {
                                guildPanel.OpenTitel(2);
                            }
                        }
                    }
                    break;
            }
            // Reset so that a later load with no new exit type falls into the MainPanel case.
            m_Manage.itfExitType = eExitType.E_NONE;
        }
    }

    /// <summary>
    /// 离开地图
    /// </summary>
    public override void LeaveMap()
    {
        // The Global.IsExits checks let this run during teardown, when the singletons may already
        // be gone.
        if (Global.IsExits() && Global.GetSingel().itfMianPlayer != null && Global.GetSingel().itfMianPlayer.itfObjTarget != null)
        {
            // Undoes the 1.2 scale set on load, before the base leave logic runs.
            Global.GetSingel().itfMianPlayer.itfObjTarget.transform.localScale = Vector3.one;
        }
        base.LeaveMap();

        if (Global.IsExits() && Global.GetSingel().itfMianPlayer != null && EntityManager.IsExits())
        {
            // Passes int.MaxValue as the main player's new HP when leaving the city.
            EntityManager.GetSingel().SetEntityHp(Global.GetSingel().itfMianPlayer, int.MaxValue);
        }

        if (EntityManager.IsExits())
        {
            // Removes every NPC spawned for this map.
            EntityManager.GetSingel().DestoryAllMapNPC();
        }
    }
}
