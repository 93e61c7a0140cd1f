/*
 * Singleton progress-bar panel for a timed action. SetTime resets the bar and sets the duration.
 * Update then fills the bar over that duration and fades its alpha out over 0.8s. Stop fires
 * onFinished and destroys the panel. For example, with SetTime(2), the bar reads 0.5 after one
 * second.
 */
using UnityEngine;

public class SingsPanel : BasePanel
{
	private UIProgressBar	m_ProgressBar 		= null;
	private float			m_fEndTime 			= 0;
	private float			m_fPercent 			= 0;
	private float			m_fElapsedTime 		= 0;
	private Stage 			m_eStage 			= Stage.None;
	
	public delegate void OnFinished();
	public OnFinished		onFinished;
	private enum Stage
	{
		None = 0,
		Fill,
		Alpha,
	}
	
	private static SingsPanel g_Instance = null;
	public static SingsPanel iftInstance { get {return g_Instance;} }
	
	public static bool IsExits()
	{
		return g_Instance != null;
	}
	
	public static SingsPanel GetSingel()
	{
		if (g_Instance == null) 
		{
			GameObject obj = GuiManager.GetSingel().CreatePanelObj("SingsPanel","StrechWidth");
			if( obj != null ) 
			{
				g_Instance = obj.GetComponent<SingsPanel>();
				if( g_Instance != null ) { g_Instance.Init(); }
			}
			
		}
		return g_Instance;
	}
	
	public override void OnInit ()
	{
		base.OnInit ();
		itfNeedInitEff = false;
	}
	
	private void Init()
	{
		m_ProgressBar = gameObject.GetComponentInChildren<UIProgressBar>();
	}
	
	/// <summary>
	/// Puts the bar back to empty and fully opaque and restarts the fill stage. SetTime calls this
	/// each time.
	/// </summary>
	private void Reset()
	{
		if( m_ProgressBar != null ) 
		{
			m_ProgressBar.fillDirection = UIProgressBar.FillDirection.LeftToRight;
			m_ProgressBar.alpha = 1f;
			m_ProgressBar.value = 0.0f;
		}
		gameObject.SetActive(true);
		m_fElapsedTime = 0f;
		m_eStage = Stage.Fill;
	}
	
	/// <summary>
	/// onFinished fires before the panel is destroyed, and the static reference is cleared so the
	/// next GetSingel creates a new panel.
	/// </summary>
	public void Stop()
	{
		m_eStage = Stage.None;
		if (onFinished != null) onFinished();
		if( g_Instance != null )
		{
			GuiManager.GetSingel().DestoryPanelObj(g_Instance.gameObject,false);
			g_Instance = null;
		}
		
	}
	
	public void SetTime(float t)
	{
		Reset();
		m_fEndTime = t;
	}
	
	/// <summary>
	/// If the progress bar is missing, the panel stops on its first frame. In Stage.None the time
	/// is still accumulated, but nothing changes.
	/// </summary>
	void Update ()
	{
		if( m_ProgressBar != null )
		{
			m_fElapsedTime += Time.deltaTime;
			m_fPercent = m_fElapsedTime / m_fEndTime;
			switch (m_eStage)
			{
			case Stage.Fill:
				if (m_fPercent <= 1)
				{
					m_ProgressBar.value = m_fPercent;
				}
				else
				{
					// The elapsed time resets and the duration becomes 0.8s, so the same percent
					// calculation drives the fade.
					m_eStage = Stage.Alpha;
					m_fElapsedTime = 0;
					m_fEndTime = 0.8f;
				}
				break;
			case Stage.Alpha:
				if (m_fPercent <= 1)
				{
					m_ProgressBar.alpha = 1 - m_fPercent;
				}
				else
				{
					Stop();
				}
				break;
			}
		} else {
			Stop();
		}
	}
}
