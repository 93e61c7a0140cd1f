//产生人物，召唤怪物等管理。

using UnityEngine;
using System;
using System.Collections.Generic;
using AnyPlay;

/// <summary>
/// Keeps one list per kind of entity and builds entities with their models, navigation agents and
/// systems. It drives the timer callbacks of players, NPCs and monsters, removes dead entities in
/// batches and applies server player-update messages. The only instance comes from GetSingel, and
/// Destory tears it down.
/// </summary>
public class EntityManager 
{
	/// <summary>
	/// Players created with bAddList set, plus the main player when RebirthMainPlayer re-adds it.
	/// CreatePlayer defaults bAddList to false, so the main player can be missing from this list,
	/// and lookups fall back to Global's main player where that matters.
	/// </summary>
	private List<Entity> m_listPlayer;
	/// <summary>
	/// Monsters built by CreateMonster. CreateEntity's default bAddList is true there, so every
	/// successfully created monster lands here.
	/// </summary>
	private List<Entity> m_listMosnter;
	/// <summary>
	/// NPCs from CreateNpc when its bAddList is true; with false the NPC exists but gets no timer
	/// callbacks, lookups or death sweep.
	/// </summary>
	private List<Entity> m_listNpc;
	/// <summary>
	/// Drop items added directly by CreateDropItem, which does not go through CreateEntity.
	/// </summary>
	private List<Entity> m_listDropItem;
	/// <summary>
	/// Map figures from CreateMapNpc. They are found, destroyed and swept like the others, but
	/// receive no timer callbacks.
	/// </summary>
	private List<Entity> m_listMapNPC;
 
   /// <summary>
   /// The single instance. It is created lazily by GetSingel and set back to null at the end of
   /// Destory, so a later GetSingel builds and subscribes a fresh manager.
   /// </summary>
   private static EntityManager g_Mgr = null;
    /// <summary>
    /// Creates the manager on first use and runs InitData once, so the timer and message
    /// subscriptions exist as soon as anyone asks for the instance.
    /// </summary>
    public static EntityManager GetSingel()
    {
       if (g_Mgr == null)
       {
           g_Mgr = new EntityManager();
           // InitData runs here rather than in the constructor, so the instance is already stored
           // in g_Mgr while it subscribes its handlers.
           g_Mgr.InitData();
       }
       return g_Mgr;	
    }

    /// <summary>
    /// Lets teardown code check for the manager without GetSingel creating one and subscribing
    /// timers as a side effect.
    /// </summary>
    public static bool IsExits()
    {
        return (g_Mgr != null);
    }

	/// <summary>
	/// Private so that GetSingel is the only way to obtain a manager.
	/// </summary>
	private EntityManager()
	{
		
	}

	/// <summary>
	/// Each list is only created when null, so calling this again keeps existing entities. The
	/// subscriptions below are not guarded in the same way and would be added again.
	/// </summary>
	private void InitData()
	{
		if (m_listPlayer == null)
			m_listPlayer = new List<Entity>();

		if (m_listMosnter == null)
			m_listMosnter = new List<Entity>();

		if (m_listNpc == null)
			m_listNpc = new List<Entity>();

		if (m_listDropItem == null)
			m_listDropItem = new List<Entity>();

		if (m_listMapNPC == null)
			m_listMapNPC = new List<Entity>();

		// OnTimer becomes the per-tick driver for all entity logic and the dead-entity sweep, with
		// an interval of 0.1 as passed to the timer manager.
		TimerMgr.GetSingel().SubscribeTimer(0.1f, OnTimer);
		// Server player-update messages go to OnPlayerUpdateMsg; Destory removes this same
		// handler.
		EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Player_Update, OnPlayerUpdateMsg);		
	}

    /// <summary>
    /// One tick runs three passes over players, NPCs and monsters and then the sweep. Every entity
    /// finishes its pre pass before any main pass starts, and anything marked itfDead during these
    /// passes is removed and reported in the same tick.
    /// </summary>
    private void OnTimer()
    {      
        //前置定时器
        EntityPerOnTimer();
        //主定时器
        EntityOnTimer();
        //后置定时器
        EntityBackOnTimer();
        //更新摧毁实体
        _UpdateDestoryEntity();
    }

	void EntityPerOnTimer()
	{
		// Player, NPC and monster come first in eEntityType, so E_ET_MONSTER bounds all three. Drop
		// items and map figures get no timer callbacks.
		for (eEntityType type = eEntityType.E_ET_PLAYER; type <= eEntityType.E_ET_MONSTER ; type ++)
		{
			// Picks the list matching the loop's type; types without a branch leave it null and
			// are skipped.
			List<Entity> lstEntity = null;
			
			if (type == eEntityType.E_ET_PLAYER)
				lstEntity = m_listPlayer;
			else if (type == eEntityType.E_ET_NPC)
				lstEntity = m_listNpc;
			else if(type == eEntityType.E_ET_MONSTER)
				lstEntity = m_listMosnter;
			
			if (lstEntity != null)
			{
				// The count is read once, so entities appended during a callback wait until the
				// next tick for their first call.
				int nCount = lstEntity.Count;
				if (nCount > 0)
				{				
					for (int i =0 ; i != nCount ; ++i)
					{
						lstEntity[i].PerOnTimer();
					}
				}
			}
		}
	}

	/// <summary>
	/// Main timer pass; it walks the same lists in the same order as EntityPerOnTimer, calling
	/// OnTimer on each entity.
	/// </summary>
	void EntityOnTimer()
	{
		for (eEntityType type = eEntityType.E_ET_PLAYER; type <= eEntityType.E_ET_MONSTER ; type ++)
		{
			List<Entity> lstEntity = null;
			
			if (type == eEntityType.E_ET_PLAYER)
				lstEntity = m_listPlayer;
			else if (type == eEntityType.E_ET_NPC)
				lstEntity = m_listNpc;
			else if(type == eEntityType.E_ET_MONSTER)
				lstEntity = m_listMosnter;
			
			if (lstEntity != null)
			{
				int nCount = lstEntity.Count;
				if (nCount > 0)
				{				
					for (int i =0 ; i != nCount ; ++i)
					{
						lstEntity[i].OnTimer();
					}
				}
			}
		}
	}

	/// <summary>
	/// Last of the three passes, calling BackOnTimer, so it sees the state left by both earlier
	/// passes in the same tick.
	/// </summary>
	void EntityBackOnTimer()
	{
		for (eEntityType type = eEntityType.E_ET_PLAYER; type <= eEntityType.E_ET_MONSTER ; type ++)
		{
			List<Entity> lstEntity = null;
			
			if (type == eEntityType.E_ET_PLAYER)
				lstEntity = m_listPlayer;
			else if (type == eEntityType.E_ET_NPC)
				lstEntity = m_listNpc;
			else if(type == eEntityType.E_ET_MONSTER)
				lstEntity = m_listMosnter;
			
			if (lstEntity != null)
			{
				int nCount = lstEntity.Count;
				if (nCount > 0)
				{				
					for (int i =0 ; i != nCount ; ++i)
					{
						lstEntity[i].BackOnTimer();
					}
				}
			}
		}
	}

	/// <summary>
	/// Returns the live list itself, not a copy, so callers that add or remove items change what
	/// the manager ticks, finds and sweeps. Any type without a list gives null.
	/// </summary>
	public List<Entity> GetListData(eEntityType entityType)
	{
		switch (entityType)
		{
		case eEntityType.E_ET_PLAYER:
			return m_listPlayer;
		case eEntityType.E_ET_MONSTER:
			return m_listMosnter;
		case eEntityType.E_ET_NPC:
			return m_listNpc;
		case eEntityType.E_ET_DROPITEM:
			return m_listDropItem;
		case eEntityType.E_ET_MAP_NPC:
			return m_listMapNPC;
		}

		return null;
	}

	/// <summary>
	/// Linear search by the GUID dynamic property, returning the first match. string.CompareTo
	/// returns nonzero for a null argument, so a null strGUID never matches.
	/// </summary>
	public Player GetPlayerEntity(string strGUID)
	{
		if (m_listPlayer != null && m_listPlayer.Count > 0)
		{
			// The foreach casts every item to Player, which relies on this list holding only
			// Player instances.
			foreach (Player p in m_listPlayer)
			{
				if (p.itfDynPropert.ToString(ePlayerDynPropert.GUID).CompareTo(strGUID) == 0)
					return p;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Same linear GUID search as GetPlayerEntity, over the monster list with the monster GUID
	/// property.
	/// </summary>
	public Monster GetMonsterEntity(string strGUID)
	{
		if (m_listMosnter != null && m_listMosnter.Count > 0)
		{
			foreach (Monster p in m_listMosnter)
			{
				if (p.itfDynPropert.ToString(eMonsterDynPropert.GUID).CompareTo(strGUID) == 0)
					return p;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Same linear GUID search over the NPC list.
	/// </summary>
	public NPC GetNpcEntity(string strGUID)
	{
		if (m_listNpc != null && m_listNpc.Count > 0)
		{
			foreach (NPC p in m_listNpc)
			{
				if (p.itfDynPropert.ToString(eNpcDynPropert.GUID).CompareTo(strGUID) == 0)
					return p;
			}
		}
		
		return null;
	}
		
	/// <summary>
	/// Same linear GUID search over drop items, matching the GUID that CreateDropItem stored from
	/// drop_param.
	/// </summary>
	public DropItem GetDropItemEntity(string strGUID)
	{
		if (m_listDropItem != null && m_listDropItem.Count > 0)
		{
			foreach (DropItem p in m_listDropItem)
			{
				if (p.itfDynPropert.ToString(eDropItemDynPropert.GUID).CompareTo(strGUID) == 0)
					return p;
			}
		}
		
		return null;
	}

	/// <summary>
	/// Same linear GUID search over map figures.
	/// </summary>
	public MapNPC GetMapNPCEntity(string strGUID)
	{
		if (m_listMapNPC != null && m_listMapNPC.Count > 0)
		{
			foreach (MapNPC p in m_listMapNPC)
			{
				if (p.itfDynPropert.ToString(eMapNPCDynPropert.GUID).CompareTo(strGUID) == 0)
					return p;
			}
		}
		
		return null;
	}

    /// <summary>
    /// Typed lookup that chooses the list from T. An empty or null GUID, or a T without a branch
    /// such as Entity itself, gives null without searching.
    /// </summary>
    public T GetEntity<T>(string strGUID) where T : Entity
    {
        if(!string.IsNullOrEmpty(strGUID))
        {
            
            if(typeof(T) == typeof(Player))
            {
               // The as T cast cannot fail here because T is exactly Player; it only converts the
               // static return type.
               return GetPlayerEntity(strGUID) as T;
            }else if(typeof(T) == typeof(Monster))
            {
               return GetMonsterEntity(strGUID) as T;  
            }else if(typeof(T) == typeof(NPC))
            {
               return GetNpcEntity(strGUID) as T;   
            }
            else if (typeof(T) == typeof(DropItem))
            {
                return GetDropItemEntity(strGUID) as T;
            }
            else if (typeof(T) == typeof(MapNPC))
            {
                return GetMapNPCEntity(strGUID) as T;
            }
        }

        return null;
    }
		
	/// <summary>
	/// Searches monsters first, then players, NPCs, drop items and map figures, and returns the
	/// first hit. If the same GUID ever appeared in two lists, the earlier list in this order wins.
	/// Unlike GetEntity&lt;T&gt;, an empty GUID is still searched.
	/// </summary>
	public Entity GetEntity(string strGUID)
    {
		Entity target = null;
        
		target = GetMonsterEntity(strGUID);
		if (target != null)
			return target;

		target = GetPlayerEntity(strGUID);
		if (target != null)
			return target;

		target = GetNpcEntity(strGUID);
		if (target != null)
			return target;
		
		target = GetDropItemEntity(strGUID);
		if (target != null)
			return target;

		target = GetMapNPCEntity(strGUID);
		if (target != null)
			return target;

		return null;
    }

	//创建entity基本操作，主要是逻辑操作
	T CreateEntity<T>(string strGUID, int nSid, int nSex, Vector3 vPos, bool bAddList = true) where T : Entity
	{
		// Shared core of the Create* methods. It instantiates the model, places it at vPos, tags
		// and layers it, and calls InitData. Type-specific properties, systems and agents are left
		// to the caller.
		Entity entity = null;
		
		// An empty or null GUID creates nothing and returns null.
		if (!string.IsNullOrEmpty(strGUID))
		{
			List<Entity> listTarget = null;

			// Only Player, Monster, NPC and MapNPC are handled; any other T, DropItem included,
			// leaves entity null and returns null below.
			if (typeof(T) == typeof(Player))
			{
				entity = new Player();
				listTarget = m_listPlayer;
			}
			else if (typeof(T) == typeof(Monster))
			{
				entity = new Monster();
				listTarget = m_listMosnter;
			}
			else if (typeof(T) == typeof(NPC))
			{
				entity = new NPC();
				listTarget = m_listNpc;
			}
			else if (typeof(T) == typeof(MapNPC))
			{
				entity = new MapNPC();
				listTarget = m_listMapNPC;
			}

			if (entity == null)
				return null;

			// nSex only matters for players, where it picks the male or female model; the other
			// callers pass 0.
			GameObject target = LoadEntityGameObject<T>(nSid, (eEntitySex) nSex);
			if (target == null)
			{
				LogManager.LogError("MapNPC 配置档Id="+nSid+"加载模型失败！");
				return null;
			}

			// Position, unit scale, the "Entity" tag and active state are set before InitData so
			// the entity starts from a visible, placed object; callers such as CreateMonster
			// rescale afterwards.
			if (target != null)
			{
				target.transform.localPosition = vPos;
				target.transform.localScale = Vector3.one;
				target.tag = "Entity";
				target.SetActive(true);
				entity.itfObjTarget = target;
				
				// NGUITools.SetLayer applies the layer to the object and all its children, so
				// every part of the model is on the Entity layer.
				NGUITools.SetLayer(target, LayerMask.NameToLayer("Entity"));			
			}

			//创建模型
			entity.InitData();

			//加入映射
			if (bAddList)
				listTarget.Add(entity);

			// With bAddList false the entity is returned but kept in no list, so the caller owns
			// its lifetime and must tear it down itself, for example through DestoryLinkEntity.
			return entity as T;
		}

		return null;
	}

	/// <summary>
	/// Loads a random player model for display; for any T other than Player it returns null.
	/// </summary>
	public static GameObject LoadRandEntityGameObject<T>(bool bRunAni = false)
	{
		if (typeof(T) == typeof(Player))
		{
			// Random.Range with int bounds excludes the upper bound, so this picks between the
			// first two eEntitySex values.
			eEntitySex eSex = (eEntitySex) UnityEngine.Random.Range(0, 2);
			if (DataManager.GetSingel().itfPlayerDataPropert != null)
			{
				Dictionary<int, Property<ePlayerDataPropert>> listPlayerData = DataManager.GetSingel().itfPlayerDataPropert.GetDictionary();
				if (listPlayerData != null && listPlayerData.Count > 0)
				{
					// Draws a count in [0, Count) and walks the dictionary values, decrementing
					// before each test, until the count reaches zero or below.
					int nRand = UnityEngine.Random.Range(0, listPlayerData.Count);
					
					foreach (Property<ePlayerDataPropert> var  in listPlayerData.Values)
					{
						nRand --;
						if (nRand <= 0)
						{
							GameObject target = LoadEntityGameObject<T>(var.ToInt(ePlayerDataPropert.Index), eSex);
							// With bRunAni the default clip is cleared and the config's
							// Ani_Luck_Name animation is played instead, using the legacy
							// Animation component.
							if (target != null && bRunAni && target.animation != null)
							{
								target.animation.playAutomatically = false;
								target.animation.clip = null;
								target.animation.Play(var.ToString(ePlayerDataPropert.Ani_Luck_Name));
							}

							return target;
						}
					}
				}
			}
		}

		return null;
	}

	/// <summary>
	/// Resolves a config row by nSid, loads the prefab from the matching resource folder and
	/// returns an instantiated copy, or null. The loaded asset itself is never placed in the scene.
	/// </summary>
	public static GameObject LoadEntityGameObject<T>(int nSid, eEntitySex eSex)
	{	
		GameObject target = null;
		// For players, a missing config row means no model at all; monsters, NPCs and map figures
		// fall back to the "Beginner" model in the male folder instead.
		if (typeof(T) == typeof(Player))
		{
			Property<ePlayerDataPropert> playerData = DataManager.GetSingel().itfPlayerDataPropert.GetProperty(nSid);
			if (playerData != null)
			{
				// The sex chooses both the folder and the config column: Man uses STR_PATH_MALE
				// and ModelManID; any other value uses the female path and ModelWomanID.
				string strPath = eSex == eEntitySex.Man ? ResourceManager.STR_PATH_MALE : ResourceManager.STR_PATH_FAMALE;
				string strfile = eSex == eEntitySex.Man ? playerData.ToString(ePlayerDataPropert.ModelManID) : playerData.ToString(ePlayerDataPropert.ModelWomanID);
				
				target = ResourceManager.LoadResources<GameObject>(strPath, strfile);	
			}
		}
		else if (typeof(T) == typeof(Monster))
		{
			Property<eMonsterDataPropert> monsterData = DataManager.GetSingel().itfMonsterDataPropert.GetProperty(nSid);
			if (monsterData != null)
			{
				// Monsters and NPCs both load from STR_PATH_MONSTER using their own config's
				// ModelID.
				target = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_MONSTER,  monsterData.ToString(eMonsterDataPropert.ModelID));
			}
            else
            {
                // Fallback when no monster config exists for nSid, so the entity still gets a
                // body.
                target = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_MALE, "Beginner");
            }
		}
		else if (typeof(T) == typeof(NPC))
		{
			Property<eNpcDataPropert> npcData = DataManager.GetSingel().itfNPCDataPropert.GetProperty(nSid);
			if (npcData != null)
			{
                target = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_MONSTER, npcData.ToString(eNpcDataPropert.ModelID));
			}
            else
            {
                target = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_MALE, "Beginner");
            }
		}
		else if (typeof(T) == typeof(MapNPC))
		{
			//地图npc只有一个模型
			Property<eMapNPCDataPropert> mapNPCData = DataManager.GetSingel().itfMapNPCData.GetProperty(nSid);
			if (mapNPCData != null)
			{
                target = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_MAPNPC, mapNPCData.ToString(eMapNPCDataPropert.ModelID));
			}
			else
			{
				target = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_MALE, "Beginner");
			}
		}
		
		// Only a loaded asset is instantiated; a failed load returns null, and CreateEntity treats
		// that as a failure.
		if (target != null)
		    target = GameObject.Instantiate(target) as GameObject;

		return target;
	}

	//----------------------------创建内联玩家-添加到组队或公会或好友列表--------------------------
	public Player CreateLinkPlayer(GameDef.Linkman LinkMan, bool bAddList = true, bool bNewSafeGUID = false, bool bLockCreate = false, bool bNeedProjectorSys = false)
	{
        // A null linkman creates nothing.
        if(null == LinkMan)
        {
            return null;
        }
		// Overwrites the GUID on the caller's LinkMan object itself, so the caller sees the new
		// value too.
		if(bNewSafeGUID)
		LinkMan.player.guid = Global.CreateSafeGUID();

		// Built through CreatePlayer as a non-main player with no server counters, so the camera,
		// Global main-player slot and DontDestroyOnLoad steps are skipped.
		Player player = CreatePlayer(LinkMan.player,null,false,bAddList,bLockCreate,bNeedProjectorSys);
		if (player != null)
		{
			// The tag replaces the "Entity" tag set by CreateEntity, marking this player as a
			// linked copy rather than a world entity.
			player.itfObjTarget.tag = "Entity_LinkMan";
            player.itfLockCreate = bLockCreate;

		    // Goods from the linkman's equipment go into the bag first, so the equip refresh that
		    // follows can see them.
		    if(LinkMan.equip != null && LinkMan.equip.goods != null)
		    {
                BagEntitySys bagSys = player.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
                if (bagSys != null)
                {
                    bagSys.CalculateAddGoodsOnMsg(LinkMan.equip.goods);
                }
		    }

            // Rebuilds the equipment appearance from the bag contents just loaded.
            EquipEntitySys equipSys = player.itfSysMgr.GetSystem(eEntitySys.E_ES_EQUIP) as EquipEntitySys;
            if (equipSys != null)
            {
                equipSys.ChangeEquipOnInit();
            }

            // Buffer setup specific to linked players runs after the equipment is in place.
            BufferEntitySys bufferSys = player.itfSysMgr.GetSystem(eEntitySys.E_ES_BUFFER) as BufferEntitySys;
            if (bufferSys != null)
            {
                bufferSys.RunForcedOnLinkPlayer(); 
            }
            // Mercenary members are loaded only when the message carries mercenary data.
            if(LinkMan.mercenary != null)
            {
                MercenaryEntitySys mercenarySys = player.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY) as MercenaryEntitySys;
                if (mercenarySys != null)
                {
                    mercenarySys.InitMemberOnMsg(LinkMan.mercenary);
                }
            }
            // The flag is cleared and the totals are recomputed right away with
            // CalculateAllData(true), so the linked player's data is final when it is returned.
            player.itfNeedCalculateAllData = false;
            player.CalculateAllData(true);
		}

		return player;
	}

	
	//-----------------------------创建玩家------------------------------------
	public Player CreatePlayer(GameDef.DBPlayer player, GameDef.GSPlayer gsPlayer = null ,bool bMainPlayer = false , bool bAddList = false, bool bLockCreate = false,  bool bNeedProjectorSys = true)
	{
		// The model and base entity come from CreateEntity, using the profession id as config id
		// and the stored sex. bAddList decides whether the player is tracked in m_listPlayer.
		Player target = CreateEntity<Player>(player.guid, player.occuid, player.sex, Vector3.zero, bAddList);
		if (target != null)
		{
			// Read again to keep it as the player's data property and for the agent values below.
			// A missing row makes this method return null after CreateEntity has already run.
			Property<ePlayerDataPropert> playerData = DataManager.GetSingel().itfPlayerDataPropert.GetProperty(player.occuid);
			if (playerData == null)
			{
				LogManager.Log("没有 " + player.occuid + "职业的配置档，创建玩家失败！");
				return null;
			}
            // Must be set before the entity dies, because _UpdateDestoryEntity copies it into the
            // destroy message.
            target.itfLockCreate = bLockCreate;
			target.itfObjTarget.name = "Player:" + player.guid;
			// Read by DestoryAllPlayer to skip the main player and by OnPlayerUpdateMsg to decide
			// whether to report currency and level changes.
			target.itfMianPlayer = bMainPlayer;

			target.itfDataPropert = playerData;
			//------设置属性-------------------------------------
			
			//基础属性
			target.itfDynPropert.SetVal<string>(ePlayerDynPropert.GUID, player.guid);
			// The GUID property, set just above this line, is what every Get*Entity lookup and the
			// destroy message use to identify the player.
			target.itfDynPropert.SetVal<string>(ePlayerDynPropert.NAME, player.name);
			target.itfDynPropert.SetVal<int>(ePlayerDynPropert.Gold, player.gold);
			target.itfDynPropert.SetVal<int>(ePlayerDynPropert.Diamond, player.diam);
			target.itfDynPropert.SetVal<int>(ePlayerDynPropert.Love, player.love);
			target.itfDynPropert.SetVal<int>(ePlayerDynPropert.Profession, player.occuid);
			target.itfDynPropert.SetVal<int>(ePlayerDynPropert.Level, player.occulv);	
			target.itfDynPropert.SetVal<int>(ePlayerDynPropert.Exp, player.occuexp);
			target.itfDynPropert.SetVal<int>(ePlayerDynPropert.Title, player.title);
		    // The title list is stored even when absent, as null, so the property always exists
		    // after creation.
		    target.itfDynPropert.SetVal<List<GameDef.TitleList.Title>>(ePlayerDynPropert.TitleList, player.titlelist != null ? player.titlelist.title : null);
			target.itfDynPropert.SetVal<int>(ePlayerDynPropert.SEX, player.sex);
			target.itfDynPropert.SetVal<int>(ePlayerDynPropert.Mobility, player.mobility);
		
			target.itfDynPropert.SetVal<long>(ePlayerDynPropert.LoginTime, player.logintime);//单位秒
			target.itfDynPropert.SetVal<int>(ePlayerDynPropert.IsMagic, player.magic);
            target.itfDynPropert.SetVal<int>(ePlayerDynPropert.NewGuideRoot, player.GuideRoot + 1); //0 为没经过新手  1 为经过
            target.itfDynPropert.SetVal<int>(ePlayerDynPropert.testflag, player.testflag); //体验活动测试标志 0 为否  1 为是
            target.itfDynPropert.SetVal<int>(ePlayerDynPropert.MajorCityID, player.cityid); //0主城 其他都为客栈

            target.itfDynPropert.SetVal<int>(ePlayerDynPropert.GuildPvpCount, player.guildpvplefttimes);

            // Records the realtime clock at the moment this player's data is loaded.
            Global.g_fMainPlayerLoginTime = Time.realtimeSinceStartup;

            // Counter values come only from the full server player (gsPlayer); linked players pass
            // null and skip the whole block.
            if (gsPlayer != null && gsPlayer.dbcounter != null)
            {
                #region 计数值
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.talkfreenum, gsPlayer.dbcounter.talkfreenum);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.coin_amount, gsPlayer.dbcounter.coin_amount);

                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.sport_keep_win, gsPlayer.dbcounter.sport_keep_win);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.sport_rank_order, gsPlayer.dbcounter.sport_rank_order);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.SportsScore, gsPlayer.dbcounter.sport_score);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.SportsScoreTime, gsPlayer.dbcounter.sport_score_time);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.SportsJoinTick, gsPlayer.dbcounter.sport_join_tick);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.SportsWinTick, gsPlayer.dbcounter.sport_win_tick);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.SportUseTick, gsPlayer.dbcounter.sport_use_tick);

                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.SportReward_DayOrder, gsPlayer.dbcounter.sport_reward_day_order);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.SportReward_WeekOrder, gsPlayer.dbcounter.sport_reward_week_order);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.SportReward_JoinOrder, gsPlayer.dbcounter.sport_reward_join_order);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.SportReward_DayState, gsPlayer.dbcounter.sport_reward_day_state);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.SportReward_WeekState, gsPlayer.dbcounter.sport_reward_week_state);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.SportReward_JoinState, gsPlayer.dbcounter.sport_reward_join_state);

                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.unlmtdef_rank_order, gsPlayer.dbcounter.unlmtdef_rank_order);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.unlmtdef_keep_kill, gsPlayer.dbcounter.unlmtdef_keep_kill);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.unlmtdef_passnum, gsPlayer.dbcounter.unlmtdef_passnum);

                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.babel_rank_order, gsPlayer.dbcounter.babel_rank_order);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.babel_kill_amount, gsPlayer.dbcounter.babel_kill_amount);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.babel_passnum, gsPlayer.dbcounter.babel_passnum);

                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.hero30s_rank_order, gsPlayer.dbcounter.hero30s_rank_order);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.hero30s_dmg_max, gsPlayer.dbcounter.hero30s_dmg_max);

                target.itfDynPropert.SetVal<List<GameDef.DBCounter.GemList.Gem>>(ePlayerDynPropert.gemsynt, gsPlayer.dbcounter.gemsynt != null ? gsPlayer.dbcounter.gemsynt.gem : null);
                target.itfDynPropert.SetVal<List<GameDef.DBCounter.GemList.Gem>>(ePlayerDynPropert.gempickup, gsPlayer.dbcounter.gempickup != null ? gsPlayer.dbcounter.gempickup.gem : null);
                target.itfDynPropert.SetVal<List<GameDef.DBCounter.GemList.Gem>>(ePlayerDynPropert.gemmallbuy, gsPlayer.dbcounter.gemmallbuy != null ? gsPlayer.dbcounter.gemmallbuy.gem : null);

                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.glodequip_gainnum, gsPlayer.dbcounter.glodequip_gainnum);
                target.itfDynPropert.SetVal<List<GameDef.DBCounter.KillMonster.Monster>>(ePlayerDynPropert.kill_monster, gsPlayer.dbcounter.kill_monster != null ? gsPlayer.dbcounter.kill_monster.monster : null);
                target.itfDynPropert.SetVal<List<GameDef.DBCounter.GateList.Gate>>(ePlayerDynPropert.GateList, gsPlayer.dbcounter.gatelist != null ? gsPlayer.dbcounter.gatelist.gate : null);
                target.itfDynPropert.SetVal<GameDef.DBCounter.EquipForge>(ePlayerDynPropert.Forge, gsPlayer.dbcounter.Forge);
                target.itfDynPropert.SetVal<int>(ePlayerDynPropert.day_killmonster_num, gsPlayer.dbcounter.day_killmonster_num);
                #endregion
            }

			// Profession list, profession skills and guild skills are only set when present;
			// GetMainPlayerProfessionMaxLv and OnPlayerUpdateMsg read them back and handle null.
			if (player.occulist != null)
			{
				target.itfDynPropert.SetVal<List<GameDef.OccuList.Occu>>(ePlayerDynPropert.ProfessionList, player.occulist.occu);
			}
			
			if (player.skilllist != null)
			{
				target.itfDynPropert.SetVal<List<GameDef.OccuSkill.Skill>>(ePlayerDynPropert.ProfessionSkill, player.skilllist.skill);
			}

			if (player.guildlist != null)
			{
				target.itfDynPropert.SetVal<List<int>>(ePlayerDynPropert.GuildSkillList, player.guildlist.skilllist);
			}

			// HP starts at zero and the real values come later, once systems and UI exist.
			// SetEntityHp clamps to HP_MAX, so any HP set before HP_MAX is filled would end up 0.
			target.itfDynPropert.SetVal<int>(ePlayerDynPropert.HP, 0);//等等创建UI后刷新真实值
			// Both zero until the real values arrive; because SetEntityHp clamps to HP_MAX, any HP
			// set in between would stay 0.
			target.itfDynPropert.SetVal<int>(ePlayerDynPropert.HP_MAX, 0); //等等创建的UI的时候，等等刷新真实值

			// Per-part levels are stored as an array. A missing or empty part list is only logged,
			// and creation continues without PosLevel.
			if (player.partlist != null && player.partlist.lev.Count > 0)
			{
				target.itfDynPropert.SetVal<int[]>(ePlayerDynPropert.PosLevel, player.partlist.lev.ToArray());
			}
			else
			{
				LogManager.Log("player:" + player.guid + "--->player.partlist为空创建玩家失败！");
			}
			// Systems start only after all dynamic properties above are set, so they can read them
			// when they initialise.
			target.InitSystem(target);

			//创建导航
			NavMeshAgent agent = target.itfObjTarget.GetComponent<NavMeshAgent>();
			// An agent already on the prefab is reused; otherwise one is added.
			if (agent == null)
				agent = target.itfObjTarget.AddComponent<NavMeshAgent>();
			
			// Radius, height and avoidance priority come from the profession config, while turn
			// speed, acceleration and low-quality avoidance are the same for every player.
			agent.radius = playerData.ToFloat(ePlayerDataPropert.Agent_Radio);
			agent.height = playerData.ToFloat(ePlayerDataPropert.Agent_Hight);		
			agent.angularSpeed = 720;
			agent.acceleration = 100;
			agent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
			agent.avoidancePriority = playerData.ToInt(ePlayerDataPropert.Agent_Priority);	
			agent.enabled = true;

			//创建主玩家
			if (bMainPlayer)
			{
				// Registers the new player as the main player that the rest of the game reads from
				// Global.
				Global.GetSingel().itfMianPlayer = target;
				// The camera follows this object at an offset of 7 up and 5 along z.
				Global.GetSingel().AttachCameraRoot(target.itfObjTarget, new Vector3(0, 7, 5));
				Global.GetSingel().SetAttachCameraRootStly(eAttachStly.Ordinary);

				// The main player's box collider is switched off when present.
				BoxCollider col = target.itfObjTarget.GetComponent<BoxCollider>();
				if (col != null)
					col.enabled = false;

				// Keeps the main player's object alive across scene loads; it is destroyed only
				// through a forced _DestoryEntity.
				UnityEngine.Object.DontDestroyOnLoad(target.itfObjTarget);
			}

			// Warp places the agent at the origin, matching the zero position passed to
			// CreateEntity.
			MoveEntitySys moveSys = target.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
			if (moveSys != null)
			{
				moveSys.Warp(Vector3.zero);
			}

            // The last AddProjector argument is false only for the main player.
            if (bNeedProjectorSys)
            {
                //遍历所有实体都加上影子系统
                ProjectorSys projSys = Global.GetSingel().GetSys(GlobalSys.Project) as ProjectorSys;
                if (projSys != null)
                {
                    projSys.AddProjector(target, true, !bMainPlayer);
                }
            }
		}
		
		return target;
	}


	//-------------------------创建怪物-------------------------------------
	public Monster CreateMonster(string strGUID, int nSid, Vector3 vbornPos, bool bLockCreate = false)
	{
		// The config is checked before anything is built, so a bad nSid creates no model and
		// nothing is added to the list.
		Property<eMonsterDataPropert> monsterData = DataManager.GetSingel().itfMonsterDataPropert.GetProperty(nSid);
		if (monsterData == null)
		{
			LogManager.Log("没有id=" + nSid + "的monster配置档，创建失败！");
			return null;
		}

		// Sex is 0 because monster models do not depend on it; the monster goes into m_listMosnter
		// through CreateEntity's default bAddList.
		Monster target = CreateEntity<Monster>(strGUID, nSid, 0, vbornPos);
		if (target != null && target.itfObjTarget != null)
		{
            target.itfLockCreate = bLockCreate;
			target.itfObjTarget.name = "Monster:" + strGUID;
			target.itfDataPropert = monsterData;
			// Uniform scale from config, e.g. a Scale of 1.5 gives (1.5, 1.5, 1.5), replacing the
			// unit scale CreateEntity set.
			target.itfObjTarget.transform.localScale = Vector3.one * monsterData.ToFloat(eMonsterDataPropert.Scale);

			target.itfDynPropert.SetVal<string>(eMonsterDynPropert.GUID, strGUID);
			
			// Systems start, then derived data is calculated, and only then is HP filled, since
			// the fill depends on HP_MAX from CalculateAllData.
			target.InitSystem(target);
			target.CalculateAllData();
			// int.MaxValue is clamped to HP_MAX, so this fills HP. It has to come after
			// CalculateAllData, which sets HP_MAX.
			SetEntityHp(target, int.MaxValue);

			//创建导航
			NavMeshAgent agent = target.itfObjTarget.GetComponent<NavMeshAgent>();
			// Same agent setup as players, using the monster config's radius, height and priority.
			if (agent == null)
				agent = target.itfObjTarget.AddComponent<NavMeshAgent>();	
			
			agent.radius = monsterData.ToFloat(eMonsterDataPropert.Agent_Radio);
			agent.height = monsterData.ToFloat(eMonsterDataPropert.Agent_Hight);		
			agent.angularSpeed = 720;
			agent.acceleration = 100;
			agent.obstacleAvoidanceType = ObstacleAvoidanceType.LowQualityObstacleAvoidance;
			agent.avoidancePriority = monsterData.ToInt(eMonsterDataPropert.Agent_Priority);	
			agent.enabled = true;

			// A box collider is ensured, added if the prefab has none.
			BoxCollider col = target.itfObjTarget.GetComponent<BoxCollider>();
			if (col == null)
				col = target.itfObjTarget.AddComponent<BoxCollider>();

			// Moves the agent to the spawn point; CreateEntity only set the transform.
			MoveEntitySys moveSys = target.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
			if (moveSys != null)
			{
				moveSys.Warp(vbornPos);
			}

			//遍历所有实体都加上影子系统
			ProjectorSys projSys = Global.GetSingel().GetSys(GlobalSys.Project) as ProjectorSys;
			// Monsters receive a projector only when the global projector system exists.
			if (projSys != null)
			{
				projSys.AddProjector(target, true, true);
			}

            // A ReflectTex value of "0" means no reflection; any other value names a texture under
            // STR_PATH_METALENV.
            string strEnvPath = monsterData.ToString(eMonsterDataPropert.ReflectTex);
            if (!strEnvPath.Equals("0"))
            {
                Texture skyTex = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_METALENV, strEnvPath);
                if (skyTex)
                {
                    SkinnedMeshRenderer render = target.itfObjTarget.GetComponentInChildren<SkinnedMeshRenderer>();
                    if (render)
                    {
                        // The shader swap happens only when the texture, the first skinned
                        // renderer and the metal shader are all found; otherwise the model keeps
                        // its material.
                        Shader shader = Shader.Find(ResourceManager.STR_SHADER_METAL);
                        if (shader)
                        {
                            render.material.shader = shader;
                            // ReflectCoeff from config is passed as _ReflectCoeff alongside the
                            // _ReflectTex texture.
                            float fCoefficient = monsterData.ToFloat(eMonsterDataPropert.ReflectCoeff);
                            //反射外景图路径、反射贴图、反射系数（0.5）
                            render.material.SetTexture("_ReflectTex", skyTex);
                            render.material.SetFloat("_ReflectCoeff", fCoefficient);
                        }
                    }
                }
            }
        }
		
		return target;
	}

	//-------------------------创建npc-------------------------------------
    public NPC CreateNpc(string strGUID, int nSid, Vector3 vbornPos,int nLv = 0 ,int nSwallowLv = 0, bool bAddList = true,bool bLockCreate = false)
	{
		// Unlike CreateMonster, the model is built before the config is checked, and bAddList is
		// passed through from the caller.
		NPC target = CreateEntity<NPC>(strGUID, nSid, 0, vbornPos, bAddList);
		if (target != null)
		{
			// A missing NPC config returns null here, after CreateEntity has already run.
			Property<eNpcDataPropert> npcData = DataManager.GetSingel().itfNPCDataPropert.GetProperty(nSid);
			if (npcData == null)
			{
				LogManager.Log("没有id=" + nSid + "的npc配置档，创建失败！");
				return null;
			}
            target.itfLockCreate = bLockCreate;
			target.itfObjTarget.name = "Npc:" + strGUID;
			target.itfDataPropert = npcData;
			target.itfObjTarget.transform.localScale = Vector3.one * npcData.ToFloat(eNpcDataPropert.Scale);
			
			target.itfDynPropert.SetVal<string>(eNpcDynPropert.GUID, strGUID);
		    // Level and swallow level are stored before InitSystem and CalculateAllData run, so
		    // both are present when those steps execute.
		    target.itfDynPropert.SetVal<int>(eNpcDynPropert.Level, nLv);
		    target.itfDynPropert.SetVal<int>(eNpcDynPropert.Swallow_Lv, nSwallowLv);
			target.InitSystem(target);
			target.CalculateAllData();
			// Fills HP after CalculateAllData has set HP_MAX.
			SetEntityHp(target, int.MaxValue);

			//创建导航
			NavMeshAgent agent = target.itfObjTarget.GetComponent<NavMeshAgent>();
			if (agent == null)
				agent = target.itfObjTarget.AddComponent<NavMeshAgent>();	
			
			agent.radius = npcData.ToFloat(eNpcDataPropert.Agent_Radio);
			agent.height = npcData.ToFloat(eNpcDataPropert.Agent_Hight);	
			// NPC agents stop exactly on their target, skip obstacle avoidance and use a fixed
			// priority of 99, the least important value for Unity agents, instead of config
			// values.
			agent.stoppingDistance = 0f;
			agent.angularSpeed = 720;
			agent.acceleration = 100;
			// With no obstacle avoidance, other agents do not steer around this NPC's agent.
			agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
			agent.avoidancePriority = 99;
			agent.enabled = true;
			
			MoveEntitySys moveSys = target.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
			if (moveSys != null)
			{
				moveSys.Warp(vbornPos);
			}

			BoxCollider col = target.itfObjTarget.GetComponent<BoxCollider>();
			if (col == null)
				col = target.itfObjTarget.AddComponent<BoxCollider>();
			
			//遍历所有实体都加上影子系统
			ProjectorSys projSys = Global.GetSingel().GetSys(GlobalSys.Project) as ProjectorSys;
			projSys.AddProjector(target, true, true);
		}
		return target;
	}
    //掉落物品
    public DropItem CreateDropItem(DungeonDropParams drop_param, Vector3 center, Vector3 target, GameObject control_obj)
    {
        // Drop items are built here by hand rather than through CreateEntity, because they need an
        // extra parent hierarchy and a landing animation.
        DropItem drop_item = new DropItem();
        if (drop_item != null)
        {
            // InitData runs before the config lookup; a missing config then returns null, and the
            // DropItem is not added to any list.
            drop_item.InitData();

            // Config row for the dropped item's id from drop_param.
            Property<eDropItemDataPropert> item_data = DataManager.GetSingel().itfDropItemData.GetProperty(drop_param.m_iID);
            if (item_data == null)
            {
                LogManager.Log("没有id=" + drop_param.m_iID + "的DropItem配置档，创建失败！");
                return null;
            }

            //加载模型
            string item_path = item_data.ToString(eDropItemDataPropert.ModelID);
            // An empty ModelID falls back to the "thing" model in the drop-item folder.
            GameObject item_model = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_DROPITEM, item_path == string.Empty ? "thing" : item_path);
            if (!item_model)
            {
                Debug.LogWarning("加载的模型找不到啊。");
                return null;
            }
            // Instantiate makes a scene copy; the loaded asset stays unchanged.
            GameObject item = GameObject.Instantiate(item_model) as GameObject;
            if (item)
            {
                // Only when m_bCan is set is the MeshRenderer's _Color tinted with m_Color.
                if (drop_param.m_bCan)
                {
                    MeshRenderer render = item.GetComponent<MeshRenderer>();
                    if (render)
                    {
                        render.material.SetColor("_Color", drop_param.m_Color);
                    }
                }
                // Builds drop_rot -> copy of control_obj -> item. drop_rot is what moves and
                // becomes the entity object, and the control copy sits between it and the model.
                GameObject control = GameObject.Instantiate(control_obj) as GameObject;
                // The new root is positioned at center after the control copy is parented to it.
                GameObject drop_rot = new GameObject();
                control.transform.parent = drop_rot.transform;
                drop_rot.transform.position = center;
                item.transform.parent = control.transform;
                // Resets the item's local transform, so the model sits exactly at the control
                // object's origin.
                Global.TransformLocalZero(item.transform);

                // Collider and agent go on the root, so picking and navigation act on drop_rot.
                drop_rot.AddComponent<BoxCollider>();
                drop_rot.name = "DropItem:" + drop_param.m_szGUID;
                drop_rot.tag = "Entity";
                drop_rot.layer = LayerMask.NameToLayer("Entity");

                //创建导航
                NavMeshAgent agent = drop_rot.AddComponent<NavMeshAgent>();
                // The agent is zero-radius, never stops early and does no avoidance, so it only
                // serves to be warped to the center point.
                agent.radius = 0f;
                agent.height = 2f;
                agent.stoppingDistance = 0f;
                agent.angularSpeed = 720;
                agent.acceleration = 100;
                agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;
                agent.avoidancePriority = 99;
                agent.enabled = true;

                // drop_rot, not the item model, becomes the entity's object; lookups, destroy and
                // position reads use it.
                drop_item.itfObjTarget = drop_rot;

                NGUITools.SetLayer(drop_rot, LayerMask.NameToLayer("Entity"));

                // Warp snaps the agent to the center point.
                agent.Warp(center);

                string audio_name = item_data.ToString(eDropItemDataPropert.DropSound);
                drop_item.itfDataPropert = item_data;
                drop_item.itfDynPropert.SetVal<string>(eDropItemDynPropert.GUID, drop_param.m_szGUID);
                drop_item.itfDynPropert.SetVal<string>(eDropItemDynPropert.ShowName, drop_param.m_szItemName);

                // Systems start after the data and dynamic properties are set.
                drop_item.InitSystem(drop_item);

                // The root tweens linearly to target over 0.2 seconds in fixed-update steps;
                // everything after landing happens in tween_destory.
                TweenPosition tweener = TweenPosition.Begin(drop_rot, 0.2f, target);

                if (tweener != null)
                {
                    // With ignoreTimeScale false, the tween slows or pauses with the game's time
                    // scale.
                    tweener.ignoreTimeScale = false;

                    // Runs once the drop lands: removes the agent, plays the drop sound, disables
                    // the collider, optionally plays an effect, then starts a 1 second wait before
                    // the item becomes pickable.
                    EventDelegate.Callback tween_destory = delegate()
                    {
                        // Unity's bool conversion of the component is false once it has been
                        // destroyed, so an agent that is already gone is skipped.
                        if (agent)
                        {
                            UnityEngine.Object.Destroy(agent, Time.fixedTime);
                        }

                        AudioManager.GetSingel().PlaySound(drop_item.itfDataPropert.ToString(eDropItemDataPropert.DropSound), false);

                        // The collider stays disabled during the wait and is captured so the inner
                        // callback can re-enable it.
                        BoxCollider box_collider = drop_item.itfObjTarget.GetComponentInChildren<BoxCollider>();
                        if (box_collider != null)
                        {
                            box_collider.enabled = false;
                        }

                        if (drop_param.m_bEffect)
                        {
                            GameObject obj_eff = EffectEntitySys.PlayObjectEff("EF_Equipment02", drop_rot);
                            if (obj_eff != null)
                            {
                                obj_eff.name = "ObjEff";
                            }
                        }

                        // Starts the 1 second wait on drop_rot under the Drop_Item tween group;
                        // its finish callback is set just below.
                        TweenTime timer = TweenTime.BeginAlone(drop_rot, 1f, (int)eTweenGroudID.Drop_Item);
                        if (timer != null)
                        {
                            // After the wait the collider is enabled again with its height raised
                            // to 5, and the auto-pickup event carries this drop item.
                            EventDelegate.Callback timer_destory = delegate()
                            {
                                tagDropItemAutoPick pick_msg = new tagDropItemAutoPick();
                                pick_msg.Item = drop_item;
                                if (box_collider != null)
                                {
                                    box_collider.enabled = true;
                                    // Only the y size changes; x and z keep the size the collider
                                    // had.
                                    Vector3 size = box_collider.size;
                                    size.y = 5f;
                                    box_collider.size = size;
                                }
                                // Fired after the collider is active, so listeners handling pickup
                                // find it usable.
                                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_AUTO_PICKUP, pick_msg);
                            };
                            timer.SetOnFinished(timer_destory);
                        }
                    };
                    // Runs the tween on fixed update with linear easing.
                    tweener.mUpdateStly = eUITweenerUpdateStly.OnFixUpdate;
                    tweener.method = UITweener.Method.Linear;
                    // Attaching the landing callback after configuring the tween means it runs
                    // when the 0.2 second move completes.
                    tweener.SetOnFinished(tween_destory);
                }

                // Added to the list straight away, before the tween finishes, so the item can be
                // found and swept while still landing.
                m_listDropItem.Add(drop_item);
            }
        }

        return drop_item;
    }


	//-------------------------创建地图npc-------------------------------------
	public MapNPC CreateMapNpc(string strGUID, int nSid, Vector3 vbornPos,Vector3 euler_angle, bool bLockCreate = false)
	{
		// The model is built before the config check, and the figure goes into m_listMapNPC
		// through CreateEntity's default bAddList.
		MapNPC target = CreateEntity<MapNPC>(strGUID, nSid, 0, vbornPos);
		if(target != null && target.itfObjTarget != null )
		{
			// A missing config returns null even though the entity already exists.
			Property<eMapNPCDataPropert> mapNPCData = DataManager.GetSingel().itfMapNPCData.GetProperty(nSid);
			if (mapNPCData == null )
			{
				LogManager.LogError("没有id=" + nSid + "的 地图 npc配置档，创建失败！");
				return null;
			}
            target.itfLockCreate = bLockCreate;  
			target.itfObjTarget.name = "MapNPC:" + strGUID;
			target.itfDataPropert = mapNPCData;

			target.itfDynPropert.SetVal<string>(eMapNPCDynPropert.GUID, strGUID);

			int nNamelanId = mapNPCData.ToInt(eMapNPCDataPropert.Name);
			string strName = DataManager.GetSingel().GetLanguageString(nNamelanId);

			// A prefab agent, if present, has avoidance turned off; no agent is added when the
			// prefab has none.
			NavMeshAgent agent = target.itfObjTarget.GetComponent<NavMeshAgent>();
			if (agent != null)
				agent.obstacleAvoidanceType = ObstacleAvoidanceType.NoObstacleAvoidance;

			// Sets world position and rotation directly, since there is no warp here as in the
			// other creators.
			target.itfObjTarget.transform.position = vbornPos;

			target.itfObjTarget.transform.eulerAngles = euler_angle;

            // Systems start only after position, rotation and properties are in place.
            target.InitSystem(target);
		}
		return target;
	}

	//-----------------------------摧毁Entity------------------------------
	public void DestoryEntity<T>(string strGuid) where T : Entity
	{
		// Only marks the entity dead. Removal, OnDead and the destroy event happen in the next
		// _UpdateDestoryEntity sweep, so the entity stays findable until then.
		Entity deadEntity = this.GetEntity<T>(strGuid);
		if (deadEntity != null)
		{
			// Setting itfDead also makes SetEntityHp and AmountEntityHp ignore this entity from
			// now on.
			deadEntity.itfDead = true;
		}
	}

    /// <summary>
    /// Same deferred marking, but found through the untyped GetEntity search order.
    /// </summary>
    public void DestoryEntity(string strGuid)
    {
        Entity deadEntity = GetEntity(strGuid);
        if (deadEntity != null)
        {
            deadEntity.itfDead = true;
        }
    }

	//内部-----------------------------摧毁Entity------------------------------
	public void _DestoryEntity(Entity entity, bool bForced = false)
	{
		// A null entity is ignored. Otherwise the scene cleanup below runs only when the entity
		// still has an object, while list removal happens either way.
		if (entity != null)
		{
			if (entity.itfObjTarget != null)
			{
				// Clears the global last-touched reference so nothing keeps pointing at a removed
				// entity.
				if (Global.itfLastTouchEntity == entity)
				{
					Global.itfLastTouchEntity = null;
				}

				//遍历所有实体都摧毁影子系统
				if (Global.IsExits())
				{
					// The projector is removed only when Global still exists, since this can run
					// during shutdown.
					ProjectorSys projSys = Global.GetSingel().GetSys(GlobalSys.Project) as ProjectorSys;
					if (projSys != null)
					{
						projSys.DestroyProject(entity, false);
					}
				}

				// Forced removal frees the entity and its object right away; the normal path calls
				// OnDead and leaves the object in the scene.
				if (bForced)
				{
					// Clears the global main-player slot before the object goes away.
					if (Global.GetSingel().itfMianPlayer == entity)
					{
						Global.GetSingel().itfMianPlayer = null;
					}

					entity.Destory();
                    // The entity's own cleanup runs first, then its object is destroyed.
                    DestoryEntityObject(entity);
				}
				else
				{
					// Death path used by the sweep: OnDead runs and the object is kept, which lets
					// RebirthMainPlayer bring the main player back.
					entity.OnDead();
				}
			}

			// Taken off its list even when its object is gone already, so the destroy loops end.
			if (entity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
				m_listPlayer.Remove(entity);
			else if (entity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
				m_listMosnter.Remove(entity);
			else if (entity.itfEntityType.Equals(eEntityType.E_ET_NPC))
				m_listNpc.Remove(entity);
			else if (entity.itfEntityType.Equals(eEntityType.E_ET_DROPITEM))
				m_listDropItem.Remove(entity);
			else if (entity.itfEntityType.Equals(eEntityType.E_ET_MAP_NPC))
				m_listMapNPC.Remove(entity);
		}
	}

    //内部-----------------------------摧毁组队公会好友临时实体------------------------------
    public static void DestoryLinkEntity(Entity entityTarget)
    {
        // Tears down an entity outside the lists, such as a player from CreateLinkPlayer: it
        // removes the projector, runs Destory and destroys the object, but touches no list or
        // Global slot.
        if (entityTarget != null)
        {
            //遍历所有实体都摧毁影子系统
            ProjectorSys projSys = Global.GetSingel().GetSys(GlobalSys.Project) as ProjectorSys;
            if (projSys != null)
            {
                projSys.DestroyProject(entityTarget, false);
            }

            entityTarget.Destory();
            DestoryEntityObject(entityTarget);
        }
    }

    /// <summary>
    /// Destroys only the scene object. Unity removes it at the end of the frame, and until then it
    /// is still present under the name "DestoryObj".
    /// </summary>
    public static void DestoryEntityObject(Entity entityTarget)
    {
        if (entityTarget != null)
        {
            if (entityTarget.itfObjTarget != null)
            {
                // The rename marks the object as dying before the deferred Destroy removes it.
                entityTarget.itfObjTarget.name = "DestoryObj";
                UnityEngine.Object.Destroy(entityTarget.itfObjTarget);
            }
        }
    }

	/// <summary>
	/// Sweeps all five lists for entities marked itfDead, records each one's GUID, config id, type,
	/// lock flag and position, removes it through the non-forced _DestoryEntity, and fires one
	/// batched event.
	/// </summary>
	private void _UpdateDestoryEntity()
	{	
		tagEntityDestoryList destoryMsg = null;

		// Runs up to E_ET_MAX, so drop items and map figures are swept too, unlike the timer
		// passes.
		for (eEntityType typeLst = eEntityType.E_ET_PLAYER; typeLst != eEntityType.E_ET_MAX; typeLst ++)
		{
			List<Entity> entityList = null;

			if (typeLst == eEntityType.E_ET_PLAYER)
				entityList = m_listPlayer;
			else if (typeLst == eEntityType.E_ET_NPC)
				entityList = m_listNpc;
			else if (typeLst == eEntityType.E_ET_MONSTER)
				entityList = m_listMosnter;
			else if (typeLst == eEntityType.E_ET_DROPITEM)
				entityList = m_listDropItem;
			else if (typeLst == eEntityType.E_ET_MAP_NPC)
				entityList = m_listMapNPC;
			
			if (entityList != null)
			{
				//不用foreach的原因是集合添加边循环会有问题。
				int index = 0;
				// The index only advances past live entities. A dead one is taken out of the list
				// by _DestoryEntity, which moves the next item into the same index.
				while (index != entityList.Count)
				{
					Entity temp = entityList[index];
					// For example, with [A dead, B, C dead]: A is removed and B moves to index 0
					// and is kept, then C is removed, leaving [B].
					if (temp.itfDead)
					{
						// The message is only allocated once something has died, so a sweep with
						// no deaths fires no event.
						if (destoryMsg == null)
						{
							destoryMsg = new tagEntityDestoryList();
							destoryMsg.listDestoryData = new List<tagEntityDestoryList.tagEntityDestoryData>();
						}

						tagEntityDestoryList.tagEntityDestoryData targetMsg = new tagEntityDestoryList.tagEntityDestoryData();
						
						if (typeLst == eEntityType.E_ET_PLAYER)
						{
							targetMsg.strGUID = (temp as Player).itfDynPropert.ToString(ePlayerDynPropert.GUID);
							// The config Index is sent as nSid so listeners know which config row
							// died.
							targetMsg.nSid = (uint)(temp as Player).itfDataPropert.ToInt(ePlayerDataPropert.Index);
							targetMsg.eType = eEntityType.E_ET_PLAYER;
						}
						else if (typeLst == eEntityType.E_ET_NPC)
						{
							targetMsg.strGUID = (temp as NPC).itfDynPropert.ToString(eNpcDynPropert.GUID);
							targetMsg.nSid = (uint)(temp as NPC).itfDataPropert.ToInt(eNpcDataPropert.Index);
							targetMsg.eType = eEntityType.E_ET_NPC;
						}
						else if (typeLst == eEntityType.E_ET_MONSTER)
						{
							targetMsg.strGUID = (temp as Monster).itfDynPropert.ToString(eMonsterDynPropert.GUID);
							targetMsg.nSid = (uint)(temp as Monster).itfDataPropert.ToInt(eMonsterDataPropert.Index);
							targetMsg.eType = eEntityType.E_ET_MONSTER;
							// Monsters also carry their config Type, cast to eMonsterType.
							targetMsg.eMonster = (eMonsterType) (temp as Monster).itfDataPropert.ToInt(eMonsterDataPropert.Type);
						}
						else if (typeLst == eEntityType.E_ET_DROPITEM)
						{
							targetMsg.strGUID = (temp as DropItem).itfDynPropert.ToString(eDropItemDynPropert.GUID);
							// For drop items the config "type" column is sent as nSid instead of
							// an Index.
							targetMsg.nSid = (uint)(temp as DropItem).itfDataPropert.ToInt(eDropItemDataPropert.type);
							targetMsg.eType = eEntityType.E_ET_DROPITEM;
						}
						else if (typeLst == eEntityType.E_ET_MAP_NPC)
						{
							targetMsg.strGUID = (temp as MapNPC).itfDynPropert.ToString(eMapNPCDynPropert.GUID);
							targetMsg.nSid = (uint)(temp as MapNPC).itfDataPropert.ToInt(eMapNPCDataPropert.Index);
							targetMsg.eType = eEntityType.E_ET_MAP_NPC;
						}

                        // Entities created with bLockCreate report it here.
                        targetMsg.bLockCreate = temp.itfLockCreate;
						// The position is read before _DestoryEntity runs, while the object is
						// still in place.
						targetMsg.v3DeadPos = temp.itfObjTarget.transform.position;
						
						destoryMsg.listDestoryData.Add(targetMsg);
						// Non-forced removal: OnDead runs and the object remains, but the entity
						// leaves its list.
						_DestoryEntity(temp);
					}
					else
					{
						++ index;
					}
				}
			}
		}

		//抛出摧毁消息
		if (destoryMsg != null)
		{
			// One event per sweep carries every entity removed in it.
			EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_DESTROY_LIST, destoryMsg);
		}
	}


    /// <summary>
    /// Only acts when the main player exists and is marked dead; otherwise nothing happens.
    /// </summary>
    public void RebirthMainPlayer()
    {
        if(Global.GetSingel().itfMianPlayer != null && Global.GetSingel().itfMianPlayer.itfDead)
        {
            // itfDead is cleared first, because SetEntityHp below ignores dead entities.
            Global.GetSingel().itfMianPlayer.itfDead = false;
            Global.GetSingel().itfMianPlayer.itfEnable = true;

            if (m_listPlayer != null)
            {
                // The sweep took the main player out of m_listPlayer, so it is re-added here to
                // get timer callbacks again.
                m_listPlayer.Add(Global.GetSingel().itfMianPlayer);
            }

            StatesEntitySys states = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_STATES) as StatesEntitySys;
            if (states != null)
            {
                states.SetStates(eEntityStates.STAND, string.Empty);
            }

            // int.MaxValue is clamped to HP_MAX, which fills HP.
            SetEntityHp(Global.GetSingel().itfMianPlayer, int.MaxValue);

            //抛出复活消息
            tagMainPlayerRebirth msgTarget = new tagMainPlayerRebirth();
            // Fired after state, HP and list membership are restored.
            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_MAINPLAYER_REBIRTH, msgTarget);
        }
    }

	/// <summary>
	/// Sets itfEnable on every tracked player; untracked players such as a main player outside the
	/// list are not touched.
	/// </summary>
	public void EnableAllPlayer(bool bEnable)
	{
		if (m_listPlayer != null && m_listPlayer.Count > 0)
		{
			foreach (Player p in m_listPlayer)
			{
				p.itfEnable = bEnable;
			}
		}
	}

	public void EnableAllMonster(bool bEnable)
	{
		if (m_listMosnter != null && m_listMosnter.Count > 0)
		{
			foreach (Monster p in m_listMosnter)
			{
				p.itfEnable = bEnable;
			}
		}
	}

	public void EnableAllNPC(bool bEnable)
	{
		if (m_listNpc != null && m_listNpc.Count > 0)
		{
			foreach (NPC p in m_listNpc)
			{
				p.itfEnable = bEnable;
			}
		}
	}

	/// <summary>
	/// Covers players, monsters and NPCs only; drop items and map figures keep their state.
	/// </summary>
	public void EnableAllEntity(bool bEnable)
	{
		EnableAllPlayer(bEnable);
		EnableAllMonster(bEnable);
		EnableAllNPC(bEnable);
	}

	/// <summary>
	/// Forced removal of tracked players. With bDestoryMainPlayer false, a player flagged as main
	/// stays in the list.
	/// </summary>
	public void DestoryAllPlayer(bool bDestoryMainPlayer)
	{
		if(null != m_listPlayer)
		{
			int index = 0;
			while (index != m_listPlayer.Count)
			{
				// A kept main player is stepped over by advancing the index, and the loop goes on
				// with the next entry.
				if (m_listPlayer[index].itfMianPlayer && !bDestoryMainPlayer)
				{
					++ index;
					continue;
				}
					
				// The index is not advanced because the forced removal takes this entry out of the
				// list, so the next one moves into its place.
				_DestoryEntity(m_listPlayer[index], true);	
			}
		}
	}

	public void DestoryAllMonster()
	{
		if(null != m_listMosnter)
		{
			// The list shrinks on each call, so always removing index 0 ends when it is empty.
			while (m_listMosnter.Count > 0)
			{
				_DestoryEntity(m_listMosnter[0], true);
			}
		}
	}

	public void DestoryAllNpc()
	{
		if (null != m_listNpc)
		{
			while (m_listNpc.Count > 0)
			{
				_DestoryEntity(m_listNpc[0], true);
			}
		}
	}

	public void DestoryAllDropItem()
	{
		if (null != m_listDropItem)
		{
			while (m_listDropItem.Count > 0)
			{
				_DestoryEntity(m_listDropItem[0], true);
			}
		}
	}

	public void DestoryAllMapNPC()
	{
		if (null != m_listMapNPC)
		{
			while (m_listMapNPC.Count > 0)
			{
				_DestoryEntity(m_listMapNPC[0], true);
			}
		}
	}

	/// <summary>
	/// Forced removal of every tracked entity, with the main player included or kept according to
	/// the flag.
	/// </summary>
	public void DestoryAllEntity(bool bDestoryMainPlayer)
	{
		DestoryAllPlayer(bDestoryMainPlayer);
		DestoryAllMonster();
		DestoryAllNpc();
		DestoryAllDropItem();
		DestoryAllMapNPC();
	}

	/// <summary>
	/// Full shutdown: unsubscribe, destroy everything, then clear the singleton. Each manager is
	/// checked with IsExits first so that shutdown does not recreate it.
	/// </summary>
	public void Destory()
	{
		if (EventServerMgr.IsExits())
			EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Player_Update, OnPlayerUpdateMsg);

		if (TimerMgr.IsExits())
			TimerMgr.GetSingel().UnSubscribeTimer(OnTimer);

		// Destroys all listed entities, the main player included if it is listed.
		DestoryAllEntity(true);

		// Handles a main player that was never in m_listPlayer, for example one created with
		// CreatePlayer's default bAddList.
		if (Global.IsExits() && Global.GetSingel().itfMianPlayer != null)
			_DestoryEntity(Global.GetSingel().itfMianPlayer, true);
		
		// Cleared last, so the next GetSingel builds a fresh manager with new subscriptions.
		g_Mgr = null;
	}

	/// <summary>
	/// Before a map change, lets the system manager of each tracked player, NPC and monster
	/// prepare.
	/// </summary>
	public void PerChangeMap()
	{
		for (eEntityType type = eEntityType.E_ET_PLAYER; type <= eEntityType.E_ET_MONSTER ; type ++)
		{
			List<Entity> lstEntity = null;
			
			if (type == eEntityType.E_ET_PLAYER)
				lstEntity = m_listPlayer;
			else if (type == eEntityType.E_ET_NPC)
				lstEntity = m_listNpc;
			else if(type == eEntityType.E_ET_MONSTER)
				lstEntity = m_listMosnter;
			
			if (lstEntity != null && lstEntity.Count > 0)
			{		
				foreach (Entity temp in lstEntity)
				{
					if (temp != null)
					{
						temp.itfSysMgr.PerChangeMap();
					}
				}
			}
		}
	}

	/// <summary>
	/// After a map change, the same walk over the same three lists calls BackChangeMap.
	/// </summary>
	public void BackChangeMap()
	{
		for (eEntityType type = eEntityType.E_ET_PLAYER; type <= eEntityType.E_ET_MONSTER ; type ++)
		{
			List<Entity> lstEntity = null;
			
			if (type == eEntityType.E_ET_PLAYER)
				lstEntity = m_listPlayer;
			else if (type == eEntityType.E_ET_NPC)
				lstEntity = m_listNpc;
			else if(type == eEntityType.E_ET_MONSTER)
				lstEntity = m_listMosnter;
			
			if (lstEntity != null && lstEntity.Count > 0)
			{		
				foreach (Entity temp in lstEntity)
				{
					if (temp != null)
					{
						temp.itfSysMgr.BackChangeMap();
					}
				}
			}
		}
	}

	//获取entity的动态属性
	public static string GetEntityDynPptVal(Entity entity, string strPPtName)
	{
		// Reads a dynamic property by its enum name. An unknown name, a null entity or an entity
		// type other than player, NPC or monster gives an empty string.
		if (entity != null)
		{
			if (entity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
			{
				// Enum.IsDefined with a string checks for a member with exactly that name and is
				// case-sensitive, so "Level" matches where "level" does not.
				if (System.Enum.IsDefined(typeof(ePlayerDynPropert), strPPtName))
				{
					ePlayerDynPropert eppt = (ePlayerDynPropert)Global.GetEnum<ePlayerDynPropert>(strPPtName);
					return (entity as Player).itfDynPropert.ToString(eppt);				
				}
			}
			else if (entity.itfEntityType.Equals(eEntityType.E_ET_NPC))
			{
				if (System.Enum.IsDefined(typeof(eNpcDynPropert), strPPtName))
				{
					eNpcDynPropert eppt = (eNpcDynPropert)Global.GetEnum<eNpcDynPropert>(strPPtName);
					return (entity as NPC).itfDynPropert.ToString(eppt);		
				}
			}
			else if (entity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
			{
				if (System.Enum.IsDefined(typeof(eMonsterDynPropert), strPPtName))
				{
					eMonsterDynPropert eppt = (eMonsterDynPropert)Global.GetEnum<eMonsterDynPropert>(strPPtName);
					return (entity as Monster).itfDynPropert.ToString(eppt);
				}
			}
		}
		return string.Empty;
	}

	/// <summary>
	/// Updates dist and found with the nearest entity in lst that is not in group_id. Passing dist
	/// in lets several lists be searched one after another for the overall nearest.
	/// </summary>
	public void FindClosestEntity(ref float dist, ref Entity found, List<Entity> lst, Enum group_id, Entity src)
	{
		if (lst != null && lst.Count > 0)
		{
			for(int i =0; i < lst.Count ; i ++)
			{
		    	// Entities in the caller's own attack group are skipped.
		    	if (!lst[i].itfAttackGroupId.Equals(group_id))
		    	{
			    	float temp = Vector3.Distance(src.itfObjTarget.transform.position, lst[i].itfObjTarget.transform.position);
			    	// Only a strictly smaller distance replaces the current best, so on a tie the
			    	// first entity seen wins.
			    	if(temp < dist)
			    	{
				    	dist = temp;
				    	found = lst[i];
			    	}
			    }
			}
		}
	}

	/// <summary>
	/// Stores the first entity in lst that is not in group_id; found is left unchanged when there
	/// is none.
	/// </summary>
	private void FindEntity(ref Entity found, List<Entity> lst, Enum group_id)
	{
		if (lst != null && lst.Count > 0)
		{
			for (int i = 0; i < lst.Count; i++)
			{
				if (!lst[i].itfAttackGroupId.Equals(group_id))
				{
					found = lst[i];
					break;
				}
			}
		}
	}

    /// <summary>
    /// Checks players, then monsters, then NPCs, and returns the first entity outside group_id, or
    /// null.
    /// </summary>
    public Entity FindFirstEntity(Enum group_id)
    {
        Entity target = null;
        if (m_listPlayer != null)
        {
            FindEntity(ref target, m_listPlayer, group_id);
            if (target != null)
            {
                return target;
            }
        }
        if (m_listMosnter != null)
        {
            FindEntity(ref target, m_listMosnter, group_id);
            if (target != null)
            {
                return target;
            }
        }

        if (m_listNpc != null)
        {
            FindEntity(ref target, m_listNpc, group_id);
            if (target != null)
            {
                return target;
            }
        }
        return target;
    }

    /// <summary>
    /// Returns the nearest player, monster or NPC outside group_id and writes its GUID to guid. An
    /// invalid src returns null and leaves guid untouched.
    /// </summary>
    public Entity FindNearEntity(Enum group_id, Entity src,ref string guid)
    {
        // src must pass IsSafeEntity, since its object's position is read for every distance.
        if(IsSafeEntity(src))
        {
            Entity target = null;
            // The distance starts at infinity, so the first candidate always wins, and it is
            // shared across the three lists so later lists must beat the best so far.
            float fDist = Mathf.Infinity;

	    if(m_listPlayer != null)
	    {
	        FindClosestEntity(ref fDist, ref target, m_listPlayer, group_id, src);
	        // The GUID is only rewritten when this list produced the current best. For example, if
	        // a player at 3 is found and the nearest monster is at 5, target stays the player and
	        // the monster block leaves guid alone.
	        if (target != null && target is Player)
	        {
		        Player player = target as Player;
		        guid = player.itfDynPropert.ToString(ePlayerDynPropert.GUID);
	        }
	    }

	    if (m_listMosnter != null)
	    {
		    FindClosestEntity(ref fDist, ref target, m_listMosnter, group_id, src);
		    if (target != null && target is Monster)
		    {
			    Monster monster = target as Monster;
			    guid = monster.itfDynPropert.ToString(eMonsterDynPropert.GUID);
		    }
	    }

	    if (m_listNpc != null)
	    {
            FindClosestEntity(ref fDist, ref target, m_listNpc, group_id, src);
	         if (target != null && target is NPC)
	         {
		         NPC npc = target as NPC;
		         guid = npc.itfDynPropert.ToString(eNpcDynPropert.GUID);
	         }
	      }

            return target;
        }
        return null;	
    }

	/// <summary>
	/// Returns a new list of entities from lst that have an attack group, are not in the GM group
	/// or group_id, and pass IsSafeEntity.
	/// </summary>
	private List<Entity> FindAllEntity(List<Entity> lst, Enum group_id)
	{
		List<Entity> temp = new List<Entity> ();
		if (lst != null && lst.Count > 0)
		{
			for(int i =0; i < lst.Count ; i ++)
			{
				if (lst[i].itfAttackGroupId != null && (!lst[i].itfAttackGroupId.Equals(eEntityAttackGroup.GM) && !lst[i].itfAttackGroupId.Equals(group_id) && IsSafeEntity(lst[i])))
				{
					temp.Add(lst[i]);
				}
			}
		}

		return temp;
	}

    /// <summary>
    /// Gathers hostile-looking candidates from players, monsters and NPCs. A null or GM group_id
    /// gives an empty array.
    /// </summary>
    public Entity[] FindCandidateEntity(Enum group_id)
    {
	    List<Entity> target = new List<Entity>();
		if (group_id != null && !group_id.Equals(eEntityAttackGroup.GM))
		{
		    if (m_listPlayer != null)
			    target.AddRange(FindAllEntity(m_listPlayer, group_id));

		    if (m_listMosnter != null)
			    target.AddRange(FindAllEntity(m_listMosnter, group_id));

		    if (m_listNpc != null)
			    target.AddRange(FindAllEntity(m_listNpc, group_id));
		}
        return target.ToArray();
    }


	//获取entity的配置属性
	public static string GetEntityDataPptVal(Entity entity, string strPPtName)
	{
		// Same name-based lookup as GetEntityDynPptVal, but it reads the config (data) property of
		// player, NPC and monster entities.
		if (entity != null)
		{
			if (entity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
			{
				if (System.Enum.IsDefined(typeof(ePlayerDataPropert), strPPtName))
				{
					ePlayerDataPropert eppt = (ePlayerDataPropert)Global.GetEnum<ePlayerDataPropert>(strPPtName);
					return (entity as Player).itfDataPropert.ToString(eppt);				
				}
			}
			else if (entity.itfEntityType.Equals(eEntityType.E_ET_NPC))
			{
				if (System.Enum.IsDefined(typeof(eNpcDataPropert), strPPtName))
				{
					eNpcDataPropert eppt = (eNpcDataPropert)Global.GetEnum<eNpcDataPropert>(strPPtName);
					return (entity as NPC).itfDataPropert.ToString(eppt);		
				}
			}
			else if (entity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
			{
				if (System.Enum.IsDefined(typeof(eMonsterDataPropert), strPPtName))
				{
					eMonsterDataPropert eppt = (eMonsterDataPropert)Global.GetEnum<eMonsterDataPropert>(strPPtName);
					return (entity as Monster).itfDataPropert.ToString(eppt);
				}
			}
		}
		return string.Empty;
	}

	//--------------硬扣hp--------------------------
	public void AmountEntityHp(Entity entity, int nAmountHp, int nBufferAttackTypMask)
	{
		// Null or already-dead entities are ignored. nAmountHp is signed: negative for damage,
		// positive for healing.
		if (entity == null || entity.itfDead)
			return;

		int nHp = 0;

		if (entity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
		{
			nHp = (entity as Player).itfDynPropert.ToInt(ePlayerDynPropert.HP);
			int nMaxHp = (entity as Player).itfDynPropert.ToInt(ePlayerDynPropert.HP_MAX);

			// Healing at full HP returns early, so it plays no blood effect either.
			if (nAmountHp > 0 && nHp == nMaxHp)
				return;

			// Clamped to [0, HP_MAX]. For example, HP 30, max 100 and amount -50 gives -20, stored
			// as 0; HP 90 with +25 gives 115, stored as 100.
			nHp += nAmountHp;
			if (nHp < 0)
				nHp = 0;
			if (nHp > nMaxHp)
				nHp = nMaxHp;

			 (entity as Player).SetDynPropert<int>(ePlayerDynPropert.HP, nHp);
		}
		else if (entity.itfEntityType.Equals(eEntityType.E_ET_NPC))
		{
			nHp = (entity as NPC).itfDynPropert.ToInt(eNpcDynPropert.HP);
			int nMaxHp = (entity as NPC).itfDynPropert.ToInt(eNpcDynPropert.HP_MAX);
			
			if (nAmountHp > 0 && nHp == nMaxHp)
				return;

			nHp += nAmountHp;
			if (nHp < 0)
				nHp = 0;
			if (nHp > nMaxHp)
				nHp = nMaxHp;

			 (entity as NPC).SetDynPropert<int>(eNpcDynPropert.HP, nHp);
		}
		else if (entity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
		{
			nHp = (entity as Monster).itfDynPropert.ToInt(eMonsterDynPropert.HP);
			int nMaxHp = (entity as Monster).itfDynPropert.ToInt(eMonsterDynPropert.HP_MAX);
			
			if (nAmountHp > 0 && nHp == nMaxHp)
				return;

			nHp += nAmountHp;
			if (nHp < 0)
				nHp = 0;
			if (nHp > nMaxHp)
				nHp = nMaxHp;

			 (entity as Monster).SetDynPropert<int>(eMonsterDynPropert.HP, nHp);
		}

		//播放血条飘动效果
		HurtBloodEntitySys sysBlood = entity.itfSysMgr.GetSystem(eEntitySys.E_ES_HURTBLOOD) as HurtBloodEntitySys;
		// The effect receives the requested amount and the mask, not the change after clamping.
		if (sysBlood != null)
		{
			sysBlood.PlayeBloodEffect(entity, nAmountHp, nBufferAttackTypMask);
		}

		// Reaching 0 only marks the entity dead; the next sweep removes it and reports it.
		if (nHp == 0)
			entity.itfDead = true;
	}

	//--------------硬设置hp--------------------------
	public void SetEntityHp(Entity entity, int nHp)
	{
		// Dead entities are ignored, so callers that revive must clear itfDead first, as
		// RebirthMainPlayer does.
		if (entity == null || entity.itfDead)
			return;
		
		// Clamps into [0, HP_MAX]; passing int.MaxValue fills HP. For example, with HP_MAX 500 it
		// sets 500, and with HP_MAX still 0 it sets 0.
		if (entity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
		{
			int nMaxHp = (entity as Player).itfDynPropert.ToInt(ePlayerDynPropert.HP_MAX);
			if (nHp < 0)
				nHp = 0;
			if (nHp > nMaxHp)
				nHp = nMaxHp;
			
			(entity as Player).SetDynPropert<int>(ePlayerDynPropert.HP, nHp);
		}
		else if (entity.itfEntityType.Equals(eEntityType.E_ET_NPC))
		{
			int nMaxHp = (entity as NPC).itfDynPropert.ToInt(eNpcDynPropert.HP_MAX);
			if (nHp < 0)
				nHp = 0;
			if (nHp > nMaxHp)
				nHp = nMaxHp;
			
			(entity as NPC).SetDynPropert<int>(eNpcDynPropert.HP, nHp);
		}
		else if (entity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
		{
			int nMaxHp = (entity as Monster).itfDynPropert.ToInt(eMonsterDynPropert.HP_MAX);
			if (nHp < 0)
				nHp = 0;
			if (nHp > nMaxHp)
				nHp = nMaxHp;
			
			(entity as Monster).SetDynPropert<int>(eMonsterDynPropert.HP, nHp);
		}
	}

	/// <summary>
	/// 当玩家属性发生变更时，主客户端可以接收到消息进行相应的处理
	/// </summary>
	/// <param name="baseEvent"></param>
	private void OnPlayerUpdateMsg(tagBaseEvent baseEvent)
	{
		// Applies a partial server update to one player. Most scalar fields are written only when
		// their Specified flag is set, and lists only when present, so absent fields keep their
		// current values.
		if(null == baseEvent)
		{
			return;
		}

		tagProtoMsg protoMsg = baseEvent as tagProtoMsg;
		if(null != protoMsg)
		{
			GameMsg.MsgS2C_Player_Update Msg = protoMsg.GetMsg<GameMsg.MsgS2C_Player_Update>();
			// Messages without a dbplayer are ignored.
			if(null != Msg && null != Msg.gsplayer.dbplayer)
			{
				Player player = GetPlayerEntity(Msg.playerguid);
				// Falls back to Global's main player when the GUID matches it but it is not in
				// m_listPlayer.
				if (null == player && null != Global.GetSingel().itfMianPlayer && Msg.playerguid.CompareTo(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID)) == 0)
				{
					player = Global.GetSingel().itfMianPlayer;
				}
				if (null != player)
				{
					if (Msg.gsplayer.dbplayer.nameSpecified)
					{
						player.SetDynPropert<string>(ePlayerDynPropert.NAME, Msg.gsplayer.dbplayer.name);
					}

					if(Msg.gsplayer.dbplayer.guildpvplefttimesSpecified)
					{
						player.SetDynPropert<int>(ePlayerDynPropert.GuildPvpCount, Msg.gsplayer.dbplayer.guildpvplefttimes);
					}
					
					if (Msg.gsplayer.dbplayer.goldSpecified)
					{
						// The old gold is read before it is overwritten, so the difference can be
						// reported.
						int nOldCount = player.itfDynPropert.ToInt(ePlayerDynPropert.Gold);
						player.SetDynPropert<int>(ePlayerDynPropert.Gold, Msg.gsplayer.dbplayer.gold);

						// Only for the main player, the gold difference is reported as a currency
						// reward, e.g. 100 to 150 reports 50.
						if(player.itfMianPlayer)
							TDGAVirtualCurrency.OnReward(Msg.gsplayer.dbplayer.gold - nOldCount, "全局");
					}

					if (Msg.gsplayer.dbplayer.diamSpecified)
					{
						player.SetDynPropert<int>(ePlayerDynPropert.Diamond, Msg.gsplayer.dbplayer.diam);
					}

					if (Msg.gsplayer.dbplayer.loveSpecified)
					{
						player.SetDynPropert<int>(ePlayerDynPropert.Love, Msg.gsplayer.dbplayer.love);
					}

					if (Msg.gsplayer.dbplayer.titleSpecified)
					{
						player.SetDynPropert<int>(ePlayerDynPropert.Title, Msg.gsplayer.dbplayer.title);
					}
				    // A new title list also asks for derived data to be recalculated.
				    if (Msg.gsplayer.dbplayer.titlelist != null && Msg.gsplayer.dbplayer.titlelist.title != null)
			    {
				        player.SetDynPropert<List<GameDef.TitleList.Title>>(ePlayerDynPropert.TitleList, Msg.gsplayer.dbplayer.titlelist.title);
			            player.itfNeedCalculateAllData = true;
			        }
			    if (Msg.gsplayer.dbplayer.sexSpecified)
				{
					player.SetDynPropert<int>(ePlayerDynPropert.SEX, Msg.gsplayer.dbplayer.sex);
				    }
					if (Msg.gsplayer.dbplayer.mobilitySpecified)
					{
						player.SetDynPropert<int>(ePlayerDynPropert.Mobility, Msg.gsplayer.dbplayer.mobility);
					}

					// New part levels trigger a recalculation of equipment-derived properties in
					// the bag, followed by the full data recalculation flag.
					if (Msg.gsplayer.dbplayer.partlist != null)
					{
						player.SetDynPropert<int[]>(ePlayerDynPropert.PosLevel, Msg.gsplayer.dbplayer.partlist.lev.ToArray());
						BagEntitySys sys = player.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
						if(sys != null)
						{
							sys.itfItemMgr.CalculateAllPropertAllUseEquip();
						}
						player.itfNeedCalculateAllData = true;
					}

					if (Msg.gsplayer.dbplayer.logintimeSpecified)
					{
						player.SetDynPropert<long>(ePlayerDynPropert.LoginTime, Msg.gsplayer.dbplayer.logintime);
					}

					// A change to the magic flag re-runs the equipment appearance setup.
					if (Msg.gsplayer.dbplayer.magicSpecified)
					{
						player.SetDynPropert<int>(ePlayerDynPropert.IsMagic, Msg.gsplayer.dbplayer.magic);
						//装备图像改变了
						EquipEntitySys sys = player.itfSysMgr.GetSystem(eEntitySys.E_ES_EQUIP) as EquipEntitySys;
						if(sys != null)
						{
							sys.ChangeEquipOnInit();
						}
					}

					if (Msg.gsplayer.dbplayer.GuideRootSpecified)
					{
						// Same +1 shift as CreatePlayer, so the stored value stays on the scale
						// CreatePlayer uses.
						player.SetDynPropert<int>(ePlayerDynPropert.NewGuideRoot, Msg.gsplayer.dbplayer.GuideRoot + 1);
					}

					if (Msg.gsplayer.dbplayer.cityidSpecified)
					{
						player.SetDynPropert<int>(ePlayerDynPropert.MajorCityID, Msg.gsplayer.dbplayer.cityid);
					}
				    // Counters are updated field by field under the same Specified or non-null
				    // rule. Missing counter data leaves every counter as it was.
				    if (Msg.gsplayer.dbcounter != null)
				    {
				        #region 计数属性
				        if (Msg.gsplayer.dbcounter.talkfreenumSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.talkfreenum,
				                Msg.gsplayer.dbcounter.talkfreenum);
				        }
				        if (Msg.gsplayer.dbcounter.coin_amountSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.coin_amount,
				                Msg.gsplayer.dbcounter.coin_amount);
				        }

				        if (Msg.gsplayer.dbcounter.sport_keep_winSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.sport_keep_win,
				                Msg.gsplayer.dbcounter.sport_keep_win);
				        }
				        if (Msg.gsplayer.dbcounter.sport_rank_orderSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.sport_rank_order,
				                Msg.gsplayer.dbcounter.sport_rank_order);
				        }
				        if (Msg.gsplayer.dbcounter.sport_scoreSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.SportsScore,
				                Msg.gsplayer.dbcounter.sport_score);
				        }
				        if (Msg.gsplayer.dbcounter.sport_score_timeSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.SportsScoreTime,
				                Msg.gsplayer.dbcounter.sport_score_time);
				        }
				        if (Msg.gsplayer.dbcounter.sport_join_tickSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.SportsJoinTick,
				                Msg.gsplayer.dbcounter.sport_join_tick);
				        }
				        if (Msg.gsplayer.dbcounter.sport_win_tickSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.SportsWinTick,
				                Msg.gsplayer.dbcounter.sport_win_tick);
				        }
				        if (Msg.gsplayer.dbcounter.sport_use_tickSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.SportUseTick,
				                Msg.gsplayer.dbcounter.sport_use_tick);
				        }
				        if (Msg.gsplayer.dbcounter.sport_reward_day_orderSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.SportReward_DayOrder,
				                Msg.gsplayer.dbcounter.sport_reward_day_order);
				        }
				        if (Msg.gsplayer.dbcounter.sport_reward_week_orderSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.SportReward_WeekOrder,
				                Msg.gsplayer.dbcounter.sport_reward_week_order);
				        }
				        if (Msg.gsplayer.dbcounter.sport_reward_join_orderSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.SportReward_JoinOrder,
				                Msg.gsplayer.dbcounter.sport_reward_join_order);
				        }
				        if (Msg.gsplayer.dbcounter.sport_reward_day_stateSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.SportReward_DayState,
				                Msg.gsplayer.dbcounter.sport_reward_day_state);
				        }
				        if (Msg.gsplayer.dbcounter.sport_reward_week_stateSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.SportReward_WeekState,
				                Msg.gsplayer.dbcounter.sport_reward_week_state);
				        }
				        if (Msg.gsplayer.dbcounter.sport_reward_join_stateSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.SportReward_JoinState,
				                Msg.gsplayer.dbcounter.sport_reward_join_state);
				        }

				        if (Msg.gsplayer.dbcounter.unlmtdef_rank_orderSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.unlmtdef_rank_order,
				                Msg.gsplayer.dbcounter.unlmtdef_rank_order);
				        }
				        if (Msg.gsplayer.dbcounter.unlmtdef_keep_killSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.unlmtdef_keep_kill,
				                Msg.gsplayer.dbcounter.unlmtdef_keep_kill);
				        }
				        if (Msg.gsplayer.dbcounter.unlmtdef_passnumSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.unlmtdef_passnum,
				                Msg.gsplayer.dbcounter.unlmtdef_passnum);
				        }

				        if (Msg.gsplayer.dbcounter.babel_rank_orderSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.babel_rank_order,
				                Msg.gsplayer.dbcounter.babel_rank_order);
				        }
				        if (Msg.gsplayer.dbcounter.babel_kill_amountSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.babel_kill_amount,
				                Msg.gsplayer.dbcounter.babel_kill_amount);
				        }
				        if (Msg.gsplayer.dbcounter.babel_passnumSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.babel_passnum,
				                Msg.gsplayer.dbcounter.babel_passnum);
				        }

				        if (Msg.gsplayer.dbcounter.hero30s_rank_orderSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.hero30s_rank_order,
				                Msg.gsplayer.dbcounter.hero30s_rank_order);
				        }
				        if (Msg.gsplayer.dbcounter.hero30s_dmg_maxSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.hero30s_dmg_max,
				                Msg.gsplayer.dbcounter.hero30s_dmg_max);
				        }

				        if (Msg.gsplayer.dbcounter.gemsynt != null && Msg.gsplayer.dbcounter.gemsynt.gem != null)
				        {
				            player.SetDynPropert<List<GameDef.DBCounter.GemList.Gem>>(
				                ePlayerDynPropert.gemsynt,
				                Msg.gsplayer.dbcounter.gemsynt.gem);
				        }
				        if (Msg.gsplayer.dbcounter.gempickup != null && Msg.gsplayer.dbcounter.gempickup.gem != null)
				        {
				            player.SetDynPropert<List<GameDef.DBCounter.GemList.Gem>>(
				                ePlayerDynPropert.gempickup,
				                Msg.gsplayer.dbcounter.gempickup.gem);
				        }
				        if (Msg.gsplayer.dbcounter.gemmallbuy != null && Msg.gsplayer.dbcounter.gemmallbuy.gem != null)
				        {
				            player.SetDynPropert<List<GameDef.DBCounter.GemList.Gem>>(
				                ePlayerDynPropert.gemmallbuy,
				                Msg.gsplayer.dbcounter.gemmallbuy.gem);
				        }
				        if (Msg.gsplayer.dbcounter.glodequip_gainnumSpecified)
				        {
				            player.SetDynPropert<int>(ePlayerDynPropert.glodequip_gainnum,
				                Msg.gsplayer.dbcounter.glodequip_gainnum);
				        }
				        if (Msg.gsplayer.dbcounter.kill_monster != null && Msg.gsplayer.dbcounter.kill_monster.monster != null)
				        {
				            player.SetDynPropert<List<GameDef.DBCounter.KillMonster.Monster>>(
				                ePlayerDynPropert.kill_monster,
				                Msg.gsplayer.dbcounter.kill_monster.monster);
				        }
				        if (Msg.gsplayer.dbcounter.gatelist != null)
				        {
				            player.SetDynPropert<List<GameDef.DBCounter.GateList.Gate>>(ePlayerDynPropert.GateList,
				                Msg.gsplayer.dbcounter.gatelist.gate);
				        }
				        if (Msg.gsplayer.dbcounter.Forge != null)
				        {
				            player.SetDynPropert<GameDef.DBCounter.EquipForge>(ePlayerDynPropert.Forge,
				                Msg.gsplayer.dbcounter.Forge);
				        }
                        if (Msg.gsplayer.dbcounter.day_killmonster_numSpecified)
                        {
                            player.SetDynPropert<int>(ePlayerDynPropert.day_killmonster_num,
                                Msg.gsplayer.dbcounter.day_killmonster_num);
                        }

				        #endregion

				    }

				    // 经验，等级
					if (Msg.gsplayer.max_occuexpSpecified)
					{
						// The experience cap comes from gsplayer itself rather than from dbplayer.
						player.SetDynPropert<int>(ePlayerDynPropert.ExpMax, Msg.gsplayer.max_occuexp);
					}
					if (Msg.gsplayer.dbplayer.occuexpSpecified)
					{
						player.SetDynPropert<int>(ePlayerDynPropert.Exp, Msg.gsplayer.dbplayer.occuexp);
					}
					// A level change requests a full recalculation and an HP refill. The level-up
					// sound and effect play only when the player's object is active.
					if (Msg.gsplayer.dbplayer.occulvSpecified)
					{
						if(GameMainObj.itfTDGAAccount != null
						   && player.itfMianPlayer)
						{
							GameMainObj.itfTDGAAccount.SetLevel(Msg.gsplayer.dbplayer.occulv);
						}

						player.SetDynPropert<int>(ePlayerDynPropert.Level, Msg.gsplayer.dbplayer.occulv);
						player.itfNeedCalculateAllData = true;
						player.itfNeedFullOfBlood = true;
						if (player.itfObjTarget != null && player.itfObjTarget.activeSelf)
						{
							AudioManager.GetSingel().PlaySound(eAudioID.ui_RoleLevelup, false);

							EffectEntitySys target = player.itfSysMgr.GetSystem(eEntitySys.E_ES_EFFECT) as EffectEntitySys;
							if (target != null)
							{
								target.BindEffect("EF_LevelUP");
							}
						}
					}

					// Collects whether guild or profession skills changed, so skills are rebuilt
					// once at the end of this handler.
					bool bNeedRecalculateSkill = false;
					if (Msg.gsplayer.dbplayer.guildlist != null)
					{
						//技能不再合成，单独处理
						player.itfDynPropert.SetVal<List<int>>(ePlayerDynPropert.GuildSkillList, Msg.gsplayer.dbplayer.guildlist.skilllist);
                        bNeedRecalculateSkill = true;
					}
					if (Msg.gsplayer.dbplayer.skilllist != null)
				    {
                        // Profession skills are merged into the stored list rather than replaced:
                        // each message entry is matched by occu, and only its Specified slots are
                        // copied.
                        List<GameDef.OccuSkill.Skill> listSkill = player.itfDynPropert.ToVal<List<GameDef.OccuSkill.Skill>>(ePlayerDynPropert.ProfessionSkill);
                        if (listSkill != null)
                        {
                            foreach (var msgChild in Msg.gsplayer.dbplayer.skilllist.skill)
                            {
                                // Message entries whose occu is not already in the stored list are
                                // ignored.
                                GameDef.OccuSkill.Skill targetChild = listSkill.Find(childList => childList.occu == msgChild.occu);
                                if (targetChild != null)
                                {
                                     // Tracks whether any active slot (a01 to a04) was sent; the
                                     // same check follows for passive slots.
                                     bool bNeedSkillA = msgChild.skill_a01Specified || msgChild.skill_a02Specified || msgChild.skill_a03Specified || msgChild.skill_a04Specified;
                                     if (msgChild.skill_a01Specified) { targetChild.skill_a01 = msgChild.skill_a01;}
                                     if (msgChild.skill_a02Specified) { targetChild.skill_a02 = msgChild.skill_a02; }
                                     if (msgChild.skill_a03Specified) { targetChild.skill_a03 = msgChild.skill_a03; }
                                     if (msgChild.skill_a04Specified) { targetChild.skill_a04 = msgChild.skill_a04; }

                                     bool bNeedSkillP = msgChild.skill_p01Specified || msgChild.skill_p02Specified || msgChild.skill_p03Specified || msgChild.skill_p04Specified;
                                     if(msgChild.skill_p01Specified) { targetChild.skill_p01 = msgChild.skill_p01;}
                                     if(msgChild.skill_p02Specified) { targetChild.skill_p02 = msgChild.skill_p02;}
                                     if(msgChild.skill_p03Specified) { targetChild.skill_p03 = msgChild.skill_p03;}
                                     if(msgChild.skill_p04Specified) { targetChild.skill_p04 = msgChild.skill_p04;}
                                     
                                    //判断主动和被动技能
                                     if(bNeedSkillA || bNeedSkillP)
                                     {
                                        //判断是否是当前的职业技能
                                        if (msgChild.occu == player.itfDynPropert.ToVal<int>(ePlayerDynPropert.Profession))
                                            bNeedRecalculateSkill = true;
                                     }
                                }
                            }
                            // The merged list is stored again under ProfessionSkill.
                            player.itfDynPropert.SetVal<List<GameDef.OccuSkill.Skill>>(ePlayerDynPropert.ProfessionSkill, listSkill);
                        }
				    }

				    // Skill updates for a profession other than the current one are stored without
				    // a rebuild, unless guild skills also changed.
				    if (bNeedRecalculateSkill)
					{
						SkillEntitySys sys = player.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
						if (sys != null)
						{
							// The rebuild order is: update profession skills, clear the buffer
							// system, re-apply profession and guild passives, then flag the buffer
							// system to recalculate properties.
							sys.AutoUpdateOccuSkill();
							BufferEntitySys tmp = player.itfSysMgr.GetSystem(eEntitySys.E_ES_BUFFER) as BufferEntitySys;
							if(tmp != null)
                            {
								tmp.Clear();
                            }
							
							sys.UseOccuPassiveSkill();
							sys.UseGuildPassiveSkill();
							
							tmp.m_bNeedCalculatePpt = true;
						}

						// 主界面图标的刷新
						tagEntitySkillChange temp = new tagEntitySkillChange();
						temp.entityTarget = player;
						EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PLAYER_SKILL_CHANGE, temp);
					}
					
					// Profession entries are merged by occu in the same way, copying only exp and
					// lev when each is Specified.
					if (Msg.gsplayer.dbplayer.occulist != null)
					{
						List<GameDef.OccuList.Occu> listOccu = player.itfDynPropert.ToVal<List<GameDef.OccuList.Occu>>(ePlayerDynPropert.ProfessionList);
						if (listOccu != null)
						{
							foreach (var msgChild in Msg.gsplayer.dbplayer.occulist.occu)
							{
								// Professions missing from the stored list are not added.
								GameDef.OccuList.Occu targetChild = listOccu.Find(childList => childList.occu == msgChild.occu);
								if (targetChild != null)
								{
									if (msgChild.expSpecified) { targetChild.exp = msgChild.exp; }
									if (msgChild.levSpecified) { targetChild.lev = msgChild.lev; }
								}
							}
							player.itfDynPropert.SetVal<List<GameDef.OccuList.Occu>>(ePlayerDynPropert.ProfessionList, listOccu);
						}
					}
					
					// A new profession id is stored before ChangeOucc runs, so the switch reads
					// the new value; a skill-change event then refreshes the icons.
					if (Msg.gsplayer.dbplayer.occuidSpecified)
					{
						player.SetDynPropert<int>(ePlayerDynPropert.Profession, Msg.gsplayer.dbplayer.occuid);
						player.ChangeOucc();		

						// 主界面图标的刷新
						tagEntitySkillChange temp = new tagEntitySkillChange();
						temp.entityTarget = player;
						EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_PLAYER_SKILL_CHANGE, temp);
					}

					// 刷新属性面板
					tagEntityDynPropertChangeAll tmpChange = new tagEntityDynPropertChangeAll ();
					tmpChange.entityTarget = player;
					// Fired for every handled update, even one that changed nothing.
					EventServerMgr.GetSingel().FireEvent (eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE_ALL, tmpChange);
				}
			}
		}
	}
	
	//检测Entity是否安全
	public static bool IsSafeEntity(Entity entityTarget)
	{
		// An entity counts as usable only when it exists, is not marked dead and still has a scene
		// object.
		if (entityTarget == null || entityTarget.itfDead || entityTarget.itfObjTarget == null)
			return false;

		return true;
	}

	/// <summary>
	/// Shows or hides the child parts named Head, Body, R_Weapon, L_Weapon and Backmount; any part
	/// that is not found is skipped.
	/// </summary>
	public static void SetEntityHideModle(GameObject objTarget, bool bHide)
	{
		if (objTarget != null)
		{
			// Each part is looked up by name through Global.GetTransformChild on the given object.
			Transform target = Global.GetTransformChild(objTarget,"Head");
			if(target != null)
			{
				target.gameObject.SetActive(!bHide);
			}
			
			target = Global.GetTransformChild(objTarget, "Body");
			if(target != null)
			{
				target.gameObject.SetActive(!bHide);
			}
			
			target = Global.GetTransformChild(objTarget, "R_Weapon");
			if(target != null)
			{
				target.gameObject.SetActive(!bHide);
			}
			
			target = Global.GetTransformChild(objTarget, "L_Weapon");
			if(target != null)
			{
				target.gameObject.SetActive (!bHide);
			}
			
			target = Global.GetTransformChild(objTarget, "Backmount");
			if(target != null)
			{
				target.gameObject.SetActive(!bHide);
			}
		}
	}
	
	/// <summary>
	/// Gives 0 when there is no main player.
	/// </summary>
	public int GetMainPlayerProfessionMaxLv()
	{
		Player mainPlayer = Global.GetSingel().itfMianPlayer;
		if (null != mainPlayer)
		{
			eEntityProfession occ = mainPlayer.itfDynPropert.ToVal<eEntityProfession>(ePlayerDynPropert.Profession);

			// A Beginner reports its own level; every other profession reports the highest level
			// in its profession list.
			if (occ == eEntityProfession.Beginner)
			{
				return mainPlayer.itfDynPropert.ToVal<int> (ePlayerDynPropert.Level);
			}
			else
			{
				// Starts at 0, so an empty or missing list gives 0. For example, levels 12, 30 and
				// 7 give 30.
				int maxLv = 0;
				List<GameDef.OccuList.Occu> listOcc = mainPlayer.itfDynPropert.ToVal<List<GameDef.OccuList.Occu>>(ePlayerDynPropert.ProfessionList);
				if (null != listOcc)
				{
					foreach (var item in listOcc)
					{
						if (item.lev > maxLv)
						{
							maxLv = item.lev;
						}
					}
				}

				return maxLv;
			}
		}

		return 0;
	}
}
