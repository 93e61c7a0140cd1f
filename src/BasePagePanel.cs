/*
 * Panel that owns an array of pages and shows one at a time by index. Awake resets the current
 * index to -1. Start links each page back to this panel and hides it. A page therefore opens only
 * when CurPage is set to a new valid index.
 */
using UnityEngine;
using GameMsg;


public class BasePagePanel : BasePanel {
    public int m_iCurPage;
    public BasePage[] m_aryPage;

    /// <summary>
    /// Returns null for an empty slot or for a page that is not a T. An index outside the array
    /// throws.
    /// </summary>
    public T GetPage<T>(int idx)
        where T : BasePage
     {
         if (m_aryPage[idx] != null)
             return m_aryPage[idx] as T;
         else
             return null;
    }

    public int CurPage
    {
        get{ return m_iCurPage;}

        set
        { 
            // Unchanged, out-of-range or empty-slot indices are ignored; otherwise the index is
            // stored and that page's OpenPage runs.
            if( m_iCurPage == value )
                return;
            if( value < 0 || value >= m_aryPage.Length)
                return;
            if (m_iCurPage >= 0 && m_iCurPage < m_aryPage.Length)
                ;
            if(m_aryPage[value] != null)
            {
                m_iCurPage = value;
                m_aryPage[m_iCurPage].OpenPage();
            }
        }
    }

	// Use this for initialization
	public virtual void  Awake ()
    {
        if (m_aryPage == null || m_aryPage.Length == 0)
        {
            gameObject.SetActive(false);
            Debug.Log("发生错误了----》Awake-----" + name);
        }
	    // Starting at -1 lets the first valid assignment, even 0, get past the unchanged-value
	    // check.
	    m_iCurPage = -1;
	}

    public virtual void Start()
    {
        if (m_aryPage != null)
        {
            for (int i = 0; i < m_aryPage.Length; ++i)
            {
                if (m_aryPage[i] != null)
                {
                    m_aryPage[i].SetRootPanel(this);
                    m_aryPage[i].gameObject.SetActive(false);
                }
            }
        }
    }
    //调用这个接口设置多国语言
    public virtual void SettingText(GameObject go, string[] txt)
    {
        UILabel[] label =  go.GetComponentsInChildren<UILabel>();
        foreach (var v in label)
        {
            SelectLable(v, txt);
        }
    }
    //该接口返回多国语言的label标签
    public virtual void SelectLable(UILabel lbl, string[] txt) { 
    }



}    
