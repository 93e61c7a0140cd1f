/*
 * Generic title-and-text message box. Awake finds the child labels named title and showtext.
 * SettingContent fills them and toggles the background, skipping any part that is null. OnClose
 * hides the panel by its own object name.
 */
using UnityEngine;

public class SecondaryBox : BasePanel
{
	public  UILabel m_labContent;
	public  UILabel m_labTitle;
	public GameObject m_objBackGround;
    public SecondaryBox()
    {
    }
	
	public void SettingContent(string title, string content, bool show_background = true)
	{
		if ( m_objBackGround != null )
		{
			m_objBackGround.SetActive( show_background );
		}
		if( m_labContent != null )
		{
			m_labContent.text = content;
		}
		if( m_labTitle != null )
		{
			m_labTitle.text = title;
		}
	}

	void  Awake()
	{
		UILabel[] labels = GetComponentsInChildren<UILabel>();
		// If several labels share a name, the last one found wins.
		for( int i=0;i<labels.Length;i++ )
		{
			if( labels[i].name.Equals( "title" ) )
			{
				m_labTitle = labels[i];
			}
			else if ( labels[i].name.Equals( "showtext" ) )
			{
				m_labContent = labels[i];
			}
		}
	}

	public void OnClose()
	{
		GuiManager.GetSingel().ShowPanelObj( name, false, true, true );
	}
}
