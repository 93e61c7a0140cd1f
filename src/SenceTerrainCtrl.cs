using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sits on a scene's terrain; Enbale shows or hides every terrain of the loaded scenes, as full
/// screen panels and sky box skills need.
/// </summary>
public class SenceTerrainCtrl : MonoBehaviour
{
	private static List<SenceTerrainCtrl> g_listTerrain = new List<SenceTerrainCtrl>();

	void Awake()
	{
		g_listTerrain.Add(this);
	}

	void OnDestroy()
	{
		g_listTerrain.Remove(this);
	}

	public static void Enbale(bool bEnable)
	{
		foreach (SenceTerrainCtrl terrain in g_listTerrain)
		{
			terrain.gameObject.SetActive(bEnable);
		}
	}
}
