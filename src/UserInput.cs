/*
 * Handles two inputs each frame in LateUpdate. Holding A in a Windows build marks every eligible
 * monster dead. A left click on the 3D scene either selects the entity whose collider was hit or
 * fires a scene-touch event at the hit point.
 */
using System;
using AnyPlay;
using System.Collections.Generic;
using UnityEngine;

public class UserInput : MonoBehaviour
{
    public Entity m_DefenseDoor = null;
    string[] m_aryStr = null;
    Entity m_Entity = null;

	// Use this for initialization
	void Start () {
      
	}
	
	void LateUpdate () {
        MianPlayerTouch();
    }

    public void MianPlayerTouch()
    {
        // Skips the entity in m_DefenseDoor and any that fail IsSafeEntity; the rest die only when
        // both attack groups are set, differ, and the monster's group is not GM.
        if(Input.GetKey(KeyCode.A))
        {
            if(Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.WindowsPlayer)
            {
                if (EntityManager.IsExits() && Global.GetSingel().itfMianPlayer != null)
                {
                    List<Entity> tmpData = EntityManager.GetSingel().GetListData(eEntityType.E_ET_MONSTER);
                    if (tmpData != null && tmpData.Count > 0)
                    {
                        foreach (Entity monster in tmpData)
                        {
                            if(m_DefenseDoor != null)
                            {
                                if (monster.Equals(m_DefenseDoor)) continue;
                            }
                            if (!EntityManager.IsSafeEntity(monster))
                                continue;
                            if (monster.itfAttackGroupId != null && Global.GetSingel().itfMianPlayer.itfAttackGroupId != null
                                && monster.itfAttackGroupId != Global.GetSingel().itfMianPlayer.itfAttackGroupId
                                && !monster.itfAttackGroupId.Equals(eEntityAttackGroup.GM))
                                ((Monster)monster).itfDead = true;
                        }
                    }
                }
            }
        }

        if (Input.GetMouseButtonDown(0) && Global.GetSingel().itfMianPlayer != null && Global.GetSingel().itf3DCramera != null)
        {
			// Clicks over a UI element do not reach the world.
			if(UICamera.hoveredObject != null)
			{
				return;
			}
			Ray tmpRay = Global.GetSingel().itf3DCramera.ScreenPointToRay(Input.mousePosition);
            RaycastHit hitInfo;
            if (Physics.Raycast(tmpRay, out hitInfo))
            {
                if (string.Compare(hitInfo.collider.gameObject.tag, "Entity") == 0 ||
                    string.Compare(hitInfo.collider.gameObject.tag, "Entity_LinkMan") == 0)
				{
					// Entity colliders are named type:id, so Npc:x goes to GetNpcEntity with x; an
					// unknown type or a name without a colon selects nothing.
					m_aryStr = hitInfo.collider.gameObject.name.Split(new char[]{':'});
					if (m_aryStr.Length >= 2)
					{
						m_Entity = null;

						switch (m_aryStr[0])
						{
							case "Npc":
								m_Entity = EntityManager.GetSingel().GetNpcEntity(m_aryStr[1]);
								break;
							case "Player":
								m_Entity = EntityManager.GetSingel().GetPlayerEntity(m_aryStr[1]);
								break;
							case "Monster":
								m_Entity = EntityManager.GetSingel().GetMonsterEntity(m_aryStr[1]);
								break;
							case "DropItem":
								m_Entity = EntityManager.GetSingel().GetDropItemEntity(m_aryStr[1]);
								break;
							case "MapNPC":
								m_Entity = EntityManager.GetSingel().GetMapNPCEntity(m_aryStr[1]);
								break;
						}
						// A found entity becomes the last touched entity, is announced through
						// E_EVENT_ENTITY_TOUCH, and then gets OnPickedUp.
						if (m_Entity != null)
						{
                            Global.itfLastTouchEntity = m_Entity;
                            tagEntityTouch tmpEvent = new tagEntityTouch();
                            tmpEvent.entityTarget = m_Entity;                            
                            EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_TOUCH, tmpEvent);
                            m_Entity.OnPickedUp();
						}
					}
				}
				else
				{
                    // Ground clicks are ignored while the main player's target object is inactive
                    // or the touch falls in an EasyTouch reserved area.
                    if (!Global.GetSingel().itfMianPlayer.itfObjTarget.activeSelf)
						return;
					if(IsEasyTouchZone())
						return;
					tagSenceTouch tmpData = new tagSenceTouch();
                    tmpData.vTouchPos = hitInfo.point;
					tmpData.m_bShowTouch = true;

					EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_SENCE_TOUCH, tmpData);
				}

            }
        }

    }

    /// <summary>
    /// True when the current touch lies in any reserved area EasyTouch holds; with no EasyTouch
    /// instance or no areas it is false.
    /// </summary>
    private bool IsEasyTouchZone()
    {
        if(EasyTouch.instance != null && EasyTouch.instance.reservedAreas != null)
        {
            List<Rect> tmpreservedAreas = EasyTouch.instance.reservedAreas;
            for(int i=0;i<tmpreservedAreas.Count;i++)
            {
                if(EasyTouch.IsRectUnderTouchEx(tmpreservedAreas[i],true))
                {
                    return true;
                }
            }
        }
        return false;
    }

}
