/*
 * Drives re-rolling ("relive") of equipment attributes for one selected equip GUID. InitData
 * subscribes to the open reply only for the main player. SendGetNeddGoldAndDiamondMsg stores a
 * callback and asks the server for the prices, and the reply hands two cost fields to that
 * callback once. The single and all re-roll requests tag the equip with container 1 when worn and
 * 2 otherwise, like the forge request.
 */
using UnityEngine;
using AnyPlay;
using System;

public class EuipReCastEntitySys : BaseSystem {

	public string strReCastEquipGuid = string.Empty;
	
	/// <summary>
	/// Starts at -1 and is only stored and returned here through itfReCastType.
	/// </summary>
	private int m_nReCastType = -1;
	
	/// <summary>
	/// A one-shot callback. A second price request before the reply replaces the first callback, so
	/// only the latest caller is answered.
	/// </summary>
	public OnReCastNewPanelOpen callback;
	public override bool InitData(System.Enum eSysType, AnyPlay.Entity entity)
	{
		base.InitData(eSysType,entity);
		
		if (itfEntity.itfMianPlayer)
		{
			EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Equip_ReliveOpen,S2C_Equip_ReliveOpenCallBack,false);
		}
		return true;
	}
	
	public string itfReCastEquuiGuid
	{
		get
		{
			return strReCastEquipGuid;
		}
		set
		{
			strReCastEquipGuid = value;
		}
	}
	
	public int itfReCastType
	{
		get
		{
			return m_nReCastType;
		}
		set
		{
			m_nReCastType = value;
		}
	}
	
	public override void BackInit()
	{
		
	}
	
	public override void Destory()
	{
		
		if (EventServerMgr.IsExits())
		{
			EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Equip_ReliveOpen,S2C_Equip_ReliveOpenCallBack);
		}
	}
	
	public override void OnReConnection()
	{
		
	}
	public override void OnTimer()
	{
		
	}
	public void SendGetNeddGoldAndDiamondMsg(OnReCastNewPanelOpen callBack)
	{
		callback = callBack;
		MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Equip_ReliveOpen);
	}
	
	private void S2C_Equip_ReliveOpenCallBack(tagBaseEvent baseEvent)
	{
		tagProtoMsg recvMsg = baseEvent as tagProtoMsg;
		if( recvMsg !=null )
		{	
			GameMsg.MsgS2C_Equip_ReliveOpen story = recvMsg.GetMsg<GameMsg.MsgS2C_Equip_ReliveOpen>();
			if (story!=null)
			{
				// The callback is cleared after one call, so an unrequested or repeated reply is
				// ignored.
				if (callback!=null)
				{
					callback((int)story.reliveall_glod,(int)story.reliveone_diam);
					callback = null;
				}
			}
		}
	}
	
	/// <summary>
	/// Sends the index of the single attribute to re-roll along with the equip's container and
	/// GUID.
	/// </summary>
	public void SendEquipSingleReCastMsg(int nPropertyIndex)
	{
		BagEntitySys sysTarget = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
		if (sysTarget==null)
		{
			return;
		}
		
		int nContainer = 1;
		if (sysTarget.itfItemMgr.IsUseEquip(strReCastEquipGuid))
		{
			nContainer=1;
		}
		else
		{
			nContainer=2;
		}
		GameMsg.MsgC2S_Equip_ReliveOne msgTarget = new  GameMsg.MsgC2S_Equip_ReliveOne();
		msgTarget.equipcontainer = (uint)nContainer;
		msgTarget.equipguid = strReCastEquipGuid;
		// A negative index would wrap in the uint cast; for example -1 becomes 4294967295.
		msgTarget.attrindex = (uint)nPropertyIndex;
		
		
		MsgManager.GetSingel().SendMessage( MsgId.eMsgType.C2S_Equip_ReliveOne,msgTarget );
	}
	
	/// <summary>
	/// Same container choice as the single request, but without an attribute index, so the whole
	/// equip is re-rolled.
	/// </summary>
	public void SendEquipAllReCastMsg()
	{
		BagEntitySys sysTarget = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
		if (sysTarget==null)
		{
			return;
		}
		
		int nContainer = 1;
		if (sysTarget.itfItemMgr.IsUseEquip(strReCastEquipGuid))
		{
			nContainer=1;
		}
		else
		{
			nContainer=2;
		}
		GameMsg.MsgC2S_Equip_ReliveAll msgTarget = new  GameMsg.MsgC2S_Equip_ReliveAll();
		msgTarget.equipcontainer = (uint)nContainer;
		msgTarget.equipguid = strReCastEquipGuid;
		MsgManager.GetSingel().SendMessage( MsgId.eMsgType.C2S_Equip_ReliveAll,msgTarget );
	}
	
}
