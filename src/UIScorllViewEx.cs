/*
 * Pending items wait in a queue until Update turns the whole batch into grid children and lays the
 * grid out once. AddItem instead parents an object that already exists, at once. The grid is
 * looked up lazily among the children, inactive ones too. While there is no grid, every method
 * returns quietly and pending items keep waiting. ClearItem and ClearAllItem detach each child
 * before Destroy, because Destroy only takes effect at frame end and childCount, and so
 * itfItemNum, would still count it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's scroll list: an NGUI scroll view whose items live under its UIGrid. Items added with
/// AddItemDelayEx are made from a template on the next frame, named, activated and handed to the
/// caller's callback; the grid is then laid out again.
/// </summary>
public class UIScorllViewEx : UIScrollView
{
	private UIGrid m_uiGrid = null;
	private List<tagItemDelay> m_listDelayItem = new List<tagItemDelay>();

	public UIGrid UIGrid
	{
		get
		{
			if (m_uiGrid == null)
			{
				// The true argument lets an inactive grid be found. The result is cached until
				// that grid is destroyed and compares equal to null.
				m_uiGrid = GetComponentInChildren<UIGrid>(true);
			}
			return m_uiGrid;
		}
	}
	public GameObject ObjGrid
	{
		get { return UIGrid != null ? UIGrid.gameObject : null; }
	}
	/// <summary>
	/// Items under the grid plus those still waiting to be made.
	/// </summary>
	public int itfItemNum
	{
		get { return (ObjGrid != null ? ObjGrid.transform.childCount : 0) + m_listDelayItem.Count; }
	}
	public bool itfShouldMove
	{
		get { return shouldMove; }
	}

	public void AddItem(GameObject objItem)
	{
		if (objItem == null || ObjGrid == null)
			return;
		objItem.transform.parent = ObjGrid.transform;
		objItem.transform.localPosition = Vector3.zero;
		objItem.transform.localScale = Vector3.one;
		UIGrid.Reposition();
	}

	public void AddItemDelayEx(GameObject objTemp, OnItemUpdateFucAutoInit fuc, string strName = "Item", Hashtable hash = null)
	{
		AddDelayItem(objTemp, strName, null, fuc, null, hash);
	}
	public void AddItemDelayEx(GameObject objTemp, OnItemUpdateFucParams fuc, string strName = "Item", Hashtable hash = null)
	{
		AddDelayItem(objTemp, strName, null, null, fuc, hash);
	}
	public void AddItemDelayEx(GameObject objTemp, OnItemUpdateFuc fuc, string strName = "Item", Hashtable hash = null)
	{
		AddDelayItem(objTemp, strName, fuc, null, null, hash);
	}
	private void AddDelayItem(GameObject objTemp, string strName, OnItemUpdateFuc fucOrdinary, OnItemUpdateFucAutoInit fucAutoInit, OnItemUpdateFucParams fucParams, Hashtable hash)
	{
		if (objTemp == null)
			return;
		tagItemDelay item = new tagItemDelay();
		item.strItemName = strName;
		item.objInsTemp = objTemp;
		item.fucOrdinary = fucOrdinary;
		item.fucAutoInit = fucAutoInit;
		item.fucParams = fucParams;
		item.fun_ags = hash;
		m_listDelayItem.Add(item);
	}

	void Update()
	{
		if (m_listDelayItem.Count == 0 || ObjGrid == null)
			return;
		// Copy and clear the queue first, so a callback that queues more items adds them for the
		// next frame instead of changing the list being walked.
		List<tagItemDelay> listItem = new List<tagItemDelay>(m_listDelayItem);
		m_listDelayItem.Clear();
		foreach (tagItemDelay item in listItem)
		{
			GameObject objItem = Object.Instantiate(item.objInsTemp) as GameObject;
			objItem.name = item.strItemName;
			objItem.transform.parent = ObjGrid.transform;
			objItem.transform.localPosition = Vector3.zero;
			objItem.transform.localScale = Vector3.one;
			objItem.SetActive(true);
			if (item.fucAutoInit != null)
			{
				item.fucAutoInit(objItem);
			}
			if (item.fucOrdinary != null)
			{
				item.fucOrdinary();
			}
			if (item.fucParams != null)
			{
				// A caller's hashtable is reused and gets its "item" entry overwritten for each
				// item made. With none given, a fresh table carries only the new item.
				Hashtable hash = item.fun_ags != null ? item.fun_ags : new Hashtable();
				hash["item"] = objItem;
				item.fucParams(hash);
			}
		}
		UIGrid.Reposition();
	}

	public void ClearItem(GameObject objItem)
	{
		if (objItem == null)
			return;
		objItem.transform.parent = null;
		Object.Destroy(objItem);
		if (UIGrid != null)
			UIGrid.Reposition();
	}

	public void ClearAllItem()
	{
		// Pending items are dropped even when no grid exists yet.
		m_listDelayItem.Clear();
		if (ObjGrid == null)
			return;
		// Collect the children first, because setting parent to null while enumerating the grid's
		// transform would change the collection being walked.
		List<Transform> listChild = new List<Transform>();
		foreach (Transform child in ObjGrid.transform)
		{
			listChild.Add(child);
		}
		foreach (Transform child in listChild)
		{
			child.parent = null;
			Object.Destroy(child.gameObject);
		}
	}
}
