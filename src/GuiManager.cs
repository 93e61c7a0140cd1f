/*
 * Keeps one UI root, built lazily from an NGUI UIRoot prefab whose first child is the UI camera
 * and kept across scene loads, and creates, shows, hides and destroys panel prefabs under it by
 * name. Panels that carry a BasePanel component are tracked in a list, initialised on creation,
 * and announced through EventServerMgr with create, active and destroy events. Showing or hiding
 * certain named panels turns a full-screen mask panel on or off, and the mask in turn toggles
 * SenceTerrainCtrl. Static helpers find children and components by name, spawn particle prefabs,
 * simulate clicks through UICamera and walk the hierarchy to refresh labels after a language
 * change.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AnyPlay;

public class GuiManager
{
    /// <summary>
    /// Atlas names searched in this order by FindAtlasBySpriteName, and the first one holding the
    /// sprite wins.
    /// </summary>
    private string [] uiatlas = {"FontAtlas","Icon1","Icon2","Ui1","Ui3"};
    private GuiManager()
    {

    }

    /// <summary>
    /// Shared instance. Destory clears it, so the next GetSingel builds a fresh root.
    /// </summary>
    private static GuiManager g_Mgr = null;
    private GameObject  m_UIRoot = null;
    private GameObject  m_UICamera = null;
    /// <summary>
    /// Panels created through CreatePanelObj that have a BasePanel component. Entries leave only
    /// through DestoryPanelObj, and the list stays null if InitRoot fails.
    /// </summary>
    private List<BasePanel> m_listBasePanel = null;
    private UIRoot m_uiRootComp = null;
    private UICamera m_uiCamera = null;
    public UIRoot itfUiRootComp
    {
        get { return m_uiRootComp; }
    }
    public GameObject itfUiObjCamera
    {
        get { return m_UICamera; }
    }
    public UICamera itfUiCamera
    {
        get
        {
            return m_uiCamera;
        }
    }
    /// <summary>
    /// Creates the instance and its root on the first call. If the root fails to load, the instance
    /// is still stored with a null root and a null panel list, so there is no retry, and
    /// CreatePanelObj and ShowPanelObj then return null.
    /// </summary>
    public static GuiManager GetSingel()
    {
        if (g_Mgr == null)
        {
            g_Mgr = new GuiManager();
            g_Mgr.InitData();
        }
        return g_Mgr;
    }
    public static bool IsExits()
    {
        return !(g_Mgr == null);
    }

    /// <summary>
    /// The panel list is created only after the root exists, so a failed root leaves tracking off.
    /// </summary>
    private void InitData()
    {
        if (!InitRoot())
            return;
        if (m_listBasePanel == null)
        {
            m_listBasePanel = new List<BasePanel>();
        }
    }

    /// <summary>
    /// Does nothing when a root already exists. The camera is taken as child index 0 of the
    /// instantiated prefab, so the prefab must keep its camera first; with no children at all,
    /// GetChild throws. DontDestroyOnLoad keeps the root, and every panel parented under it, across
    /// scene changes.
    /// </summary>
    private bool InitRoot()
    {
       if(m_UIRoot == null)
       {
            GameObject objPrefab = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_PANEL, "UIRoot");
            if(objPrefab == null)
            {
                LogManager.LogError(ResourceManager.STR_PATH_PANEL+"UIRoot(2D) Erro!");
                return false;
            }
            m_UIRoot = UnityEngine.Object.Instantiate(objPrefab) as GameObject;
            if(m_UIRoot == null)
            {
                LogManager.LogError("GUI Root Instantiate Erro!");
                return false;   
            }
            m_uiRootComp = m_UIRoot.GetComponent<UIRoot>();

            m_UIRoot.name = "UIRoot(2D)";
            m_UIRoot.SetActive(true);
            m_UICamera = m_UIRoot.transform.GetChild(0).gameObject;
            if (m_UICamera == null)
            {
                LogManager.LogError("GUI Root Camera Instantiate Erro!");
                return false; 
            }
            m_uiCamera = m_UICamera.GetComponent<UICamera>();
            UnityEngine.Object.DontDestroyOnLoad(m_UIRoot);
       }
       return true;
    }
    /// <summary>
    /// Loads the prefab by name, parents it under the camera's child named strParentName (default
    /// "StrechWidth") and resets its local transform. It logs and returns null when the root is
    /// missing, the name is empty, or the prefab cannot be loaded or instantiated.
    /// </summary>
    public GameObject CreatePanelObj(string strPanelName,string strParentName="StrechWidth")
    {
        if (m_UIRoot == null) return null;
        if (string.IsNullOrEmpty(strPanelName)) return null;
        if (!m_UIRoot.activeSelf)
            m_UIRoot.SetActive(true);
        GameObject objPrefab = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_PANEL, strPanelName);
        if (objPrefab == null)
        {
            LogManager.LogError(ResourceManager.STR_PATH_PANEL+strPanelName+"的 Prefab 不存在!");
            return null;
        }
        GameObject panelObj = UnityEngine.Object.Instantiate(objPrefab) as GameObject;
        if (panelObj == null)
        {
            LogManager.LogError(ResourceManager.STR_PATH_PANEL+strPanelName + "的 Prefab 初始化对象失败!");
            return null;
        }
        panelObj.name = strPanelName;
        panelObj.transform.parent = Global.GetTransformChild(m_UICamera, strParentName);
        Global.TransformLocalZero(panelObj.transform, true);

        //根据 Enum 定义的 枚举 来自动设置 深度
        Enum targetType = null;
        int nDepth = 0;
        // The panel name doubles as an eGuiDepth member name. A panel named like a member gets
        // that member's numeric value as its UIPanel depth; any other name logs a note and keeps
        // depth 0.
        if (System.Enum.IsDefined(typeof(eGuiDepth), strPanelName))
        {
            targetType = System.Enum.Parse(typeof(eGuiDepth), strPanelName) as Enum;
            nDepth = (int)(object)targetType;
        }
        else
        {
            LogManager.Log("面板" + strPanelName + "没有设置 eGuiDepth!");
        }

        if (targetType != null)
        {
            // These overlay-type panels get local position (0, 0, -700), replacing the position
            // set just above.
            if (targetType.Equals(eGuiDepth.TipsPanel)
                || targetType.Equals(eGuiDepth.MessageBoxPanel)
                || targetType.Equals(eGuiDepth.ReMsgPanel)
                || targetType.Equals(eGuiDepth.GuideMaskPanel)
                || targetType.Equals(eGuiDepth.GuideTalkPanel)
                || targetType.Equals(eGuiDepth.InputMailPanel)
                || targetType.Equals(eGuiDepth.QuitTipPanel))
            {
                panelObj.transform.localPosition = new Vector3(0, 0, -700.0f);
            }
        }

        panelObj.SetActive(true);

        // Depth is applied only when the panel's own object carries a UIPanel. A UIPanel on a
        // child keeps its prefab depth.
        UIPanel panelComp = panelObj.GetComponent<UIPanel>();
        if (panelComp != null)
        {
            panelComp.depth = nDepth;
        }

        tagGuiActivePanel acitvePanel = new tagGuiActivePanel();
        acitvePanel.strPanelName = strPanelName;
        acitvePanel.eActiveType = tagGuiActivePanel.ePanelActiveType.E_Create;

        // Only objects with a BasePanel are initialised, tracked and announced with E_Create.
        // Other objects are returned untracked, so GetBasePanel(string) will not find them and
        // DestoryAllPanelObj will not remove them.
        if (m_listBasePanel != null)
        {
            BasePanel panel = GetBasePanel(panelObj);
            if (panel != null)
            {
                panel.OnInit();
                m_listBasePanel.Add(panel);
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_GUI_ACTIVE_PANEL, acitvePanel);
            } 
        }

        return panelObj;  
    }

    /// <summary>
    ///  通过添加在对应Game 面板上的 BasePanel 脚本 以参数 strPanelName（一个Unity3d GUI 面板） 为外界对象的索引
    /// </summary>
    /// <param name="strPanelName"></param>
    /// <returns></returns>
    public BasePanel GetBasePanel(string strPanelName)
    {
        // Linear search of the tracked panels by exact object name, returning the first match or
        // null. A panel already renamed to "DestoryObj" during destruction no longer matches.
        if (m_listBasePanel != null)
        {
            if (m_listBasePanel.Count > 0)
            {
                foreach (BasePanel panel in m_listBasePanel)
                {
                    if (panel.gameObject.name.CompareTo(strPanelName) == 0)
                        return panel;
                }
            }
        }
        return null;
    }
    public BasePanel GetBasePanel(GameObject objPanel)
    {
        return objPanel != null ? objPanel.GetComponent<BasePanel>() : null;
    }
    /// <summary>
    /// ShowPanelObj depends on this lookup from the root reaching the panels that CreatePanelObj
    /// parented below the camera.
    /// </summary>
    public GameObject GetRootPanelObj(string strObjName)
    {
        if (m_UIRoot != null)
        {
            Transform transObj = Global.GetTransformChild(m_UIRoot, strObjName);
            if (transObj != null)
            {
                return transObj.gameObject;
            }           
        }
        return null;
    }
    public static GameObject GetPanelObj(GameObject objParent, string strObjName)
    {
        if (objParent != null)
        {
            Transform transObj = Global.GetTransformChild(objParent, strObjName);
            if (transObj != null)
            {
                return transObj.gameObject;
            }
        }
        return null;
    }
    public GameObject GetRoot()
    {
        return m_UIRoot;
    }

    /// <summary>
    /// To show, it reuses an existing object by name, reactivating it and firing E_Active, or
    /// creates one, which fires E_Create. To hide, it destroys or only deactivates the object
    /// depending on bDestory, and does nothing if no such object exists. Only a successful show
    /// returns the object. With bFullMask set, AutoEnableFullMask runs after the change.
    /// </summary>
    public GameObject ShowPanelObj(string strPanelName, bool bShow, bool bDestory,bool bFullMask = true )
    {
        if (string.IsNullOrEmpty(strPanelName))
            return null;

        if (m_UIRoot)
        {
            if(!m_UIRoot.activeSelf)
            {
                m_UIRoot.SetActive(true);
            }
            GameObject objPanel = GetRootPanelObj(strPanelName);
            if (bShow)
            {
                if (objPanel == null)
                {
                    objPanel = CreatePanelObj(strPanelName);
                }
                else
                {
                    objPanel.SetActive(true);

                    tagGuiActivePanel acitvePanel = new tagGuiActivePanel();
                    acitvePanel.strPanelName = strPanelName;
                    acitvePanel.eActiveType = tagGuiActivePanel.ePanelActiveType.E_Active;

                    EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_GUI_ACTIVE_PANEL, acitvePanel);
                }

                // Creation can fail, and in that case the mask is left as it was.
                if(objPanel == null)
                    return null;
                //如果打开的 面板 如果是在 游戏主界面之外的界面 则 进行全屏Mask
                if(bFullMask)
                    AutoEnableFullMask(strPanelName, bShow);

                  return objPanel;
            }
            else
            {
                if (objPanel != null)
                {
                    if (bDestory)
                    {
                        DestoryPanelObj(objPanel,false);
                    }
                    else
                    {
                        objPanel.SetActive(false);
                    }

                    if(bFullMask)
                        AutoEnableFullMask(strPanelName, bShow);
                }
            }
        }       
        return null;
    }
    /// <summary>
    /// Shorthand that never destroys on hide and always applies the mask rules.
    /// </summary>
    public GameObject ShowPanelObj(string strPanelName, bool bShow)    
    {
        return ShowPanelObj(strPanelName, bShow, false, true);
    }
    /// <summary>
    /// 毁灭一个Unity的界面对象
    /// </summary>
    /// <param name="strPanelName"></param>
    public void DestoryPanelObj(string strPanelName)
    {
        GameObject objPanel = GetRootPanelObj(strPanelName);
        if (objPanel != null)
        {
            DestoryPanelObj(objPanel, false);
        }
    }

    /// <summary>
    /// 真正删除对象
    /// </summary>
    /// <param name="objPanel"></param>
    private void _DestoryPanelObj(GameObject objPanel, string strPanelName, bool immediately = false)
    {
        // DestroyImmediate removes the object now, while Destroy defers removal to the end of the
        // frame. The destroy event fires in both cases, carrying the name captured before
        // renaming.
        if (immediately)
        {
            UnityEngine.Object.DestroyImmediate(objPanel);
        }
        else
        {
            UnityEngine.Object.Destroy(objPanel);
        }
        tagGuiDestoryPanel panelDestoryEvent = new tagGuiDestoryPanel();
        panelDestoryEvent.strPanelName = strPanelName;
        EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_GUI_DESTORY_PANEL, panelDestoryEvent);
    }
    public void DestoryPanelObj(GameObject objPanel, bool immediately = false)
    {
        if (objPanel != null)
        {
            // The name is saved for the event, then replaced so that name lookups such as
            // GetRootPanelObj stop matching an object whose deferred Destroy is still pending.
            // Without this, a ShowPanelObj in the same frame would find and reactivate the dying
            // object.
            string strPanelName = objPanel.name;
            objPanel.name = "DestoryObj";
            BasePanel basePanel = GetBasePanel(objPanel);
            if (basePanel != null)
            {
                //优先于 删除索引
                m_listBasePanel.Remove(basePanel);
                _DestoryPanelObj(objPanel, strPanelName, immediately);
            }
            else
            {
                _DestoryPanelObj(objPanel, strPanelName, immediately);
            }
        }
    }
    public void DestroyAllChild(GameObject objParent)
    {
        if (objParent != null)
        {
            // Children are only deactivated, renamed and queued for deferred destruction, so the
            // child list does not change during the loop. They are not removed from the tracked
            // list, and no destroy event fires.
            foreach ( Transform child in objParent.transform)
            {
                child.gameObject.SetActive(false);
                child.name = "DestoryObj";
                UnityEngine.Object.Destroy(child.gameObject);
            }
        }
    }
    /// <summary>
    /// 销毁所有面板
    /// </summary>
    public void DestoryAllPanelObj(bool immediately = false)
    {
        if (m_listBasePanel != null)
        {
            // Each call removes the first entry, because that entry is the very BasePanel found on
            // its object. The list therefore shrinks by one per pass until it is empty.
            while (m_listBasePanel.Count > 0)
            {
                DestoryPanelObj(m_listBasePanel[0].gameObject, immediately);
            }
        }
    }
    public void Destory()
    {
        // The mask goes first because EnableFullMask works through ShowPanelObj, which needs the
        // root. Tracked panels go next, then the root itself.
        EnableFullMask(false);
        DestoryAllPanelObj();
        if (m_UIRoot != null)
        {
            UnityEngine.Object.Destroy(m_UIRoot);
            m_UIRoot = null;
        }
        g_Mgr = null;
    }
    public static T GetComponentOnRoot<T>(string strPanelName) where T : UnityEngine.Component
    {
        if (string.IsNullOrEmpty(strPanelName))
        {
            return null; 
        }
        // Calling this creates the manager if none exists yet.
        GameObject root = GetSingel().GetRoot();
        Transform child = Global.GetTransformChild(root, strPanelName);
        if (child != null)
        {
            return child.GetComponent<T>();
        }
        return null;
    }
    public static T GetComponentOnParent<T>(GameObject objParent, string strChildName) where T : UnityEngine.Component
    {
        if (objParent != null)
        {
            Transform childTrans = Global.GetTransformChild(objParent, strChildName);
            if (childTrans != null)
            {
                return childTrans.GetComponent<T>();
            }
        }
        return null;
    }
    /// <summary>
    /// Finds the parent by name under the root, then the child under that parent.
    /// </summary>
    public static T GetComponentOnParent<T>(string strParentName, string strChildName) 
        where T:UnityEngine.Component
    {
        //对不起，你还没有让 UI 生命
        if (GetSingel().GetRoot() == null)
            return null;

        if (string.IsNullOrEmpty(strParentName)||string.IsNullOrEmpty(strChildName))
            return null;

        GameObject root = GetSingel().GetRoot();
        Transform parentTrans = Global.GetTransformChild(root, strParentName);

        if (parentTrans != null)
        {
            return GetComponentOnParent<T>(parentTrans.gameObject, strChildName);        
        }
        return null;
    }

    public void ReConniton()
    {
        if (m_listBasePanel == null)
            return;

        int nCount = m_listBasePanel.Count;
        if (nCount > 0)
        {
            for (int i = 0; i != nCount; ++i)
            {
                if (m_listBasePanel[i].itfReConnitonOnSelf)
                {
                    m_listBasePanel[i].OnReConnection();
                }
            }
        }
    }
    
    /// <summary>
    /// The prefab is instantiated with no parent, so setting localPosition puts it at vWorldPos in
    /// world space. A positive fDeadTime reuses or adds a ParticleAutoDestory and hands it the
    /// lifetime and callback. Zero or a negative value leaves the effect alive and ignores
    /// OnDestroy.
    /// </summary>
    public static GameObject CreateParticle( Vector3 vWorldPos,string strParticleName,float fDeadTime,ParticleAutoDestory.OnParticleDestory OnDestroy )
    {
        GameObject objPrefab = ResourceManager.LoadResources<GameObject>(
            ResourceManager.STR_PATH_PARTICLE, strParticleName);
        if (objPrefab != null)
        {
            GameObject objFX = UnityEngine.Object.Instantiate(objPrefab) as GameObject;
            if (objFX != null)
            {
                objFX.transform.localPosition = vWorldPos;
                objFX.transform.localScale    =  Vector3.one;
                if (fDeadTime > 0.0f)
                {
                    ParticleAutoDestory autoDestory = objFX.GetComponent<ParticleAutoDestory>();
                    if (autoDestory == null)
                    {
                        autoDestory = objFX.AddComponent<ParticleAutoDestory>();
                    }
                    autoDestory.m_fDestoryTime = fDeadTime;
                    autoDestory.OnDestroy = OnDestroy;
                }//设置销毁时间
                objFX.SetActive(true);
                return objFX;
            }
        }
        return null;
    }

    /// <summary>
    /// Depth-first walk from the UI camera that calls ChangeLanguage on every descendant's UILabel.
    /// The camera object itself is not checked.
    /// </summary>
    public void ChangeLanguage()
    {
        _ChangeLanguage(m_UICamera);
    }
    private void _ChangeLanguage(GameObject objTransform)
    {
        if (objTransform == null)
            return;
        foreach (object child in objTransform.transform)
        {
            if (child != null)
            {
                UILabel comp = (child as Transform).GetComponent<UILabel>();
                if (comp != null)
                {
                    comp.ChangeLanguage();
                }
                _ChangeLanguage((child as Transform).gameObject);
            }
        }

    }
    /// <summary>
    /// Sex 1 gives the "RoleMale" name and any other value the "RoleFemale" name. The suffix is not
    /// type plus one for every type: type 3 gives "05" and type 4 gives "04", so type 3 with sex 1
    /// yields "RoleMale05". Types outside 0 to 4 return an empty string.
    /// </summary>
    public string GetHeadPic(int nRoleType, int nSex)
    {
        if (nRoleType == 0) // 剑之子
        {
            if (nSex == 1)
            {
                return "RoleMale01";
            }
            else
            {
                return "RoleFemale01";
            }
        }
        else if (nRoleType == 1) // 赏金猎人
        {
            if (nSex == 1)
            {
                return "RoleMale02";
            }
            else
            {
                return "RoleFemale02";
            }
        }
        else if (nRoleType == 2) // 仙子
        {
            if (nSex == 1)
            {
                return "RoleMale03";
            }
            else
            {
                return "RoleFemale03";
            }
        }
        else if (nRoleType == 3) // 玄武
        {
            if (nSex == 1)
            {
                return "RoleMale05";
            }
            else
            {
                return "RoleFemale05";
            }
        }
        else if(nRoleType == 4) //火龙
        {
            if (nSex == 1)
            {
                return "RoleMale04";
            }
            else
            {
                return "RoleFemale04";
            }
        }
        return string.Empty;
    }

    /// <summary>
    /// Loads each listed atlas in turn, and on a hit sets i to the length, which ends the loop with
    /// that atlas kept. With no hit, the result is the last atlas loaded ("Ui3"), or null if it
    /// failed to load, so a non-null result alone does not show the sprite was found.
    /// </summary>
    public UIAtlas FindAtlasBySpriteName(string spriteName)
    {
        UIAtlas atlas = null;

        for(int i = 0; i < uiatlas.Length; ++i)
        {
            atlas = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, uiatlas[i]);
            if( atlas != null )
            {
                if( atlas.GetSprite(spriteName) != null )
                {
                    i = uiatlas.Length;
                }
            }
        }

        return atlas;
    }

    public static BasePanel GetBasePanelOnChild(ref Transform transChild)
    {
        // Walks up from the parent, so a BasePanel on transChild itself is never returned. The
        // result is the nearest ancestor's BasePanel, or null at the top of the hierarchy.
        if (transChild == null)
        {
            return null;
        }
        Transform parent = transChild.transform.parent;
        if (parent != null)
        {
            BasePanel basePanel = parent.GetComponent<BasePanel>();
            if (basePanel != null)
            {
                return basePanel;
            }
            return GetBasePanelOnChild(ref parent);
        }
        return null;
    }
    /// <summary>
    /// 模拟OnClick
    /// </summary>
    public static void SimulationOnClick(Vector3 vMousePos,bool bImmediately = true)
    {
        // Deferred mode runs the click after the end of the current frame, on a coroutine owned by
        // GameMainObj, which outlives the calling panel. With no GameMainObj, it clicks at once.
        if (!bImmediately && GameMainObj.GetSingel() != null)
        {
            GameMainObj.GetSingel().StartCoroutine(_IESimulationOnClick(vMousePos));
        }
        else
        {
            _SimulationOnClick(vMousePos);
        }
    }
    private static void _SimulationOnClick(Vector3 vMousePos)
    {
        // After a raycast hit at that screen point, OnClick goes to the current hoveredObject,
        // which is then cleared. Nothing happens when the ray hits no UI.
        if (UICamera.Raycast(vMousePos))
        {
            UICamera.Notify(UICamera.hoveredObject, "OnClick", null);
            UICamera.hoveredObject = null;
        }
    }
    private static System.Collections.IEnumerator _IESimulationOnClick(Vector3 vMousePos)
    {
        yield return new WaitForEndOfFrame();
        _SimulationOnClick(vMousePos);
    }

    public static void OnPlayerPropertyAddBtnClick(GameObject objBase,int nPropertyType)
    {
        // Destroys the calling panel by its object name, then shows ShopPanel with bFullMask
        // false, so the "ShopPanel" mask rule does not run here. Types 1 and 3 open tab 1 and type
        // 2 opens tab 8; other types choose no tab.
        string strPanelName = objBase.name;

        //自身可以选择销毁
        GetSingel().ShowPanelObj(strPanelName,false,true);

        GameObject shopObj = GetSingel().ShowPanelObj("ShopPanel",true,false,false);
        if (shopObj != null )
        {
            ShopPanel shopPanel = shopObj.GetComponent<ShopPanel>();
            if (shopPanel != null)
            {
                if (nPropertyType == 1 || nPropertyType == 3)
                {
                    //打开购买水晶面板
                    shopPanel.OpenTitel(1);
                }
                else if (nPropertyType == 2)
                {
                    //打开砸蛋面板
                    shopPanel.OpenTitel(8);
                }
            }       
        }
    }

    // 为了避免与NGUI本身的绑定 不在 BasePanel 里面存储或者设定相关标记位 接管
    public void EnableFullMask(bool bEnabel)
    {
        // Turning the mask on disables the terrain control, and turning it off re-enables it and
        // destroys FullMaskPanel. "FullMaskPanel" is in none of AutoEnableFullMask's lists, so the
        // nested ShowPanelObj does not loop back here.
        SenceTerrainCtrl.Enbale(!bEnabel);
        ShowPanelObj("FullMaskPanel", bEnabel, true, true);
    }

    void AutoEnableFullMask(string strPanelName, bool bShow)
    {
        // Showing MainPanel or NPCDialogPanel clears the mask, showing a listed full-screen panel
        // sets it, and hiding NPCDialogPanel clears it. Hiding a listed panel leaves the mask as
        // it is.
        if (bShow)
        {
            //打开面板请求展开MaskCollider
            if ( strPanelName.CompareTo("MainPanel") == 0 || strPanelName.CompareTo("NPCDialogPanel") == 0)
            {   
                EnableFullMask(false);
            }

            if (   strPanelName.CompareTo("BagPanel") == 0
                || strPanelName.CompareTo("GemMixAndMosaicPanel") == 0
                || strPanelName.CompareTo("SelectChapterPanel") == 0
                || strPanelName.CompareTo("ChatPanel") == 0
                || strPanelName.CompareTo("FriendPanel") == 0
                || strPanelName.CompareTo("PVPPanel") == 0
                || strPanelName.CompareTo("TransferPanel") == 0
                || strPanelName.CompareTo("ShopPanel") == 0
                || strPanelName.CompareTo("MailPanel") == 0
                || strPanelName.CompareTo("SkillPanel") == 0
                || strPanelName.CompareTo("MercenaryPanel") == 0

                ||  strPanelName.CompareTo("MercenaryMixPanel") == 0
                ||  strPanelName.CompareTo("MercenaryStrengthPanel") == 0
                ||  strPanelName.CompareTo("ActivityPanel") == 0
                ||  strPanelName.CompareTo("SettingPanel") == 0

                || strPanelName.CompareTo("ActionHousePanel") == 0
                || strPanelName.CompareTo("ActivityDungeonPanel") == 0
                || strPanelName.CompareTo("LuckCardsPanel") == 0
                || strPanelName.CompareTo("RechargeActPanel") == 0
                || strPanelName.CompareTo("SelectMainChapterPanel") == 0
                || strPanelName.CompareTo("GuildPanel") == 0
                )
            {

                 EnableFullMask(true);
                 return;
            }
        }
        else 
	    {
            if ( strPanelName.CompareTo("NPCDialogPanel") == 0)
            {
                EnableFullMask(false);
                return;
            }
        }
    }
}
