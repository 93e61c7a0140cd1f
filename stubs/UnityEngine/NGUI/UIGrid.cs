// Stand-in for NGUI's UIGrid, UITable and UIWrapContent: Reposition orders the active children and lays them out in cells or rows.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical, Custom }

	public Arrangement arrangement = Arrangement.Horizontal;
	/// <summary>Children are ordered by name unless the code asks for another order (ties keep their sibling order).</summary>
	public Sorting sorting = Sorting.Alphabetic;
	public int maxPerLine = 0;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;

	[System.NonSerialized] bool mReposition = false;

	/// <summary>Set to lay the grid out again on its next update.</summary>
	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	void Start()
	{
		Reposition();
		enabled = false;
	}

	void Update()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	/// <summary>The child at this place in the grid's order.</summary>
	public Transform GetChild(int index)
	{
		List<Transform> list = GetChildList();
		return index < list.Count ? list[index] : null;
	}

	internal static int SortByName(Transform a, Transform b) { return string.Compare(a.name, b.name); }
	static int SortHorizontal(Transform a, Transform b) { return a.localPosition.x.CompareTo(b.localPosition.x); }
	static int SortVertical(Transform a, Transform b) { return b.localPosition.y.CompareTo(a.localPosition.y); }

	/// <summary>The (active, unless hideInactive is off) children in the grid's order.</summary>
	public List<Transform> GetChildList()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		if (sorting == Sorting.Alphabetic) StableSort(list, SortByName);
		else if (sorting == Sorting.Horizontal) StableSort(list, SortHorizontal);
		else if (sorting == Sorting.Vertical) StableSort(list, SortVertical);
		return list;
	}

	internal static void StableSort(List<Transform> list, System.Comparison<Transform> cmp)
	{
		List<Transform> order = new List<Transform>(list);
		list.Sort((a, b) => { int r = cmp(a, b); return r != 0 ? r : order.IndexOf(a).CompareTo(order.IndexOf(b)); });
	}

	/// <summary>Places the children cell by cell, row after row (or column after column), from the top left.</summary>
	public void Reposition()
	{
		mReposition = false;
		List<Transform> list = GetChildList();
		int x = 0, y = 0;
		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			float depth = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, depth)
				: new Vector3(cellWidth * y, -cellHeight * x, depth);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

public class UITable : MonoBehaviour
{
	public int columns = 0;
	public bool hideInactive = true;
	/// <summary>Children are ordered by name (ties keep their sibling order).</summary>
	public bool sorted = true;
	public Vector2 padding = Vector2.zero;

	void Start()
	{
		Reposition();
		enabled = false;
	}

	/// <summary>Lays the active children out by their widget bounds, downward: left to right, a new row every `columns` children (0 = one row), padding around each.</summary>
	public void Reposition()
	{
		Transform myTrans = transform;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (t != null && (!hideInactive || t.gameObject.activeSelf)) list.Add(t);
		}
		if (sorted) UIGrid.StableSort(list, UIGrid.SortByName);
		if (list.Count == 0) return;

		int rowCount = columns > 0 ? list.Count / columns + 1 : 1;
		int columnCount = columns > 0 ? columns : list.Count;
		Bounds[,] bounds = new Bounds[rowCount, columnCount];
		Bounds[] columnBounds = new Bounds[columnCount];
		Bounds[] rowBounds = new Bounds[rowCount];
		int x = 0, y = 0;
		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			Bounds b = NGUIMath.CalculateRelativeWidgetBounds(t);
			Vector3 scale = t.localScale;
			b.min = Vector3.Scale(b.min, scale);
			b.max = Vector3.Scale(b.max, scale);
			bounds[y, x] = b;
			columnBounds[x].Encapsulate(b);
			rowBounds[y].Encapsulate(b);
			if (++x >= columns && columns > 0) { x = 0; ++y; }
		}

		x = 0; y = 0;
		float xOffset = 0f, yOffset = 0f;
		for (int i = 0; i < list.Count; ++i)
		{
			Transform t = list[i];
			Bounds b = bounds[y, x];
			Bounds column = columnBounds[x];
			Bounds row = rowBounds[y];
			Vector3 pos = t.localPosition;
			pos.x = xOffset + b.extents.x - b.center.x;
			pos.x += b.min.x - column.min.x + padding.x;
			pos.y = -yOffset - b.extents.y - b.center.y;
			pos.y += (b.max.y - b.min.y - row.max.y + row.min.y) * 0.5f - padding.y;
			xOffset += column.max.x - column.min.x + padding.x * 2f;
			t.localPosition = pos;
			if (++x >= columns && columns > 0)
			{
				x = 0; ++y;
				xOffset = 0f;
				yOffset += row.size.y + padding.y * 2f;
			}
		}
	}
}

public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;

	/// <summary>Orders the children by name and places them itemSize apart along the scroll view's direction.</summary>
	public void SortAlphabetically()
	{
		Transform myTrans = transform;
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < myTrans.childCount; ++i) children.Add(myTrans.GetChild(i));
		UIGrid.StableSort(children, UIGrid.SortByName);
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		bool horizontal = sv != null && sv.movement == UIScrollView.Movement.Horizontal;
		for (int i = 0; i < children.Count; ++i)
			children[i].localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
	}
}
