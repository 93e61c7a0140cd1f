/*
 * Base for pages that show one scroll-view item per entry of m_dynItem. ShowItem replaces the
 * entries and calls ResetScrollView, which clears the view and lets Generator request one item per
 * entry through CreateItem. Each request carries a hash with the entry and its index. ItemUpdate
 * receives that hash back with the created GameObject, activates it and calls the ItemExtraSet
 * hook, and subclasses cast the entries to their own row type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MultipleItemPage: BasePage 
{
    public GameObject m_Template;
    public UIScorllViewEx m_uiScorllViewPage;
    public ArrayList m_dynItem;
    public UIGrid.Sorting m_ShowSort = UIGrid.Sorting.Vertical;

    /// <summary>
    /// Builds one RankRole per entry; the ranking is the position plus one, so the first entry is
    /// rank 1, and the score is param1 cast to int.
    /// </summary>
    public ArrayList SetRankRoleInfo(List<GameDef.RankInfo> rank_lst)
    {
        ArrayList source = new ArrayList();

        PVPSys.RankRole rr = new PVPSys.RankRole();
        List<GameDef.Linkman> playerInfos = new List<GameDef.Linkman>();
            for (int i = 0; i < rank_lst.Count; ++i)
            {
                rr.m_szName = rank_lst[i].linkman.player.name;
                rr.m_iScore = (int)rank_lst[i].param1; //从服务器获取
                rr.m_iJob = rank_lst[i].linkman.player.occuid;
                rr.m_iSex = rank_lst[i].linkman.player.sex;
                rr.m_iRanking = i + 1;
                rr.m_szGUID = rank_lst[i].linkman.player.guid;
                source.Add(rr);
            }

            return source;

    }

    public virtual void SettingPageDesc(string desc)
    {
        // Writes desc into the child label named "desc" when one exists.
        UILabel uiLbl = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "desc");
        if (uiLbl != null)
        {
            uiLbl.text = desc;
        }
    }

    public override void OpenPage()
    {
        base.OpenPage();
        // While m_bInitUI is false the template is hidden so only generated items show, and the
        // description is cleared.
        if (!m_bInitUI)
        {
            if (m_Template != null)
            {
                m_Template.SetActive(false);
            }

            SettingPageDesc(string.Empty);
            
        }
    }

    /// <summary>
    /// Empties and drops the entries when the object is destroyed.
    /// </summary>
    override public void OnDestroy()
    {
        base.OnDestroy();
        if (m_dynItem != null)
        {
            m_dynItem.Clear();
        }
        m_dynItem = null;
    }

    override public void Awake()
    {
        base.Awake();
        // Falls back to the child named "Scroll View" when no scroll view was assigned; the entry
        // list is created here so ShowItem can use it.
        if (m_uiScorllViewPage == null)
        {
            m_uiScorllViewPage = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.gameObject, "Scroll View");
        }

        if (m_dynItem == null)
        {
            m_dynItem = new ArrayList();
        }
    }

    
    /// <summary>
    /// Coroutine that waits one frame before resetting the scroll view position.
    /// </summary>
    public IEnumerator WaitRefreshScrollViewPanel(UIScorllViewEx uiUIScorllViewTemp)
    {
        yield return null;
        uiUIScorllViewTemp.ResetPosition();
    }

    public virtual void ItemExtraSet(GameObject go, int idx)
    {

    }

    public virtual void Generator()
    {
        if (m_dynItem != null && m_dynItem.Count > 0)
        {
            int nItemIndex = 0;
            Hashtable hash;
           
            // nItemIndex always equals i, and each item is named "item&" followed by that index.
            for (int i = 0; i < m_dynItem.Count; ++i)
            {
                hash = Utility.Hash("dyn", m_dynItem[i], "index", i);
                CreateItem(nItemIndex, m_uiScorllViewPage, m_Template, hash);

                nItemIndex += 1;
            }
        }
    }

  
    public virtual void ResetScrollView()
    {
        // Both the scroll view and the template are needed; without either, the view is neither
        // cleared nor filled.
        if (m_uiScorllViewPage == null || m_Template == null)
        {
            Debug.LogWarning("m_uiScorllViewPage null || m_Template null -->");
            return;
        }
        m_uiScorllViewPage.ClearAllItem();
        Generator();
    }
    public virtual bool ItemUpdate( Hashtable hash)
    {
        // Only hashes carrying "dyn", "item" and "index" are handled; ItemExtraSet runs even when
        // the item is null, and true tells overrides that the hash was accepted.
        if (hash.ContainsKey("dyn") && hash.ContainsKey("item") && hash.ContainsKey("index"))
        {
            GameObject item =  (GameObject)hash["item"];
            if (item != null)
            {
                item.SetActive(true);
            }

            ItemExtraSet(item, (int)hash["index"]);
            return true;
        }
        return false;
    }

    public virtual void ShowItem(ArrayList lst)
    {
        if (m_uiScorllViewPage != null)
        {
            m_uiScorllViewPage.UIGrid.sorting = m_ShowSort;
        }

        // A null list keeps the current entries and view; TrimToSize runs only after the items
        // have been requested.
        if (lst != null )
        {
            m_dynItem.Clear();
            m_dynItem.AddRange(lst);
            ResetScrollView();
            m_dynItem.TrimToSize();
        }

    }

    /// <summary>
    /// Always returns null; the created item reaches ItemUpdate, the callback handed to
    /// AddItemDelayEx.
    /// </summary>
    public virtual GameObject CreateItem(int nIndex, UIScorllViewEx uiUIScorllViewTemp, GameObject template, Hashtable hash)
    {
        uiUIScorllViewTemp.AddItemDelayEx(template, ItemUpdate, "item&" + nIndex.ToString(), hash);
        return null;
    }
} 
