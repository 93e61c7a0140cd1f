/*
 * Runs scene changes through a lazily created singleton. LoadLevel clears entities and panels,
 * lets EntityManager and Global prepare through PerChangeMap, shows SceneChangePanel and starts
 * ietLoadLevel as a coroutine on GameMainObj. The coroutine holds the new scene back until it is
 * nearly loaded and feeds progress to the panel. It then activates the scene, clears m_bLoading,
 * calls the caller's callback and finally BackChangeMap. Destory stops a running load before
 * dropping the singleton.
 */
using UnityEngine;
using System.Collections;
using AnyPlay;

/// <summary>
/// 场景切换管理
/// 用于多线程载入关卡
/// </summary>
public class LoadLevelManager
{
    private AsyncOperation m_loadAO = null;
    public delegate void OnLoadDone();
    /// <summary>
    /// Replaced on every LoadLevel call; it runs after the scene activates and before
    /// BackChangeMap.
    /// </summary>
    public OnLoadDone m_OnLoadDone = null;
    private static LoadLevelManager g_Mgr = null;   
    private string m_szCurScene = string.Empty;
    private bool m_bLoading = false;
    /// <summary>
    /// The running load coroutine, kept so CloseLoad can stop it; cleared when the load finishes.
    /// </summary>
    private IEnumerator m_itorLoad = null;
    /// <summary>
    /// Reads 0 when no load is active; during a load it stays below 0.9 until activation is
    /// allowed.
    /// </summary>
    public float itfLoadProgress { get { return m_loadAO != null ? m_loadAO.progress : 0f; } }
    /// <summary>
    /// 单件
    /// </summary>
    /// <returns></returns>
    public static LoadLevelManager GetSingel()
	{
		if( g_Mgr == null )
		{
			g_Mgr = new LoadLevelManager();
            g_Mgr.InitData();
		}
			
		return g_Mgr;
	}
    public static bool IsExits()
    {
        return g_Mgr != null;
    }
    /// <summary>
    /// 初始化数据
    /// </summary>
    void InitData()
    {
    }
    /// <summary>
    /// 销毁
    /// </summary>
	public  void Destory( )
	{
        // Any running load coroutine is stopped first, so the callback and BackChangeMap never run
        // for that load.
        CloseLoad();
		g_Mgr = null;
	}
    /// <summary>
    /// 异步控制接口
    /// </summary>
    public AsyncOperation itfAsyncOperation { get { return m_loadAO; } set { m_loadAO = value; } }

    public bool itfLoading { get { return m_bLoading; } }
    /// <summary>
    /// 转换地图前
    /// </summary>
    public void PerChangeMap()
    {
        if (EntityManager.IsExits())
        {
            EntityManager.GetSingel().PerChangeMap();
        }
        if (Global.IsExits())
        {
            Global.GetSingel().PerChangeMap();
        }
    }
    /// <summary>
    /// 转换地图后
    /// </summary>
    public void BackChangeMap()
    {
        EntityManager.GetSingel().BackChangeMap();
        Global.GetSingel().BackChangeMap();
    }
    /// <summary>
    /// 读取场景
    /// </summary>
    /// <param name="strLevelName"></param>
    public void LoadLevel(string strLevelName, OnLoadDone onDoneCallBack = null)
    {
        
        // Nothing happens without GameMainObj, because the coroutine has to run on it.
        if (GameMainObj.GetSingel() != null)
        {
            m_szCurScene = strLevelName;
            m_OnLoadDone = onDoneCallBack;
            if (EntityManager.IsExits())
            {
                tagBaseEvent base_event = new tagBaseEvent();
                // Listeners get the begin-destroy event before EntityManager removes the entities.
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_BEGIN_DESTROY_ALL_ENTITY, base_event);
                EntityManager.GetSingel().DestoryAllEntity(false);
                
            }
            PerChangeMap();            
            m_bLoading = true;
  
            if (GuiManager.IsExits())
            {
                GuiManager.GetSingel().DestoryAllPanelObj(false);
            }
            SceneChangePanel.GetSingel().StartChange();
            StartLoad();
        }
	}
    /// <summary>
    /// 终止加载
    /// </summary>
    void CloseLoad()
    {
        if (m_itorLoad != null)
        {
            GameMainObj.GetSingel().StopCoroutine(m_itorLoad);
            m_itorLoad = null;
        }
    }
    void StartLoad()
    {
        m_itorLoad = ietLoadLevel(m_szCurScene);
        GameMainObj.GetSingel().StartCoroutine(m_itorLoad);
    }
	/// <summary>
	/// 多线程读取场景
	/// </summary>
	/// <param name="strLevelName"></param>
	/// <returns></returns>
	IEnumerator ietLoadLevel( string strLevelName  )
	{		
		//异步读取场景。	
		m_loadAO = Application.LoadLevelAsync(strLevelName);
        if (m_loadAO != null)
        {
            // While activation is held back, Unity stops progress at 0.9, so the loop below waits
            // for 0.9 rather than 1.0.
            m_loadAO.allowSceneActivation = false;
        }
		//在读取场景没有完成之前，一直循环.  也可以显示读取进度条啥的东西
        if (m_loadAO != null)
        {
            while (m_loadAO != null && m_loadAO.progress < 0.9f)
            {
                yield return new WaitForEndOfFrame();
                if (SceneChangePanel.IsExits())
                {
                    if (SceneChangePanel.GetSingel().itfProgressBar != null)
                    {
                        // The bar shows progress plus 0.1. At 0.45 it reads 0.55, and once
                        // progress reaches 0.9 it reads 1.0 just before the loop ends.
                        SceneChangePanel.GetSingel().itfProgressBar.value = m_loadAO.progress + 0.1f;
                    }
                    else
                    {
                        LogManager.LogWarning("进度条是null");
                    }
                }
            }
        }
        else
        {
            LogManager.LogError("ietLoadLevel---m_loadAO--->null");
        }
        yield return new WaitForEndOfFrame();
        if(m_loadAO != null)
        {
            m_loadAO.allowSceneActivation = true;
        }        
		
		// Yielding the operation resumes the coroutine after activation. The fields are cleared
		// last, so itfLoadProgress drops back to 0 and CloseLoad finds nothing to stop.
		yield return m_loadAO;
        m_bLoading = false;
        if (m_OnLoadDone != null)
        {
            m_OnLoadDone();
        }
        BackChangeMap();
        m_loadAO = null;
        m_itorLoad = null;
        
	}
}
