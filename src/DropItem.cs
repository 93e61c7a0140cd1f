/*
 * Represents an item dropped on the map as an entity that a player can pick up. InitData creates
 * the dynamic property set and marks the entity type. InitSystem then registers the property-view
 * and effect systems. Picking the item up sends its GUID to the server, destroys the entity and,
 * in dungeon-style maps, removes the GUID from the map's drop list. On death it plays a pickup
 * effect that flies to the main player before the entity is torn down.
 */
using UnityEngine;

using System;
using AnyPlay;

public class DropItem : Entity
{
    Property<eDropItemDynPropert> m_dynPropert = null;

    public DropItem() 
	{ 

	}

    public Property<eDropItemDynPropert> itfDynPropert
    {
        get { return m_dynPropert; }
    }

    Property<eDropItemDataPropert> m_dataPropert = null;
    public Property<eDropItemDataPropert> itfDataPropert
    {
        get { return m_dataPropert; }
        set { m_dataPropert = value; }
    }

    public override void InitData()
    {
        base.InitData();

        // Created only when absent, so a second InitData call keeps the existing values.
        if(m_dynPropert==null)
        {
            m_dynPropert = new Property<eDropItemDynPropert>();
        }

        itfEntityType = eEntityType.E_ET_DROPITEM;
    }

    public override void InitSystem(Entity entity)
    {
        base.InitSystem(entity);

        BaseSystem system = null;

        system = new PropertyViewEntitySys();
        // A system is registered only when its own InitData accepts this entity.
        if (system != null && system.InitData(eEntitySys.E_ES_PROPERTYVIEW, this))
        {
            itfSysMgr.AddSystem(system);
        }

        system = new EffectEntitySys();
        if (system != null && system.InitData(eEntitySys.E_ES_EFFECT, this))
        {
            itfSysMgr.AddSystem(system);
        }

        // Called after both systems have been added.
        itfSysMgr.BackInit();
    }

    public override void OnTimer()
    {
        base.OnTimer();
    }

    public override void OnPickedUp()
    {
        // Without a scene object, no message is sent and nothing is removed.
        if (itfObjTarget != null)
        {
            GameMsg.MsgC2S_Region_PickUp msg = new GameMsg.MsgC2S_Region_PickUp();
            // This GUID is the one key used for the message, the entity removal and the dungeon
            // list.
            msg.rewardguid = m_dynPropert.ToString(eDropItemDynPropert.GUID);
            MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Region_PickUp, msg);

            //删除掉
            EntityManager.GetSingel().DestoryEntity<DropItem>(msg.rewardguid);

            //地图该物品去除
            MapSys map = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
            if (map != null)
            {
                BaseMap itfMap = map.itfMap;
                // The GUID is removed only for these three map types, and only when the map is
                // also a Dungeon.
                if (itfMap != null && ( itfMap.m_eMapType.Equals(MapType.Dungeon) || itfMap.m_eMapType.Equals(MapType.Demon)||  itfMap.m_eMapType.Equals(MapType.Defense) ))
                {
                    Dungeon dun = itfMap as Dungeon;
                    if (dun != null)
                    {
                        dun.RemoveDropItemGUID(msg.rewardguid);
                    }
                }
            }
        }
    }

    public override void OnDead()
    {
        base.OnDead();

        NavMeshAgent agent = itfObjTarget.GetComponent<NavMeshAgent>();
        if(agent!=null)
        {
            agent.enabled = false;
        }

        // DestroyImmediate removes the existing effect child at once, not at the end of the frame.
        Transform child = Global.GetTransformChild(itfObjTarget, "ObjEff");
        if (child != null)
        {
            GameObject.DestroyImmediate(child.gameObject);
        }

        GameObject objPickEff = EffectEntitySys.CreateEffect("EF_Mc01_FaQiu");
        if (objPickEff != null)
        {
            objPickEff.SetActive(true);
            objPickEff.transform.position = itfObjTarget.transform.position;
            objPickEff.transform.localScale = Vector3.one;
            objPickEff.transform.LookAt(Global.GetSingel().itfMianPlayer.itfObjTarget.transform);

            // The effect moves toward the main player's object with an upward offset of
            // Vector3.up, and the callback destroys it when the tween finishes.
            TweenFollow tweenPos = TweenFollow.Begin(objPickEff, 1, Global.GetSingel().itfMianPlayer.itfObjTarget, Vector3.up);
            if (tweenPos != null)
            {
                tweenPos.style = UITweener.Style.Once;
                tweenPos.method = UITweener.Method.EaseIn;
                EventDelegate.Callback back = delegate()
                {
                    GameObject.Destroy(objPickEff);
                };
                tweenPos.SetOnFinished(back);
            }
        }



        // Teardown comes last, after the effect has read this entity's position.
        EntityManager.DestoryEntityObject(this);
        Destory();
    }

    public override void Destory()
    {
        base.Destory();
    }
}
