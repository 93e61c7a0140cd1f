/*
 * Lazily created singleton queue panel that shows a waiting number. GetSingel builds it through
 * GuiManager, caches its label and sets depth 69. Destory removes it and always clears the
 * instance. The clean button returns to login.
 */
using UnityEngine;

/************************************************************
 文件名：	QueuingPanel.cs
 说明：	排队界面
************************************************************/
public class QueuingPanel : MonoBehaviour
{
	
	private UILabel m_uiLabelInfo;
	public QueuingPanel()
	{}
	
	static QueuingPanel g_Instance = null;
	
	public static QueuingPanel GetSingel()
	{
		if (g_Instance == null)
		{
			GameObject objPanel = GuiManager.GetSingel().CreatePanelObj("QueuingPanel", "StrechWidth");
			if (objPanel != null)
			{
				g_Instance = objPanel.GetComponent<QueuingPanel>();
				g_Instance.Init();
				
				UIPanel trans = objPanel.GetComponent<UIPanel>();
				if (trans != null)
				{
					trans.depth = 69;
				}
				objPanel.SetActive(true);
			}
		}
		return g_Instance;
	}
	
	public static bool IsInit()
	{
		return g_Instance!=null;
	}
	
	/// <summary>
	/// Uses GuiManager teardown when the manager still exists, otherwise plain Unity Destroy. The
	/// static reference is cleared either way, so the next GetSingel creates a fresh panel.
	/// </summary>
	public static void Destory()
	{
		if (g_Instance != null && g_Instance.gameObject != null)
		{
			if(GuiManager.IsExits())
			{
				GuiManager.GetSingel().DestoryPanelObj(g_Instance.gameObject,true);
			}else
			{
				Destroy(g_Instance.gameObject);
			}
		}
		g_Instance = null;
	}
	
	public void Init()
	{
		if (m_uiLabelInfo == null)
		{
			m_uiLabelInfo = GuiManager.GetComponentOnParent<UILabel>(gameObject,"LabelInfo");
		}
	}
	
	/// <summary>
	/// Does nothing until Init has found LabelInfo. The localized template receives the number as
	/// its first format argument.
	/// </summary>
	public void ShowNumer(int nNumber)
	{
		if (m_uiLabelInfo != null)
		{
			string strText = "*<28764>*";
			DataManager.GetSingel().AdaptationLabelLanguage(ref strText);
			m_uiLabelInfo.text = string.Format(strText, nNumber.ToString());
		}
	}
	
	public void OnBtnCleanClick()
	{
		GameMainObj.GetSingel().RestToLogin();
	}
}
