/*
 * Keeps the entity's item store in step with the server's goods messages and sends item requests
 * to the server. InitData creates one ItemManager and subscribes the login goods list for every
 * entity, but the add, delete, update, item-use and SetMagicFlag messages only when itfMianPlayer
 * is set; Destory removes those five under the same condition. Incoming goods are routed by
 * container number into the manager's Create methods. Updates write named dynamic properties onto
 * the existing item, recompute its values and, when its container changes, move it between lists
 * and fire an event. Two outgoing requests store a callback in a field that the matching server
 * reply later invokes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using AnyPlay;
using GameMsg;
// ****************************************
//玩家
// ****************************************
public class BagEntitySys : BaseSystem 
{
	/// <summary>
	/// Created in InitData and used by every instance handler; the static helpers below do not
	/// touch it.
	/// </summary>
	ItemManager m_itemMgr;

    /// <summary>
    /// Holds the latest callback passed to SendUseItemMsg; a second call before the reply replaces
    /// the first, and it is not cleared after a reply.
    /// </summary>
    private OnUseItemCallBack callBack = null; //使用物品回调函数

 

    /// <summary>
    /// Set by SendTrsCheckMsg and invoked by S2C_Player_SetMagicFlagCallBack with the flag value
    /// the server returns.
    /// </summary>
    private OnCheckTrsCallBack checkTrsCallBack = null; //设置美容检查开关回调函数


    /// <summary>
    /// Only stored and exposed through itfShowOverFlowTip; nothing in this class reads it.
    /// </summary>
    bool m_bShowOverFlowTip;
	public bool itfShowOverFlowTip
	{
		get {return m_bShowOverFlowTip;}
		set {m_bShowOverFlowTip = value;}
	}

	public ItemManager itfItemMgr { get{return m_itemMgr;} }



	public override bool InitData( Enum eSysType, Entity entity)
	{
		base.InitData(eSysType,entity);

		// The null check means a repeated InitData keeps the existing manager and its items
		// instead of building an empty one.
		if( m_itemMgr == null)
		{
			m_itemMgr = new ItemManager();

			// The entity is handed to the manager before the manager's own InitData runs.
			m_itemMgr.itfEntity = this.itfEntity;

			m_itemMgr.InitData();
		}


        // Subscribed for every entity, and the only subscription here that passes true as the
        // third argument.
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerGoods, S2C_LOGIN_PlayerGoodsCallBack, true);

        // Only the main player receives incremental goods changes, so other entities get their bag
        // solely from the login list.
        if (itfEntity.itfMianPlayer)
		{

            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Goods_Add, S2C_Goods_AddCallBack, false);
		
			EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Goods_Del,S2C_Goods_DelCallBack, false);

			EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Goods_Update,S2C_Goods_UpdateCallBack, false);

            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Goods_ItemUse, S2C_Goods_ItemUseCallBack, false);

            //这个消息有点特殊，目前只在mianplayer里用
            EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Player_SetMagicFlag, S2C_Player_SetMagicFlagCallBack, false);
		}



		return true;
	}

	public override void BackInit()
	{

	}

	public override void OnEntityDead()
	{

	}

	public override void Destory()
	{
		base.Destory();

		if( m_itemMgr != null)
			m_itemMgr.Destory();

		// Unsubscribes the same five messages subscribed under itfMianPlayer in InitData, skipped
		// when the event server no longer exists.
		if( itfEntity.itfMianPlayer && EventServerMgr.IsExits() && EventServerMgr.IsExits())
		{
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Goods_Add, S2C_Goods_AddCallBack);
			
			EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Goods_Del,S2C_Goods_DelCallBack);
			
			EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Goods_Update,S2C_Goods_UpdateCallBack);

            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Goods_ItemUse, S2C_Goods_ItemUseCallBack);

            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Player_SetMagicFlag, S2C_Player_SetMagicFlagCallBack);
		}
	}

	public override void OnReConnection()
	{
		
	}

	public override void OnTimer()
	{
		
	}

    /// <summary>
    /// 发装备的消息，封装了装备的使用，此函数必须数据里已经有物品的信息，再发附上的物品的GUID
    /// </summary>
    /// <param name="guid"></param>
    public void SendUseEquip(string guid)
    {
        // The guid argument is only used to find the local Equip; the GUID actually sent is read
        // back from the equip's dynamic properties. If GetEquip returns null, nothing is sent.
        Equip equipTmp = itfItemMgr.GetEquip(guid);

        if (equipTmp != null)
        {
            string strTmp = equipTmp.itfDynPropert.ToString<eEquipDynPropert>(eEquipDynPropert.GUID);

            MsgC2S_Goods_EquipPut msg = new MsgC2S_Goods_EquipPut();

            msg.equipguid = strTmp;

            MsgManager.GetSingel().SendMessage<MsgC2S_Goods_EquipPut>(MsgId.eMsgType.C2S_Goods_EquipPut, msg);
        }
    }

    public void SendTakeDownEquip(eEquipType type)
    {
        // Finds the equip currently worn in the given slot type; an empty slot sends nothing.
        Equip equip = itfItemMgr.GetUseEquip(type);
        if (equip != null)
        {
            string strTmp = equip.itfDynPropert.ToString<eEquipDynPropert>(eEquipDynPropert.GUID);

            MsgC2S_Goods_EquipOut msg = new MsgC2S_Goods_EquipOut();

            msg.equipguid = strTmp;

            MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Goods_EquipOut, msg);
        }

    }

	/// <summary>
	/// Handles the full goods list sent at login: creates the items, re-sorts every list, then asks
	/// EquipEntitySys to refresh worn equipment. The sort and refresh run whenever the event is a
	/// tagProtoMsg, even if the message carries no goods.
	/// </summary>
	void S2C_LOGIN_PlayerGoodsCallBack(tagBaseEvent baseEvent)
	{
		tagProtoMsg msg = baseEvent as tagProtoMsg;
		
		if( msg != null)
		{
			MsgS2C_LOGIN_PlayerGoods goodsMgs = msg.GetMsg<MsgS2C_LOGIN_PlayerGoods>();

			if( goodsMgs != null)
			{
				if( goodsMgs.goodslist != null && goodsMgs.goodslist.goods != null)
				{
					CalculateAddGoodsOnMsg(goodsMgs.goodslist.goods);
				}
            
            }

            //特殊需求服务器先发来dynpropert消息，所以现在排序的时候用的都是default属性需要重新排序下才能用到正确的属性
            itfItemMgr.SortAllItemBaseRule();


            // If the entity has no EquipEntitySys, the worn-equipment refresh is skipped.
            EquipEntitySys equipSys = this.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_EQUIP) as EquipEntitySys;
            if (equipSys != null)
            {
                equipSys.ChangeEquipOnInit();
            }
		}
	}

	/// <summary>
    /// 将AttrList信息转成tagEquipRandPpt信息
    /// </summary>
    /// <param name="attrList"></param>
    /// <returns></returns>
    public static List<tagItemAddPropert> GetEquipRandPptList(GameDef.AttrList attrList)
    {
        // Returns null, not an empty list, when attrList or its attrs are null. Entries for which
        // GetEquipAddPptOnSrvData returns null are dropped, so three attrs with one unrecognised
        // index give a list of two.
        List<tagItemAddPropert> retList = null;

        if (attrList != null)
        {
            List<GameDef.Attr> attres = attrList.attrs;//赋予生成的随机属性

            if (attres != null)
            {
                retList = new List<tagItemAddPropert>();

                foreach (GameDef.Attr att in attres)
                {
                    tagItemAddPropert ppt = ItemManager.GetEquipAddPptOnSrvData(att.index, att.calflag, att.value);

                    if (ppt != null)
                        retList.Add(ppt);
                }
            }
        }
        return retList;
    }

    /// <summary>
    /// 将GemEmbed信息转成List装备宝石列表
    /// </summary>
    /// <param name="emdbed"></param>
    /// <returns></returns>
    public static List<int> GetEquipGemList(GameDef.GemEmbed emdbed)
    {
        // Null when the embed block or its gem list is null; otherwise each gem id is cast to int
        // in the same order.
        List<int> retList = null;

        if (emdbed != null && emdbed.gem != null)
        {
            retList = new List<int>();

            foreach (uint item in emdbed.gem)
            {
                retList.Add((int)item);
            }
        }
        return retList;
    }

	/// <summary>
	/// Delegates to the manager, which updates fAddVal in place.
	/// </summary>
	public void CalculatePropertUseEquipAdd(string strPptName, float fBaseVal, ref float fAddVal)
	{
		itfItemMgr.CalculatePropertUseEquipAdd( strPptName, fBaseVal, ref fAddVal);
	}


	/// <summary>
	/// Combat value of the worn equipment as computed by the manager.
	/// </summary>
	public int CalculateUseEquipCombat()
	{
		return itfItemMgr.CalculateUseEquipCombat();
	}


    /// <param name="val">true为打开美容开关，false为关闭美容开关</param>
    public void SendTrsCheckMsg(bool val, OnCheckTrsCallBack CallBack)
    {
        // The callback is stored before the request goes out so the reply handler can reach it;
        // only the latest one is kept.
        checkTrsCallBack = CallBack;

        MsgC2S_Player_SetMagicFlag msg = new MsgC2S_Player_SetMagicFlag();

        msg.trunon = val;

        MsgManager.GetSingel().SendMessage<MsgC2S_Player_SetMagicFlag>(MsgId.eMsgType.C2S_Player_SetMagicFlag, msg);
    }
    
    /// <summary>
    /// 设置美容开关指令的回调函数
    /// </summary>
    /// <param name="baseEvent"></param>
    void S2C_Player_SetMagicFlagCallBack(tagBaseEvent baseEvent)
    {
        // Passes the server's trunon value, not the one requested, to the stored callback.
        tagProtoMsg msg = baseEvent as tagProtoMsg;

        if (msg != null)
        {
            GameMsg.MsgS2C_Player_SetMagicFlag tempMsg = msg.GetMsg<GameMsg.MsgS2C_Player_SetMagicFlag>();
            if (tempMsg != null)
            {
                bool value = tempMsg.trunon;
                checkTrsCallBack(value);
            }
        }

    }

    /// <summary>
    /// 计算消息中物品得到物品列表
    /// </summary>
    /// <param name="listGoods"></param>
    public void CalculateAddGoodsOnMsg(List<GameDef.Goods> listGoods)
    {
        // Shared by the login list and the add message. Containers 1 and 2 both become Equip
        // objects and differ only in isEquipUse; 3, 4 and 5 go to the gem, goods and depot
        // creators with a stack count. Any other container is logged and skipped, and the loop
        // goes on. A null list does nothing.
        if (listGoods != null)
        {
            foreach (GameDef.Goods gd in listGoods)
            {
                //1是穿上的装备,2是装备。
                if (gd.container == 1 || gd.container == 2)
                {
                    //1是穿上的装备。
                    bool isEquipUse = gd.container == 1 ? true : false;

                    // When gd.equip is null the equip gets zero forge level, exp, max cast exp and
                    // magic id, and null gem and attribute lists. Max cast exp comes from
                    // DataManager for the template and forge level, so a level-3 equip gets
                    // CountMaxCastExp(tempid, 3).
                    m_itemMgr.CreateEquip(gd.guid
                                                                    , gd.tempid
                                                                    , gd.equip != null ? gd.equip.forgelev : 0
                                                                    , gd.equip != null ? gd.equip.forgeexp : 0
                                                                    , gd.equip != null ? DataManager.GetSingel().CountMaxCastExp(gd.tempid, gd.equip.forgelev) : 0
                                                                    , gd.equip != null ? GetEquipGemList(gd.equip.gemlist) : null
                                                                    , gd.equip != null ? GetEquipRandPptList(gd.equip.attrlist) : null
                                                                    , gd.equip != null ? gd.equip.magic_goodsid : 0
                                                                    , isEquipUse);
                }
                else if (gd.container == 3)//宝石
                {
                    m_itemMgr.CreateGem(gd.guid, gd.tempid, gd.num);
                }
                else if (gd.container == 4)
                {
                    m_itemMgr.CreateGoods(gd.guid, gd.tempid, gd.num);
                }
                else if (gd.container == 5)
                {
                    m_itemMgr.CreateDepot(gd.guid, gd.tempid, gd.num);
                }
                else
                {
                    LogManager.LogError("出现未分组物品！GUID:为" + gd.guid + "container:为" + gd.container.ToString());
                }
            }
        }
    }



    /// <summary>
    /// 根据服务器数据临时创建物品，仅仅适用于装备属性查看
    /// </summary>
    /// <param name="dbgoods"></param>
    /// <returns></returns>
    public static Item CreateItemTemp(GameDef.Goods dbgoods)
    {
        // Static and built through ItemManager's Temp creators, so nothing is added to any
        // entity's bag. Max cast exp is passed as 0 and no worn flag is set. Container 10 chooses
        // the kind by type instead: 1 equip, 2 gem, 4 goods. Container 5, other containers, and
        // other types under 10 return null.
        if (dbgoods == null)
            return null;

        if (dbgoods.container == 1 || dbgoods.container == 2)
        {
            return ItemManager.CreateEquipTemp(dbgoods.guid
                                                              , dbgoods.tempid
                                                              , dbgoods.equip.forgelev
                                                              , dbgoods.equip.forgeexp
                                                              , 0
                                                              , GetEquipGemList(dbgoods.equip.gemlist)
                                                              , GetEquipRandPptList(dbgoods.equip.attrlist)
                                                              , dbgoods.equip.magic_goodsid);
        }
        else if (dbgoods.container == 3)
        {
            return ItemManager.CreateGemTemp(dbgoods.guid, dbgoods.tempid, dbgoods.num);
        }
        else if (dbgoods.container == 4)
        {
            return ItemManager.CreateGoodsTemp(dbgoods.guid, dbgoods.tempid, dbgoods.num);
        }
        else if (dbgoods.container == 10)
        {
            if (dbgoods.type == 1)
            {
                return ItemManager.CreateEquipTemp(dbgoods.guid
                                                                , dbgoods.tempid
                                                                , dbgoods.equip.forgelev
                                                                , dbgoods.equip.forgeexp
                                                                , 0
                                                                , GetEquipGemList(dbgoods.equip.gemlist)
                                                                , GetEquipRandPptList(dbgoods.equip.attrlist)
                                                                , dbgoods.equip.magic_goodsid);
            }
            else if (dbgoods.type == 4)
            {
                return ItemManager.CreateGoodsTemp(dbgoods.guid, dbgoods.tempid, dbgoods.num);
            }
            else if (dbgoods.type == 2)
            {
                return ItemManager.CreateGemTemp(dbgoods.guid, dbgoods.tempid, dbgoods.num);
            }
        }

        return null;
    }
	/// <summary>
	/// Same creation path as the login list, but with no re-sort or worn-equipment refresh
	/// afterwards.
	/// </summary>
	void S2C_Goods_AddCallBack(tagBaseEvent baseEvent)
	{
		tagProtoMsg msg = baseEvent as tagProtoMsg;

		if( msg != null)
		{
			MsgS2C_Goods_Add goodsMgs = msg.GetMsg<MsgS2C_Goods_Add>();
			
			if( goodsMgs != null)
			{
				if( goodsMgs.goods != null)
				{
					CalculateAddGoodsOnMsg(goodsMgs.goods);
				}
            }
		}
	}

	
	/// <summary>
	/// Only the GUID is read; the item is removed through the manager's DestoryItem.
	/// </summary>
	void S2C_Goods_DelCallBack(tagBaseEvent baseEvent)
	{
		tagProtoMsg msg = baseEvent as tagProtoMsg;
		
		if( msg != null)
		{
			MsgS2C_Goods_Del goodsMgs = msg.GetMsg<MsgS2C_Goods_Del>();
			
			if( goodsMgs != null)
			{
				itfItemMgr.DestoryItem(goodsMgs.goodsguid);
			}
		}
	}

	
	/// <summary>
	/// Each field is applied separately, only when the server marks it Specified or sends it
	/// non-null, so one message may change just the count, just the gems, and so on.
	/// </summary>
	void S2C_Goods_UpdateCallBack(tagBaseEvent baseEvent)
	{
		tagProtoMsg msg = baseEvent as tagProtoMsg;
		
		if( msg != null)
		{
			MsgS2C_Goods_Update goodsMgs = msg.GetMsg<MsgS2C_Goods_Update>();
			
			if( goodsMgs != null)
			{
				// A missing goods block or an empty GUID makes the whole update do nothing.
				if (goodsMgs.goods != null && !string.IsNullOrEmpty(goodsMgs.goods.guid))
				{
					Item item = itfItemMgr.GetItem(goodsMgs.goods.guid);

					// An unknown GUID is logged and the message is dropped without creating the
					// item.
					if( item == null)
					{
						LogManager.Log("MsgS2C_Goods_Update 失败！当前没有GUID = " + goodsMgs.goods.guid + "的物品！");
						return;
					}

					if (goodsMgs.goods.numSpecified)
					{
						// OverlayNum holds the stack count.
						itfItemMgr.SetItemDynPropert<int>("OverlayNum", item, goodsMgs.goods.num);
					}


					// Equip fields apply only when the local item is an Equip, which is what makes
					// the (Equip) casts below valid; an equip block on any other item is ignored.
					if (goodsMgs.goods.equip != null && item.itfItemType.Equals(eItemType.Equip))
					{
						if (goodsMgs.goods.equip.gemlist != null)
						{
                            // After the gem list is replaced, combat and gem-added properties are
                            // recomputed. If the item is worn and the entity is the main player,
                            // the player is flagged to recompute all its data.
                            itfItemMgr.SetItemDynPropert<List<int>>("GemList", item, GetEquipGemList(goodsMgs.goods.equip.gemlist));


							((Equip)item).CalculateCombat();

							((Equip)item).CalculateDicGemAddPpt();//更新战斗力，取其他几个类的随机属性数据，有些后发消息的可以进行此优化！如铸造，

							if (itfItemMgr.IsUseEquip(item) && itfEntity.itfMianPlayer)
							{
								((Player)itfEntity).itfNeedCalculateAllData = true;
								//给人物算下战斗力
							}
						}




						if (goodsMgs.goods.equip.forgelevSpecified)
						{
							// CastingLevel is stored before CalculateAllPropert so the
							// recomputation uses the new level.
							itfItemMgr.SetItemDynPropert<int>("CastingLevel", item, goodsMgs.goods.equip.forgelev);

							((Equip)item).CalculateAllPropert(this.itfEntity);//计算铸造属性需要服务器传来铸造的级数

							if (itfItemMgr.IsUseEquip(item) && itfEntity.itfMianPlayer)
							{
								((Player)itfEntity).itfNeedCalculateAllData = true;
								//给人物算下战斗力
							}
						}

						if (goodsMgs.goods.equip.forgeexpSpecified)
						{
							// Forge exp is only stored; nothing is recomputed.
							itfItemMgr.SetItemDynPropert<int>("CastingExp", item, goodsMgs.goods.equip.forgeexp);
						}

						if (goodsMgs.goods.equip.attrlist != null)
						{
                            // Base combat is recomputed before total combat, then the
                            // random-attribute additions.
                            itfItemMgr.SetItemDynPropert<List<tagItemAddPropert>>("RandPropertList", item, GetEquipRandPptList(goodsMgs.goods.equip.attrlist));

							((Equip)item).CalculateBaseCombat();//更新战斗力，取其他几个类的随机属性数据，有些后发消息的可以进行此优化！如铸造，
							((Equip)item).CalculateCombat();

							((Equip)item).CalculateDicRandAddPpt();

							if (itfItemMgr.IsUseEquip(item) && itfEntity.itfMianPlayer)
							{
								((Player)itfEntity).itfNeedCalculateAllData = true;
								//给人物算下战斗力
							}
						}

						if( goodsMgs.goods.equip.magic_goodsidSpecified)
						{
							// After Magic is stored, EquipEntitySys is told to change the worn
							// equipment for this item's slot type, read from its EquipType data
							// property, whether or not the item is worn.
							itfItemMgr.SetItemDynPropert<int>("Magic",item,goodsMgs.goods.equip.magic_goodsid);

							EquipEntitySys equipSys = this.itfEntity.itfSysMgr.GetSystem(eEntitySys.E_ES_EQUIP) as EquipEntitySys;
							if (equipSys != null)
							{
								eEquipType eType = (eEquipType)((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.EquipType);
								equipSys.ChangeUseEquip( eType );
							}
						}
					}
	

					if (goodsMgs.goods.containerSpecified)
					{
						int nNewCon = goodsMgs.goods.container;
						// The item's current container comes from the manager, not from the
						// message.
						int nOldCon = itfItemMgr.GetEquipContainerId(item);

						if (nNewCon != nOldCon)
						{
							List<Item> itemNewList = itfItemMgr.GetListData(nNewCon);
							List<Item> itemOldList = itfItemMgr.GetListData(nOldCon);

							// If GetListData returns null for either id, the item stays where it
							// is and no event fires.
							if (itemNewList != null && itemOldList != null)
							{
								itemNewList.Add(item);
								itemOldList.Remove(item);

								// Only moves into or out of the eGoodsContai_Equip container
								// trigger a full property recomputation of the equip.
								if (nOldCon == (int)GameDef.eGoodsContainer.eGoodsContai_Equip || nNewCon == (int)GameDef.eGoodsContainer.eGoodsContai_Equip)
								{
									Equip equip = item as Equip;

									if (equip != null)
									{
										equip.CalculateAllPropert(this.itfEntity);
									}
								}

								tagEntityItemContChange eventData = new tagEntityItemContChange();
								eventData.nNewCon = nNewCon;
								eventData.nOldCon = nOldCon;
								eventData.strItemGuid = goodsMgs.goods.guid;
								eventData.itemTarget = item;
								eventData.entityTarget = this.itfEntity;


								// Listeners get old and new container ids, GUID, item and owning
								// entity, after both lists have already been updated.
								EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PLAYER_ITEM_CON_CHANGE, eventData);
							}
						}
					}
                }
            }
		}
	}

    /// <summary>
    /// 发送使用物品指令
    /// </summary>
    /// <param name="strGuid">物品GUID</param>
    public void SendUseItemMsg(string strGuid, OnUseItemCallBack CallBack)
    {
        // Same pattern as SendTrsCheckMsg: the callback is stored and every later ItemUse reply
        // calls it with the returned GUID.
        callBack = CallBack;

        MsgC2S_Goods_ItemUse msg = new MsgC2S_Goods_ItemUse();
        msg.goodsguid = strGuid;
        MsgManager.GetSingel().SendMessage<MsgC2S_Goods_ItemUse>(MsgId.eMsgType.C2S_Goods_ItemUse, msg);
    }

    void S2C_Goods_ItemUseCallBack(tagBaseEvent baseEvent)
    {
        tagProtoMsg msg = baseEvent as tagProtoMsg;

        if (msg != null)
        {
            MsgS2C_Goods_ItemUse tempMsg = msg.GetMsg<MsgS2C_Goods_ItemUse>();
            if (tempMsg != null)
            {
                // If no callback was ever stored, the reply is ignored.
                if (callBack != null)
                    callBack(tempMsg.goodsguid);
            }
        }

    }

    /// <summary>
    /// 发送出售物品指令
    /// </summary>
    /// <param name="strGuid">物品GUID</param>
    public void SendSaleItemMsg(string strGuid, int num)
    {
        // num is the quantity to sell from the item with that GUID; no reply handler is subscribed
        // for selling.
        MsgC2S_Goods_ItemSell msg = new MsgC2S_Goods_ItemSell();
        msg.goodsguid = strGuid;
        msg.goodsnum = num;
        MsgManager.GetSingel().SendMessage<MsgC2S_Goods_ItemSell>(MsgId.eMsgType.C2S_Goods_ItemSell, msg);
    }

    //S2C_Goods_ItemSell没消息下行


}
