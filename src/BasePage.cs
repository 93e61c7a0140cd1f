/*
 * Base component for one page of a panel. It stores the owning panel and an optional parent page,
 * and turns clicked item names into parameters. It hands every child UILabel to an overridable
 * hook, and shows or hides its own GameObject when the page opens or closes.
 */
using System;
using UnityEngine;

public class BasePage : MonoBehaviour
{
    public BasePanel m_RootPanel;
    public bool m_bInitUI;

    /// <summary>
    /// Returns null when no root panel is set, and also when the stored panel is not a T, because
    /// the as cast gives null on a type mismatch.
    /// </summary>
    public T GetRootPanel<T>() where T : BasePanel
    {
        if (m_RootPanel != null)
        {
            return m_RootPanel as T;
        }
        return null;
    }

    public virtual void Awake()
    {
        m_bInitUI = false;
    }

    public BasePage m_Parent;
    public string[] m_aryParams;
    public bool m_bValidClick;
    public virtual void OnItemClick(GameObject obj)
    {
        m_bValidClick = false;
        // Item names take the form "prefix&param...". A click counts as valid only when the prefix
        // is "item" and at least one parameter follows.
        m_aryParams = obj.name.Split('&');
        // Example: "item&5" splits into two parts and is valid, while "item" alone or "btn&5"
        // leaves m_bValidClick false. In every case m_aryParams still keeps the split result.
        if (m_aryParams.Length >= 2)
        {
            switch (m_aryParams[0])
            {
                case "item":
                    {
                        m_bValidClick = true;
                    }
                    break;
            }
        }
    }

    public virtual void SetRootPanel(BasePanel panel)
    {
        m_RootPanel = panel;
    }

    public virtual void SetParent(GameObject root) { }

    public virtual void OnDestroy()
    {
        m_Parent = null;
    }

    /// <summary>
    /// True only when a parent is set and equals the given page; a page with no parent is never
    /// reported as a child.
    /// </summary>
    public bool IsParentPage(BasePage page)
    {
        if (m_Parent != null && m_Parent.Equals(page))
        {
            return true;
        }
        return false;
    }

    public void SettingText(GameObject go, string[] txt)
    {
        UILabel[] lbls = go.GetComponentsInChildren<UILabel>();
        foreach (UILabel lbl in lbls)
        {
            SelectLable(lbl, txt);
        }
    }

    public virtual void SelectLable(UILabel lbl, string[] txt) { }

    public virtual void OpenPage()
    {
        gameObject.SetActive(true);
    }
    public virtual void ClosePage()
    {
        gameObject.SetActive(false);
    }
}
