/*
 * Runs one dungeon session on the client by reacting to server region messages and local entity
 * events. Allocate picks the fighter kind from m_eType and subscribes the handlers, and Release
 * with Unsubscribe removes them. EnterMap sends the open request, EnterMapCallBack builds ally
 * revive records, and MapLoadedCallBack places the main player and asks for the first monster
 * wave. Each wave arrives in RefreshCallBack and is spawned by a coroutine, while KillEntity
 * reports deaths and asks for the next wave once the kills in this wave reach its size. Rewards
 * from a kill are laid out on a 3x3 grid around the corpse, and the close message ends the fight
 * and collects the remaining drops.
 */
using UnityEngine;
using System.Collections;
using AnyPlay;
using GameDef;
using GameMsg;
using System;
using System.Collections.Generic;

/// <summary>
/// Lifecycle order seen in this class: InitData, Allocate (which needs m_eType), EnterMap,
/// EnterMapCallBack, MapLoadedCallBack, then waves until LeaveMap and Release. Most handlers are
/// virtual so that subclasses can change a single step.
/// </summary>
public class Dungeon : BaseMap 
{	//副本的基本功能

    /// <summary>
    /// Set true in Allocate only for Single and Friend dungeons, and reset to false by InitData.
    /// When true, GeneratorMember stamps the last battle time of each Linkman member in Dungeon
    /// maps.
    /// </summary>
    protected bool m_bRequireCD;
    /// <summary>
    /// One record per ally, built by GeneratorMember and keyed by the ally's original GUID.
    /// OnAdhereRelPos and MapLoadedCallBack update the records, and S2CRegionRevive uses them to
    /// revive an ally.
    /// </summary>
    protected List<ResurgeParams>   m_lstReParams;
    /// <summary>
    /// Stays null until the first wave has fully spawned in _CreateMonsterItor, so CloseCallBack
    /// and EndProcess skip the UI before then.
    /// </summary>
    private BattlePanel m_BattleUI;
	public Vector3 m_vTransfCoord;  	//传送物体的坐标
	public GameObject m_TransferPoint;	//传送门
	/// <summary>
	/// Read from the "Difficulty" map parameter and sent as gatelv in the open request.
	/// </summary>
	private uint m_uDifficulty;
    /// <summary>
    /// Rebuilt for every kill message as the 3x3 cell positions around the dead monster; DropGoods
    /// reads it through Sudoku's cell indices.
    /// </summary>
    private Vector3[] m_arySquared;
    /// <summary>
    /// GUIDs of the drop entities that DropGoods created. Entries leave through RemoveDropItemGUID
    /// or while CloseCallBack drains the list.
    /// </summary>
    private List<string> m_lstDropItem;
    /// <summary>
    /// Prefab loaded once in Allocate. If it failed to load, DropGoods creates no drops at all.
    /// </summary>
    private GameObject m_DropControl;
	
	/// <summary>
	/// Comes from the "dungeon_type" map parameter. It decides the fighter type and the CD
	/// requirement in Allocate, the solo flag in IsSingle, and is passed to every SetEntityGroup
	/// call.
	/// </summary>
	public DungeonType m_eType;
	
	/// <summary>
	/// ArrayList of mixed content. It can hold string GUIDs from "team_group" (sent as teamlist),
	/// friend data from the open message, or mercenary infos. Created in InitData only when absent.
	/// </summary>
	protected ArrayList m_lstMember;
	
	/// <summary>
	/// Ally GUIDs. Filled by ResurgeEndProcess and used for followers, the campaign map and
	/// StopAllAI.
	/// </summary>
	protected List<string>  m_lstMainGroup;
	/// <summary>
	/// GUIDs of normal monsters spawned by _CreateMonsterItor. RemoveEntity takes out destroyed
	/// ones.
	/// </summary>
	protected List<string>  m_lstOpponentGroup;
    /// <summary>
    /// Boss GUIDs, filled when ActualCreateMonster is called with boss set to true.
    /// </summary>
    protected List<string> m_lstBoss;
	
	/// <summary>
	/// Valid kills accumulated over all waves. It is reset only in MapLoadedCallBack.
	/// </summary>
	public int m_iKillMonsterCount = 0;
	
	/// <summary>
	/// Kills in the current wave, compared with m_iKillMonsterTarget. Example: a wave of 5 with
	/// kills reported as 2 and then 3 reaches 5 == 5, and KillEntity requests the next wave.
	/// </summary>
	public int m_iCurKillMonster = 0;
	/// <summary>
	/// Size of the current wave, taken from the monster count of the refresh message.
	/// </summary>
	public int m_iKillMonsterTarget = 0;
	/// <summary>
	/// Number of refresh messages handled since the map loaded.
	/// </summary>
	public int m_iRefreshMonsterCount = 0;
	
	/// <summary>
	/// Holds only the most recently started spawn coroutine. ActualCreateMonster overwrites it, so
	/// StopGeneratorMonster can stop only that one.
	/// </summary>
	protected IEnumerator m_ietorCreateMonster;		//迭代器，用于存储生成怪物的协同程序
	
	/// <summary>
	/// True after InitData. The first wave that spawns completely clears it and opens BattlePanel,
	/// which sets m_BattleUI.
	/// </summary>
	private bool m_bFirstRefresh;

    /// <summary>
    /// Removes the first matching entry. An unknown GUID, or a list that does not exist yet, is
    /// ignored.
    /// </summary>
    public void RemoveDropItemGUID(string guid)
    {
        if (m_lstDropItem != null && m_lstDropItem.Contains(guid))
        {
            m_lstDropItem.Remove(guid);
        }
    }
    /// <summary>
    /// Linear search over ally records by original GUID, returning the first match. Returns null
    /// when the list is missing or nothing matches, and callers treat null as "not an ally".
    /// </summary>
    protected ResurgeParams FromGUIDParams(string guid)
    {
        if (m_lstReParams != null)
        {
            for (int i = 0; i < m_lstReParams.Count; ++i)
            {
                if (m_lstReParams[i].m_szSelfGUID.Equals(guid))
                {
                    return m_lstReParams[i];
                }
            }
        }
        return null;
    }
    /// <summary>
    /// Creates one drop entity per parameter, each placed from the kill center plus its grid cell
    /// and parented under the drop prefab. Each drop gets a name color from its quality.
    /// </summary>
    void DropGoods(Vector3 center, DungeonDropParams[] drop_params)
    {
        int[] aryCellIdx;
        // Sudoku assigns each drop a distinct cell of the 3x3 grid built in KillEntityCallBack, so
        // aryCellIdx[i] indexes m_arySquared. A null aryCellIdx means no layout could be made and nothing is
        // dropped.
        Sudoku.GeneratorGridPos(out aryCellIdx, drop_params.Length, true);
        if (aryCellIdx == null)
        {
            return;
        }
        // Without the prefab nothing is created and m_lstDropItem is left unchanged.
        if (m_DropControl)
        {
            DropItem drop;
            PropertyViewEntitySys sys;
            for (int i = 0; i != drop_params.Length; ++i)
            {
                drop = EntityManager.GetSingel().CreateDropItem(drop_params[i], center, m_arySquared[aryCellIdx[i]], m_DropControl);
                if (drop != null)
                {
                    sys = drop.itfSysMgr.GetSystem(eEntitySys.E_ES_PROPERTYVIEW) as PropertyViewEntitySys;
                    if (sys != null)
                    {
                        sys.SetNameColor((eNameColorType)(byte)drop_params[i].m_iQuality);
                    }
                    // Only drops that were created are recorded.
                    m_lstDropItem.Add(drop.itfDynPropert.ToString(eDropItemDynPropert.GUID));
                }
            }
        }
    }
    /// <summary>
    /// Reads the optional dungeon keys only when the base parse succeeds, and keys that are missing
    /// keep their old values. The unboxing casts need the exact boxed types: uint for Difficulty
    /// and int for dungeon_type. team_group is used only when it is exactly a string[], and it is
    /// appended to m_lstMember, which must already exist.
    /// </summary>
    public override bool RetrieveArgs(Hashtable extra)
    {
        if (base.RetrieveArgs(extra))
        {
            if (m_MapParams.ContainsKey("Difficulty"))
            {
                m_uDifficulty = (uint)(m_MapParams["Difficulty"]);
            }
            if (m_MapParams.ContainsKey("dungeon_type"))
            {
                m_eType = (DungeonType)(int)(m_MapParams["dungeon_type"]);
            }
            if (m_MapParams.ContainsKey("team_group") && m_MapParams["team_group"].GetType() == typeof(string[]))
            {
                m_lstMember.AddRange((string[])m_MapParams["team_group"]);
            }
            return true;
        }
        return false;
    }
	/// <summary>
	/// Creating the member list only when it is null keeps any members added earlier. The two flags
	/// are reset before base.InitData runs.
	/// </summary>
	public override void InitData (Hashtable extra)						
	{
		if (m_lstMember == null)
		{
			m_lstMember = new ArrayList();
		}
        m_bRequireCD = false;
        m_bFirstRefresh = true;
		base.InitData (extra);
	}

    /// <summary>
    /// Registers the four region replies that subclasses may change; Unsubscribe mirrors this list
    /// exactly.
    /// </summary>
    protected virtual void Subscribe()
    {
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Region_Open, new tagEventData.CallBackFuntion(EnterMapCallBack), false);		//注册一个消息通知进入场景成功
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Region_Close, CloseCallBack, false);			//副本结束	消息
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Region_Change, S2CRegionChangeCallBack, false);	//传送门协议返回
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Region_Revive, S2CRegionRevive, false);

    }
    /// <summary>
    /// The IsExits guard lets teardown run after the event manager is already gone without touching
    /// it.
    /// </summary>
    public virtual void Unsubscribe()
    {
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Region_Open, new tagEventData.CallBackFuntion(EnterMapCallBack));		//注销进入场景成功的消息通知
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Region_Close, CloseCallBack);			//副本结束	消息
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Region_Change, S2CRegionChangeCallBack);	//传送门协议返回
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Region_Revive, S2CRegionRevive);
        }
    }

	/// <summary>
	/// m_eType must be set before this runs. Single and Friend use the Friend fighter type and turn
	/// on the CD stamp; Mercenary uses the Mercenary type without a CD; every other type uses None.
	/// </summary>
	public override void Allocate ()
	{
		base.Allocate ();

		m_lstReParams = new List<ResurgeParams>();

        
		m_Fighter = new GeneratorFighter();
        GeneratorFighter.FighterType fighter_type = GeneratorFighter.FighterType.None;
        if (m_eType == DungeonType.Single || m_eType == DungeonType.Friend)
        {
            fighter_type = GeneratorFighter.FighterType.Friend;
            m_bRequireCD = true;
        }
        else if (m_eType == DungeonType.Mercenary)
        {
            fighter_type = GeneratorFighter.FighterType.Mercenary;
        }
		m_Fighter.OnInit(fighter_type, GeneratorFighter.ActionType.Dungeon);

		m_lstMainGroup = new List<string>();
		m_lstOpponentGroup = new List<string>();
        m_lstBoss = new List<string>();
        m_lstDropItem = new List<string>();
		m_DropControl = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_DROPITEM, "DropOut") as GameObject;
		
        Subscribe();

		// These event subscriptions sit outside Subscribe, so an override of Subscribe keeps them.
		// Release removes them one by one.
		EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Region_Refrsh, new tagEventData.CallBackFuntion(RefreshCallBack), false);					// 刷怪物
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_DESTROY_LIST, new tagEventData.CallBackFuntion(KillEntity), false);
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MAIN_PLAYER_DEAD, new tagEventData.CallBackFuntion(MainPlayerDead), false);			//主角死亡
		EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_Region_KillMonster, new tagEventData.CallBackFuntion(KillEntityCallBack), false);    //掉落物品
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ADHERE_REL_POS, new tagEventData.CallBackFuntion(OnAdhereRelPos), false);          // 绑定玩家位置发生改变

        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MAINPLAYER_REBIRTH, new tagEventData.CallBackFuntion(OnMainPlayerRebirth), false);    
	}

	/// <summary>
	/// Runs base.Release first, then destroys the portal, drops the group and member lists, and
	/// removes every subscription made in Allocate.
	/// </summary>
	public override void  Release ()
	{
		base.Release ();
		if (m_TransferPoint != null)
		{
			GameObject.Destroy(m_TransferPoint);
			m_TransferPoint = null;
		}
		m_lstMainGroup = null;
		m_lstOpponentGroup = null;
		
		if (m_lstMember != null)
		{
			m_lstMember.Clear();
			m_lstMember = null;
		}
		m_DropControl = null;
        m_BattleUI = null;
        Unsubscribe();
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Region_Refrsh, new tagEventData.CallBackFuntion(RefreshCallBack));
            EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_Region_KillMonster, new tagEventData.CallBackFuntion(KillEntityCallBack));
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_DESTROY_LIST, new tagEventData.CallBackFuntion(KillEntity));
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MAIN_PLAYER_DEAD, new tagEventData.CallBackFuntion(MainPlayerDead));
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MAINPLAYER_REBIRTH, new tagEventData.CallBackFuntion(OnMainPlayerRebirth));
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ADHERE_REL_POS, new tagEventData.CallBackFuntion(OnAdhereRelPos));
           
        }
	}

    /// <summary>
    /// When an ally's bound entity is replaced, this finds the ally's record by its old GUID and
    /// stores the new GUID, the relative position and the action type. MapLoadedCallBack and
    /// revives later use these values.
    /// </summary>
    void OnAdhereRelPos(tagBaseEvent baseEvent)
    {
        tagAdhereRelPos pos_event = baseEvent as tagAdhereRelPos;

        if (pos_event != null)
        {
            ResurgeParams param = FromGUIDParams(pos_event.m_szOldGUID);

            if (param != null)
            {
                param.m_vRelPos = pos_event.m_vRelPos;
                param.m_eActionType = pos_event.m_eActionType;
                param.m_szNewGUID = pos_event.m_szNewGUID;
            }
        }
    }

    /// <summary>
    /// Stops the coroutine on the same GameMainObj that ActualCreateMonster started it on. The
    /// field is nulled afterwards, so a second call does nothing.
    /// </summary>
    protected void StopGeneratorMonster()
    {
        if (null != m_ietorCreateMonster)
        {
            GameMainObj.GetSingel().StopCoroutine(m_ietorCreateMonster);
            m_ietorCreateMonster = null;
        }
    }

    /// <summary>
    /// After a rebirth, restarts the main player's AI only when its current state is the basic
    /// attack state, by calling Begin on that same state again.
    /// </summary>
    void OnMainPlayerRebirth(tagBaseEvent baseEvent)
    {
        tagMainPlayerRebirth restart_event = baseEvent as tagMainPlayerRebirth;

        if (restart_event != null && EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer))
        {
            PlayerAISys sys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;

            if (sys != null && sys.itfAIState is AIBaseAttack<Player, AISystem<Player>>)
            {
                sys.itfAIState.Begin(Global.GetSingel().itfMianPlayer);
            }
        }
    }
    /// <summary>
    /// 主角死亡处理
    /// </summary>
    protected virtual void MainPlayerDead(tagBaseEvent data)
    {
        // Opens ResurgePanel and hands this dungeon to it through SetParams.
        GameObject go = GuiManager.GetSingel().ShowPanelObj("ResurgePanel", true);
        if (go)
        {
            ResurgePanel panel = go.GetComponent<ResurgePanel>();
            if (panel != null)
            {
                panel.SetParams(this);
            }
        }
    }
	
	/// <summary>
	/// Sends the main player's GUID together with the GUID to revive. Expects the main player to
	/// exist; the reply is handled in S2CRegionRevive.
	/// </summary>
	public void C2SRegionRevive(string guid)
	{		
		MsgC2S_Region_Revive msg = new MsgC2S_Region_Revive();
		msg.playerguid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
		msg.reviverguid = guid;
		MsgManager.GetSingel().SendMessage<MsgC2S_Region_Revive>(MsgId.eMsgType.C2S_Region_Revive, msg);

	}

    /// <summary>
    /// 复活结束处理事件
    /// </summary>
    /// <param name="guid_lst"></param>
    protected virtual void ResurgeEndProcess(List<string> guid_lst)
    {
        for (int i = 0; i < guid_lst.Count; ++i)
        {
            if (!m_lstMainGroup.Contains(guid_lst[i]))
            {
                m_lstMainGroup.Add(guid_lst[i]);
            }
            else
            {
                LogManager.LogWarning("ResrugeEndProcess---》新造的实体已经在列表中了");
            }
        }
    }
    /// <summary>
    /// 召唤复活队员
    /// </summary>
    /// <param name="baseEvent"></param>
    public void S2CRegionRevive(tagBaseEvent baseEvent)
    {
        if (baseEvent != null)
        {
            tagProtoMsg msgEvent = baseEvent as tagProtoMsg;

            if (msgEvent != null)
            {
                MsgS2C_Region_Revive msg = msgEvent.GetMsg<MsgS2C_Region_Revive>();

                if (msg != null)
                {
                    bool flag = true;
                    if (msg.ret == 0)
                    {
                        ResurgeParams param = FromGUIDParams(msg.reviverguid);
                        if (param != null)
                        {
                            flag = false;
                            if (m_Fighter != null)
                            {
                                // Only the first new GUID is used. It is paired with the old GUID
                                // as "old&new" for the follow event and added to the main group.
                                List<string> new_guid = m_Fighter.ResurgeFighter(param, false);
                                if (new_guid != null && new_guid.Count > 0)
                                {
                                    List<string> key_lst = new List<string>();
                                    List<string> guid_lst = new List<string>();
                                    key_lst.Add(msg.reviverguid.ToString() + "&" + new_guid[0].ToString());
                                    guid_lst.Add(new_guid[0].ToString());

                                    tagFollowGUIDLst follow_lst = new tagFollowGUIDLst();
                                    follow_lst.m_lstGUID = key_lst;
                                    EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_FOLLOW_GUID_LIST, follow_lst);
                                    ResurgeEndProcess(guid_lst);
                                }
                            }
                        }
                        else if (Global.GetSingel().itfMianPlayer != null )
                        {
                            // Every entity is re-enabled whenever a main player exists and ret is
                            // 0, before the code checks whose GUID was revived.
                            EntityManager.GetSingel().EnableAllEntity(true);
                            string player_guid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
                            if (player_guid.Equals(msg.reviverguid))
                            {
                                EntityManager.GetSingel().RebirthMainPlayer();
                            }
                            else
                            {
                                flag = false;
                            }
                        }
                    }

                    if (flag)
                    {
                        // Reached only when the revive failed, or when the main player was revived
                        // or missing; otherwise the panel is left as it is.
                        GuiManager.GetSingel().ShowPanelObj("ResurgePanel", false, true,true);
                    }
                }
            }
        }
    }
	/// <summary>
	/// Spawns the portal effect at the transfer coordinate and removes its auto-destroy component
	/// so it stays. A ray cast downward from height 100 snaps it to the ground plus 0.2; on a miss
	/// it stays where it is. It then loops the effect, adds a collider, fades alpha in over one
	/// second and fires the auto-enter event when the fade ends.
	/// </summary>
	public virtual void S2CRegionChangeCallBack(tagBaseEvent baseEvent)		//传送门协议返回，展示一个传送门特效
	{
		if (baseEvent != null)
		{
			GameObject portal = ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_PARTICLE, "EF_Kc11");
			if (portal)
			{
				m_TransferPoint = GameObject.Instantiate(portal, m_vTransfCoord, Quaternion.identity) as GameObject;
				if (m_TransferPoint != null)
				{
					ParticleAutoDestory des = m_TransferPoint.GetComponentInChildren<ParticleAutoDestory>();
					if (des != null)
					{
						GameObject.Destroy(des);
					}


                    Vector3 v3RayPos = m_vTransfCoord;
                    v3RayPos.y = 100;

                    RaycastHit hitinfo;
                    if (Physics.Raycast(v3RayPos, Vector3.down, out hitinfo))
                    {
                        v3RayPos = hitinfo.point;
                        v3RayPos.y += 0.2f;
                        m_TransferPoint.transform.position = v3RayPos;
                    }

					m_TransferPoint.name = "RegionChangePoint";
					ParticleAndAnimationEx ex = m_TransferPoint.AddComponent<ParticleAndAnimationEx>();
					if (ex != null)
					{
						ex.PlayLoop();
					}
					
					DungeonCollider collide = m_TransferPoint.AddComponent<DungeonCollider>();
					if (collide != null)
					{
						collide.SetStart(DungeonAndPlayerCollide);
					}
					
					TweenTime tween = TweenTime.BeginAlone(m_TransferPoint, 1.0f, TweenTime.Tween_Alpha);
					if (tween != null)
					{
						// The closure reads m_TransferPoint when the tween finishes, not when the
						// closure is created.
						EventDelegate.Callback cb = delegate()
						{
							tagDungeonAutoTransfer trans = new tagDungeonAutoTransfer();
							trans.vPosition = m_TransferPoint.transform.position;
							EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_AUTO_ENTERY_TRANSFER, trans);
						};
						tween.SetOnFinished(cb);
					}
				}
			}
		}
	}
	/// <summary>
	/// Sends a body-less portal request when the player touches the portal collider.
	/// </summary>
	protected virtual void DungeonAndPlayerCollide()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Region_Change);
	}
    
	/// <summary>
	/// Lays out kill rewards around the position of the dead monster. A message with 9 or more
	/// rewards is rejected before any drop is made, so at most 8 drops fill the 9-cell grid. Each
	/// reward becomes one DungeonDropParams whose type, quality, color and name come from the data
	/// tables.
	/// </summary>
	public void KillEntityCallBack(tagBaseEvent baseEvent)		//杀死怪物的掉落物品	S2C_Region_KillMonster。
	{
		if (baseEvent != null)
		{
			tagProtoMsg msgEvent = baseEvent as tagProtoMsg;
			if (msgEvent != null)
			{
				MsgS2C_Region_KillMonster msg = msgEvent.GetMsg<MsgS2C_Region_KillMonster>();//协议S2C_Region_KillMonster	
				Vector3 start_pos = new Vector3(msg.entity.posx, msg.entity.posy, msg.entity.posz);
				m_arySquared = Sudoku.CreateSquared(start_pos, 3, 3, Vector3.zero, 1.0f);

				if (msg.reward.Count >= 9)
				{
					LogManager.LogError("奖励物品数目超过8，" + msg.reward.Count.ToString());
					return;
				}
				DungeonDropParams[] drop_params = new DungeonDropParams[msg.reward.Count];
                for (int i = 0; i != msg.reward.Count; ++i)
				{
					drop_params[i].m_szGUID = msg.reward[i].guid;
					drop_params[i].m_bCan = false;
					drop_params[i].m_bEffect = false;
					int lang = -1;
					// A reward with no goods becomes an Instent drop with a fixed language string
					// as its name and quality 0.
					if (msg.reward[i].goods == null)
					{
						drop_params[i].m_szItemName = DataManager.GetSingel().GetLanguageString(29000);
						drop_params[i].m_iID = (int)eDropItemType.Instent;
						drop_params[i].m_iQuality = 0;
					}
					else
					{
						eGoodsType type = (eGoodsType)msg.reward[i].goods.type;
					
						switch(type)
						{
						case eGoodsType.eGoodsType_Equip:
							Property<eEquipDataPropert> prop_equip = DataManager.GetSingel().itfEquipDataPropert.GetProperty(msg.reward[i].goods.id);
                            lang = prop_equip.ToInt(eEquipDataPropert.Name);
							drop_params[i].m_iQuality = prop_equip.ToInt(eEquipDataPropert.Quality);
							// Only purple equipment gets the Purple drop type with an effect;
							// other equipment gets the plain Equip type.
							if (drop_params[i].m_iQuality == (int)eNameColorType.E_Purple)
							{
								drop_params[i].m_iID = (int)eDropItemType.Purple;
								drop_params[i].m_bEffect = true;
							}
							else
							{
								drop_params[i].m_iID = (int)eDropItemType.Equip;
							}
							break;
						case eGoodsType.eGoodsType_Gem:
							drop_params[i].m_iID = (int)eDropItemType.Gem;
							// Gems are the only drops that set m_bCan, and their color follows the
							// gem type; an unlisted gem type keeps the default color.
							drop_params[i].m_bCan = true;
							Property<eGemDataPropert> prop_gem = DataManager.GetSingel().itfGemDataPropert.GetProperty(msg.reward[i].goods.id);
                            lang = prop_gem.ToInt(eGemDataPropert.Name);
							drop_params[i].m_iQuality = prop_gem.ToInt(eGemDataPropert.Quality);
							eGemType gem_type = (eGemType)(byte)prop_gem.ToInt(eGemDataPropert.GemType);
							switch(gem_type)
							{
							case eGemType.Green:
								drop_params[i].m_Color = Color.green;
								break;
							case eGemType.Red:
								drop_params[i].m_Color = Color.red;
								break;
							case eGemType.Yellow:
								drop_params[i].m_Color = Color.yellow;
								break;
							case eGemType.Purple:
								// Custom purple: RGB 100, 0, 163 out of 255, fully opaque.
								drop_params[i].m_Color = new Color(100 / 255.0f, 0 / 255.0f, 163 /255.0f, 255 / 255.0f);
								break;
							case eGemType.White:
								drop_params[i].m_Color = Color.white;      
								break;
							}
							break;
						case eGoodsType.eGoodsType_Item:
							drop_params[i].m_iID = (int)eDropItemType.Item;
							Property<eGoodsDataPropert> prop_goods = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(msg.reward[i].goods.id);
                            lang = prop_goods.ToInt(eGoodsDataPropert.Name);
							drop_params[i].m_iQuality = prop_goods.ToInt(eGoodsDataPropert.Quality);
							break;
						}
						// lang stays -1 for a goods type not listed above, so such a drop keeps
						// its default id and gets no name.
						if (lang != -1)
						{
							drop_params[i].m_szItemName = DataManager.GetSingel().GetLanguageString(lang);
						}
					}
				}
				DropGoods(start_pos, drop_params);
			}
		}
	}

    /// <summary>
	/// 副本结束	消息
	/// </summary>
	/// <param name="baseEvent"></param>
	public virtual void CloseCallBack(tagBaseEvent baseEvent)		//副本结束(胜利结束)		S2C_Region_Close：	
	{
		if (baseEvent != null)
		{
			tagProtoMsg msgEvent = baseEvent as tagProtoMsg;
			if (msgEvent != null)
			{
                if (m_BattleUI != null)
                {
                    m_BattleUI.m_bAuto = true;
                    m_BattleUI.AutoFight();
                }

				EffectEntitySys.PlayCameraEff("EF_Victory");
				EndProcess();
				
				if (m_lstDropItem != null)
				{
					// A missing drop entity's GUID is removed here. A found item is picked up but
					// stays at index 0 until something else removes its GUID, because the loop
					// ends only when the list is empty.
					while(m_lstDropItem.Count > 0)
					{
						DropItem item = EntityManager.GetSingel().GetDropItemEntity(m_lstDropItem[0]);
						if (item != null)
						{
							item.OnPickedUp();
						}
						else
						{
							m_lstDropItem.RemoveAt(0);
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Shows the exit button and hides the auto-battle button; this is a hook that subclasses can
	/// override.
	/// </summary>
	protected virtual void EndProcess()
	{
		if (m_BattleUI != null)
		{
			m_BattleUI.OpenExitDugeonBtn(true);
            m_BattleUI.OpenAutoBattleBtn(false);
		}
	}
	
	/// <summary>
	/// Starts a new wave: resets the wave kill count, sets the target to the wave size, counts the
	/// wave and spawns its monsters.
	/// </summary>
	public virtual void RefreshCallBack(tagBaseEvent baseEvent)		//刷怪通知协议，在此获取怪物信息	S2C_Region_Refrsh：
	{
		if (baseEvent != null)
		{
			tagProtoMsg msgEvent = baseEvent as tagProtoMsg;
			if (msgEvent != null)
			{
				MsgS2C_Region_Refresh msg = msgEvent.GetMsg<MsgS2C_Region_Refresh>();
				if (msg != null)
				{
                  
                    if (msg.monster == null)
                       Debug.LogWarning("没有怪物-----》");
					m_iCurKillMonster = 0;
					m_iKillMonsterTarget = msg.monster.Count;
					++m_iRefreshMonsterCount;
					ActualCreateMonster(msg.monster);
				}
			}
		}
	}

    /// <summary>
    /// Keeps the iterator so that StopGeneratorMonster can stop this spawn later; any earlier
    /// iterator is no longer tracked.
    /// </summary>
    protected void ActualCreateMonster(List<GameDef.Monster> monster_lst, bool boss = false)
    {
        m_ietorCreateMonster = _CreateMonsterItor(monster_lst,boss);
        GameMainObj.GetSingel().StartCoroutine(m_ietorCreateMonster);
    }

    /// <summary>
    /// Replaces the members with the server's friend data and takes the map id from the message.
    /// Nothing changes if the message or the member list is missing.
    /// </summary>
    protected virtual void SettingMapParams(tagBaseEvent baseEvent)
    {
        tagProtoMsg msgEvent = baseEvent as tagProtoMsg;
        if (msgEvent != null)
        {
            MsgS2C_Region_Open msg = msgEvent.GetMsg<MsgS2C_Region_Open>();//MsgS2C_Region_Open	
            if (msg != null && m_lstMember != null)
            {
                m_lstMember.Clear();
                m_uMapID = msg.rgnid;
                m_lstMember.AddRange(msg.frienddata);
            }
        }
    }

    /// <summary>
    /// Builds one ally record per entry, with the data, entity type, main player as leader and the
    /// GUID taken from a Linkman or mercenary info; other types leave the GUID unset. Each entry is
    /// also added to the fighter's list. Example: a Friend dungeon with 2 Linkman members adds 2
    /// records, 2 fighter entries and 2 battle-time stamps.
    /// </summary>
    protected virtual void GeneratorMember(ArrayList data_lst,eEntityType type)
    {
        ResurgeParams param = null;

        if (data_lst != null && data_lst.Count > 0)
        {
            for (int i = 0; i < data_lst.Count; ++i)
            {
                param = new ResurgeParams();
                param.m_Data = data_lst[i];
                param.m_eEntType = type; 
                if (data_lst[i] is Linkman)
                {
                    Linkman lkm = (data_lst[i] as Linkman);
                    param.m_szSelfGUID = lkm.player.guid;
                }
                else if(data_lst[i] is tagMercenaryInfor)
                {
                    tagMercenaryInfor infor = data_lst[i] as tagMercenaryInfor;
                    param.m_szSelfGUID = infor.strGuid;
                }

                param.m_Leader = Global.GetSingel().itfMianPlayer;
                m_lstReParams.Add(param);
                m_Fighter.m_aryLst.Add(data_lst[i]);
            }
            // The stamp loop walks m_lstMember rather than data_lst, and only its Linkman entries.
            // A missing friend system returns after all records are already added.
            if (m_bRequireCD)
            {
                switch (m_eMapType)
                {
                    case MapType.Dungeon:
                        if (m_lstMember != null)
                        {
                            FriendEntitySys sys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
                            if (sys == null)
                            {
                                return;
                            }
                            if (m_lstMember != null && m_lstMember.Count > 0)
                            {
                                Linkman lkm;
                                for (int i = 0; i < m_lstMember.Count; ++i)
                                {
                                    if (m_lstMember[i] is Linkman)
                                    {
                                        lkm = m_lstMember[i] as Linkman;
                                        sys.itfSetOwnPlayerLastBattleTime(lkm.player.guid);
                                    }
                                }
                            }
                        }
                        break;

                }
            }
        }
    }
	/// <summary>
	/// Returns the succeed flag of the open reply. Any event that is not a proto message counts as
	/// failure.
	/// </summary>
	protected virtual bool Verify(tagBaseEvent baseEvent)
    {
        tagProtoMsg msgEvent = baseEvent as tagProtoMsg;
        if (msgEvent != null)
        {
            MsgS2C_Region_Open msg = msgEvent.GetMsg<MsgS2C_Region_Open>();
            return msg.succeed;
        }
        return false;
    }

    /// <summary>
    /// Runs only when "mercenary" is exactly a tagMercenaryInfor[]. It replaces the member list,
    /// whose friend data has already been turned into records, and adds the mercenaries as NPC
    /// allies.
    /// </summary>
    public virtual void MercenariesToBattle()
    {
        if (m_MapParams.ContainsKey("mercenary") && m_MapParams["mercenary"].GetType() == typeof(tagMercenaryInfor[]))
        {
            m_lstMember.Clear();
            m_lstMember.AddRange((tagMercenaryInfor[])m_MapParams["mercenary"]);
            GeneratorMember(m_lstMember, eEntityType.E_ET_NPC);
        }

    }

	/// <summary>
	/// 进入副本的返回协议回调
	/// </summary>
	/// <param name="baseEvent"></param>
	public override void EnterMapCallBack(tagBaseEvent baseEvent)					//进入房间的返回协议回调处理		MsgS2C_Region_Open
	{
		if (baseEvent != null)
		{
            if (Verify(baseEvent))
            {
                SettingMapParams(baseEvent);
                GeneratorMember(m_lstMember, eEntityType.E_ET_PLAYER);
                MercenariesToBattle();
                base.EnterMapCallBack(baseEvent);

				//******************************************************
				// TDGA任务执行中
				//******************************************************
                TDGAMission.OnBegin(m_eMapType.ToString() + "【" + m_szMapName + "】");  
                
            }
            else if (m_Manage != null)
            {
                m_Manage.AllowEnter(false, m_uMapID);
            }
		}
	}
	
	/// <summary>
	/// Single and Mercenary count as solo; Friend and any other type do not.
	/// </summary>
	private bool IsSingle()
	{
		switch (m_eType)
		{
		case DungeonType.Single:
		case DungeonType.Mercenary:
			return true;
		case DungeonType.Friend:
			return false;
		default:
			return false;
		}
	}
	
	/// <summary>
	/// The team list is sent only for non-solo types, and each member is cast to string, so at that
	/// point the list must hold only GUID strings.
	/// </summary>
	protected virtual void SendEnterMapMsg()
	{
		MsgC2S_Region_Open msg = new MsgC2S_Region_Open();//MsgC2S_Region_Open
		msg.gateid = m_uMapID;
		msg.gatelv = m_uDifficulty;
		msg.solo = IsSingle();
		if (!msg.solo)
		{
			if (m_lstMember != null && m_lstMember.Count > 0)
			{
				for (int i = 0;i < m_lstMember.Count;++i)
				{
					msg.teamlist.Add((string)m_lstMember[i]);
				}
			}
		}

		MsgManager.GetSingel().SendMessage<MsgC2S_Region_Open>(MsgId.eMsgType.C2S_Region_Open, msg);	//发送请求进入房间		MsgC2S_Region_Open	
	}

	/// <summary>
	/// Runs base entry first, then asks the server to open the region.
	/// </summary>
	public override void EnterMap ()
	{
		base.EnterMap ();
		SendEnterMapMsg();
	}

	/// <summary>
	/// Reads the spawn and transfer coordinates when map data exists; otherwise the old values
	/// stay. It then places and turns the main player, resets the counters and requests the first
	/// wave. After that it sets groups and the projector, enables player AI, places followers, tags
	/// each ally record with the fighter type and fires the follow list, then turns on the controls
	/// and BattlePanel.
	/// </summary>
	public override void MapLoadedCallBack()			//地图预加载回调，在这里生成赛场内的主角，士兵，怪物
	{
		base.MapLoadedCallBack ();
		
		if (null != m_MapData)
		{
			AnalyzeCoord(m_MapData.ToString(eMapDataPropert.PlayerSpawn), out m_vMainPlayerPos, out m_fPlayerYAngle);	
			AnalyzeCoord(m_MapData.ToString(eMapDataPropert.Transfer), out m_vTransfCoord, out m_fTransferYAngle);

            GuiManager.GetSingel().ShowPanelObj("SelectChapterPanel", false, true,true);
		}
		m_iRefreshMonsterCount = 0;
		
		if (null != Global.GetSingel().itfMianPlayer)
		{
			// Passes int.MaxValue as the main player's HP on map load.
			EntityManager.GetSingel().SetEntityHp(Global.GetSingel().itfMianPlayer, int.MaxValue);
		}


		// 根据地图表加载主角位置和镜头角度
		MoveEntitySys movesys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
		if (movesys != null)
		{
			movesys.WarpEx(m_vMainPlayerPos);
		}
		Vector3 angle = Global.GetSingel().itfMianPlayer.itfObjTarget.transform.eulerAngles;
		angle.y = m_fPlayerYAngle ; 
		Global.GetSingel().itfMianPlayer.itfObjTarget.transform.eulerAngles = angle;

		
		m_iCurKillMonster = m_iKillMonsterTarget = m_iKillMonsterCount = 0;


		RefreshMonsterProtocol();
		

        if (EntityManager.IsSafeEntity(Global.GetSingel().itfMianPlayer))
        {
            if (m_Fighter != null)
            {
                m_Fighter.SetEntityGroup(m_eType, Global.GetSingel().itfMianPlayer, true, false);
            }
            ProjectorSys sys = Global.GetSingel().GetSys(GlobalSys.Project) as ProjectorSys;
            if (sys != null)
            {
                sys.ResetProj(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID), Global.GetSingel().itfMianPlayer);
            }
        }

        PlayerAISys player_ai_sys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;
        if (player_ai_sys != null)
        {
            player_ai_sys.itfEnable = true;
        }

        if (m_Fighter != null)
        {
            m_Fighter.SetFollowers(m_lstMainGroup, Global.GetSingel().itfMianPlayer.itfObjTarget.transform.position, m_fPlayerYAngle, string.Empty, Global.GetSingel().itfMianPlayer, true);
        }

        if (m_lstReParams != null && m_Fighter != null)
        {
            tagFollowGUIDLst follow_lst = new tagFollowGUIDLst();
            List<string> key_lst = new List<string>();
            string key = string.Empty;
            for(int i = 0; i < m_lstReParams.Count; ++i)
            {
                m_lstReParams[i].m_eFighterType = m_Fighter.m_eFigType as Enum;
                // An ally with no old or new GUID is logged and left out of the follow list.
                if (string.IsNullOrEmpty(m_lstReParams[i].m_szSelfGUID) || string.IsNullOrEmpty(m_lstReParams[i].m_szNewGUID))
                {
                    LogManager.LogWarning("没得GUID---1:->" + m_lstReParams[i].m_szSelfGUID + "--->2:->" + m_lstReParams[i].m_szNewGUID);
                    continue;
                }
                key = m_lstReParams[i].m_szSelfGUID.ToString() + "&" + m_lstReParams[i].m_szNewGUID.ToString();
                key_lst.Add(key);
            }
            follow_lst.m_lstGUID = key_lst;
            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_FOLLOW_GUID_LIST, follow_lst);
        }

        Joystick(true);
        OpenCampaignMapEx(true);
        GuiManager.GetSingel().ShowPanelObj("BattlePanel", true);
	}

	public override void PerChangeMap ()
	{
		base.PerChangeMap();
	}

    protected void StopAllAI()
    {
        EntityAIUtility.SwitchFighterAI(m_lstMainGroup, false);
        EntityAIUtility.SwitchFighterAI(m_lstOpponentGroup, false);
        EntityAIUtility.SwitchFighterAI(m_lstBoss, false);
    }

	/// <summary>
	/// Stops AI and the spawn coroutine first, so no monster is created during teardown. It
	/// restores time scale to 1, clears the screenshot, turns off map and joystick, regroups the
	/// player with the final argument true and disables player auto and AI before base.LeaveMap.
	/// The mission completion report comes last.
	/// </summary>
	public override void LeaveMap()
	{
        StopAllAI();
        StopGeneratorMonster();

		Time.timeScale = 1;
		if (Global.IsExits())
		{
			Global.GetSingel().DestroyScreenShot();
		}   
		OpenCampaignMapEx(false);
		Joystick(false);

        if (Global.IsExits() && Global.GetSingel().itfMianPlayer != null)
        {
            if (m_Fighter != null)
            {
                m_Fighter.SetEntityGroup(m_eType, Global.GetSingel().itfMianPlayer, true,true);
            }
            PlayerAISys sys = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI) as PlayerAISys;
            if (sys != null)
            {
                sys.itfAuto = false;
                sys.itfEnable = false;
            }
        }
        base.LeaveMap();
		//******************************************************
		// TDGA任务完成
		//******************************************************
        TDGAMission.OnCompleted(m_eMapType.ToString() + "【" + m_szMapName + "】");            
	}
    /// <summary>
    /// Spawns one monster per step with a 0.1 second wait, warping each one to (posx, 0, posz) and
    /// turning it by dir. A failed creation ends the coroutine, so the remaining monsters and the
    /// appear event are skipped. An empty list fires nothing and leaves m_bFirstRefresh set.
    /// Example: 3 monsters are created about 0.1 seconds apart, and the event fires right after the
    /// third.
    /// </summary>
    protected IEnumerator _CreateMonsterItor(List<GameDef.Monster> monster_lst, bool  boss = false)
    {
        List<string> appear_monster = new List<string>();
        int i = 0;
        while (i< monster_lst.Count)
        {

            Monster m = EntityManager.GetSingel().CreateMonster(monster_lst[i].guid,monster_lst[i].id, new Vector3((float)monster_lst[i].posx,0.0f,(float)monster_lst[i].posz), false);                
            if (m == null)
            {
                LogManager.LogError("CreateMonster Error\tID--------->" + monster_lst[i].id);
                yield break;
            }
            MoveEntitySys moveSys = m.itfSysMgr.GetSystem(eEntitySys.E_ES_MOVE) as MoveEntitySys;
            if (moveSys != null)
            {
                moveSys.WarpEx(new Vector3((float)monster_lst[i].posx,0.0f,(float)monster_lst[i].posz));
            }          
            if (m_Fighter != null)
            {     
                m_Fighter.SetEntityGroup(m_eType,m,false,false);
            }
            string monster_guid = m.itfDynPropert.ToString(eMonsterDynPropert.GUID);
            appear_monster.Add(monster_guid);
            if (!boss)
            {
                m_lstOpponentGroup.Add(monster_guid);
            }
            else
            {
                m_lstBoss.Add(monster_guid);
            }
            
            Vector3 angle = m.itfObjTarget.transform.eulerAngles;
            angle.y = monster_lst[i].dir;
            m.itfObjTarget.transform.eulerAngles = angle;
             
            // i is advanced before the check below, so i equals the count exactly on the last
            // monster.
            ++i;
            MonsterAISys mai = m.itfSysMgr.GetSystem(eEntitySys.E_ES_MONSTER_AI) as MonsterAISys;
            if (mai != null)
            {
                mai.itfAIState = new AIMonsterSpawn();
            }

            if (i == monster_lst.Count)
            {
                tagMonsterAppear appear = new tagMonsterAppear();
                appear.lstGUID = appear_monster;
                EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_MONSTER_APPEAR, appear);
                ShowRoleCampaignMap(appear_monster);
                if (m_bFirstRefresh)
                {
                    m_bFirstRefresh = false;
                    m_BattleUI = GuiManager.GetSingel().ShowPanelObj("BattlePanel",true).GetComponent<BattlePanel>();
                    if (m_BattleUI != null)
                    {
                        m_BattleUI.OpenAutoBattleBtn(true);
                    }
                }
            }
          
            yield return new WaitForSeconds(0.1f);
        }             
    }

    /// <summary>
    /// 刷新出小怪
    /// </summary>
    /// <param name="appear_monster"></param>
    protected virtual void ShowRoleCampaignMap(List<string> appear_monster)
    {
        CampaignMapSys sys = Global.GetSingel().GetSys(GlobalSys.CampaignMap) as CampaignMapSys;

        if (sys != null && appear_monster != null)
        {
            sys.ShowMapRole(m_lstMainGroup, appear_monster);
        }
    }

    /// <summary>
    /// Only monsters count toward kills, and Door monsters are excluded.
    /// </summary>
    private bool IsVaildMonster(tagEntityDestoryList.tagEntityDestoryData data)
    {
        switch (data.eType)
        {
            case eEntityType.E_ET_MONSTER:
                if (data.eMonster.Equals(eMonsterType.Door))
                {
                    return false;
                }
                else
                {
                    return true;
                }
        }
        return false;
    }
    /// <summary>
    /// Removes every destroyed player, NPC or monster from the groups. Valid monsters not marked
    /// bLockCreate are reported with their death position and added to the counts. With no valid
    /// kill it returns before the wave check. Example: target 4, current 3, one valid kill gives 4
    /// == 4, so the report is sent and the next wave is requested. An event that is not a destroy
    /// list still reaches the wave check.
    /// </summary>
    public virtual void KillEntity(tagBaseEvent baseEvent)		// 杀死怪物后重新刷新下一批怪物的通知，收到该通知后，请求服务器判断
	{
		tagEntityDestoryList msgEvent = baseEvent as tagEntityDestoryList;
		if (msgEvent != null)
		{
			MsgC2S_Region_KillMonster re = new MsgC2S_Region_KillMonster();//MsgC2S_Region_KillMonster
            KillEntity kil;
            int exclude_num = 0;
			for (int i = 0; i != msgEvent.listDestoryData.Count; ++i)
			{
                switch (msgEvent.listDestoryData[i].eType)
                {
                    case eEntityType.E_ET_PLAYER:
                    case eEntityType.E_ET_NPC:
                    case eEntityType.E_ET_MONSTER:
                        RemoveEntity(msgEvent.listDestoryData[i].strGUID);
                        if (IsVaildMonster(msgEvent.listDestoryData[i]) && !msgEvent.listDestoryData[i].bLockCreate)
                        {//如果是怪物，而且不屏蔽回收，那么就添加
                            kil = new KillEntity();
                            kil.guid = msgEvent.listDestoryData[i].strGUID;
                            kil.type = (byte)msgEvent.listDestoryData[i].eType;
                            kil.posx = msgEvent.listDestoryData[i].v3DeadPos.x;
                            kil.posy = msgEvent.listDestoryData[i].v3DeadPos.y;
                            kil.posz = msgEvent.listDestoryData[i].v3DeadPos.z;
                            re.entity.Add(kil);
                        }
                        break;
                }
			}
            if (re.entity.Count == 0)
            {
                return;
            }
            UpdateKillCount(re.entity.Count, exclude_num);
			MsgManager.GetSingel().SendMessage<MsgC2S_Region_KillMonster>(MsgId.eMsgType.C2S_Region_KillMonster, re);
		}
		if (m_iCurKillMonster == m_iKillMonsterTarget)
		{
			VaildRefresh();
		}
    }

    /// <summary>
    /// Adds kills to both the running total and the current wave count; overrides may use
    /// exclude_num.
    /// </summary>
    protected virtual void UpdateKillCount(int kill_num,int exclude_num)
    {
        m_iKillMonsterCount += kill_num;
        m_iCurKillMonster += kill_num;
    }

    /// <summary>
    /// Removes the GUID from whichever groups contain it, and does nothing if any group list is
    /// null, as it is after Release.
    /// </summary>
    protected virtual void RemoveEntity(string guid)
    {
        if (m_lstMainGroup != null && m_lstOpponentGroup != null && m_lstBoss != null)
        {
            if (m_lstMainGroup.Contains(guid))
            {
                m_lstMainGroup.Remove(guid);
            }
            if (m_lstOpponentGroup.Contains(guid))
            {
                m_lstOpponentGroup.Remove(guid);
            }
            if (m_lstBoss.Contains(guid))
            {
                m_lstBoss.Remove(guid);
            }
        }
    }

	/// <summary>
	/// Hook called when the wave target is met; the base version only requests the next wave.
	/// </summary>
	protected virtual void VaildRefresh()
	{	
		RefreshMonsterProtocol();
	}

	/// <summary>
	/// Sends an empty refresh request; RefreshCallBack handles the S2C_Region_Refrsh reply that
	/// carries the monsters.
	/// </summary>
	public virtual void RefreshMonsterProtocol()
	{
		MsgC2S_Region_Refresh msg = new MsgC2S_Region_Refresh();
		MsgManager.GetSingel().SendMessage<MsgC2S_Region_Refresh>(MsgId.eMsgType.C2S_Region_Refresh, msg);
	}
}
