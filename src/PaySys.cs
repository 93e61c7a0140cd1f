/*
 * Tracks the client's pending payment orders and drives each purchase between the game server and
 * the Android store SDK. A server order-info message adds the order to the list, fires the order
 * event with wait set, and starts the SDK purchase. The SDK result then asks the server to verify
 * or cancel. After a verify result, the SDK is asked to confirm, and its confirmation sends an
 * ensure request. Ensure or cancel results remove the order and fire the event with wait cleared.
 * At login, the server's still-trading orders replace the list and are checked again with the SDK.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AnyPlay;
using GameDef;
using GameMsg;
using AldaLio;

public class PaySys : BaseSystem
{
	//订单集合
	public List<PayOrder> m_ListPayOrder;

	private int fIndex;
	
	/// <summary>
	/// Creates an empty list on first access, so every path that goes through this property gets a
	/// non-null list.
	/// </summary>
	public List<PayOrder> itfListPayOrder
	{
		get 
		{
            if (null == m_ListPayOrder)
            {
                m_ListPayOrder = new List<PayOrder>();
            }
			return m_ListPayOrder;
		}
	}
	
	public override bool InitData( Enum eSysType, Entity entity )
	{
		// Five server message handlers are subscribed here, and Destory unsubscribes the same five
		// with the same delegates.
		base.InitData( eSysType, entity );

        EventServerMgr.GetSingel().SubscribeEvent( MsgId.eMsgType.S2C_PayOrder_OrderInfo, MsgS2C_PayOrder_OrderInfoCallBack, false );
		EventServerMgr.GetSingel().SubscribeEvent( MsgId.eMsgType.S2C_PayOrder_VerifyOrderResult, MsgS2C_PayOrder_VerifyOrderResultCallBack, false );
		EventServerMgr.GetSingel().SubscribeEvent( MsgId.eMsgType.S2C_PayOrder_EnsureOrderResult, MsgS2C_PayOrder_EnsureOrderResultCallBack, false );
		EventServerMgr.GetSingel().SubscribeEvent( MsgId.eMsgType.S2C_PayOrder_TradingOrderWhenPlayerLogin, MsgS2C_PayOrder_TradingOrderWhenPlayerLoginCallBack, false );
        EventServerMgr.GetSingel().SubscribeEvent( MsgId.eMsgType.S2C_PayOrder_CancelOrder, MsgS2C_PayOrder_CancelOrderCallBack, false );

		return true;
	}
	
	public override void BackInit()
	{ }

	public override void OnEntityDead()
	{}
	
	public override void Destory()
	{
		// Unsubscription is skipped entirely when IsExits reports no event manager instance.
		if(EventServerMgr.IsExits())
		{
			EventServerMgr.GetSingel().UnSubscribeEvent( MsgId.eMsgType.S2C_PayOrder_OrderInfo, MsgS2C_PayOrder_OrderInfoCallBack );
			EventServerMgr.GetSingel().UnSubscribeEvent( MsgId.eMsgType.S2C_PayOrder_VerifyOrderResult, MsgS2C_PayOrder_VerifyOrderResultCallBack );
			EventServerMgr.GetSingel().UnSubscribeEvent( MsgId.eMsgType.S2C_PayOrder_EnsureOrderResult, MsgS2C_PayOrder_EnsureOrderResultCallBack );
			EventServerMgr.GetSingel().UnSubscribeEvent( MsgId.eMsgType.S2C_PayOrder_TradingOrderWhenPlayerLogin, MsgS2C_PayOrder_TradingOrderWhenPlayerLoginCallBack );
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_PayOrder_CancelOrder, MsgS2C_PayOrder_CancelOrderCallBack);
			
		}
		
		// Clears all three SDK delegates so the SDK can no longer call back into this system after
		// it is destroyed.
		if(Android_OverseasSdkMgr.GetSingel() != null)
		{
			Android_OverseasSdkMgr.GetSingel().payDisconnectCallBack = null;
			Android_OverseasSdkMgr.GetSingel().payCallBack = null;
			Android_OverseasSdkMgr.GetSingel().paySuccess  = null;
		}
	}
	
	public override void OnReConnection()
	{}
	
	public override void PerOnTimer()
	{}
	
	public override void OnTimer()
	{}
	
	public override void BackOnTimer()
	{}
	
	public override void PerChangeMap()
	{}
	
	public override void BackChangeMap()
	{}

    /*----------------------------------------游戏服务器消息处理----------------------------------------*/

	//收到创建订单
	private void MsgS2C_PayOrder_OrderInfoCallBack( tagBaseEvent baseEvent )
	{
        tagProtoMsg protomsg = baseEvent as tagProtoMsg;
        if (protomsg != null)
        {
            MsgS2C_PayOrder_OrderInfo Msg = protomsg.GetMsg<MsgS2C_PayOrder_OrderInfo>();

			// Only a result of 10000 is acted on; any other result leaves the list and the UI
			// event untouched.
			if (Msg != null && Msg.result == 10000) 
			{
				PayOrder order = new PayOrder ();
				order = Msg.order;
				// The order is stored so the ensure and cancel handlers can later find it by
				// order_id and remove it.
				itfListPayOrder.Add (order);
				
				tagOrderInfor tb = new tagOrderInfor ();
				tb.m_nProductId = order.product_id;
				// Wait true marks this product as having an order in progress; the ensure and
				// cancel handlers fire the same event with wait false.
				tb.m_bWait = true;
				EventServerMgr.GetSingel ().FireEvent (eEventDef.E_EVENT_ORDER_INFOR, tb);

				ToSdkPay(order);	
			}
        }
	}
	
	//sdk支付相关

	//向sdk请求支付
	public void ToSdkPay(PayOrder payOrder)
	{
		// Without an SDK instance, no purchase starts and the order stays listed with wait still
		// set.
		if(Android_OverseasSdkMgr.GetSingel() != null)
		{
			// A result containing "error" must split on '^' into exactly two parts, with the order
			// id second; "error^42" cancels order "42". Any other result needs at least three
			// parts, token^package^orderid; "a^b^c" sends purchaseToken "a", packagename "b" and
			// orderid "c" for verification.
			PayCallBack cBack = delegate(string strSession)
			{
				if(!string.IsNullOrEmpty(strSession))
				{
					if (strSession.IndexOf("error") != -1)
					{
						string[] check = strSession.Split("^".ToCharArray());

						if(check != null && check.Length == 2)
						{
							AnyPlay.LogManager.LogError("支付失败，向服务器请求删除订单");

							MsgC2S_PayOrder_CancelOrder msg = new MsgC2S_PayOrder_CancelOrder();
							msg.orderid = check[1];
							MsgManager.GetSingel().SendMessage<MsgC2S_PayOrder_CancelOrder>(MsgId.eMsgType.C2S_PayOrder_CancelOrder , msg );
						}
						else
						{
							AnyPlay.LogManager.LogError("ToSdkPay 解析订单error时错误!null 或者 长度!=2");
						}
					}
					else
					{
						AnyPlay.LogManager.LogError("支付成功，发送拼接码，向服务器请求发货");
						MsgC2S_PayOrder_VerifyOrder msg = new MsgC2S_PayOrder_VerifyOrder();
						
						string[] check = strSession.Split("^".ToCharArray());
						if(check != null && check.Length >= 3)
						{
							msg.orderid = check[2];
							msg.packagename = check[1];
							msg.purchaseToken = check[0];
							
							MsgManager.GetSingel().SendMessage<MsgC2S_PayOrder_VerifyOrder>(MsgId.eMsgType.C2S_PayOrder_VerifyOrder , msg );
						}
						else
						{
							AnyPlay.LogManager.LogError("拼接码长度不对");
						}
					}
				}
				else
				{
					AnyPlay.LogManager.LogError("返回拼接码为null");
				}
				
			};
			// The SDK holds a single payCallBack slot. It is set before Pay so the purchase result
			// reaches this delegate, and the login handler later overwrites the slot with
			// OnCompleteOderCallBack.
			Android_OverseasSdkMgr.GetSingel().payCallBack = cBack;
			
			Android_OverseasSdkMgr.GetSingel().Pay(payOrder.product_id.ToString(),payOrder.order_id.ToString());
			
			// Captures payOrder and cancels by its order_id, ignoring the storeId argument. It is
			// assigned after Pay and replaces any disconnect callback left from an earlier
			// purchase.
			PayDisconnectCallBack disconnectBack = delegate(string storeId )
			{
				AnyPlay.LogManager.LogError("支付断开，向服务器请求取消订单");
				
				MsgC2S_PayOrder_CancelOrder msg = new MsgC2S_PayOrder_CancelOrder();
			    msg.orderid = payOrder.order_id;
				MsgManager.GetSingel().SendMessage<MsgC2S_PayOrder_CancelOrder>(MsgId.eMsgType.C2S_PayOrder_CancelOrder , msg );
			};
			
			Android_OverseasSdkMgr.GetSingel().payDisconnectCallBack = disconnectBack;
		}
	}
	
	//sdk验证收货回调回调
	public void OnSDKPaySuccessCallBack(string state)
	{
		// Expects "true^orderid". For example, "true^42" sends an ensure request for order 42. Any
		// other first field, or fewer than two parts, is only logged.
		if(!string.IsNullOrEmpty(state))
		{
			AnyPlay.LogManager.LogError("sdk收货验证收货回调" + state);
			
			string[] check = state.Split("^".ToCharArray());
			if(check !=  null && check.Length >= 2)
			{
				if(check[0].CompareTo("true") == 0)
				{
					AnyPlay.LogManager.LogError("sdk收货验证成功，向服务器发送确认收货");

					MsgC2S_PayOrder_EnsureOrder msg = new MsgC2S_PayOrder_EnsureOrder();
					msg.orderid = check[1];
					
					MsgManager.GetSingel().SendMessage<MsgC2S_PayOrder_EnsureOrder>(MsgId.eMsgType.C2S_PayOrder_EnsureOrder , msg );
					
				}
				else
				{
					AnyPlay.LogManager.LogError("sdk验证收货异常");
				}
			}
			else
			{
				AnyPlay.LogManager.LogError("验证收货返回字符串长度不对");
			}
		}
		else
		{
			AnyPlay.LogManager.LogError("验证收货返回字符串为null");
		}
	}
	
	//游戏服务器告知验证结果
	private void MsgS2C_PayOrder_VerifyOrderResultCallBack( tagBaseEvent baseEvent )
	{
		tagProtoMsg protomsg = baseEvent as tagProtoMsg;
        if (protomsg != null)
        {

            MsgS2C_PayOrder_VerifyOrderResult Msg = protomsg.GetMsg<MsgS2C_PayOrder_VerifyOrderResult>();


            if (Msg != null)
            {
                // Results 10000 and 10006 both go on to SDK confirmation. The order stays in the
                // list until an ensure or cancel result arrives.
                if (Msg.result == 10000 || Msg.result == 10006)
                {
                    AnyPlay.LogManager.LogError("收到服务器验证收货结果");

                    if (Android_OverseasSdkMgr.GetSingel() != null)
                    {
                        // Registers the success callback before PayIsSuccess, so the SDK's answer
                        // is routed into the ensure request.
                        Android_OverseasSdkMgr.GetSingel().paySuccess = new AldaLio.PaySuccess(OnSDKPaySuccessCallBack);
                        Android_OverseasSdkMgr.GetSingel().PayIsSuccess();
                    }
                }
            }
        }
	}

	//游戏服务器告知收货结果
	private void MsgS2C_PayOrder_EnsureOrderResultCallBack( tagBaseEvent baseEvent )
	{
		tagProtoMsg protomsg = baseEvent as tagProtoMsg;
        if (protomsg != null)
        {
            MsgS2C_PayOrder_EnsureOrderResult Msg = protomsg.GetMsg<MsgS2C_PayOrder_EnsureOrderResult>();
			if(Msg != null && Msg.result == 10000)
			{
				// Matching is by order_id string equality. A result for an order already removed,
				// such as a repeated result, only logs and fires no event.
				PayOrder order = itfListPayOrder.Find(child => child.order_id == Msg.orderid);
				if(order!=null)
				{
					int nProductId = order.product_id;
					// A failed Remove is only logged; the wait-cleared event below still fires for
					// the product.
					bool isSuccess = itfListPayOrder.Remove(order);
					if(!isSuccess)
					{
						AnyPlay.LogManager.LogError("收货成功删除订单失败");
					}
					
					//通知界面修改
					tagOrderInfor tb = new tagOrderInfor ();
					tb.m_nProductId = nProductId;
					tb.m_bWait = false;
					EventServerMgr.GetSingel ().FireEvent (eEventDef.E_EVENT_ORDER_INFOR, tb);
				}
				else
				{
					AnyPlay.LogManager.LogError("收货成功删除订单查找为null");
				}
			}
        }
	}
	
	//游戏服务器告知取消订单
	private void MsgS2C_PayOrder_CancelOrderCallBack( tagBaseEvent baseEvent )
	{
		tagProtoMsg protomsg = baseEvent as tagProtoMsg;
        if (protomsg != null)
        {
            MsgS2C_PayOrder_CancelOrder Msg = protomsg.GetMsg<MsgS2C_PayOrder_CancelOrder>();
			if(Msg != null && Msg.result == 10000)
			{		
				// Same lookup and removal as the ensure handler, but triggered by the server
				// confirming a cancellation.
				PayOrder order = itfListPayOrder.Find(child => child.order_id == Msg.orderid);
				if(order!=null)
				{
					int nProductId = order.product_id;
					bool isSuccess = itfListPayOrder.Remove(order);
					if(!isSuccess)
					{
						AnyPlay.LogManager.LogError("客户端主动删除订单失败");
					}
						
					//通知界面修改
					tagOrderInfor tb = new tagOrderInfor ();
					tb.m_nProductId = nProductId;
					tb.m_bWait = false;
					EventServerMgr.GetSingel ().FireEvent (eEventDef.E_EVENT_ORDER_INFOR, tb);
				}
				else
				{
					AnyPlay.LogManager.LogError("客户端删除订单查找订单为null");
				}
			}
        }
	}


	//sdk确认收货回调
	public void OnCompleteOderCallBack(string strSession)
	{
		// Parses the same '^' format as the purchase callback in ToSdkPay. A non-error string with
		// fewer than three parts is dropped here without any log.
		if(!string.IsNullOrEmpty(strSession))
		{
			if (strSession.IndexOf("error") != -1)
			{
				//取消该订单
				string[] check = strSession.Split("^".ToCharArray());
				if(check != null && check.Length == 2)
				{
					AnyPlay.LogManager.LogError("初始化sdk未查询到该订单，向服务器请求取消订单 = " + check[1]);

					//向游戏服务器请求取消订单
					MsgC2S_PayOrder_CancelOrder msg = new MsgC2S_PayOrder_CancelOrder();
					msg.orderid = check[1];
					MsgManager.GetSingel().SendMessage<MsgC2S_PayOrder_CancelOrder>(MsgId.eMsgType.C2S_PayOrder_CancelOrder , msg );
				}
				else
				{
					AnyPlay.LogManager.LogError("CompleteOder 解析订单error时错误!null 或者 长度!=2");
				}
			}
			else
			{
				//向游戏服务器验证收货
				AnyPlay.LogManager.LogError("初始化sdk查询该订单成功，向服务器请求收货");
				
				MsgC2S_PayOrder_VerifyOrder msg = new MsgC2S_PayOrder_VerifyOrder();			
				string[] check = strSession.Split("^".ToCharArray());
				if(check != null && check.Length >= 3)
				{
					msg.orderid = check[2];
					msg.packagename = check[1];
					msg.purchaseToken = check[0];
					
					//向游戏服务器发送消息验证收货
					MsgManager.GetSingel().SendMessage<MsgC2S_PayOrder_VerifyOrder>(MsgId.eMsgType.C2S_PayOrder_VerifyOrder , msg );
				}
			}
		}
		else
		{
			AnyPlay.LogManager.LogError("sdk查询结果为空");
		}
	}
	
	//角色登陆时强制刷新订单，查询订单
	private void MsgS2C_PayOrder_TradingOrderWhenPlayerLoginCallBack( tagBaseEvent baseEvent )
	{
		tagProtoMsg protomsg = baseEvent as tagProtoMsg;
        if (protomsg != null)
        {
            MsgS2C_PayOrder_TradingOrderWhenPlayerLogin Msg = protomsg.GetMsg<MsgS2C_PayOrder_TradingOrderWhenPlayerLogin>();

			// A null or empty order list leaves m_ListPayOrder as it was.
			if(Msg != null && Msg.orderlist != null && Msg.orderlist.Count > 0)
			{
				AnyPlay.LogManager.LogError("收到初始化订单" + Msg.orderlist.Count + "个");
				
				// The server's list replaces the local one, so orders added earlier in this
				// session are dropped from tracking.
				m_ListPayOrder = Msg.orderlist;
				foreach(PayOrder child in Msg.orderlist)
				{

                    // One empty order_id shows a message box and returns, so later orders in the
                    // list are never sent to the SDK.
                    if ( string.IsNullOrEmpty( child.order_id ) )
                    {
                        MessageBoxPanel.GetSingel().Pop( "order_id = null" , eMessageBoxStly.YES , null , null , null , "*<28129>*" , "*<28039>*" );
                        return;
                    }
					
					AnyPlay.LogManager.LogError("开始处理订单" + child.order_id);
					if(Android_OverseasSdkMgr.GetSingel() != null)
					{
						// Every iteration reassigns the same callback slot, so all CompleteOder
						// results arrive at OnCompleteOderCallBack. This also replaces any
						// callback that ToSdkPay set.
						Android_OverseasSdkMgr.GetSingel().payCallBack = new AldaLio.PayCallBack(OnCompleteOderCallBack);
						Android_OverseasSdkMgr.GetSingel().CompleteOder(child.product_id.ToString(),child.order_id);
					}
				}
			}
		}
	}
	
	//判断当前订单是否已存在
	public bool HaveOrder(int nProductId)
	{
		// Matches by product id rather than order id, so any listed order for the product returns
		// true, including orders restored at login.
		bool isHave = false;
		
		if( null != itfListPayOrder && itfListPayOrder.Count > 0 )
		{
			PayOrder order = null;
		    order = itfListPayOrder.Find(child => child.product_id == nProductId);
			if(order != null )
			{
			    isHave = true;
			}
		}	
			
		return isHave;
	}
		
}
