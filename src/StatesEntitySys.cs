/*
 * Drives an entity's state (stand, move, dead, skill play and so on) and plays the matching Unity
 * Animation clip. InitData sets the stand clip as the auto-played default and then enters STAND.
 * After that, other code calls SetStates for each state change. SetStates stores the new state,
 * picks a clip (an explicit name, or the stand or run clip from the entity's data), cross-fades to
 * it and fires a state-change event with the old and new states. CanMove and the move-speed
 * helpers read the same stored state and the run clip.
 */
using System;
using UnityEngine;
using AnyPlay;
using GameMsg;
using GameDef;

public class StatesEntitySys : BaseSystem
{
    /// <summary>
    /// Current state. It starts at the enum's default value until InitData calls SetStates.
    /// </summary>
    private eEntityStates m_eStates;
    public StatesEntitySys()
    {

    }

    public eEntityStates itfStates
    {
        get { return m_eStates; }
    }

    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);
        OnInitAni();
        // SetStates returns early when the state is unchanged, so this call plays nothing and
        // fires no event if STAND is the enum's default value.
        SetStates(eEntityStates.STAND);
        return true;
    }

    public void OnInitAni()
    {
        // With playAutomatically on, Unity plays the default clip when the object becomes active.
        // GetClip returns null if the entity's data names no matching clip, which leaves no
        // default clip.
        if (itfEntity.itfObjTarget.animation != null)
        {
            itfEntity.itfObjTarget.animation.playAutomatically = true;
            itfEntity.itfObjTarget.animation.clip = (itfEntity.itfObjTarget.animation.GetClip(GetStandAniName(itfEntity)));
        }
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
    }

    public override void OnReConnection()
    {
    }

    public override void OnTimer()
    {
    }

    public override void PerChangeMap()
    {
    }

    public override void BackChangeMap()
    {
    }

    public bool CanMove()
    {
        // Every state other than DEAD and SKILL_PLAY allows movement.
        if (m_eStates != eEntityStates.DEAD && m_eStates != eEntityStates.SKILL_PLAY)
        {
            return true;
        }

        return false;
    }

    public void SetStates(eEntityStates eStates, string strAnimationName = "")
    {
        // Setting the current state again does nothing: no animation is played and no event is
        // fired.
        if (m_eStates == eStates)
        {
            return;
        }

        eEntityStates eOldStates = m_eStates;
        m_eStates = eStates;
        // A non-empty explicit clip name overrides the per-state default. Only STAND and MOVE have
        // defaults, so any other state plays nothing unless a name is passed.
        if (!string.IsNullOrEmpty(strAnimationName) && strAnimationName.CompareTo(string.Empty) != 0)
        {
            PlayAnimation(strAnimationName);
        }
        else
        {
            switch (m_eStates)
            {
                case eEntityStates.STAND:
                    PlayAnimation(GetStandAniName(itfEntity));
                    break;
                case eEntityStates.MOVE:
                    PlayAnimation(GetMoveAniName(itfEntity));
                    break;
            }
        }

        tagEntityStatesChange data = new tagEntityStatesChange();
        data.oldStates = eOldStates;
        data.newStates = eStates;
        data.entityTarget = itfEntity;

        // The event fires after m_eStates is already updated, so listeners that read itfStates see
        // the new state.
        EventServerMgr.GetSingel().FireEvent(eEventDef.E_EVENT_ENTITY_STATES_CHANGE, data);
    }

    /// <summary>
    /// Reads the stand clip name from the typed data of a player, monster or NPC. It returns an
    /// empty string for a null entity or any other entity type. The cast assumes the type flag
    /// matches the concrete class.
    /// </summary>
    public static string GetStandAniName(Entity itfEntity)
    {
        if (itfEntity != null)
        {
            if (itfEntity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
            {
                return (itfEntity as Player).itfDataPropert.ToString(ePlayerDataPropert.StandAni);
            }
            else if (itfEntity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
            {
                return (itfEntity as Monster).itfDataPropert.ToString(eMonsterDataPropert.StandAni);
            }
            else if (itfEntity.itfEntityType.Equals(eEntityType.E_ET_NPC))
            {
                return (itfEntity as NPC).itfDataPropert.ToString(eNpcDataPropert.StandAni);
            }
        }

        return string.Empty;
    }

    /// <summary>
    /// Same lookup as GetStandAniName, but it reads the RunAni field. The speed helpers use it too,
    /// so they act on the same clip as the MOVE state.
    /// </summary>
    public static string GetMoveAniName(Entity itfEntity)
    {
        if (itfEntity != null)
        {
            if (itfEntity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
            {
                return (itfEntity as Player).itfDataPropert.ToString(ePlayerDataPropert.RunAni);
            }
            else if (itfEntity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
            {
                return (itfEntity as Monster).itfDataPropert.ToString(eMonsterDataPropert.RunAni);
            }
            else if (itfEntity.itfEntityType.Equals(eEntityType.E_ET_NPC))
            {
                return (itfEntity as NPC).itfDataPropert.ToString(eNpcDataPropert.RunAni);
            }
        }

        return string.Empty;
    }

    public void PlayAnimation(string strAnimationName)
    {
        if (itfEntity.itfObjTarget != null && itfEntity.itfObjTarget.animation != null)
        {
            if (itfEntity.itfObjTarget.animation.GetClip(strAnimationName) != null)
            {
                // Blends into the clip over 0.2 seconds. StopAll stops the other clips this
                // component is playing, so only one state clip stays active.
                itfEntity.itfObjTarget.animation.CrossFade(strAnimationName, 0.2f, PlayMode.StopAll);
            }
            else
            {
                LogManager.Log(itfEntity.itfObjTarget.name + "没有名为" + strAnimationName + "的动作文件！");
            }
        }
    }

    public void SetEntityMoveAniSpeed(float fVal)
    {
        if (itfEntity.itfObjTarget != null && itfEntity.itfObjTarget.animation != null)
        {
            // The indexer returns null when no clip of that name exists, and the null check then
            // leaves the speed unchanged.
            AnimationState state = itfEntity.itfObjTarget.animation[(GetMoveAniName(itfEntity))];

            if (state != null)
            {
                state.speed = fVal;
            }
        }
    }

    public void SetEntityMoveAniSpeedOffest(float fOffestVal)
    {
        if (itfEntity.itfObjTarget != null && itfEntity.itfObjTarget.animation != null)
        {
            AnimationState state = itfEntity.itfObjTarget.animation[(GetMoveAniName(itfEntity))];

            if (state != null)
            {
                // The offset adds to the current speed, so calls accumulate. For example, a speed
                // of 1 with two offsets of 0.5 gives 2.
                state.speed += fOffestVal;
            }
        }
    }
}
