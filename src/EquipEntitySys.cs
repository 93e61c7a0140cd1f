/*
 * Swaps the visible equipment on an entity's model. Head and body pieces are changed by copying a
 * skinned mesh onto renderers the model already has; hand and back pieces are changed by parenting
 * a new prefab instance under a mount node. BackInit finds the bag system and subscribes to
 * item-container change events. When an equip item moves into or out of the equip container,
 * ChangeEquip reads the worn item and calls ChangeEquipMesh or ChangeEquipModle, or
 * ChangeDefaultEquip when no worn item is found. The static helpers take any GameObject and read
 * the equip config through DataManager, so they can dress models outside this system.
 */
using UnityEngine;
using System;
using AnyPlay;
using System.Collections.Generic;

public class EquipEntitySys : BaseSystem{
	/// <summary>
	/// Bag system of this same entity, set in BackInit and cleared in Destory. ChangeEquipOnInit,
	/// ChangeUseEquip and the event handler do nothing while it is null, but ChangeEquip reads it
	/// directly and expects it to be set.
	/// </summary>
	private BagEntitySys m_sysBag;
	public EquipEntitySys()
	{
	}
	
	public override bool InitData( Enum eSysType,Entity entity)
	{
		base.InitData(eSysType,entity);
		return true;
	}
	
	/// <summary>
	/// Runs after InitData. The bag lookup happens only if the reference is still null, then
	/// item-container changes are routed to OnEntityItemChangeEvent.
	/// </summary>
	public override void BackInit()
	{
		if (m_sysBag==null)
		{
			m_sysBag = itfEntity.itfSysMgr.GetSystem<BagEntitySys>(eEntitySys.E_ES_BAG);
		}
		
		EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CON_CHANGE,OnEntityItemChangeEvent,false);
	}
	
	public override void OnEntityDead()
	{

	}
	
	public override void Destory()
	{
		base.Destory();	
		
		m_sysBag = null ;
		// The IsExits check keeps teardown from reaching for the event manager once it no longer
		// exists, for example during shutdown.
		if (EventServerMgr.IsExits())
		{
		   EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CON_CHANGE,OnEntityItemChangeEvent);
		}
	}
	
	public override void OnReConnection()
	{

	}
	public override void OnTimer()
	{

	}
	//人物建立时调用------------------------
	public void ChangeEquipOnInit()
	{
		// Refreshes all five visual slots from what the bag reports as worn. A slot with nothing
		// worn falls through to the profession default inside ChangeEquip.
		if (m_sysBag!=null)
		{
			ChangeUseEquip(eEquipType.Head);
			ChangeUseEquip(eEquipType.Body);
			ChangeUseEquip(eEquipType.MainHand);
			ChangeUseEquip(eEquipType.SubHand);
			ChangeUseEquip(eEquipType.Back);
		}
	}
	
	//任务的时候调用-------------------------
	public void ChangeEquipOnTaskEvent( eEntityProfession eProfession, eEntitySex eSex)
	{
		// Applies a fixed outfit per profession without looking at the bag; a profession not
		// listed here leaves the model unchanged. Each id goes through the equip config, and the
		// slot a piece lands in is the one its config row names, not the order of these calls.
		if (eProfession == eEntityProfession.Knight)
		{
			ChangeEquipMesh(itfEntity.itfObjTarget,3020,eSex);						//身体
			ChangeEquipMesh(itfEntity.itfObjTarget,4020,eSex);						//头部
			ChangeEquipModle(itfEntity.itfObjTarget,10001,eSex);       				//主手
			ChangeEquipModle(itfEntity.itfObjTarget,10002,eSex);       				//副手
			ChangeEquipModle(itfEntity.itfObjTarget,5000,eSex);       				//背部
		}
		else if (eProfession == eEntityProfession.Magician)
		{
			ChangeEquipMesh(itfEntity.itfObjTarget,3045,eSex);						//身体
			ChangeEquipMesh(itfEntity.itfObjTarget,4045,eSex);						//头部
			ChangeEquipModle(itfEntity.itfObjTarget,10003,eSex);       				//主手
			ChangeEquipModle(itfEntity.itfObjTarget,0,eSex);       					//副手
			ChangeEquipModle(itfEntity.itfObjTarget,5000,eSex);       				//背部
		}
		else if (eProfession == eEntityProfession.Pastor)
		{
			ChangeEquipMesh(itfEntity.itfObjTarget,3070,eSex);						//身体
			ChangeEquipMesh(itfEntity.itfObjTarget,4070,eSex);						//头部
			ChangeEquipModle(itfEntity.itfObjTarget,10005,eSex);       				//主手
			ChangeEquipModle(itfEntity.itfObjTarget,10006,eSex);       				//副手
			ChangeEquipModle(itfEntity.itfObjTarget,5000,eSex);       				//背部
		}
		else if (eProfession == eEntityProfession.Hunter)
		{
			ChangeEquipMesh(itfEntity.itfObjTarget,3095,eSex);						//身体
			ChangeEquipMesh(itfEntity.itfObjTarget,4095,eSex);						//头部
			ChangeEquipModle(itfEntity.itfObjTarget,0,eSex);       					//主手
			ChangeEquipModle(itfEntity.itfObjTarget,10004,eSex);       				//副手
			ChangeEquipModle(itfEntity.itfObjTarget,5000,eSex);       				//背部
		}
	}
	
    /// <summary>
    /// Handles only config rows whose EquipType is Head or Body; any other type returns silently.
    /// It loads the prefab for the given sex and instantiates a temporary copy to read its first
    /// SkinnedMeshRenderer. It then copies that mesh and material onto the renderer under the
    /// target's same-named node, rebuilds the bone array by name, and destroys the temporary copy.
    /// </summary>
    public static void  ChangeEquipMesh(GameObject objTarget, int nEquipSid ,eEntitySex eSex)
	{
		if (objTarget == null)
		{
			return;
		}

		Property<eEquipDataPropert> itfEquipDataTarget = DataManager.GetSingel().itfEquipDataPropert.GetProperty( nEquipSid );
		if (itfEquipDataTarget!=null)
		{
			// The config value is read as an int and narrowed to byte before the enum cast, so
			// only its low eight bits select the type.
			eEquipType eType =  (eEquipType)((byte)(itfEquipDataTarget.ToInt(eEquipDataPropert.EquipType)));
			string strHierarchyName = string.Empty ;
			
			if (eType == eEquipType.Head)
			{
				strHierarchyName = "Head";	
			}
			else if (eType == eEquipType.Body)
			{
				strHierarchyName = "Body";	
			}
			else
			{
				return;
			}
			
			// Any sex other than Man uses the woman model column.
			string strPrefabName = (eSex == eEntitySex.Man ? itfEquipDataTarget.ToString(eEquipDataPropert.ModleManID) : itfEquipDataTarget.ToString(eEquipDataPropert.ModleWonmanID));
			GameObject objEquip = ResourceManager.LoadResources<GameObject>( ResourceManager.STR_PATH_EQUIP, strPrefabName);
			if (objEquip!=null)
			{
				GameObject objEquipment =  GameObject.Instantiate(objEquip) as GameObject ;
				if (objEquipment!=null)
				{
					// The name only feeds the bone error log below, since this instance is
					// destroyed once the mesh has been copied.
					objEquipment.name = strHierarchyName + nEquipSid.ToString();
					
					SkinnedMeshRenderer renderEquipment =
						objEquipment.GetComponentInChildren<SkinnedMeshRenderer>();
					if (renderEquipment==null)
					{
						return ;
					}
					
					// The node name matches the slot, "Head" or "Body". If the target has no such
					// node, only an error is logged and the target keeps its current mesh.
					Transform EquipLink = Global.GetTransformChild( objTarget ,strHierarchyName);
					if (EquipLink!=null)
					{
						SkinnedMeshRenderer renderTarget = EquipLink.GetComponentInChildren<SkinnedMeshRenderer>();
						if (renderTarget!=null)
						{
							// sharedMesh is assigned by reference, so the target renderer shows
							// the prefab's mesh asset directly.
							renderTarget.sharedMesh  = renderEquipment.sharedMesh; 
							renderTarget.material = renderEquipment.material;
							
							// A skinned mesh's bone weights index into the bones array by
							// position, so each equipment bone is replaced by the target's
							// transform of the same name, in the same order. A bone with no match
							// is logged and skipped, so the array can come out shorter. For
							// example, 20 equipment bones with one missing give a 19-entry array.
							List<Transform> listBones = new List<Transform>();
							for( int i=0;i<renderEquipment.bones.Length;i++ )
							{
								Transform playerBoneTranform = Global.GetTransformChild(objTarget, renderEquipment.bones[i].name);
								if (playerBoneTranform!=null)
								{
									listBones.Add(playerBoneTranform);
								}
								else
								{
									LogManager.LogError(objTarget.name + "没有装备" + objEquipment.name + "的骨骼点:" + renderEquipment.bones[i].name);
								}
							}
							renderTarget.bones = listBones.ToArray();
						}
					}
					else
					{
						LogManager.LogError("没有" + strHierarchyName + "的节点，换装失败！");
					}
					
					// Only the temporary instance is destroyed; the target renderer keeps its
					// references to the copied mesh and material.
					GameObject.Destroy(objEquipment);
				}
			}
			else
			{
				LogManager.LogError("没有" + strPrefabName + "的装备，换装失败！");
			}	
		}
		else
		{
			LogManager.LogError("配置档没有id=" + nEquipSid.ToString() + "的装备配置，换装失败！");	
		}
	}
	
    /// <summary>
    /// Maps MainHand, SubHand and Back to the mount nodes "R_Weapon", "L_Weapon" and "Backmount".
    /// It empties the mount, instantiates the prefab under it and returns the instance. It returns
    /// null for another type, a missing config row, a missing node or a missing prefab.
    /// </summary>
    public static	GameObject  ChangeEquipModle(GameObject objTarget, int nEquipSid ,eEntitySex eSex)
	{
		if (objTarget == null)
		{
			return null;
		}
		
		Property<eEquipDataPropert> itfEquipDataTarget = DataManager.GetSingel().itfEquipDataPropert.GetProperty( nEquipSid );
		if (itfEquipDataTarget!=null)
		{
			eEquipType eType =  (eEquipType)((byte)(itfEquipDataTarget.ToInt(eEquipDataPropert.EquipType)));
			string strHierarchyName = string.Empty;
			
			if (eType==eEquipType.MainHand)
			{
				strHierarchyName = "R_Weapon";	
			}
			else if (eType==eEquipType.SubHand)
			{
				strHierarchyName = "L_Weapon";	
			}
			else if (eType==eEquipType.Back)
			{
				strHierarchyName = "Backmount";	
			}
			else
			{
				return null;
			}
			
			string strPrefabName = (eSex == eEntitySex.Man ? itfEquipDataTarget.ToString(eEquipDataPropert.ModleManID) : itfEquipDataTarget.ToString(eEquipDataPropert.ModleWonmanID));
			Transform EquipLink = Global.GetTransformChild(objTarget ,strHierarchyName);
			if (EquipLink!=null)
			{
				// The flag is true only when the target is tagged "Entity_LinkMan", and it is
				// passed to Global.DestroyAllChild. The mount is emptied before the prefab load,
				// so when the prefab is missing the slot ends up empty rather than keeping the old
				// piece.
				bool bIsPlayer = objTarget.tag.CompareTo("Entity_LinkMan")==0?true:false;
				Global.DestroyAllChild(ref EquipLink,bIsPlayer);
				
				GameObject objEquip = ResourceManager.LoadResources<GameObject>( ResourceManager.STR_PATH_EQUIP, strPrefabName);
				if (objEquip!=null)
				{
					GameObject objEquipment =  GameObject.Instantiate(objEquip) as GameObject ;
					if (objEquipment!=null)
					{
						// Setting transform.parent keeps the world pose. The local values are
						// reset so the piece sits at the mount's origin with unit scale, whatever
						// transform the prefab had.
						objEquipment.transform.parent = EquipLink;
						objEquipment.transform.localPosition = Vector3.zero;
						objEquipment.transform.localEulerAngles = Vector3.zero;
						objEquipment.transform.localScale = Vector3.one;
							
						return objEquipment;
					}					
				}
				else
				{
					LogManager.LogError("没有" + strPrefabName + "的装备预设！");
				}				
			}
			else
			{
				LogManager.LogError(objTarget.name + "没有" + strHierarchyName + "的骨骼点！");
			}	
		}
		else
		{
			LogManager.LogError("没有id=" + nEquipSid.ToString() + "的装备配置，换装失败！");	
		}
		
		return null;
	}
	
	public void ChangeUseEquip( eEquipType eTypeTarget )
	{
		if (m_sysBag!=null)
		{
			// Asks the bag's item manager for the GUID worn in this slot and hands it to
			// ChangeEquip, which does the lookup and the fallback.
			ChangeEquip(eTypeTarget,m_sysBag.itfItemMgr.GetUseEquipGUID(eTypeTarget));
		}
	}
	
	/// <summary>
	/// Only the five visual slots go on; any other slot type returns before the model is touched.
	/// </summary>
	public void ChangeEquip( eEquipType eTypeTarget, string strEquipGuid )
	{
		if (eTypeTarget != eEquipType.Head 
		   && eTypeTarget != eEquipType.Body 
		  && eTypeTarget != eEquipType.MainHand
		  && eTypeTarget != eEquipType.SubHand
		  && eTypeTarget != eEquipType.Back)
		{
			return;
		}
		//换装之前保存模型的激活状态  收到消息的时候可能离线
		bool bActiveState = itfEntity.itfObjTarget.activeSelf;
		// GetComponentInChildren without includeInactive finds nothing on an inactive hierarchy.
		// The model is therefore switched on for the mesh swap and put back to its saved state at
		// the end.
		itfEntity.itfObjTarget.SetActive(true);
		
		string strEquipGuidTarget = strEquipGuid;
		// A null result, including the unequip case where the event handler passes string.Empty,
		// sends the slot to the profession default below.
		Equip targetEquip = m_sysBag.itfItemMgr.GetUseEquip(strEquipGuidTarget);
		if (targetEquip!=null)
		{
			// Starts from the config Index of the worn item; this id is what the mesh and model
			// helpers look up.
			int nType = targetEquip.itfDataPropert.ToInt(eEquipDataPropert.Index);
			
			eEquipType eEquipTypeTarget =  (eEquipType)((byte)(targetEquip.itfDataPropert.ToInt(eEquipDataPropert.EquipType)));
			
			bool bActivity = false ;
			// The Magic override applies only to player entities whose IsMagic property is 1. Then
			// a positive Magic value on the item replaces the id. For example, Index 500 with
			// Magic 600 uses 600, while Magic 0 or the initial -1 keeps 500.
			if (itfEntity.itfEntityType.Equals( eEntityType.E_ET_PLAYER ))
			{
				bActivity = (((Player)itfEntity).itfDynPropert.ToInt(ePlayerDynPropert.IsMagic) == 1 ? true : false);
			}
			
			int nDaguRefineId = -1;			
			if (bActivity)
			{
				nDaguRefineId = targetEquip.itfDynPropert.ToInt(eEquipDynPropert.Magic);
			}
			
			if ( nDaguRefineId > 0)
			{
				nType = nDaguRefineId;
			}
			
			// The branch follows the item's own EquipType, not eTypeTarget. Both branches cast the
			// entity to Player to read SEX, so this path expects a Player entity.
			if (eEquipTypeTarget==eEquipType.Head || eEquipTypeTarget==eEquipType.Body )
			{
				eEntitySex eSexTarget = (eEntitySex)((byte)(((Player)itfEntity).itfDynPropert.ToInt(ePlayerDynPropert.SEX)));
				ChangeEquipMesh(itfEntity.itfObjTarget ,nType,eSexTarget);	
			}
			else
			{
				eEntitySex eSexTarget = (eEntitySex)((byte)(((Player)itfEntity).itfDynPropert.ToInt(ePlayerDynPropert.SEX)));
				ChangeEquipModle(itfEntity.itfObjTarget,nType,eSexTarget);	
			}
			
		}
		//如果装备不存在换默认
		else
		{
			// The `as` cast means a non-player entity with no worn item in the slot is left
			// unchanged.
			Player itfTarget = itfEntity as Player;
			
			if (itfTarget!=null)
			{
				eEntitySex eSex = (eEntitySex)((byte)(((Player)itfEntity).itfDynPropert.ToInt( ePlayerDynPropert.SEX)));
				eEntityProfession eProfession = (eEntityProfession)((byte)(itfTarget.itfDynPropert.ToInt( ePlayerDynPropert.Profession)));
				
				ChangeDefaultEquip(itfEntity.itfObjTarget,eProfession,eTypeTarget,eSex);	
			}
		}
		
		//间接产生效果  消息过来时可能离线
		itfEntity.itfObjTarget.SetActive(bActiveState);
	}
	
	/// <summary>
	/// Container-change events arrive for every entity, so this handler acts only for its own
	/// entity and only for Equip items. Moving into the equip container equips the event's GUID.
	/// Moving out passes string.Empty, which ends in the default piece. The new-container test runs
	/// first, so it wins if both containers are the equip container.
	/// </summary>
	public void OnEntityItemChangeEvent( tagBaseEvent baseEvent )
	{
		tagEntityItemContChange itfEvent  = baseEvent as tagEntityItemContChange;
		if (itfEvent!=null)
		{
			if (m_sysBag!=null)
			{
				if (itfEntity==itfEvent.entityTarget)
				{
					Equip eitemTarget = itfEvent.itemTarget as Equip;
					if (eitemTarget==null)
					{
						return;
					}
		
					if (itfEvent.nNewCon==(int)GameDef.eGoodsContainer.eGoodsContai_Equip)
					{
						ChangeEquip((eEquipType)((byte)(eitemTarget.itfDataPropert.ToInt(eEquipDataPropert.EquipType))) , itfEvent.strItemGuid);
					}
					else if (itfEvent.nOldCon==(int)GameDef.eGoodsContainer.eGoodsContai_Equip)
					{
						//卸载没有guid
						ChangeEquip((eEquipType)((byte)(eitemTarget.itfDataPropert.ToInt(eEquipDataPropert.EquipType))) , string.Empty);
					}					
				}
			}
		}
	}

	
	/// <summary>
	/// Head and Body always get the same fixed ids whatever the profession. MainHand has ids for
	/// Beginner, Knight, Magician and Pastor, and otherwise empties "R_Weapon". SubHand has ids for
	/// Knight, Pastor and Hunter, and otherwise empties "L_Weapon". Back is always emptied. Only a
	/// hand slot that gets an id can return an object; every other path returns null.
	/// </summary>
	public static GameObject ChangeDefaultEquip( GameObject objTarget, eEntityProfession eProfession, eEquipType eEquip, eEntitySex eSex )
	{
		if (objTarget!=null)
		{
			//换头部装备
			if (eEquip==eEquipType.Head)
			{
				ChangeEquipMesh(objTarget,3110,eSex);	
			}
			//换身体装备
			else if (eEquip==eEquipType.Body)
			{
				ChangeEquipMesh(objTarget,4110,eSex);	
			}
			//换主手装备
			else if (eEquip==eEquipType.MainHand)
			{
				if (eProfession == eEntityProfession.Beginner)
				{
					return ChangeEquipModle(objTarget,1110,eSex);	
				}
				else if (eProfession == eEntityProfession.Knight)
				{
					return ChangeEquipModle(objTarget,1111,eSex);	
				}
				else if (eProfession == eEntityProfession.Magician)
				{
					return ChangeEquipModle(objTarget,1112,eSex);	
				}
				else if (eProfession == eEntityProfession.Pastor)
				{
					return ChangeEquipModle(objTarget,1113,eSex);	
				}
				else
				{
					Transform EquipLink = Global.GetTransformChild(objTarget ,"R_Weapon");
					if (EquipLink!=null)
					{
						bool bIsPlayer = objTarget.tag.CompareTo("Entity_LinkMan")==0?true:false;
						Global.DestroyAllChild(ref EquipLink, bIsPlayer);
					}
				}
				return null;
			}
			//换副手装备
			else if (eEquip==eEquipType.SubHand)
			{
				if (eProfession == eEntityProfession.Knight)
				{
					return ChangeEquipModle(objTarget,2075,eSex);	
				}
				else if (eProfession == eEntityProfession.Pastor)
				{
					return ChangeEquipModle(objTarget,2076,eSex);	
				}
				else if (eProfession == eEntityProfession.Hunter)
				{
					return ChangeEquipModle(objTarget,1114,eSex);	
				}
				else
				{
					Transform EquipLink = Global.GetTransformChild(objTarget ,"L_Weapon");
					if (EquipLink!=null)
					{					
						bool bIsPlayer = objTarget.tag.CompareTo("Entity_LinkMan")==0?true:false;
						Global.DestroyAllChild(ref EquipLink,bIsPlayer);
					}
				}
				return null;
			}
			//换背部装备
			else if (eEquip==eEquipType.Back)
			{
				Transform EquipLink = Global.GetTransformChild(objTarget ,"Backmount");
				if (EquipLink!=null)
				{				
					bool bIsPlayer = objTarget.tag.CompareTo("Entity_LinkMan") ==0 ?true:false;
					Global.DestroyAllChild(ref EquipLink,bIsPlayer);
				}
			}
		}
		return null;
	}
}
