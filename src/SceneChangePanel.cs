/*
 * Loading-screen singleton shown during scene changes. Awake picks a random background, and OnInit
 * a random title string. GetSingel creates and activates the panel and caches its progress bar.
 * StartChange resets the bar. Stop invokes onFinished, then destroys the panel and clears the
 * instance.
 */
using UnityEngine;
using System;


// 场景加载过场界面
public class SceneChangePanel : BasePanel
{
	private UIProgressBar m_ProgressBar;
	private static SceneChangePanel g_Instance = null;
	public delegate void OnFinished();

	public OnFinished onFinished;

	public UIProgressBar itfProgressBar
	{
		get
		{
			return m_ProgressBar;
		}
	}
	
	// 加载一张随机背景图
	void Awake()
	{
		UITexture uiBackgroundTex = GuiManager.GetComponentOnParent<UITexture>(gameObject, "Texture");
		if ( uiBackgroundTex != null )
		{
			// Integer Random.Range excludes its upper bound, so the texture is base_Loading1
			// through base_Loading5.
			uiBackgroundTex.mainTexture = ResourceManager.LoadResources<Texture>( ResourceManager.STR_PATH_SINGLE, "base_Loading"+UnityEngine.Random.Range( 1, 6 ) );
		}
	}

	public override void OnInit()
	{
		base.OnInit ();

		UILabel labelTitle = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelTitel");
		if ( labelTitle != null )
		{
			// Title id comes from 80000 to 80020 inclusive.
			labelTitle.text = DataManager.GetSingel().GetLanguageString( UnityEngine.Random.Range( 80000, 80021 ) );
 		}
		itfNeedInitEff = false;
	}

    public static bool IsExits()
    {
        return g_Instance != null;
    }

	public static SceneChangePanel GetSingel()
	{
	    if (g_Instance == null)
		{
			GameObject objPanel = GuiManager.GetSingel().CreatePanelObj("SceneChangePanel", "StrechWidth");
			if (objPanel != null)
			{
                objPanel.SetActive(true);
                g_Instance = objPanel.GetComponent<SceneChangePanel>();
				// Init runs only when the created object carries this component.
				if ( g_Instance != null )
				{
					g_Instance.Init();
				}
			}
		}
	    return g_Instance;
	}

	private void Init()
	{
		gameObject.SetActive(true);
		m_ProgressBar = gameObject.GetComponentInChildren<UIProgressBar>();
	}
	
	private void Reset()
	{
		if( m_ProgressBar != null )
		{
			// Returns the bar to empty, fully opaque and filling left to right before a new load.
			m_ProgressBar.fillDirection = UIProgressBar.FillDirection.LeftToRight;
			m_ProgressBar.alpha = 1;
			m_ProgressBar.value = 0;
		}
		
	}

	public void Stop()
	{
	    // The callback fires before teardown, so it can still use the panel.
	    if (onFinished!= null)
			onFinished();
		if (g_Instance != null)
        {
			GuiManager.GetSingel().DestoryPanelObj(g_Instance.gameObject, false);
            g_Instance = null;
        }
	}

    void OnDestroy()
    {
        if (g_Instance != null)
        {
            g_Instance = null;
        }
    }

	public void StartChange()
	{
		Reset();
	}
}
