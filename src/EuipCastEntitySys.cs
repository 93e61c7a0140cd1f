/*
 * Holds the choices for an equipment forge: the GUID of the equip to forge, the GUIDs of the
 * material items, and level and experience values that code outside this file sets and reads.
 * SendCastMsg turns the choices into a forge request. It works out which container holds the
 * target, fetches the item from the matching bag lookup and aborts if it is missing. It then sends
 * the target GUID with the material GUIDs in list order.
 */
using UnityEngine;
using AnyPlay;
using System;
using System.Collections.Generic;

public class EuipCastEntitySys : BaseSystem {
	public string itfCastEquuiGuid
	{
		get
		{
			return strCastEquipGuid;
		}
		set
		{
			strCastEquipGuid = value;
		}
	}
	/// <summary>
	/// Creates the list on first access, so the public backing field stays null until this getter
	/// or a direct assignment runs.
	/// </summary>
	public List<string> itfListMaterialsGuid
	{
		get
		{
			if (strListMaterialsGuid==null)
			{
				strListMaterialsGuid = new List<string>();
			}
			return strListMaterialsGuid;
		}
	}
	public string strCastEquipGuid = string.Empty;
	public List<string> strListMaterialsGuid;
	
	public int itfNowCastEquipForcastLv
	{
		get
		{
			return nNowCastEquipForcastLv;
		}
		set
		{
			nNowCastEquipForcastLv = value;
		}
	}
	/// <summary>
	/// Same lazy creation as the material GUID list; the positions are only stored here and are not
	/// used by SendCastMsg.
	/// </summary>
	public List<int> itfListMaterialsPos
	{
		get
		{
			if (nListMaterialsPos==null)
			{
				nListMaterialsPos = new List<int>();
			}
			return nListMaterialsPos;
		}
	}
	public List<int> nListMaterialsPos;
	private int nNowCastEquipForcastLv;
	public int nAfterCastLevel;
	
	public int nAfterCastExp;
	
	public bool bCanAdd = true;
	
	public override bool InitData( Enum eSysType,Entity entity)
	{
		base.InitData(eSysType,entity);
		return true;
	}
	
	public override void BackInit()
	{
		
	}
	
	public override void Destory()
	{
		
		
	}
	
	public override void OnReConnection()
	{
		
	}
	public override void OnTimer()
	{
		
	}
	

	/// <summary>
	/// Uses the main player's bag rather than this system's own entity, and returns without sending
	/// if that bag system or the equip cannot be found.
	/// </summary>
	public void SendCastMsg()
	{
		BagEntitySys sysTarget = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
		if (sysTarget==null)
		{
			return;
		}
		
		// Container code 1 means the equip is currently worn and 2 means it is in the bag; the
		// same code decides which lookup fetches it below.
		int nContainer = 1;
		if (sysTarget.itfItemMgr.IsUseEquip(strCastEquipGuid))
		{
			nContainer=1;
		}
		else
		{
			nContainer=2;
		}
		
		Equip equipCast =null;
		if (nContainer==2)
		{
			equipCast = sysTarget.itfItemMgr.GetEquip(strCastEquipGuid);
		}
		else
		{
			equipCast = sysTarget.itfItemMgr.GetUseEquip(strCastEquipGuid);
		}
		
		if (equipCast == null)
		{
			return;
		}
		
		
		GameMsg.MsgC2S_Equip_Forge msgTarget = new  GameMsg.MsgC2S_Equip_Forge();
		msgTarget.container = (uint)nContainer;
		msgTarget.equipguid = strCastEquipGuid;
		
		
		// Reads through the getter, so a null backing list becomes an empty one and the request
		// carries no materials.
		for (int i =0 ;i!=itfListMaterialsGuid.Count;i++ )
		{
			msgTarget.cast_equipguid.Add(itfListMaterialsGuid[i]);
		}
		
		MsgManager.GetSingel().SendMessage( MsgId.eMsgType.C2S_Equip_Forge,msgTarget );
	}
}
