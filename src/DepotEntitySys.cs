/*
 * Sends depot pickup requests to the server, either for one goods GUID or for everything, and
 * keeps the caller's callback until the server's pickup reply arrives. InitData subscribes the
 * reply handler only when the entity is the main player. Destory clears both callbacks and
 * unsubscribes if the event manager still exists. The reply handler passes the returned GUID list
 * to whichever callbacks are pending and then clears them, so each callback fires at most once. An
 * empty list instead shows a message box and drops both callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;
using GameMsg;
using MsgId;

public class DepotEntitySys : BaseSystem
{
	/// <summary>
	/// Pending callback for a single-GUID pickup, set by SendSinglePickup and cleared after the
	/// next reply.
	/// </summary>
	OnOutSingleItemCallBack callBack;
	
	/// <summary>
	/// Pending callback for a pickup-all request, set by SendAllPickup and cleared after the next
	/// reply.
	/// </summary>
	OnOutAllItemCallBack allCallBack;

	public override bool InitData( System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        // Only the main player's system receives pickup replies; on other entities the Send
        // methods still store callbacks, but nothing will invoke them.
        if (base.itfEntity.itfMianPlayer)
        {
			EventServerMgr.GetSingel().SubscribeEvent(eMsgType.S2C_Goods_DepotPickup, new tagEventData.CallBackFuntion(S2C_Goods_DepotPickupCallBack), false);
        }
        return true;
    }
	
	void Start()
	{
		
	}
	
	void Update()
	{
		
	}

    public override void BackInit()
    {
      
    }

    public override void OnEntityDead()
    {
       
    }
	
	public void ClearCallBack()
	{
		callBack = null;
		allCallBack = null;
	}
    public override void Destory()
    {
		ClearCallBack();
		if (EventServerMgr.IsExits())
		{	
			EventServerMgr.GetSingel().UnSubscribeEvent(eMsgType.S2C_Goods_DepotPickup, new tagEventData.CallBackFuntion(S2C_Goods_DepotPickupCallBack));
		}
    }

    public override void OnReConnection()
    {

    }

    public override void PerOnTimer()
    {

    }
    public override void OnTimer()
    {

    }

    public override void BackOnTimer()
    {

    }

    public override void PerChangeMap()
    {
        
    }
    public override void BackChangeMap()
    {
        
    }
	
	//发送GUID单步提取
	public void SendSinglePickup(string strGuid, OnOutSingleItemCallBack CallBack)
	{
		// Overwrites any earlier pending single callback, so only the most recent request's
		// callback is called.
		callBack = CallBack;
		MsgC2S_Goods_DepotPickup msg = new MsgC2S_Goods_DepotPickup();
		msg.goodsguid = strGuid;
		MsgManager.GetSingel().SendMessage<MsgC2S_Goods_DepotPickup>(eMsgType.C2S_Goods_DepotPickup, msg);
		
	}
	
	public void SendAllPickup(OnOutAllItemCallBack CallBack)
	{
		allCallBack = CallBack;
		MsgManager.GetSingel().SendMessage(eMsgType.C2S_Goods_DepotPickupAll);
	}
	
	private void S2C_Goods_DepotPickupCallBack(AnyPlay.tagBaseEvent baseEvent)
	{
		tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
		if (protoMsg != null)
		{
			MsgS2C_Goods_DepotPickup retMsg = protoMsg.GetMsg<MsgS2C_Goods_DepotPickup>();
			if (retMsg != null)
			{
				List<string> listguid = new List<string>();
				listguid = retMsg.goodsguid;
				// An empty GUID list means nothing was picked up, so both pending callbacks are
				// discarded without being called.
				if(listguid.Count == 0)
				{
					MessageBoxPanel.GetSingel().Pop("*<28892>*", (eMessageBoxStly.YES), null, null, null, 
						"*<28129>*", "*<28039>*");
					callBack = null;
					allCallBack = null;
					return;
				}
				
				// Both callbacks can be pending at once; each receives the same list object and is
				// cleared after it is called.
				if(callBack != null)
				{
					callBack(listguid);
					callBack = null;
					
				}
				if(allCallBack != null)
				{
					allCallBack(listguid);
					allCallBack = null;
				}
				
			}
		}
	}
}
