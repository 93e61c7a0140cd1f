/*
 * Keeps the overhead display data for one entity: maximum and current HP, name, title, name color
 * and, for NPCs, whether the main player owns it as a battle mercenary. InitData first reads the
 * values through UpdateProperty. It then creates a ViewPanel object from the PropertyViewPanel
 * prefab and subscribes to dynamic-property and boss-click events, and Destory undoes both. Values
 * come from the data and dynamic property tables of the entity's type. OnTimer keeps the panel's
 * active state in step with the entity's object, and the click handler shows or hides the name
 * label for monsters.
 */
using System;
using AnyPlay;
using UnityEngine;

public class PropertyViewEntitySys : BaseSystem
{
    public GameObject m_objTarget = null;
    public GameObject m_objPointTarget = null;
    public GameObject m_objBlood = null;
    public GameObject m_objName = null;

    public float m_fBloodMaxValue = 0;
    public float m_fBloodCurValue = 0;

    public float m_fBloodCutDownSliderValue = 1.0f;

    public string m_strName;

    public string m_strTitle;

    public float m_fObjRadio = 0;
    public float m_fObjHight = 0;

    public string m_stGuid;

    public bool m_bOwn = false;

    /// <summary>
    /// Starts as white and is changed only by SetNameColor.
    /// </summary>
    public Color m_nameColor = new Color(1f, 1f, 1f);

    public float itfMaxBloodValue
    {
        get { return m_fBloodMaxValue; }
        set { m_fBloodMaxValue = value; }
    }

    public float itfBloodCutDownSliderValue
    {
        get { return m_fBloodCutDownSliderValue; }
        set { m_fBloodCutDownSliderValue = value; }
    }

    public float itfCurBloodValue
    {
        get { return m_fBloodCurValue;}
        set { m_fBloodCurValue = value; }
    }

    public string itfName
    {
        get { return m_strName; }
        set { m_strName = value; }
    }

    public bool itfGuidOwn
    {
        get { return m_bOwn; }
        set { m_bOwn = value; }
    }  

    public override bool InitData(Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        // The HeadMount child is looked up before UpdateProperty runs, because the drop item
        // branch of UpdateProperty replaces both targets with the entity object itself.
        m_objPointTarget = GuiManager.GetPanelObj(itfEntity.itfObjTarget, "HeadMount");
        m_objTarget = itfEntity.itfObjTarget;

        UpdateProperty();

        m_objBlood = GuiManager.GetSingel().CreatePanelObj("PropertyViewPanel", "ViewPanel");
        // The panel takes the same name as the entity object it follows.
        m_objBlood.name = itfEntity.itfObjTarget.name;
        m_objName = GuiManager.GetPanelObj(m_objBlood, "LabelName");

        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnReceiveDycPropertyChangeEvent);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_MONSTER_BOSS_CLICK, OnClickEvent);
        return true;
    }

    /// <summary>
    /// Acts only when both the clicked entity and this system's entity are monsters. The clicked
    /// monster shows its name label. Every other monster hides its label unless its Type data value
    /// is 3, and those keep whatever state the label already had.
    /// </summary>
    public void OnClickEvent(tagBaseEvent baseEvent)
    {
        tagMonsterBoosClick tpcEvt = baseEvent as tagMonsterBoosClick;
        if (tpcEvt != null && tpcEvt.entityTarget.itfEntityType.Equals(eEntityType.E_ET_MONSTER)
            && itfEntity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
        {
            if (tpcEvt.entityTarget == itfEntity)
            {
                m_objName.SetActive(true);
              
                if (m_objName.activeInHierarchy == false)
                {
                    m_objName.SetActive(true);
                }

            }
            else
            {
                int nColor = (itfEntity as Monster).itfDataPropert.ToInt(eMonsterDataPropert.Type);
                if (nColor != 3)
                {
                    m_objName.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Gives the PropertyViewPanel component on the created panel a reference to this system.
    /// Without a panel or component, nothing is linked.
    /// </summary>
    public override void BackInit()
    {
        if (m_objBlood != null)
        {
            PropertyViewPanel propertyViewPanel = null;
            propertyViewPanel = m_objBlood.GetComponent<PropertyViewPanel>();
            if (propertyViewPanel != null)
            {
                propertyViewPanel.propertyViewSys = this;
            }
        }

    }
    public override void Destory()
    {
        // The IsExits checks let teardown run when a manager no longer exists. If the GUI manager
        // is gone, the panel is not destroyed here.
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnReceiveDycPropertyChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_MONSTER_BOSS_CLICK, OnClickEvent);
        }

        if (m_objBlood != null)
        {
            if (GuiManager.IsExits())
            {
                GuiManager.GetSingel().DestoryPanelObj(m_objBlood, false);
            }
           
        }
    }

    public override void OnReConnection()
    {
        
    }

    public override void OnTimer()
    {
        // Copies the entity object's own active flag onto the panel, changing it only when the two
        // differ. With no entity object or no panel, nothing changes.
        if (itfEntity.itfObjTarget != null && itfEntity.itfObjTarget.activeSelf == false && m_objBlood != null && m_objBlood.activeSelf == true)
        {
            m_objBlood.SetActive(false);
        }
        else if (itfEntity.itfObjTarget != null && itfEntity.itfObjTarget.activeSelf == true && m_objBlood != null && m_objBlood.activeSelf == false)
        {
            m_objBlood.SetActive(true);
        }
    }

    /// <summary>
    /// Re-reads the display values for the entity's type. Fields that a branch does not set keep
    /// their earlier values, and entity types outside these five branches change nothing.
    /// </summary>
    public void UpdateProperty()
    {
        if (itfEntity.itfEntityType.Equals(eEntityType.E_ET_PLAYER))
        {
            // Player values come back as strings and are parsed as integers, so a player's HP
            // fields hold whole numbers.
            m_fBloodMaxValue = Int32.Parse(EntityManager.GetEntityDynPptVal(itfEntity, "HP_MAX"));
            m_fBloodCurValue = Int32.Parse(EntityManager.GetEntityDynPptVal(itfEntity, "HP"));
            m_strName = EntityManager.GetEntityDynPptVal(itfEntity, "NAME");
            int nTitleId = Int32.Parse(EntityManager.GetEntityDynPptVal(itfEntity, "Title"));
            // A title id of 0, or one missing from the title table, leaves m_strTitle as it was.
            // Otherwise a title name string of "12" is stored as "[ *<12>* ]".
            if (nTitleId != 0)
            {
                Property<eTitleDataPropert> titlePro = DataManager.GetSingel().itfTitleDataPropert.GetProperty(nTitleId);
                if (titlePro != null)
                {
                    m_strTitle = "[ *<" + titlePro.ToString(eTitleDataPropert.Title_NameId) + ">* ]";
                }
            }
        }
        else if (itfEntity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
        {
            m_fBloodMaxValue = (itfEntity as Monster).itfDataPropert.ToFloat(eMonsterDataPropert.HP_MAX);
            m_fBloodCurValue = (itfEntity as Monster).itfDynPropert.ToFloat(eMonsterDynPropert.HP);
            m_strName = DataManager.GetSingel().GetLanguageString((itfEntity as Monster).itfDataPropert.ToInt(eMonsterDataPropert.Name));
        }
        else if (itfEntity.itfEntityType.Equals(eEntityType.E_ET_DROPITEM))
        {
            m_strName = (itfEntity as DropItem).itfDynPropert.ToString(eDropItemDynPropert.ShowName);
            // For drop items, both targets become the item's object itself, replacing the
            // HeadMount found in InitData.
            m_objTarget = itfEntity.itfObjTarget;
            m_objPointTarget = itfEntity.itfObjTarget;
        }
        else if (itfEntity.itfEntityType.Equals(eEntityType.E_ET_MAP_NPC))
        {
            m_strName = DataManager.GetSingel().GetLanguageString((itfEntity as MapNPC).itfDataPropert.ToInt(eMapNPCDataPropert.Name));
        }
        else if (itfEntity.itfEntityType.Equals(eEntityType.E_ET_NPC))
        {
            m_fBloodMaxValue = (itfEntity as NPC).itfDynPropert.ToFloat(eNpcDynPropert.HP_MAX);
            m_fBloodCurValue = (itfEntity as NPC).itfDynPropert.ToFloat(eNpcDynPropert.HP);
            m_strName = DataManager.GetSingel().GetLanguageString((itfEntity as NPC).itfDataPropert.ToInt(eNpcDataPropert.Name));
            string strGuid = (itfEntity as NPC).itfDynPropert.ToString(eNpcDynPropert.GUID);

            // The NPC counts as owned when its GUID string equals one in the main player's battle
            // mercenary GUID list. Without a mercenary system the method returns early and
            // itfGuidOwn keeps its last value.
            BaseSystem ee = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY);
            MercenaryEntitySys m = ee as MercenaryEntitySys;
            if (m == null) return;

            if (m.itfListBattleMercenaryGuid.Exists(child => child.CompareTo(strGuid) == 0))
            {
                itfGuidOwn = true;
            }
            else
            {
                itfGuidOwn = false;
            }
        }
    }

    /// <summary>
    /// Maps each name color type to a fixed RGB color. A type not listed here leaves m_nameColor
    /// unchanged.
    /// </summary>
    public void SetNameColor(eNameColorType type)
    {
        if (type == eNameColorType.E_WHITE)
        {
            m_nameColor = new Color(1f, 1f, 1f);
        }
        else if (type == eNameColorType.E_GREEND)
        {
            m_nameColor = new Color(0.521f, 0.906f, 0.529f);
        }
        else if (type == eNameColorType.E_BLUE)
        {
            m_nameColor = new Color(0.521f, 0.812f, 0.906f);
        }
        else if (type == eNameColorType.E_Purple)
        {
            m_nameColor = new Color(0.894f, 0.521f, 0.906f);
        }
        else if (type == eNameColorType.E_DarkGold)
        {
            m_nameColor = new Color(0.945f, 0.708f, 0.129f);
        }
        else if (type == eNameColorType.E_Red)
        {
            m_nameColor = new Color(1f,0 , 0f);
        }


    }

    public void OnReceiveDycPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange tpcEvt = baseEvent as tagEntityDynPropertChange;
        if (tpcEvt != null)
        {
            if (tpcEvt.entityTarget == this.itfEntity)
            {
                // Enum Equals requires both the enum type and the value to match, so each entity
                // kind's HP and HP_MAX are tested with its own enum type. Changes to any other
                // property, such as the name, do not trigger a refresh here.
                if (tpcEvt.eType.Equals(ePlayerDynPropert.HP)
                    || tpcEvt.eType.Equals(ePlayerDynPropert.HP_MAX)
                    || tpcEvt.eType.Equals(eMonsterDynPropert.HP)
                    || tpcEvt.eType.Equals(eMonsterDynPropert.HP_MAX)
                    || tpcEvt.eType.Equals(eNpcDynPropert.HP)
                    || tpcEvt.eType.Equals(eNpcDynPropert.HP_MAX)
                    )
                {
                    UpdateProperty();
                }
            }
        }
    }
}
