/*
 * Keeps one entity's items in five lists: worn equipment, bag equipment, consumables, gems and
 * depot entries. It provides lookups, creation, destruction, dynamic-value updates and sorting
 * over those lists. InitData must run before the create, destroy and recalculation methods,
 * because they use the lists without null checks. The non-Temp create methods build an item,
 * append it to its list and fire E_EVENT_PLAYER_ITEM_CREATE; DestoryItem removes it and fires
 * E_EVENT_PLAYER_ITEM_DESTORY, and SetItemDynPropert fires a change event. Creation and some value
 * increases can also show a reward popup, but only on a MajorCity map with the guild panel
 * inactive. Static helpers map server property indexes to names, and names to language ids, combat
 * weights and display styles.
 */
using System;
using System.Collections.Generic;
using AnyPlay;
using UnityEngine;
/// <summary>
/// One instance serves one owner entity. The constructor does not set the owner, so callers assign
/// itfEntity themselves. Container ids 1 to 5 and eItemType values are the two ways callers choose
/// among the five lists.
/// </summary>
public class ItemManager
{
    /// <summary>
    /// Owner of these items, read through itfEntity. It goes into every create, destroy and change
    /// event and is passed to CalculateAllPropert. Destory sets it to null before destroying the
    /// items.
    /// </summary>
    Entity m_entity;
    public Entity itfEntity
    {
        get { return m_entity; }
        set { m_entity = value; }
    }
    /// <summary>
    /// All five lists stay null until InitData creates them. GetListData hands out these same list
    /// objects, so callers that sort or edit a returned list change this manager's state directly.
    /// </summary>
    List<Item> m_listUseEquip;//已装备装备列表
    List<Item> m_listEquip;//装备背包的装备列表
    List<Item> m_listGoods;//消耗品列表
    List<Item> m_listGem;//宝石列表
    List<Item> m_listDepot;//仓库中的物品
    /// <summary>
    /// Leaves every list null. Call InitData before creating, destroying or recalculating items,
    /// since those paths dereference the lists directly.
    /// </summary>
    public ItemManager()
    {
    }
    /// <summary>
    /// Recomputes each worn equip's totals against the current owner. The foreach casts every entry
    /// to Equip and skips null entries. The worn list itself must already exist, because there is
    /// no null check on it.
    /// </summary>
    public void CalculateAllPropertAllUseEquip()
    {
        foreach (Equip item in m_listUseEquip)
        {
            if (null != item)
            {
                item.CalculateAllPropert(itfEntity);
            }
        }
    }
    /// <summary>
    /// Creates only the lists that are still null. Calling it again keeps existing items, and after
    /// Destory the emptied lists are reused rather than replaced.
    /// </summary>
    public void InitData()
    {
        if(null == m_listUseEquip)
        {
            m_listUseEquip = new List<Item>();
        }
        if (null == m_listEquip)
        {
            m_listEquip = new List<Item>();
        }
        if (null == m_listGoods)
        {
            m_listGoods = new List<Item>();
        }
        if (null == m_listGem)
        {
            m_listGem = new List<Item>();
        }
        if (null == m_listDepot)
        {
            m_listDepot = new List<Item>();
        }
    }
    /// <summary>
    /// For Equip, bUseEquip picks the worn list when true and the bag list when false; the flag is
    /// ignored for every other type. The live list is returned, not a copy. Any unhandled type,
    /// such as eItemType.MAX, returns null, and so does a list that InitData has not yet created.
    /// </summary>
    public List<Item> GetListData(eItemType itemType,bool bUseEquip = false)
    {
        switch(itemType)
        {
            case eItemType.Equip:
                {
                    return bUseEquip ? m_listUseEquip : m_listEquip;
                }
            case eItemType.Goods:
                {
                    return m_listGoods;
                }
            case eItemType.Gem:
                {
                    return m_listGem;
                }
            case eItemType.Depot:
                {
                    return m_listDepot;
                }
        }
        return null;
    }
#region 获得物品列表
    /// <summary>
    /// Looks items up by static id. For Equip, Goods and Gem it compares the data row's Index. For
    /// Depot it compares the dynamic Sid written by CreateDepot, because depot entries get no data
    /// row. Only the bag equipment list is searched, so worn equipment is never found here. The
    /// first match in list order is returned, or null, and the chosen list must exist.
    /// </summary>
    public Item FindItemBySid(eItemType itemType, int sid)
    {
        switch (itemType)
        {
            case eItemType.Equip:
                {
                    return m_listEquip.Find(item => ((Equip)item).itfDataPropert.ToInt(eEquipDataPropert.Index) == sid);
                }
            case eItemType.Goods:
                {
                    return m_listGoods.Find(item => ((Goods)item).itfDataPropert.ToInt(eGoodsDataPropert.Index) == sid);
                }
            case eItemType.Gem:
                {
                    return m_listGem.Find(item => ((Gem)item).itfDataPropert.ToInt(eGemDataPropert.Index) == sid);
                }
            case eItemType.Depot:
                {
                    return m_listDepot.Find(item => ((Depot)item).itfDynPropert.ToInt(eDepotDynPropert.Sid) == sid);
                }
        }
        return null;
    }
    /// <summary>
    /// Container 1 is worn equip, 2 is bag equip, 3 is gems, 4 is goods and 5 is depot. Any other
    /// id returns null.
    /// </summary>
    public List<Item> GetListData(int nContainerId)
    {
        if(1 == nContainerId)
        {
            return GetListData(eItemType.Equip, true);
        }
        else if(2 == nContainerId)
        {
            return GetListData(eItemType.Equip, false);
        }
        else if (3 == nContainerId)
        {
            return GetListData(eItemType.Gem, false);
        }
        else if (4 == nContainerId)
        {
            return GetListData(eItemType.Goods, false);
        }
        else if (5 == nContainerId)
        {
            return GetListData(eItemType.Depot, false);
        }
        return null;
    }
    /// <summary>
    /// Uses the same id mapping as GetListData(int) but returns the item class instead. Ids 1 and 2
    /// both give Equip, so GetItem(string, int) cannot tell bag from worn by type alone. Any other
    /// id returns null.
    /// </summary>
    public Type GetItemType(int nContainerId)
    {
        if(1 == nContainerId)
        {
            return typeof(Equip);
        }
        else if(2 == nContainerId)
        {
            return typeof(Equip);
        }
        else if(3 == nContainerId)
        {
            return typeof(Gem);
        }
        else if(4 == nContainerId)
        {
            return typeof(Goods);
        }
        else if(5 == nContainerId)
        {
            return typeof(Depot);
        }
        return null;
    }
    /// <summary>
    /// Searches only the bag equipment list for an exact GUID match, meaning CompareTo returns 0.
    /// Returns null when the list is null or empty or no entry matches. GetItem and
    /// GetItem&lt;T&gt; call this before GetUseEquip, so a bag item takes precedence.
    /// </summary>
    public Equip GetEquip(string strGUID)
    {
        if (null != m_listEquip &&
            m_listEquip.Count > 0)
        {
            if (null != m_listEquip)
            {
                if (m_listEquip.Count > 0)
                {
                    Item find = m_listEquip.Find(child => (((Equip)child).itfDynPropert.ToString(eEquipDynPropert.GUID).CompareTo(strGUID) == 0));
                    if (null != find)
                    {
                        return find as Equip;
                    }
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Finds the bag equip whose dynamic POS equals nPos. If two entries share a position, the
    /// first in list order wins, so a sort can change which one is returned.
    /// </summary>
    public Equip GetEquip(int nPos)
    {
        if (null != m_listEquip && m_listEquip.Count > 0)
        {
            Item find = m_listEquip.Find(child => (((Equip)child).itfDynPropert.ToInt(eEquipDynPropert.POS) == nPos));
            if (null != find)
            {
                return find as Equip;
            }
        }

        return null;
    }
    /// <summary>
    /// Worn-list counterpart of GetEquip(string). It is used as the fallback when the bag search
    /// misses, and returns null for a null or empty list.
    /// </summary>
    public Equip GetUseEquip(string strGUID)
    {
        if (null != m_listUseEquip)
        {
            if (m_listUseEquip.Count > 0)
            {
                Item find = m_listUseEquip.Find(child => (((Equip)child).itfDynPropert.ToString(eEquipDynPropert.GUID).CompareTo(strGUID) == 0));
                if (null != find)
                {
                    return find as Equip;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Finds the first worn equip whose data-row EquipType equals the enum value cast to short.
    /// When two worn items share a type, list order decides which is returned.
    /// </summary>
    public Equip GetUseEquip(eEquipType eType)
    {
        if (null != m_listUseEquip)
        {
            if (m_listUseEquip.Count > 0)
            {
                Item find = m_listUseEquip.Find(child => (((Equip)child).itfDataPropert.ToInt(eEquipDataPropert.EquipType) == (short)eType));
                if (null != find)
                {
                    return find as Equip;
                }
            }
        }

        return null;
    }
    /// <summary>
    /// Worn-list lookup by dynamic POS. The first match wins, and a null or empty list returns
    /// null.
    /// </summary>
    public Equip GetUseEquip(int nPos)
    {
        if (null != m_listUseEquip)
        {
            if (m_listUseEquip.Count > 0)
            {
                Item find = m_listUseEquip.Find(child => (((Equip)child).itfDynPropert.ToInt(eEquipDynPropert.POS) == nPos));
                if (null != find)
                {
                    return find as Equip;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Consumable lookup by exact GUID. Returns null when the list is missing, empty or has no
    /// match.
    /// </summary>
    public Goods GetGoods(string strGUID)
    {
        if (null != m_listGoods)
        {
            if (m_listGoods.Count > 0)
            {
                Item find = m_listGoods.Find(child => (((Goods)child).itfDynPropert.ToString(eGoodsDynPropert.GUID).CompareTo(strGUID) == 0));
                if (null != find)
                {
                    return find as Goods;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Gem lookup by exact GUID, with the same null results as GetGoods.
    /// </summary>
    public Gem GetGem(string strGUID)
    {
        if (null != m_listGem)
        {
            if (m_listGem.Count > 0)
            {
                Item find = m_listGem.Find(child => (((Gem)child).itfDynPropert.ToString(eGemDynPropert.GUID).CompareTo(strGUID) == 0));
                if (null != find)
                {
                    return find as Gem;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Depot lookup by exact GUID. This GUID is the one CreateDepot stored, not the Sid that
    /// FindItemBySid compares.
    /// </summary>
    public Depot GetDepot(string strGUID)
    {
        if (null != m_listDepot)
        {
            if (m_listDepot.Count > 0)
            {
                Item find = m_listDepot.Find(child => (((Depot)child).itfDynPropert.ToString(eDepotDynPropert.GUID).CompareTo(strGUID) == 0));
                if (null != find)
                {
                    return find as Depot;
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Dispatches on T. For Equip it tries the bag list and falls back to the worn list; Goods, Gem
    /// and Depot each search their single list. Any other T, including the base Item class, returns
    /// null, so code that only knows Item should use GetItem(string) instead. DestoryItem&lt;T&gt;
    /// relies on this for its lookup.
    /// </summary>
    public T GetItem<T>(string strGUID) where T : Item
    {
        if(typeof(T) == typeof(Equip))
        {
            Equip itemEquip = GetEquip(strGUID);
            return null == itemEquip ? GetUseEquip(strGUID) as T : itemEquip as T;
        }
        if(typeof(T) == typeof(Goods))
        {
            return GetGoods(strGUID) as T;
        }
        if(typeof(T) == typeof(Gem))
        {
            return GetGem(strGUID) as T;
        }
        if(typeof(T) == typeof(Depot))
        {
            return GetDepot(strGUID) as T;
        }
        return null;
    }

    /// <summary>
    /// The container id only chooses the search by item class. Ids 1 and 2 both search bag
    /// equipment first and then worn equipment, so an equip is found even when the id names the
    /// other list. Unknown ids return null without any search.
    /// </summary>
    public Item GetItem(string strGUID, int nContainerId)
    {
        Type type = GetItemType(nContainerId);
        if (null != type)
        {
            if (type == typeof(Equip))
            {
                Equip equip = GetEquip(strGUID);
                return null == equip ? GetUseEquip(strGUID) : equip;
            }
            if (type == typeof(Goods))
            {
                return GetGoods(strGUID);
            }
            if (type == typeof(Gem))
            {
                return GetGem(strGUID);
            }
            if (type == typeof(Depot))
            {
                return GetDepot(strGUID);
            }
        }
        return null;
    }
    /// <summary>
    /// Searches every list in a fixed order: bag equip, worn equip, goods, gems, then depot. It
    /// returns the first hit, so a GUID present in two lists resolves to the earlier one, and null
    /// when nothing matches. DestoryItem(string) uses this order.
    /// </summary>
    public Item GetItem(string strGUID)
    {
        Item item = null; 
        
        item = GetEquip(strGUID);
        if (null != item)
        {
            return item;
        }

        item = GetUseEquip(strGUID);
        if (null != item)
        {
            return item;
        }

        item = GetGoods(strGUID);
        if (null != item)
        {
            return item;
        }

        item = GetGem(strGUID);
        if (null != item)
        {
            return item;
        }
        
        item = GetDepot(strGUID);
        if (null != item)
        {
            return item;
        }
        
        return null;
    }
    /// <summary>
    /// Inverse of the container mapping. Equipment gives 1 when it is in the worn list and 2
    /// otherwise, even when it sits in no list at all. Gems give 3, goods 4 and depot entries 5. A
    /// null item, or a type outside these four, gives 0, which GetListData(int) and GetItemType
    /// treat as unknown.
    /// </summary>
    public int GetEquipContainerId(Item itemTemp)
    {
        if (null != itemTemp)
        {
            if (itemTemp.itfItemType.Equals(eItemType.Equip))
            {
                if (null != m_listUseEquip && m_listUseEquip.Contains(itemTemp))
                {
                    return 1;
                }
                else  
                {
                    return 2;
                }
            }
            else if (itemTemp.itfItemType.Equals(eItemType.Gem))
            {
                return 3;
            }
            else if (itemTemp.itfItemType.Equals(eItemType.Goods))
            {
                return 4;
            }
            else if (itemTemp.itfItemType.Equals(eItemType.Depot))
            {
                return 5;
            }
        }

        return 0;
    }
#endregion
    /// <summary>
    /// Matches by object reference, so a different Item object with the same GUID gives false; use
    /// the string overload to match by GUID. A null item or a null list also gives false.
    /// </summary>
    public bool IsUseEquip(Item itemEquip)
    {
        if (null != m_listUseEquip && null !=itemEquip)
        {
            return m_listUseEquip.Exists(child => child == itemEquip);
        }
        return false;
    }
    /// <summary>
    /// A null or empty GUID returns false without searching. Otherwise every worn entry is cast to
    /// Equip and compared by exact GUID.
    /// </summary>
    public bool IsUseEquip(string strGuid)
    {
        if (null != m_listUseEquip && !string.IsNullOrEmpty(strGuid))
        {
            return m_listUseEquip.Exists(child => ((Equip)child).itfDynPropert.ToString(eEquipDynPropert.GUID).CompareTo(strGuid) == 0);
        }
        return false;
    }
    /// <summary>
    /// Returns the GUID of the first worn equip whose data-row EquipType equals the enum value cast
    /// to int. Returns string.Empty when nothing of that type is worn or the list is null, so
    /// callers should test for empty rather than null.
    /// </summary>
    public string GetUseEquipGUID(eEquipType equipType)
    {
        if (null != m_listUseEquip)
        {
            Item item = m_listUseEquip.Find(child => (((Equip)child).itfDataPropert.ToInt(eEquipDataPropert.EquipType) == (int)equipType));
            if (null != item)
            {
                return ((Equip)item).itfDynPropert.ToString(eEquipDynPropert.GUID);
            }
        }

        return string.Empty;
    }
#region 创建与添加物体
    /// <summary>
    /// Builds an equip that is added to no list and fires no event. Its stats are calculated with a
    /// null entity, so CalculateAllPropert gets no owner. Logs and returns null when the equip row
    /// for nSid is missing, and returns null without logging when the data manager has no equip
    /// table. Gem ids and random properties are stored as the list objects passed in.
    /// </summary>
    public static Equip CreateEquipTemp(string strGUID, int nSid, int CastingLevel
        , int CastingExp, int CastingMaxExp
        , List<int> litGem, List<tagItemAddPropert> listRandPpt, int nMagic)
    {
        Equip itemTemp = new Equip();
        if (null != itemTemp && null != DataManager.GetSingel().itfEquipDataPropert)
        {
            Property<eEquipDataPropert> propertySrc = DataManager.GetSingel().itfEquipDataPropert.GetProperty(nSid);
            if (null != propertySrc)
            {
                itemTemp.InitData();
                itemTemp.itfDataPropert = propertySrc;
                itemTemp.itfDynPropert.SetVal<string>(eEquipDynPropert.GUID, strGUID);
                itemTemp.itfDynPropert.SetVal<int>(eEquipDynPropert.CastingLevel, CastingLevel);
                itemTemp.itfDynPropert.SetVal<int>(eEquipDynPropert.CastingExp, CastingExp);
                itemTemp.itfDynPropert.SetVal<List<int>>(eEquipDynPropert.GemList, litGem);
                itemTemp.itfDynPropert.SetVal<List<tagItemAddPropert>>(eEquipDynPropert.RandPropertList, listRandPpt);
                itemTemp.itfDynPropert.SetVal<int>(eEquipDynPropert.Magic, nMagic);
                itemTemp.CalculateBaseMianPropert();
                itemTemp.CalculateBaseCombat();
                itemTemp.CalculateAllPropert(null);
                itemTemp.CalculateDicGemAddPpt();
                itemTemp.CalculateDicRandAddPpt();
                return itemTemp;
            }
            else
                LogManager.Log("没有Id =" + nSid.ToString() + "的euqip.txt配置档，创建装备失败！");
        }
        return null;
    }
    /// <summary>
    /// Builds the equip the same way as CreateEquipTemp, then adds it to the worn list when
    /// bUseEquip is true and to the bag list otherwise. Its totals are computed against itfEntity,
    /// and E_EVENT_PLAYER_ITEM_CREATE is fired with bUseEquip so listeners know which list received
    /// it. A missing row logs an error and adds nothing.
    /// </summary>
    public Equip CreateEquip(string strGUID, int nSid, int CastingLevel
        , int CastingExp, int CastingMaxExp
        , List<int> litGem, List<tagItemAddPropert> listRandPpt, int nMagic,bool bUseEquip = false)
    {
        Equip itemTemp = new Equip();
        if (null != itemTemp && null != DataManager.GetSingel().itfEquipDataPropert)
        {
            Property<eEquipDataPropert> propertySrc = DataManager.GetSingel().itfEquipDataPropert.GetProperty(nSid);
            if (null != propertySrc)
            {
                if (bUseEquip)
                {
                    m_listUseEquip.Add(itemTemp);
                }
                else
                {
                    m_listEquip.Add(itemTemp);
                }
                itemTemp.InitData();
                itemTemp.itfDataPropert = propertySrc;
                itemTemp.itfDynPropert.SetVal<string>(eEquipDynPropert.GUID, strGUID);
                itemTemp.itfDynPropert.SetVal<int>(eEquipDynPropert.CastingLevel, CastingLevel);
                itemTemp.itfDynPropert.SetVal<int>(eEquipDynPropert.CastingExp, CastingExp);
                itemTemp.itfDynPropert.SetVal<List<int>>(eEquipDynPropert.GemList, litGem);
                itemTemp.itfDynPropert.SetVal<List<tagItemAddPropert>>(eEquipDynPropert.RandPropertList, listRandPpt);
                itemTemp.itfDynPropert.SetVal<int>(eEquipDynPropert.Magic, nMagic);
                itemTemp.CalculateBaseMianPropert();
                itemTemp.CalculateBaseCombat();
                itemTemp.CalculateAllPropert(itfEntity);
                itemTemp.CalculateDicGemAddPpt();
                itemTemp.CalculateDicRandAddPpt();
                // The create event fires only after every value is stored and every Calculate step
                // has run, and the item is already in its list when handlers receive it.
                tagPlayerItemCreate cEvent = new tagPlayerItemCreate();
                cEvent.eType = eItemType.Equip;
                cEvent.itemTarget = itemTemp;
                cEvent.bUseEquip = bUseEquip;
                cEvent.playerTarget = itfEntity as Player;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PLAYER_ITEM_CREATE, cEvent);
                // The popup is limited to the main player: the owner's GUID is compared with the
                // main player's, so items created for other entities fire the event but show
                // nothing. The owner must be a Player at this point, because playerTarget is
                // dereferenced.
                string strMainPlayerGUId = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
                if (cEvent.playerTarget.itfDynPropert.ToString(ePlayerDynPropert.GUID).CompareTo(strMainPlayerGUId) == 0)
                {
                    // No popup is shown while the guild panel exists and is active in the
                    // hierarchy, or when the current map is missing or its type is not MajorCity.
                    GameObject NyPanelObj = GuiManager.GetSingel().GetRootPanelObj("GuildPanel");
                    if (null == NyPanelObj || !NyPanelObj.activeInHierarchy)
                    {
                        MapSys sysMap = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                        if (null != sysMap)
                        {
                            BaseMap mainCityMap = sysMap.itfMap;
                            {
                                if (null != mainCityMap)
                                {
                                    if (MapType.MajorCity == mainCityMap.m_eMapType)
                                    {
                                        // The popup needs at least one bag equip whose GUID
                                        // differs from the new item's. If the new equip is the
                                        // only one in the bag, no popup appears, and equipment
                                        // created straight into the worn list is tested against
                                        // the bag list the same way.
                                        if (m_listEquip.Exists(child => (((Equip)child).itfDynPropert.ToString(eEquipDynPropert.GUID).CompareTo(itemTemp.itfDynPropert.ToString(eEquipDynPropert.GUID)) != 0)))
                                        {
                                            tagRewardItemInfor rewardInfor = new tagRewardItemInfor();
                                            rewardInfor.itemType = eGiftPondType.E_Equip;
                                            // The popup reports the data row's Index with a count
                                            // of 1.
                                            rewardInfor.nSid = itemTemp.itfDataPropert.ToInt(eEquipDataPropert.Index);
                                            rewardInfor.nNum = 1;
                                            ShowRewardPanel.GetSingel().ShowRewardInfo(rewardInfor);
                                        }

                                    }
                                }
                            }
                        }
                    }

                }
                return itemTemp;
            }
            else
                LogManager.LogError("没有Id =" + nSid.ToString() + "的euqip.txt配置档，创建装备失败！");
        }
        return null;
    }
    /// <summary>
    /// Builds a consumable from its goods row with the given GUID and stack count. It is added to
    /// no list and fires no event. Logs an error and returns null when the row is missing.
    /// </summary>
    public static Goods CreateGoodsTemp(string strGUID, int nSid, int OverlayNum)
    {
        Goods itemTemp = new Goods();
        if (null != itemTemp && null != DataManager.GetSingel().itfGoodsDataPropert)
        {
            Property<eGoodsDataPropert> propertySrc = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(nSid);
            if (null != propertySrc)
            {
                itemTemp.InitData();
                itemTemp.itfDataPropert = propertySrc;
                itemTemp.itfDynPropert.SetVal<string>(eGoodsDynPropert.GUID, strGUID);
                itemTemp.itfDynPropert.SetVal<int>(eGoodsDynPropert.OverlayNum, OverlayNum);
                return itemTemp;
            }
            else
                LogManager.LogError("没有Id =" + nSid.ToString() + "的goods.txt配置档，创建消耗品失败！");
        }
        return null;
    }
    /// <summary>
    /// The item from CreateGoodsTemp is added to the goods list before the create event fires, so
    /// handlers can already find it by GUID. The popup uses the same main-player, guild-panel and
    /// MajorCity checks as CreateEquip, without the bag-content check. It reports nNum 1 whatever
    /// OverlayNum is, so a stack of 20 still shows one unit.
    /// </summary>
    public Goods CreateGoods(string strGUID, int nSid, int OverlayNum)
    {
        Goods itemTemp = CreateGoodsTemp(strGUID, nSid, OverlayNum);
        if (null != itemTemp)
        {
            m_listGoods.Add(itemTemp);
            tagPlayerItemCreate cEvent = new tagPlayerItemCreate();
            cEvent.eType = eItemType.Goods;
            cEvent.itemTarget = itemTemp;
            cEvent.playerTarget = itfEntity as Player;
            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PLAYER_ITEM_CREATE, cEvent);
            string strMainPlayerGUId = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
            if (cEvent.playerTarget.itfDynPropert.ToString(ePlayerDynPropert.GUID).CompareTo(strMainPlayerGUId) == 0)
            {
                GameObject NyPanelObj = GuiManager.GetSingel().GetRootPanelObj("GuildPanel");
                if (null == NyPanelObj || !NyPanelObj.activeInHierarchy)
                {
                    MapSys sysMap = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                    if (null != sysMap)
                    {
                        BaseMap mainCityMap = sysMap.itfMap;
                        {
                            if (null != mainCityMap)
                            {
                                if (MapType.MajorCity == mainCityMap.m_eMapType)
                                {
                                    tagRewardItemInfor rewardInfor = new tagRewardItemInfor();
                                    rewardInfor.itemType = eGiftPondType.E_Goods;
                                    rewardInfor.nSid = itemTemp.itfDataPropert.ToInt(eGoodsDataPropert.Index);
                                    rewardInfor.nNum = 1;
                                    ShowRewardPanel.GetSingel().ShowRewardInfo(rewardInfor);
                                }
                            }
                        }
                    }
                }

            }
            return itemTemp;
        }
        return null;
    }
    /// <summary>
    /// Works like CreateGoodsTemp but also runs CalculateMianPropert after the GUID and count are
    /// stored. A missing row returns null after logging an error.
    /// </summary>
    public static Gem CreateGemTemp(string strGUID, int nSid, int OverlayNum)
    {
        Gem itemTemp = new Gem();
        if (null != itemTemp && null != DataManager.GetSingel().itfGemDataPropert)
        {
            Property<eGemDataPropert> propertySrc = DataManager.GetSingel().itfGemDataPropert.GetProperty(nSid);
            if (null != propertySrc)
            {
                itemTemp.InitData();
                itemTemp.itfDataPropert = propertySrc;
                itemTemp.itfDynPropert.SetVal<string>(eGemDynPropert.GUID, strGUID);
                itemTemp.itfDynPropert.SetVal<int>(eGemDynPropert.OverlayNum, OverlayNum);
                itemTemp.CalculateMianPropert();
                return itemTemp;
            }
            else
                LogManager.LogError("没有Id =" + nSid.ToString() + "的gem.txt配置档，创建宝石失败！");
        }
        return null;
    }
    /// <summary>
    /// The gem is added to the list before the create event fires, so it is in the list when
    /// handlers run. On MajorCity, the popup is skipped when the GemMixAndMosaicPanel component
    /// exists and its first shown tab is E_MOSAIC. The gem is still created and returned in that
    /// case.
    /// </summary>
    public Gem CreateGem(string strGUID, int nSid, int OverlayNum)
    {
        Gem itemTemp = CreateGemTemp(strGUID, nSid, OverlayNum);
        if (null != itemTemp)
        {
            tagPlayerItemCreate cEvent = new tagPlayerItemCreate();
            cEvent.eType = eItemType.Gem;
            cEvent.itemTarget = itemTemp;
            cEvent.playerTarget = itfEntity as Player;
            m_listGem.Add(itemTemp);
            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PLAYER_ITEM_CREATE, cEvent);
            string strMainPlayerGUId = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
            if (cEvent.playerTarget.itfDynPropert.ToString(ePlayerDynPropert.GUID).CompareTo(strMainPlayerGUId) == 0)
            {
                GameObject NyPanelObj = GuiManager.GetSingel().GetRootPanelObj("GuildPanel");
                if (null == NyPanelObj || !NyPanelObj.activeInHierarchy)
                {
                    MapSys sysMap = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                    if (null != sysMap)
                    {
                        BaseMap mainCityMap = sysMap.itfMap;
                        {
                            if (null != mainCityMap)
                            {
                                if (MapType.MajorCity == mainCityMap.m_eMapType)
                                {
                                    GemMixAndMosaicPanel panel = GuiManager.GetComponentOnRoot<GemMixAndMosaicPanel>("GemMixAndMosaicPanel");
                                    if (null != panel)
                                    {
                                        if (panel.itfFirstShowpanel == eGemMix_MosaicType.E_MOSAIC)
                                        {
                                            // Returning early here only skips the popup, because
                                            // the list add and the event have already happened.
                                            return itemTemp;
                                        }
                                    }
                                    tagRewardItemInfor rewardInfor = new tagRewardItemInfor();
                                    rewardInfor.itemType = eGiftPondType.E_Gem;
                                    rewardInfor.nSid = itemTemp.itfDataPropert.ToInt(eGemDataPropert.Index);
                                    rewardInfor.nNum = 1;
                                    ShowRewardPanel.GetSingel().ShowRewardInfo(rewardInfor);
                                }
                            }

                        }
                    }
                }

            }
            return itemTemp;
        }
        return null;
    }
    /// <summary>
    /// Builds a depot entry without a static data row, storing only the GUID, Sid and stack count.
    /// It therefore does not fail on an unknown nSid and returns the new entry. The entry is added
    /// to the depot list and the create event fires before any popup logic runs.
    /// </summary>
    public Depot CreateDepot(string strGUID, int nSid, int nOverlayNum)
    {
        Depot itemTemp = new Depot();
        if (null != itemTemp)
        {
            itemTemp.InitData();
            itemTemp.itfDynPropert.SetVal<string>(eDepotDynPropert.GUID, strGUID);
            itemTemp.itfDynPropert.SetVal<int>(eDepotDynPropert.Sid, nSid);
            itemTemp.itfDynPropert.SetVal<int>(eDepotDynPropert.OverlayNum, nOverlayNum);
            m_listDepot.Add(itemTemp);
            tagPlayerItemCreate cEvent = new tagPlayerItemCreate();
            cEvent.eType = eItemType.Depot;
            cEvent.itemTarget = itemTemp;
            cEvent.playerTarget = itfEntity as Player;
            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PLAYER_ITEM_CREATE, cEvent);
            string strMainPlayerGUId = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
            if (cEvent.playerTarget.itfDynPropert.ToString(ePlayerDynPropert.GUID).CompareTo(strMainPlayerGUId) == 0)
            {
                GameObject NyPanelObj = GuiManager.GetSingel().GetRootPanelObj("GuildPanel");
                if (null == NyPanelObj || !NyPanelObj.activeInHierarchy)
                {
                    MapSys sysMap = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                    if (null != sysMap)
                    {
                        BaseMap mainCityMap = sysMap.itfMap;
                        {
                            if (null != mainCityMap)
                            {
                                if (MapType.MajorCity == mainCityMap.m_eMapType)
                                {
                                    // As in CreateGem, the popup is skipped while the gem mosaic
                                    // tab is the first shown tab of the gem panel.
                                    GemMixAndMosaicPanel panel = GuiManager.GetComponentOnRoot<GemMixAndMosaicPanel>("GemMixAndMosaicPanel");
                                    if (null != panel)
                                    {
                                        if (panel.itfFirstShowpanel == eGemMix_MosaicType.E_MOSAIC)
                                        {
                                            return itemTemp;
                                        }
                                    }
                                    // The popup category comes from looking nSid up in the equip,
                                    // goods and gem tables. When none of them has the id,
                                    // GetItemTypeBySid gives MAX and no popup appears, though the
                                    // entry was still added and announced. nSid itself is passed
                                    // as the popup id.
                                    eItemType EtemType = GetItemTypeBySid(nSid);
                                    if (EtemType == eItemType.Equip)
                                    {
                                        tagRewardItemInfor rewardInfor = new tagRewardItemInfor();
                                        rewardInfor.itemType = eGiftPondType.E_Equip;
                                        rewardInfor.nSid = nSid;
                                        rewardInfor.nNum = 1;
                                        ShowRewardPanel.GetSingel().ShowRewardInfo(rewardInfor);
                                    }
                                    else if (EtemType == eItemType.Gem)
                                    {
                                        tagRewardItemInfor rewardInfor = new tagRewardItemInfor();
                                        rewardInfor.itemType = eGiftPondType.E_Gem;
                                        rewardInfor.nSid = nSid;
                                        rewardInfor.nNum = 1;
                                        ShowRewardPanel.GetSingel().ShowRewardInfo(rewardInfor);
                                    }
                                    else if (EtemType == eItemType.Goods)
                                    {
                                        tagRewardItemInfor rewardInfor = new tagRewardItemInfor();
                                        rewardInfor.itemType = eGiftPondType.E_Goods;
                                        rewardInfor.nSid = nSid;
                                        rewardInfor.nNum = 1;
                                        ShowRewardPanel.GetSingel().ShowRewardInfo(rewardInfor);
                                    }
                                }
                            }
                        }
                    }
                }

            }
            return itemTemp;
        }
        return null;
    }
#endregion
#region 删除销毁物体
    /// <summary>
    /// Resolves the GUID through GetItem&lt;T&gt;, so equipment is searched in both the bag and
    /// worn lists. Nothing happens when no match exists or when T is not one of the four item
    /// classes.
    /// </summary>
    public void DestoryItem<T>(string strGuid) where T : Item
    {
        Item item = GetItem<T>(strGuid);
        if (null != item)
        {
            DestoryItem(item);
        }
    }
    /// <summary>
    /// Resolves across all lists in GetItem's order and destroys only the first match.
    /// </summary>
    public void DestoryItem(string strGuid)
    {
        Item item = GetItem(strGuid);
        if (null != item)
        {
            DestoryItem(item);
        }
    }
    /// <summary>
    /// The scene object is renamed and handed to UnityEngine.Object.Destroy, which removes it at
    /// the end of the frame. Item.Destory then runs, the item is removed from its list, and the
    /// destroy event fires with the GUID read from the item's dynamic values. A null item does
    /// nothing and fires no event.
    /// </summary>
    public void DestoryItem(Item itemTarget)
    {
        if (null != itemTarget)
        {
            if (null != itemTarget.itfObjTarget)
            {
                itemTarget.itfObjTarget.name = "DestoryObj";
                UnityEngine.Object.Destroy(itemTarget.itfObjTarget);
                
            }
            itemTarget.Destory(); //自己销毁
            string strGuid = string.Empty;
            bool bUseEquip = false;
            // Equipment is removed from the bag list first, and the worn list is tried only when
            // that fails. bUseEquip in the event is true only when the worn-list removal
            // succeeded. An equip that is in neither list still produces an event, with bUseEquip
            // false.
            if (itemTarget.itfItemType.Equals(eItemType.Equip))
            {
                strGuid = ((Equip)itemTarget).itfDynPropert.ToString(eEquipDynPropert.GUID);
                if (!m_listEquip.Remove(itemTarget))
                {
                    bUseEquip = m_listUseEquip.Remove(itemTarget);
                }

            }
            else if (itemTarget.itfItemType.Equals(eItemType.Goods))
            {
                strGuid = ((Goods)itemTarget).itfDynPropert.ToString(eGoodsDynPropert.GUID);
                m_listGoods.Remove(itemTarget);

            }
            else if (itemTarget.itfItemType.Equals(eItemType.Gem))
            {
                strGuid = ((Gem)itemTarget).itfDynPropert.ToString(eGemDynPropert.GUID);
                m_listGem.Remove(itemTarget);

            }
            else if (itemTarget.itfItemType.Equals(eItemType.Depot))
            {
                strGuid = ((Depot)itemTarget).itfDynPropert.ToString(eDepotDynPropert.GUID);
                m_listDepot.Remove(itemTarget);

            }
            // playerTarget is itfEntity as Player. It is null after Destory has cleared the owner,
            // and also when the owner is not a Player.
            tagPlayerItemDestory cEvent = new tagPlayerItemDestory();
            cEvent.eType = (eItemType)itemTarget.itfItemType;
            cEvent.strItemGuid = strGuid;
            cEvent.bUseEquip = bUseEquip;
            cEvent.playerTarget = itfEntity as Player;
            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PLAYER_ITEM_DESTORY, cEvent);
        }
    }
    /// <summary>
    /// Always destroys element 0 until the list is empty. The loop ends only because each
    /// DestoryItem call removes that same element from this list, which holds while every entry's
    /// item type matches the list it sits in.
    /// </summary>
    public void DestoryAllEquip()
    {
        if (null != m_listEquip)
        {
            while (m_listEquip.Count > 0)
            {
                DestoryItem(m_listEquip[0]);
            }
        }
    }
    /// <summary>
    /// For worn equipment, DestoryItem misses the bag list and then removes the item from the worn
    /// list, so each event here reports bUseEquip true.
    /// </summary>
    public void DestoryAllUseEquip()
    {
        if (null != m_listUseEquip)
        {
            while (m_listUseEquip.Count > 0)
            {
                DestoryItem(m_listUseEquip[0]);
            }
        }
    }
    /// <summary>
    /// Drains the consumables from the front in the same way; each removal fires one destroy event.
    /// </summary>
    public void DestoryAllGoods()
    {
        if (null != m_listGoods)
        {
            while (m_listGoods.Count > 0)
            {
                DestoryItem(m_listGoods[0]);
            }
        }
    }
    /// <summary>
    /// Drains gems from the front, one destroy event each.
    /// </summary>
    public void DestoryAllGem()
    {
        if (null != m_listGem)
        {
            while (m_listGem.Count > 0)
            {
                DestoryItem(m_listGem[0]);
            }
        }
    }
    /// <summary>
    /// Drains depot entries from the front, one destroy event each.
    /// </summary>
    public void DestoryAllDepot()
    {
        if (null != m_listDepot)
        {
            while (m_listDepot.Count > 0)
            {
                DestoryItem(m_listDepot[0]);
            }
        }
    }
    /// <summary>
    /// Empties bag equip, then worn equip, goods, gems and depot, in that order. Listeners receive
    /// one destroy event per item in that order, and the lists themselves stay allocated.
    /// </summary>
    public void DestoryAllItem()
    {
        DestoryAllEquip();
        DestoryAllUseEquip();
        DestoryAllGoods();
        DestoryAllGem();
        DestoryAllDepot();
    }
    /// <summary>
    /// The owner is cleared before destroying, so every destroy event raised here carries a null
    /// playerTarget. The emptied lists remain, so InitData is not needed before reuse.
    /// </summary>
    public void Destory()
    {
        itfEntity = null;
        DestoryAllItem();
    }
#endregion
    /// <summary>
    /// Sets one dynamic value by name. strPptName is parsed into the enum that matches the item's
    /// type, the old value is read, Val is stored, and E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE fires
    /// with both values. Nothing is changed or fired for a null item, a null Val, a type outside
    /// the four handled, or a name not defined in that enum. Enum.IsDefined compares names
    /// case-sensitively, so "overlaynum" would not match OverlayNum.
    /// </summary>
    public void SetItemDynPropert<T>(string strPptName, Item itemTemp, T Val)
    {
        if (null != itemTemp && null != Val)
        {
            // nOlder stays -1 unless the item is a Gem or Goods, where the old value is unboxed as
            // int. Those two branches therefore expect an int-valued property.
            int nOlder = -1;
            Enum eptiesType = null;
            tagEntityItemDynPropertChange cEvent = null;
            if (itemTemp.itfItemType.Equals(eItemType.Equip))
            {
                if (Enum.IsDefined(typeof(eEquipDynPropert), strPptName))
                {
                    eptiesType = Enum.Parse(typeof(eEquipDynPropert), strPptName) as Enum;
                }
                if (null != eptiesType)
                {
                    cEvent = new tagEntityItemDynPropertChange();
                    cEvent.oldVal = ((Equip)itemTemp).itfDynPropert.ToVal<object>((eEquipDynPropert)eptiesType);
                    cEvent.itemType = eItemType.Equip;
                    ((Equip)itemTemp).itfDynPropert.SetVal<T>((eEquipDynPropert)eptiesType, Val);
                }
            }
            else if (itemTemp.itfItemType.Equals(eItemType.Gem))
            {
                if (Enum.IsDefined(typeof(eGemDynPropert), strPptName))
                {
                    eptiesType = Enum.Parse(typeof(eGemDynPropert), strPptName) as Enum;
                }
                if (null != eptiesType)
                {
                    cEvent = new tagEntityItemDynPropertChange();
                    cEvent.oldVal = ((Gem)itemTemp).itfDynPropert.ToVal<object>((eGemDynPropert)eptiesType);
                    cEvent.itemType = eItemType.Gem;
                    // The old value is kept as an int so the increase test further down can
                    // compare it with the newly stored value.
                    nOlder = (int)cEvent.oldVal;
                    ((Gem)itemTemp).itfDynPropert.SetVal<T>((eGemDynPropert)eptiesType, Val);
                }
            }
            else if (itemTemp.itfItemType.Equals(eItemType.Goods))
            {
                if (Enum.IsDefined(typeof(eGoodsDynPropert), strPptName))
                {
                    eptiesType = Enum.Parse(typeof(eGoodsDynPropert), strPptName) as Enum;
                }
                if (null != eptiesType)
                {
                    cEvent = new tagEntityItemDynPropertChange();
                    cEvent.oldVal = ((Goods)itemTemp).itfDynPropert.ToVal<object>((eGoodsDynPropert)eptiesType);
                    cEvent.itemType = eItemType.Goods;
                    nOlder = (int)cEvent.oldVal;
                    ((Goods)itemTemp).itfDynPropert.SetVal<T>((eGoodsDynPropert)eptiesType, Val);
                }
            }
            else if (itemTemp.itfItemType.Equals(eItemType.Depot))
            {
                if (Enum.IsDefined(typeof(eDepotDynPropert), strPptName))
                {
                    eptiesType = Enum.Parse(typeof(eDepotDynPropert), strPptName) as Enum;
                }
                if (null != eptiesType)
                {
                    cEvent = new tagEntityItemDynPropertChange();
                    cEvent.oldVal = ((Depot)itemTemp).itfDynPropert.ToVal<object>((eDepotDynPropert)eptiesType);
                    cEvent.itemType = eItemType.Depot;
                    ((Depot)itemTemp).itfDynPropert.SetVal<T>((eDepotDynPropert)eptiesType, Val);
                }
            }
            // There is no main-player check here, so any owner's change can show a popup. The
            // guild-panel and MajorCity conditions still apply, and they are checked after the
            // event has fired.
            if (null != eptiesType && null != cEvent)
            {
                cEvent.newVal = Val;
                cEvent.itemTarget = itemTemp;
                cEvent.entityTarget = itfEntity;
                cEvent.ePptType = eptiesType as Enum;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, cEvent);
                GameObject NyPanelObj = GuiManager.GetSingel().GetRootPanelObj("GuildPanel");
                if (null == NyPanelObj || !NyPanelObj.activeInHierarchy)
                {
                    MapSys sysMap = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                    if (null != sysMap)
                    {
                        BaseMap mainCityMap = sysMap.itfMap;
                        {
                            if (null != mainCityMap)
                            {
                                if (MapType.MajorCity == mainCityMap.m_eMapType)
                                {
                                    if (itemTemp.itfItemType.Equals(eItemType.Gem))
                                    {
                                        // A gem popup appears only when the value rose. It is
                                        // skipped while the gem panel's first shown tab is
                                        // E_MOSAIC, and it reports one unit regardless of the size
                                        // of the increase.
                                        if (((Gem)itemTemp).itfDynPropert.ToInt((eGemDynPropert)eptiesType) - nOlder > 0)
                                        {
                                            GemMixAndMosaicPanel panel = GuiManager.GetComponentOnRoot<GemMixAndMosaicPanel>("GemMixAndMosaicPanel");
                                            if (null != panel)
                                            {
                                                if (panel.itfFirstShowpanel == eGemMix_MosaicType.E_MOSAIC)
                                                {
                                                    // Returning here only skips the popup, because the
                                                    // value was already stored and the change event
                                                    // already fired.
                                                    return;
                                                }
                                            }
                                            tagRewardItemInfor rewardInfor = new tagRewardItemInfor();
                                            rewardInfor.itemType = eGiftPondType.E_Gem;
                                            rewardInfor.nSid = ((Gem)itemTemp).itfDataPropert.ToInt(eGemDataPropert.Index);
                                            rewardInfor.nNum = 1;
                                            ShowRewardPanel.GetSingel().ShowRewardInfo(rewardInfor);

                                        }
                                    }
                                    else if (itemTemp.itfItemType.Equals(eItemType.Goods))
                                    {
                                        // For goods going from OverlayNum 3 to 5, 5 - 3 = 2 is
                                        // above 0, so one popup with nNum 1 appears; going from 5
                                        // to 3 shows nothing. Changes to equipment and depot
                                        // entries never show a popup.
                                        if (((Goods)itemTemp).itfDynPropert.ToInt((eGoodsDynPropert)eptiesType) - nOlder > 0)
                                        {
                                            tagRewardItemInfor rewardInfor = new tagRewardItemInfor();
                                            rewardInfor.itemType = eGiftPondType.E_Goods;
                                            rewardInfor.nSid = ((Goods)itemTemp).itfDataPropert.ToInt(eGoodsDataPropert.Index);
                                            rewardInfor.nNum = 1;
                                            ShowRewardPanel.GetSingel().ShowRewardInfo(rewardInfor);
                                        }
                                    }

                                }
                            }
                        }
                    }
                }
            }
        }
    }
    //服务器属性表是以较低的值加成较高的值，所以索引小的属性不需要求各条属性相加，以下情况除了
    //暴击率等比率要根据其他属性转换，类似“暴击率 = 暴击*0.09%”的转换
    public static tagItemAddPropert GetEquipAddPptOnSrvData(int nIndex,int nAddStly,float fVal)
    {
        // Maps server indexes 1007 through 1036 to the property names noted beside each branch.
        // Any other index leaves strPptName at the new object's default, while the style and value
        // are still filled in. The names produced here are the keys that GetPropertLanguageId,
        // GetPropertAddCombat and GetPropertViewStly compare against.
        tagItemAddPropert addPpt = new tagItemAddPropert();
        if (nIndex == 1007)
        {
            addPpt.strPptName = "Strengt";//力量
        }
        else if (nIndex == 1008)
        {
            addPpt.strPptName = "Dexterity";//敏捷
        }
        else if (nIndex == 1009)
        {
            addPpt.strPptName = "Intellect";//智力
        }
        else if (nIndex == 1010)
        {
            addPpt.strPptName = "Constitution";//体力
        }
        else if (nIndex == 1011)
        {
            addPpt.strPptName = "HP_MAX";//血量上限
        }
        else if (nIndex == 1012)
        {
            addPpt.strPptName = "PhysicalAttacks";//物理攻击
        }
        else if (nIndex == 1013)
        {
            addPpt.strPptName = "MagicAttack";//魔法攻击
        }
        else if (nIndex == 1014)
        {
            addPpt.strPptName = "PhysicalDefense";//物理防御
        }
        else if (nIndex == 1015)
        {
            addPpt.strPptName = "MagicDefense";//魔法防御
        }
        else if (nIndex == 1016)
        {
            addPpt.strPptName = "Evade";//闪避
        }
        else if (nIndex == 1017)
        {
            addPpt.strPptName = "Critical";//暴击
        }
        else if (nIndex == 1018)
        {
            addPpt.strPptName = "CritDamage";//暴击伤害
        }
        else if (nIndex == 1019)
        {
            addPpt.strPptName = "Restore";//生命回复
        }
        else if (nIndex == 1020)
        {
            addPpt.strPptName = "PhysicalImmunity";//物理免伤害
        }
        else if (nIndex == 1021)
        {
            addPpt.strPptName = "MagicImmunity";//魔法免伤害
        }
        else if (nIndex == 1022)
        {
            addPpt.strPptName = "HitRate";//命中
        }
        else if (nIndex == 1023)
        {
            addPpt.strPptName = "Break";//破击
        }
        else if (nIndex == 1024)
        {
            addPpt.strPptName = "Resilience";//坚韧
        }
        else if (nIndex == 1025)
        {
            addPpt.strPptName = "BlockRate";//格挡
        }
        else if (nIndex == 1026)
        {
            addPpt.strPptName = "BlockValue";//格挡伤害
        }
        else if (nIndex == 1027)
        {
            addPpt.strPptName = "FireDamage";//火焰伤害
        }
        else if (nIndex == 1028)
        {
            addPpt.strPptName = "IceDamage";//冰冻伤害
        }
        else if (nIndex == 1029)
        {
            addPpt.strPptName = "LightningDamage";//闪电伤害
        }
        else if (nIndex == 1030)
        {
            addPpt.strPptName = "FireResistance";//火焰抗性
        }
        else if (nIndex == 1031)
        {
            addPpt.strPptName = "IceResistance";//冰冻抗性
        }
        else if (nIndex == 1032)
        {
            addPpt.strPptName = "LightningResistance";//闪电抗性
        }
        else if (nIndex == 1033)
        {
            addPpt.strPptName = "CoolDown";//冷却时间
        }
        else if (nIndex == 1034)
        {
            addPpt.strPptName = "AttackSpeed";//攻击速度
        }
        else if (nIndex == 1035)
        {
            addPpt.strPptName = "MovingSpeed";//移动速度
        }
        else if (nIndex == 1036)
        {
            addPpt.strPptName = "AllResistance";//全抗性
        }
        // nAddStly 0 means Number and every other value means Percent. A percent gets 1 added, so
        // a server value of 0.05 is stored as the multiplier 1.05. GetPropertAddCombat later
        // subtracts that 1 again for HP_MAX.
        addPpt.eStly = nAddStly == 0 ? eItemAddStyle.Number : eItemAddStyle.Percent;
        addPpt.fVal = fVal;
        if(addPpt.eStly == eItemAddStyle.Percent)
        {
            addPpt.fVal += 1;
        }
        return addPpt;
    }
    /// <summary>
    /// Returns the language-table id for a property name produced by GetEquipAddPptOnSrvData, from
    /// 40000 to 40029, or 0 for an unknown name. Names must match exactly, and strName must not be
    /// null because CompareTo is called on it. The id order differs from the server-index order:
    /// CritDamage is 40015, after HitRate, although its server index 1018 comes before Restore.
    /// </summary>
    public static int GetPropertLanguageId(string strName)
    {
        if (strName.CompareTo("Strengt") == 0)
        {
            return 40000;//力量
        }
        else if (strName.CompareTo("Dexterity") == 0)
        {
            return 40001;//敏捷
        }
        else if (strName.CompareTo("Intellect") == 0)
        {
            return 40002;//智力
        }
        else if (strName.CompareTo("Constitution") == 0)
        {
            return 40003;//体力
        }
        else if (strName.CompareTo("HP_MAX") == 0)
        {
            return 40004;//血量上限
        }
        else if (strName.CompareTo("PhysicalAttacks") == 0)
        {
            return 40005;//物理攻击
        }
        else if (strName.CompareTo("MagicAttack") == 0)
        {
            return 40006;//魔法攻击
        }
        else if (strName.CompareTo("PhysicalDefense") == 0)
        {
            return 40007;//物理防御
        }
        else if (strName.CompareTo("MagicDefense") == 0)
        {
            return 40008;//魔法防御
        }
        else if (strName.CompareTo("Evade") == 0)
        {
            return 40009;//闪避
        }
        else if (strName.CompareTo("Critical") == 0)
        {
            return 40010;//暴击
        }
        else if (strName.CompareTo("Restore") == 0)
        {
            return 40011;//生命回复
        }
        else if (strName.CompareTo("PhysicalImmunity") == 0)
        {
            return 40012;//物理免伤害
        }
        else if (strName.CompareTo("MagicImmunity") == 0)
        {
            return 40013;//魔法免伤害
        }
        else if (strName.CompareTo("HitRate") == 0)
        {
            return 40014;//命中
        }
        else if (strName.CompareTo("CritDamage") == 0)
        {
            return 40015;//暴击伤害
        }
        else if (strName.CompareTo("Break") == 0)
        {
            return 40016;//破击
        }
        else if (strName.CompareTo("Resilience") == 0)
        {
            return 40017;//坚韧
        }
        else if (strName.CompareTo("BlockRate") == 0)
        {
            return 40018;//格挡
        }
        else if (strName.CompareTo("BlockValue") == 0)
        {
            return 40019;//格挡伤害
        }
        else if (strName.CompareTo("FireDamage") == 0)
        {
            return 40020;//火焰伤害
        }
        else if (strName.CompareTo("IceDamage") == 0)
        {
            return 40021;//冰冻伤害
        }
        else if (strName.CompareTo("LightningDamage") == 0)
        {
            return 40022;//闪电伤害
        }
        else if (strName.CompareTo("FireResistance") == 0)
        {
            return 40023;//火焰抗性
        }
        else if (strName.CompareTo("IceResistance") == 0)
        {
            return 40024;//冰冻抗性
        }
        else if (strName.CompareTo("LightningResistance") == 0)
        {
            return 40025;//闪电抗性
        }
        else if (strName.CompareTo("CoolDown") == 0)
        {
            return 40026;//冷却时间
        }
        else if (strName.CompareTo("AttackSpeed") == 0)
        {
            return 40027;//攻击速度
        }
        else if (strName.CompareTo("MovingSpeed") == 0)
        {
            return 40028;//移动速度
        }
        else if (strName.CompareTo("AllResistance") == 0)
        {
            return 40029;//全抗性
        }
        return 0;
    }
    /// <summary>
    /// Converts one added property into a combat contribution with a fixed weight per name. For
    /// example, Strengt 10 gives 50, PhysicalDefense 25 gives 5, AttackSpeed 8 gives 2, and
    /// Critical 0.02 gives 18. A null argument or an unknown name gives 0. Only HP_MAX looks at
    /// eStly; every other weight is applied to fVal whether it holds a number or a percent
    /// multiplier.
    /// </summary>
    public static float GetPropertAddCombat(tagItemAddPropert addItemPpt)
    {
        if (addItemPpt == null)
        {
            return 0.0f;
        }
        if (addItemPpt.strPptName.CompareTo("Strengt") == 0)
        {
            return addItemPpt.fVal * 5f;//力量
        }
        else if (addItemPpt.strPptName.CompareTo("Dexterity") == 0)
        {
            return addItemPpt.fVal * 5f;//敏捷
        }
        else if (addItemPpt.strPptName.CompareTo("Intellect") == 0)
        {
            return addItemPpt.fVal * 5f;//智力
        }
        else if (addItemPpt.strPptName.CompareTo("Constitution") == 0)
        {
            return addItemPpt.fVal * 5f;//体力
        }
        else if (addItemPpt.strPptName.CompareTo("HP_MAX") == 0)
        {
            // For HP_MAX, a flat 300 gives 150. A percent stored as 1.05 gives (1.05 - 1) * 240 =
            // 12. A percent below 1 is logged as a configuration error and contributes 0.
            if (addItemPpt.eStly == eItemAddStyle.Number)
            {
                return addItemPpt.fVal /2;//血量上限
            }
            else if (addItemPpt.fVal < 1)
            {
                LogManager.LogError("HP_MAX Percent 战斗力加成百分比小于1!检查配置错误！");
                return 0;
            }
            else
            {
                return (addItemPpt.fVal - 1) * 240;
            }
        }
        else if (addItemPpt.strPptName.CompareTo("PhysicalAttacks") == 0)
        {
            return addItemPpt.fVal;//物理攻击
        }
        else if (addItemPpt.strPptName.CompareTo("MagicAttack") == 0)
        {
            return addItemPpt.fVal;//魔法攻击
        }
        else if (addItemPpt.strPptName.CompareTo("PhysicalDefense") == 0)
        {
            return addItemPpt.fVal / 5;//物理防御
        }
        else if (addItemPpt.strPptName.CompareTo("MagicDefense") == 0)
        {
            return addItemPpt.fVal / 5;//魔法防御
        }
        else if (addItemPpt.strPptName.CompareTo("Evade") == 0)
        {
            return addItemPpt.fVal * 900;//闪避
        }
        else if (addItemPpt.strPptName.CompareTo("Critical") == 0)
        {
            return addItemPpt.fVal * 900f;//暴击
        }
        else if (addItemPpt.strPptName.CompareTo("Restore") == 0)
        {
            return addItemPpt.fVal / 2;//生命回复
        }
        else if (addItemPpt.strPptName.CompareTo("PhysicalImmunity") == 0)
        {
            return addItemPpt.fVal * 1000f;//物理免伤害
        }
        else if (addItemPpt.strPptName.CompareTo("MagicImmunity") == 0)
        {
            return addItemPpt.fVal * 1000f ;//魔法免伤害
        }
        else if (addItemPpt.strPptName.CompareTo("HitRate") == 0)
        {
            return addItemPpt.fVal * 300f;//命中
        }
        else if (addItemPpt.strPptName.CompareTo("CritDamage") == 0)
        {
            return addItemPpt.fVal * 300f;//暴击伤害
        }
        else if (addItemPpt.strPptName.CompareTo("Break") == 0)
        {
            return addItemPpt.fVal * 700f;//破击
        }
        else if (addItemPpt.strPptName.CompareTo("Resilience") == 0)
        {
            return addItemPpt.fVal * 700f;//坚韧
        }
        else if (addItemPpt.strPptName.CompareTo("BlockRate") == 0)
        {
            return addItemPpt.fVal * 700f;//格挡
        }
        else if (addItemPpt.strPptName.CompareTo("BlockValue") == 0)
        {
            return addItemPpt.fVal * 700f;//格挡伤害
        }
        else if (addItemPpt.strPptName.CompareTo("FireDamage") == 0)
        {
            return addItemPpt.fVal * 2f;//火焰伤害
        }
        else if (addItemPpt.strPptName.CompareTo("IceDamage") == 0)
        {
            return addItemPpt.fVal * 2f;//冰冻伤害
        }
        else if (addItemPpt.strPptName.CompareTo("LightningDamage") == 0)
        {
            return addItemPpt.fVal * 2f;//闪电伤害
        }
        else if (addItemPpt.strPptName.CompareTo("FireResistance") == 0)
        {
            return addItemPpt.fVal;//火焰抗性
        }
        else if (addItemPpt.strPptName.CompareTo("IceResistance") == 0)
        {
            return addItemPpt.fVal;//冰冻抗性
        }
        else if (addItemPpt.strPptName.CompareTo("LightningResistance") == 0)
        {
            return addItemPpt.fVal;//闪电抗性
        }
        else if (addItemPpt.strPptName.CompareTo("CoolDown") == 0)
        {
            return addItemPpt.fVal * 1000;//冷却时间
        }
        else if (addItemPpt.strPptName.CompareTo("AttackSpeed") == 0)
        {
            return addItemPpt.fVal/4;//攻击速度
        }
        else if (addItemPpt.strPptName.CompareTo("MovingSpeed") == 0)
        {
            return addItemPpt.fVal/2;//移动速度
        }
        else if (addItemPpt.strPptName.CompareTo("AllResistance") == 0)
        {
            return addItemPpt.fVal * 2;//全抗性
        }
        return 0;
    }

    // 获得此次属性 数值/百分比 样式
    public static int GetPropertViewStly(string strName,eItemAddStyle eStyle)
    {
        // Returns the display style per property name as a fixed 0 or 1. HP_MAX alone returns the
        // passed style cast to int, so it can display either way. Unknown names return 0, the same
        // as the number-style properties.
        if (strName.CompareTo("Strengt") == 0)
        {
            return 0;//力量
        }
        else if (strName.CompareTo("Dexterity") == 0)
        {
            return 0;//敏捷
        }
        else if (strName.CompareTo("Intellect") == 0)
        {
            return 0;//智力
        }
        else if (strName.CompareTo("Constitution") == 0)
        {
            return 0;//体力
        }
        else if (strName.CompareTo("HP_MAX") == 0)
        {
            return (int)eStyle;//血量上限
        }
        else if (strName.CompareTo("PhysicalAttacks") == 0)
        {
            return 0;//物理攻击
        }
        else if (strName.CompareTo("MagicAttack") == 0)
        {
            return 0;//魔法攻击
        }
        else if (strName.CompareTo("PhysicalDefense") == 0)
        {
            return 0;//物理防御
        }
        else if (strName.CompareTo("MagicDefense") == 0)
        {
            return 0;//魔法防御
        }
        else if (strName.CompareTo("Evade") == 0)
        {
            return 1;//闪避
        }
        else if (strName.CompareTo("Critical") == 0)
        {
            return 1;//暴击
        }
        else if (strName.CompareTo("Restore") == 0)
        {
            return 0;//生命回复
        }
        else if (strName.CompareTo("PhysicalImmunity") == 0)
        {
            return 1;//物理免伤害
        }
        else if (strName.CompareTo("MagicImmunity") == 0)
        {
            return 1;//魔法免伤害
        }
        else if (strName.CompareTo("HitRate") == 0)
        {
            return 1;//命中
        }
        else if (strName.CompareTo("CritDamage") == 0)
        {
            return 1;//暴击伤害
        }
        else if (strName.CompareTo("Break") == 0)
        {
            return 1;//破击
        }
        else if (strName.CompareTo("Resilience") == 0)
        {
            return 1;//坚韧
        }
        else if (strName.CompareTo("BlockRate") == 0)
        {
            return 1;//格挡
        }
        else if (strName.CompareTo("BlockValue")== 0)
        {
            return 1;//格挡伤害
        }
        else if (strName.CompareTo("FireDamage") == 0)
        {
            return 0;//火焰伤害
        }
        else if (strName.CompareTo("IceDamage") == 0)
        {
            return 0;//冰冻伤害
        }
        else if (strName.CompareTo("LightningDamage") == 0)
        {
            return 0;//闪电伤害
        }
        else if (strName.CompareTo("FireResistance") == 0)
        {
            return 0;//火焰抗性
        }
        else if (strName.CompareTo("IceResistance") == 0)
        {
            return 0;//冰冻抗性
        }
        else if (strName.CompareTo("LightningResistance") == 0)
        {
            return 0;//闪电抗性
        }
        else if (strName.CompareTo("CoolDown") == 0)
        {
            return 1;//冷却时间
        }
        else if (strName.CompareTo("AttackSpeed") == 0)
        {
            return 0;//攻击速度
        }
        else if (strName.CompareTo("MovingSpeed") == 0)
        {
            return 0;//移动速度
        }
        else if (strName.CompareTo("AllResistance") == 0)
        {
            return 0;//全抗性
        }
        return 0;
    }
    //获取已装备装备的添加属性  //分段
    public void CalculatePropertUseEquipAdd(string strPptName, float fBaseVal, ref float fAddVal)
    {
        // The same ref value is passed to each worn equip's CalculateEquipAdd in list order,
        // starting from the caller's value. Each call therefore receives whatever the previous
        // call left. With no worn equip the value is left unchanged, and every entry is cast to
        // Equip.
        if (null != m_listUseEquip && m_listUseEquip.Count > 0)
        {
            foreach (Equip item in m_listUseEquip)
            {
                item.CalculateEquipAdd(strPptName, fBaseVal, ref fAddVal);
            }
        }
    }
    //计算已装备装备的总战斗力
    public int CalculateUseEquipCombat()
    {
        // Sums each worn equip's stored Combat value; for example, 120 and 80 give 200. A null or
        // empty list gives 0. Nothing is recomputed here, so the result reflects whatever Combat
        // values were last stored.
        int nTotalCombat = 0;
        if (null != m_listUseEquip && m_listUseEquip.Count > 0)
        {
            foreach (Equip item in m_listUseEquip)
            {
                nTotalCombat += item.itfDynPropert.ToInt(eEquipDynPropert.Combat);
            }
        }
        return nTotalCombat;
    }
    /// <summary>
    /// Comparison for List.Sort on bag equipment. It orders by higher Quality first, then higher
    /// NeedLevel, then lower EquipType, then higher Combat, and returning 1 places aItem after
    /// bItem. So with equal quality and level, types 2 and 5 sort with type 2 first. Non-Equip
    /// arguments compare equal.
    /// </summary>
    public static int SortEquipBaseRule(Item aItem, Item bItem)
    {
        Equip aEquip = aItem as Equip;
        Equip bEquip = bItem as Equip;
        if (null == aEquip || null == bEquip)
        {
            return 0;
        }
        eItemQuality aQuality = (eItemQuality)aEquip.itfDataPropert.ToInt(eEquipDataPropert.Quality);
        eItemQuality bQuality = (eItemQuality)bEquip.itfDataPropert.ToInt(eEquipDataPropert.Quality);
        if (aQuality != bQuality)
        {
            return (byte)aQuality < (byte)bQuality ? 1 : -1;
        }
        int nALevel = aEquip.itfDataPropert.ToInt(eEquipDataPropert.NeedLevel);
        int nBLevel = bEquip.itfDataPropert.ToInt(eEquipDataPropert.NeedLevel);
        if (nALevel != nBLevel)
        {
            return nALevel < nBLevel ? 1 : -1;
        }
        int nAType = aEquip.itfDataPropert.ToInt(eEquipDataPropert.EquipType);
        int nBType = bEquip.itfDataPropert.ToInt(eEquipDataPropert.EquipType);
        if (nAType != nBType)
        {
            return nAType > nBType ? 1 : -1;
        }
        int nAcombat = aEquip.itfDynPropert.ToInt(eEquipDynPropert.Combat);
        int nBcombat = bEquip.itfDynPropert.ToInt(eEquipDynPropert.Combat);
        if (nAcombat != nBcombat)
        {
            return nAcombat < nBcombat ? 1 : -1;
        }
        return 0;
    }
    //宝石排序规则 1>2
    public static int SortGemBaseRule(Item aItem, Item bItem)
    {
        // Gem order is higher GemType first, then lower Index first. For example, equal types with
        // Index 300 and 120 put 120 first. Non-Gem arguments compare equal.
        Gem aGem = aItem as Gem;
        Gem bGem = bItem as Gem;
        if (null == aGem || null == bGem)
        {
            return 0;
        }
        int nAType = aGem.itfDataPropert.ToInt(eGemDataPropert.GemType);
        int nBType = bGem.itfDataPropert.ToInt(eGemDataPropert.GemType);
        if (nAType != nBType)
        {
            return nAType < nBType ? 1 : -1;
        }
        int nAId = aGem.itfDataPropert.ToInt(eGemDataPropert.Index);
        int nBId = bGem.itfDataPropert.ToInt(eGemDataPropert.Index);
        if (nAId != nBId)
        {
            return nAId > nBId ? 1 : -1;
        }

        return 0;
    }
    //消耗品排序规则 1>2
    public static int SortGoodsBaseRule(Item aItem, Item bItem)
    {
        // Goods order is higher LogicID first, then higher Quality first. Ties and non-Goods
        // arguments return 0.
        Goods aGoods = aItem as Goods;
        Goods bGoods = bItem as Goods;
        if (null == aGoods || null == bGoods)
        {
            return 0;
        }
        int nATYPE = aGoods.itfDataPropert.ToInt(eGoodsDataPropert.LogicID);
        int nBTYPE = bGoods.itfDataPropert.ToInt(eGoodsDataPropert.LogicID);
        if (nATYPE != nBTYPE)
        {
            return nATYPE < nBTYPE ? 1 : -1;
        }
        eItemQuality nAQuality = (eItemQuality)aGoods.itfDataPropert.ToInt(eGoodsDataPropert.Quality);
        eItemQuality nBQuality = (eItemQuality)bGoods.itfDataPropert.ToInt(eGoodsDataPropert.Quality);
        if (nAQuality != nBQuality)
        {
            return (byte)nAQuality < (byte)nBQuality ? 1 : -1;
        }
        return 0;
    }
    /// <summary>
    /// 将背包物体 按照品质排序
    /// </summary>
    public void SortAllItemBaseRule()
    {
        // Sorts bag equipment, gems and goods in place; worn equipment and depot entries keep
        // their order. List.Sort is not stable, so items that compare equal may swap places.
        // Position-based lookups such as FindItemBySid and GetEquip(int) return the first match in
        // list order, so their result can change after a sort.
        SortEquipBaseRule();
        SortGemBaseRule();
        SortGoodsBaseRule();
    }
    /// <summary>
    /// 器重 按照品质排序
    /// </summary>
    public void SortEquipBaseRule()
    {
        if (null != m_listEquip)
        {
            // The method group resolves to the static two-argument overload because that one
            // matches Comparison<Item>. The live list handed out by GetListData is reordered.
            m_listEquip.Sort(SortEquipBaseRule);
        }
    }
    /// <summary>
    /// 宝石 按照品质排序
    /// </summary>
    public void SortGemBaseRule()
    {
        // Reorders the gem list in place with the static gem comparison.
        if (null != m_listGem)
        {
            m_listGem.Sort(SortGemBaseRule);
        }
    }
    /// <summary>
    /// 消耗品 按照品质排序
    /// </summary>
    public void SortGoodsBaseRule()
    {
        // Reorders the goods list in place with the static goods comparison.
        if (null != m_listGoods)
        {
            m_listGoods.Sort(SortGoodsBaseRule);
        }
    }
    //雇佣兵排序规则1》2
    public static int SortMercenaryRule(tagMercenaryInfor aItem, tagMercenaryInfor bItem)
    {
        // Mercenary order is higher nLineFlag first, then higher NPC StarLv (0 when the NPC row is
        // missing), then higher nLv. Remaining ties are ordered by name, ascending by CompareTo on
        // the language-table strings. Null arguments compare equal.
        if (null == aItem || null == bItem)
        {
            return 0;
        }
        int aIndexSys = aItem.nLineFlag;
        int bIndexSys = bItem.nLineFlag;
        if (aIndexSys != bIndexSys)
        {
            return aIndexSys < bIndexSys ? 1 : -1;
        }

        int aSid = aItem.nSid;
        int aClass = 0;
        Property<eNpcDataPropert> npcpropertyAi = DataManager.GetSingel().itfNPCDataPropert.GetProperty(aSid);
        if (null != npcpropertyAi)
        {
            aClass = npcpropertyAi.ToInt(eNpcDataPropert.StarLv);
        }
        int bSid = bItem.nSid;
        int bClass = 0;
        Property<eNpcDataPropert> npcpropertyBi = DataManager.GetSingel().itfNPCDataPropert.GetProperty(bSid);
        if (null != npcpropertyBi)
        {
            bClass = npcpropertyBi.ToInt(eNpcDataPropert.StarLv);
        }
        if (aClass != bClass)
        {
            return aClass < bClass ? 1 : -1;
        }
        int alv = aItem.nLv;
        int blv = bItem.nLv;
        if (alv != blv)
        {
            return alv < blv ? 1 : -1;
        }
        int aNameid = npcpropertyAi.ToInt(eNpcDataPropert.Name);
        string aName = DataManager.GetSingel()._GetLanguageString(aNameid);
        int bNameid = npcpropertyBi.ToInt(eNpcDataPropert.Name);
        string bName = DataManager.GetSingel()._GetLanguageString(bNameid);
        if (aName.CompareTo(bName)!=0)
        {
            return aName.CompareTo(bName);
        }
        return 0;
    }
#region 物体查询
    /// <summary>
    /// Looks nsid up in the equip, goods and gem tables and returns the first hit in that order, so
    /// an id present in several tables counts as Equip. MAX means no table has the id. All three
    /// tables are read without null checks, so they must be loaded. CreateDepot uses this to choose
    /// its popup category.
    /// </summary>
    public static eItemType GetItemTypeBySid(int nsid)
    {
        Property<eEquipDataPropert> EquipGemProperty = null;
        EquipGemProperty = DataManager.GetSingel().itfEquipDataPropert.GetProperty(nsid);
        Property<eGoodsDataPropert> GoodsGemProperty = null;
        GoodsGemProperty = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(nsid);
        Property<eGemDataPropert> GemGemProperty = null;
        GemGemProperty = DataManager.GetSingel().itfGemDataPropert.GetProperty(nsid);
        if (null != EquipGemProperty)
        {
            return eItemType.Equip;
        }
        if (null != GoodsGemProperty)
        {
            return eItemType.Goods;
        }
        if (null != GemGemProperty)
        {
            return eItemType.Gem;
        }
        return eItemType.MAX;
    }

    /// <summary>
    /// Counts bag equipment only, and returns 0 before InitData.
    /// </summary>
    public int GetEquipNum()
    {
        if (null != m_listEquip)
        {
            return m_listEquip.Count;
        }
        return 0;
    }
    /// <summary>
    /// Counts worn equipment only, and returns 0 before InitData.
    /// </summary>
    public int GetUseEquipNum()
    {
        if (null != m_listUseEquip)
        {
            return m_listUseEquip.Count;
        }
        return 0;
    }
#endregion
    /// <summary>
    /// Sends one take-down request per worn item, keyed by its EquipType, through the main player's
    /// bag system. This happens only when this manager's owner is the main player. The worn list is
    /// not changed here. The method returns early when the list is empty or the main player has no
    /// bag system.
    /// </summary>
    public void DownUseEquip()
    {
        if (null != m_listUseEquip && m_listUseEquip.Count > 0)
        {
            BagEntitySys bagSys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
            if (bagSys == null) return;
            if (m_entity == Global.GetSingel().itfMianPlayer)
            {
                foreach (Item use in m_listUseEquip)
                {
                    eEquipType etype = (eEquipType)((Equip)use).itfDataPropert.ToVal<int>(eEquipDataPropert.EquipType);
                    bagSys.SendTakeDownEquip(etype);
                }
            }
        }

    }
}
