/*
 * Builds on the shared AI system to choose the player's current AI state: pathfinding, moving,
 * auto attack, manual attack or PVP attack. It reacts to game events and to the auto-battle and
 * skill-slot properties. Seven handlers are subscribed in InitData and removed in Destory. Touch
 * handlers serve only the main player in manual mode, while monster, pickup and transfer events
 * store data that later choices use. In manual mode, dropped items and a portal position are
 * remembered and acted on when auto turns on; OnTimer also picks up queued items within 2 units.
 * Changing map clears the queue and the pending transfer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameMsg;
using AnyPlay;

public class PlayerAISys : AISystem<Player>
{
    public bool itfAuto
    {
        get { return m_bAuto; }
        set
        {
            // Setting the current value does nothing, so the pickups, transfer and joystick
            // changes below run only on a real change.
            if (this.m_bAuto == value)
            {
                return;
            }

            // While taunted the value is refused, and if the battle panel's own auto flag is on,
            // the panel's AutoFight is called.
            if (m_bTauntIn)
            {
                //被嘲讽时，开启自动战斗无效
                BattlePanel panel = GuiManager.GetSingel().GetBasePanel("BattlePanel") as BattlePanel;
                if (panel != null && panel.m_bAuto)
                {
                    panel.AutoFight();
                }
                return;
            }

            // For an entity in the GM attack group, the value is refused with a message box, and
            // the panel's AutoFight is called when its auto flag is on.
            if (EntityManager.IsSafeEntity(m_Entity) && m_Entity.itfAttackGroupId.Equals(eEntityAttackGroup.GM))
            {
                MessageBoxPanel.GetSingel().Pop("*<28527>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");

                BattlePanel panel = GuiManager.GetSingel().GetBasePanel("BattlePanel") as BattlePanel;
                if (panel != null && panel.m_bAuto)
                {
                    panel.AutoFight();
                    return;
                }
                return;
            }

            this.m_bAuto = value;

            if (m_bAuto)
            {
                #region Pickup
                // Items queued during manual play are all picked up at once when auto turns on.
                if (m_lstPickItem != null)
                {
                    for (int i = 0; i < m_lstPickItem.Count; ++i)
                    {
                        m_lstPickItem[i].OnPickedUp();
                    }
                    m_lstPickItem.Clear();
                }
                #endregion

                #region 
                // A portal recorded in manual mode is used once: the flag is cleared, and the AI
                // walks to the stored point without tolerance.
                if (m_bCanTransfer)
                {
                    m_bCanTransfer = false;

                    // 移动至传送位置
                    m_vTarget = m_vTransferCoord;

                    AIMove<Player, AISystem<Player>> aiMove = new AIMove<Player, AISystem<Player>>();
                    aiMove.m_bTolerance = false;
                    aiMove.m_vCachePos = m_vTarget;
                    itfAIState = aiMove;
                }
                else
                {
                    itfAIState = new AIPathfinding<Player, AISystem<Player>>();
                }
                #endregion

                HideJoystick(true);
            }
            else
            {
                // Turning auto off resets the AI state and shows the joystick again only if it is
                // activated.
                ResetAIState();
                HideJoystick(false);
            }
        }
    }

    public void HideJoystick(bool hide)
    {
        // Hiding always calls JoystickUI(false). Unhiding passes the joystick's own activated
        // flag, so a deactivated joystick stays hidden.
        JoystickSys joystickSys = Global.GetSingel().GetSys(GlobalSys.Joystick) as JoystickSys;
        if (joystickSys != null)
        {
            if (hide)
            {
                joystickSys.JoystickUI(!hide);
            }
            else
            {
                joystickSys.JoystickUI(joystickSys.itfActivated);
            }
        }
    }

    public eSkillPosType itfSkillPos
    {
        set
        {
            // Ignored during PVP, and in auto mode any slot other than SuperSkill is ignored.
            if (m_bPVPIng)
            {
                return;
            }

            if (m_bAuto && value != eSkillPosType.SuperSkill)
            {
                return;
            }

            m_eUseSkillPos = value;
            // Each accepted choice raises the manual counter, which lets OnMonsterReliveEvent
            // start a manual attack.
            ++m_iManual;

            itfAIState = new AIPathfinding<Player, AISystem<Player>>();
        }
    }

    /// <summary>
    /// Drops queued while auto is off. Created in InitData and cleared on map change.
    /// </summary>
    public List<DropItem> m_lstPickItem = null;
    /// <summary>
    /// Set when a transfer event arrives in manual mode, and consumed by the next switch to auto.
    /// </summary>
    public bool m_bCanTransfer = false;
    public Vector3 m_vTransferCoord;

    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        #region Event
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_TOUCH, OnEntityTouchEvent);                                                      // 实体点击
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_SENCE_TOUCH, OnSenceTouchEvent);                                                        // 场景点击
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE, OnMonsterReliveEvent);                                                  // 怪物出生
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MONSTER_APPEAR, OnMonsterAppearEvent);                                                  // 怪物出现
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_ENTITY_AUTO_PICKUP, OnDropItemAutoPickEvent);                                           // 挂机拾取
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_AUTO_ENTERY_TRANSFER, OnDungeonAutoTransferEvent);                                      // 传送场景
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PVP_SINGLE_FIGHTING, OnPVPSingle);                                                      // PVP单打
        #endregion

        m_lstPickItem = new List<DropItem>();

        return true;
    }

    private void OnPVPSingle(tagBaseEvent baseEvent)
    {
        m_bPVPIng = true;
        // Returns early only when all three hold: not the main player, not the leader, and
        // taunted. Otherwise a PVP attack state is installed unless one is already active.
        if (!base.itfEntity.itfMianPlayer && !m_bIsLeader && m_bTauntIn)
            return;

        // 战斗状态
        if (!(itfAIState is AIPVPAttack<Player, AISystem<Player>>))
        {
            itfAIState = new AIPVPAttack<Player, AISystem<Player>>();
        }
    }

    private void OnDungeonAutoTransferEvent(tagBaseEvent baseEvent)
    {
        if (!base.itfEntity.itfMianPlayer)
            return;

        tagDungeonAutoTransfer tagDAT = baseEvent as tagDungeonAutoTransfer;
        if (tagDAT != null)
        {
            if (m_bAuto)
            {
                // In auto mode, walks to the portal only when no AI state is running, so a current
                // task is not cut short.
                if (itfAIState == null)
                {
                    // 移动至传送位置
                    m_vTarget = tagDAT.vPosition;

                    AIMove<Player, AISystem<Player>> aiMove = new AIMove<Player, AISystem<Player>>();
                    aiMove.m_bTolerance = false;
                    aiMove.m_vCachePos = m_vTarget;
                    itfAIState = aiMove;
                }
            }
            else
            {
                // 点击传送门后，AI无效
                m_vTransferCoord = tagDAT.vPosition;
                m_bCanTransfer = true;
            }
        }
    }

    private void OnDropItemAutoPickEvent(tagBaseEvent baseEvent)
    {
        if (!base.itfEntity.itfMianPlayer)
            return;

        tagDropItemAutoPick tagDIAPanel = baseEvent as tagDropItemAutoPick;
        if (tagDIAPanel != null)
        {
            // 捡取掉落物
            if (m_bAuto)
            {
                // In auto mode items are picked up at once; otherwise they wait in the queue for
                // OnMovePickUpItem or for auto to turn on.
                tagDIAPanel.Item.OnPickedUp();
            }
            else
            {
                m_lstPickItem.Add(tagDIAPanel.Item);
            }
        }
    }

    private void OnMonsterReliveEvent(tagBaseEvent baseEvent)
    {
        tagMonsterRelive tagMRelive = baseEvent as tagMonsterRelive;
        if (tagMRelive != null)
        {
            if (!m_lstBeingAttacked.Contains(tagMRelive.szGUID))
            {
                m_lstBeingAttacked.Add(tagMRelive.szGUID);
            }

            // An attack already in progress keeps running; otherwise auto mode starts an auto
            // attack, a manual choice starts a manual attack, and with neither the state is
            // unchanged.
            if (itfAIState is AIBaseAttack<Player, AISystem<Player>>)
                return;

            if (m_bAuto)
            {
                itfAIState = new AIAutoAttack<Player, AISystem<Player>>();
            }
            else if (m_iManual > 0)
            {
                itfAIState = new AIManualAttack<Player, AISystem<Player>>();
            }
        }
    }

    private void OnMonsterAppearEvent(tagBaseEvent baseEvent)
    {
        // Set before the main-player check, so every player records being in a dungeon.
        m_bDungeon = true;

        if (!base.itfEntity.itfMianPlayer)
            return;

        tagMonsterAppear tagMAppear = baseEvent as tagMonsterAppear;
        if (tagMAppear != null)
        {
            for (int i = 0; i < tagMAppear.lstGUID.Count; ++i)
            {
                if (!m_lstCanAttacked.Contains(tagMAppear.lstGUID[i]))
                {
                    m_lstCanAttacked.Add(tagMAppear.lstGUID[i]);
                }
            }
            // Starts pathfinding in auto mode unless the AI is already pathfinding or attacking.
            if (m_bAuto && !(itfAIState is AIPathfinding<Player, AISystem<Player>>) && !(itfAIState is AIBaseAttack<Player, AISystem<Player>>))
            {
                itfAIState = new AIPathfinding<Player, AISystem<Player>>();
            }
        }
    }

    protected override void OnEntityDestoryListEvent(tagBaseEvent baseEvent)
    {
        base.OnEntityDestoryListEvent(baseEvent);

        // Once the locked target is dead, an auto main player with attackable monsters left
        // resumes pathfinding. In PVP the later assignment wins, so PVP attack replaces
        // pathfinding when both apply.
        if (m_bLockDead && m_bAuto && base.itfEntity.itfMianPlayer && (m_lstCanAttacked.Count > 0))
        {
            // 切换寻路
            itfAIState = new AIPathfinding<Player, AISystem<Player>>();
        }

        // pvp战斗中
        if (m_bLockDead && m_bPVPIng)
        {
            if (base.itfEntity.itfMianPlayer || m_bIsLeader)
            {
                itfAIState = new AIPVPAttack<Player, AISystem<Player>>();
            }
        }
    }

    private void OnEntityTouchEvent(tagBaseEvent baseEvent)
    {
        // 自动或者非主角不响应
        if (m_bAuto || !base.itfEntity.itfMianPlayer || m_bTauntIn)
            return;

        tagEntityTouch tagET = baseEvent as tagEntityTouch;
        if (tagET != null)
        {
            // 非怪物不能点击触发
            if (tagET.entityTarget as Monster == null)
                return;

            if (tagET.entityTarget != m_Entity)
            {
                MonsterAISys monsterAISys = tagET.entityTarget.itfSysMgr.GetSystem(eEntitySys.E_ES_MONSTER_AI) as MonsterAISys;
                if (monsterAISys != null)
                {
                    if (monsterAISys.m_bSpawned)
                    {
                        // 已刷出
                        m_szLockGUID = EntityManager.GetEntityDynPptVal(tagET.entityTarget, "GUID");
                        ++m_iManual;
                        itfAIState = new AIPathfinding<Player, AISystem<Player>>();
                    }
                }
            }
        }
    }

    private void OnSenceTouchEvent(tagBaseEvent baseEvent)
    {
        // 自动或者非主角不响应
        if (m_bAuto || m_bPVPIng || !base.itfEntity.itfMianPlayer || m_bTauntIn || !base.itfEnable)
            return;

        if (LoadLevelManager.GetSingel().itfLoading)
            return;

        tagSenceTouch tagST = baseEvent as tagSenceTouch;
        if (tagST != null)
        {
            if (tagST.m_bShowTouch && m_ProjSys != null)
            {
                // 显示点击投射
                m_ProjSys.SelectPath(tagST.vTouchPos);
            }

            m_vTarget = tagST.vTouchPos;

            // Tolerance is off, so the move aims at the exact touched point.
            AIMove<Player, AISystem<Player>> aiMove = new AIMove<Player, AISystem<Player>>();
            aiMove.m_bTolerance = false;
            aiMove.m_vCachePos = m_vTarget;
            itfAIState = aiMove;
        }
    }

    public override void BackInit()
    {
    }

    public override void Destory()
    {
        base.Destory();

        if (EventServerMgr.IsExits())
        {
            #region Event
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_TOUCH, OnEntityTouchEvent);                                                   // 实体点击
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_SENCE_TOUCH, OnSenceTouchEvent);                                                     // 场景点击
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MONSTER_RELIVE, OnMonsterReliveEvent);                                               // 怪物出生
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MONSTER_APPEAR, OnMonsterAppearEvent);                                               // 怪物出现
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_ENTITY_AUTO_PICKUP, OnDropItemAutoPickEvent);                                        // 挂机拾取
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_AUTO_ENTERY_TRANSFER, OnDungeonAutoTransferEvent);                                   // 传送场景
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PVP_SINGLE_FIGHTING, OnPVPSingle);                                                   // PVP单打
            #endregion
        }
    }

    private void OnMovePickUpItem()
    {
        if (m_lstPickItem != null && m_lstPickItem.Count > 0 && EntityManager.IsSafeEntity(base.itfEntity) && base.itfEntity.itfMianPlayer)
        {
            // The index advances only when nothing is removed, so RemoveAt does not skip the next
            // item. Example: [A 1.5 away, B 3 away] picks A, then B moves to index 0, is out of
            // range, and stays queued. Items without an object also stay queued.
            for (int i = 0; i < m_lstPickItem.Count; )
            {
                if (m_lstPickItem[i].itfObjTarget != null && Vector3.Distance(m_lstPickItem[i].itfObjTarget.transform.position, base.itfEntity.itfObjTarget.transform.position) < 2.0f)
                {
                    m_lstPickItem[i].OnPickedUp();
                    m_lstPickItem.RemoveAt(i);
                }
                else
                {
                    ++i;
                }
            }
        }
    }

    public override void OnTimer()
    {
        base.OnTimer();

        OnMovePickUpItem();
    }

    public override void BackOnTimer()
    {
        base.BackOnTimer();
    }

    public override void PerChangeMap()
    {
        base.PerChangeMap();

        // The exact type is compared, so only a plain AIMove is dropped and other states carry
        // across the map change.
        if (itfAIState != null && itfAIState.GetType() == typeof(AIMove<Player, AISystem<Player>>))
        {
            // 主角AI尝试目标点移动中切换地图时，需要重置状态
            itfAIState = null;
        }
    }

    public override void BackChangeMap()
    {
        base.BackChangeMap();

        // Queued drops belong to the old map, so they are discarded rather than picked up.
        if (m_lstPickItem != null)
        {
            m_lstPickItem.Clear();
        }

        m_bCanTransfer = false;
    }
}
