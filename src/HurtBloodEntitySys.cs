/*
 * Spawns floating HP change panels over entities and tracks them for later cleanup.
 * PlayeBloodEffect creates a HurtBloodPanel under the view panel and aims it at the entity's
 * HeadMount child, or at the entity itself when that child is missing. It builds the text from the
 * HP change and an attack-type bit mask, chooses label colours and records the panel in the shared
 * list. DestoryAllBloodEffect walks that list and destroys the recorded panels.
 */
using UnityEngine;
using System.Collections.Generic;
using AnyPlay;
using GameMsg;

//血条
public class tagHurtBloodInfor
{
    public GameObject m_objTarget;
    public GameObject m_objTargetPoint;
    public GameObject m_objHurtBloodPanel;
    /// <summary>
    /// This holds the final classification from PlayeBloodEffect, which is copied onto the panel as
    /// its PropertyType.
    /// </summary>
    public eAttack_PropertyType eAttackProtyType;
}

public class HurtBloodEntitySys : BaseSystem
{
    /// <summary>
    /// The list is created lazily by itfListHurtBloodInfor, so code should go through that property
    /// because this field may still be null.
    /// </summary>
    public List<tagHurtBloodInfor> m_listHurtBloodInfor;  

    public List<tagHurtBloodInfor> itfListHurtBloodInfor
    {
        get
        {
            if (m_listHurtBloodInfor == null)
                m_listHurtBloodInfor = new List<tagHurtBloodInfor>();
            return m_listHurtBloodInfor;
        }
    }

    

    void Start()
    {
    }

    #region 基础接口
    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);

        return true;
    }

    public override void BackInit()
    {
    }

    public override void Destory()
    {
    }

    public override void OnTimer()
    {
    }

    public void DestoryAllBloodEffect()
    {
        int nIndex = 0;
        // The index advances only when an entry is kept, since removing an entry shifts the next
        // one into the same slot. For example, [A with panel, B null, C with panel] removes A,
        // keeps B at index 0, moves to index 1, removes C and stops with [B]. Entries without a
        // panel stay in the list.
        while (nIndex != itfListHurtBloodInfor.Count)
        {
            if (itfListHurtBloodInfor[nIndex].m_objHurtBloodPanel != null)
            {
                GuiManager.GetSingel().DestoryPanelObj(itfListHurtBloodInfor[nIndex].m_objHurtBloodPanel, false);
                itfListHurtBloodInfor.Remove(itfListHurtBloodInfor[nIndex]);
            }
            else
                nIndex++;
        }
    }

    public void PlayeBloodEffect(Entity entity, int nAmountHp, int nTypeMask)
    {
        tagHurtBloodInfor HurtBloodInfor = new tagHurtBloodInfor();
        // The panel follows the HeadMount child when it exists, and falls back to the entity
        // object further down.
        HurtBloodInfor.m_objTargetPoint = GuiManager.GetPanelObj(entity.itfObjTarget, "HeadMount");
        HurtBloodInfor.m_objTarget = entity.itfObjTarget;

        HurtBloodInfor.m_objHurtBloodPanel = GuiManager.GetSingel().CreatePanelObj("HurtBloodPanel", "ViewPanel");
        HurtBloodPanel pHurtBloodPanel=null;
        if (HurtBloodInfor.m_objHurtBloodPanel != null)
        {
            pHurtBloodPanel = HurtBloodInfor.m_objHurtBloodPanel.GetComponent<HurtBloodPanel>();
            if (pHurtBloodPanel != null)
            {
                pHurtBloodPanel.m_objRole = HurtBloodInfor.m_objTarget;
                pHurtBloodPanel.m_objRolePoint = HurtBloodInfor.m_objTargetPoint;

                if (pHurtBloodPanel.m_objRolePoint == null)
                    pHurtBloodPanel.m_objRolePoint = pHurtBloodPanel.m_objRole;
            }
        }

        // A positive amount gets a plus sign and anything else gets a minus on the absolute value:
        // 50 gives "+50", -30 gives "-30" and 0 gives "-0".
        pHurtBloodPanel.strText = nAmountHp > 0 ? "+" + nAmountHp.ToString() : "-" + (-nAmountHp).ToString();

        // This checks the entity that owns this system, not the entity parameter. On monsters the
        // minus is dropped, so -30 shows as "30".
        if (base.itfEntity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
        {
            pHurtBloodPanel.strText = nAmountHp > 0 ? "+" + nAmountHp.ToString() : (-nAmountHp).ToString();
        }
        //ordinary
        if (BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Normal) && !BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Critical))
        {
            // Normal hits without the critical bit come here. If the block bit is also set, the
            // type becomes E_NORMAL_BLOCK and a marker is put in front of the text.
            if (!BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Block))
            {
                HurtBloodInfor.eAttackProtyType = eAttack_PropertyType.E_NORMAL;
            }
            else if (BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Block))
            {
                HurtBloodInfor.eAttackProtyType = eAttack_PropertyType.E_NORMAL_BLOCK;
                pHurtBloodPanel.strText = "*<28544>* " + pHurtBloodPanel.strText;
            }
        }
        //critical
        if (BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Critical))
        {
            // Critical hits get their own marker, or the block marker instead when the block bit
            // is also set.
            if (!BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Block))
            {
                HurtBloodInfor.eAttackProtyType = eAttack_PropertyType.E_CRITICAL;
                pHurtBloodPanel.strText = "*<28559>* " + pHurtBloodPanel.strText;
            }
            else if (BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Block))
            {
                HurtBloodInfor.eAttackProtyType = eAttack_PropertyType.E_CRITICAL_BLOCK;
                pHurtBloodPanel.strText = "*<28544>* " + pHurtBloodPanel.strText;
            }
        }
        //miss
        if (BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Miss))
        {
            // The checks run in order, and later ones overwrite earlier ones. A miss replaces the
            // whole text, any positive amount forces E_REPLY, and zero HP with the absorb bit ends
            // as E_ABSORB with its own text. If no branch matches, the field keeps its default
            // value.
            HurtBloodInfor.eAttackProtyType = eAttack_PropertyType.E_MISS;
            pHurtBloodPanel.strText = "*<28543>*";
        }
        //oreply
        if (nAmountHp > 0)
        {
            HurtBloodInfor.eAttackProtyType = eAttack_PropertyType.E_REPLY;
        }
        //absor
        if (nAmountHp == 0 && BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Absorb))
        {
            HurtBloodInfor.eAttackProtyType = eAttack_PropertyType.E_ABSORB;
            pHurtBloodPanel.strText = "*<28542>*";
        }

        //tagUILabelShowInfo
        tagUILabelShowInfo LabelInfo = new  tagUILabelShowInfo();
        // The text colour is always white, so the outline and gradient colours carry the
        // distinction. Those colours stay at their defaults in any case that no branch below sets.
        pHurtBloodPanel.m_ColorText = new Color(1, 1, 1);
        LabelInfo.effectStyle = UILabel.Effect.Outline;
        LabelInfo.effectDistance = new Vector2(1,1);
        LabelInfo.applyGradient = true;

        if (base.itfEntity.itfEntityType.Equals(eEntityType.E_ET_MONSTER))
        {
            // For monster damage, critical and normal hits use different gradients, and
            // non-negative amounts leave the colours unset here.
            if (BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Critical))
            {
                if (nAmountHp < 0)
                {
                    LabelInfo.effectColor = new Color(162/255f, 54/255f, 29/255f);
                    LabelInfo.gradientBottom = new Color(1, 216/255f, 0);
                    LabelInfo.gradientTop = new Color(1, 1, 1);
                }
            }
            else
            {
                if (nAmountHp < 0)
                {
                    LabelInfo.effectColor = new Color(92/255f, 30/255f, 30/255f);
                    LabelInfo.gradientBottom = new Color(254/255f, 1, 172/255f);
                    LabelInfo.gradientTop = new Color(1, 1, 1);
                }
            }
        }
        else
        {
            // Damage taken by entities that are not monsters uses a gradient with a red top.
            if (nAmountHp < 0)
            {
                LabelInfo.effectColor = new Color(92/255f, 30/255f, 30/255f);
                LabelInfo.gradientBottom = new Color(254/255f, 152/255f, 85/255f);
                LabelInfo.gradientTop = new Color(1, 0, 0);                       
            }
        }

        // Miss, block and absorb override the damage colours, and miss takes precedence when
        // several of these bits are set.
        if (BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Miss))
        {
            LabelInfo.effectColor = new Color(49/255f, 9/255f,  9/255f);
            LabelInfo.gradientBottom = new Color(0, 204/255f, 1);
            LabelInfo.gradientTop = new Color(44/255f, 1, 1);
        }
        else if (BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Block))
        {
            LabelInfo.effectColor = new Color(49 / 255f, 9 / 255f,   9 / 255f);
            LabelInfo.gradientBottom = new Color(1, 168/255f, 0);
            LabelInfo.gradientTop = new Color(1, 89/255f, 44/255f);
        }
        else if (BufferEntitySys.IsBufferAttackTypeExits(nTypeMask, eBufferAttackType.Absorb))
        {
            LabelInfo.effectColor =new Color(49/255f, 9/255f,  9/255f);
            LabelInfo.gradientBottom = new Color(234/255f, 1, 0);
            LabelInfo.gradientTop = new Color(44/255f, 1, 54/255f);
        }

        // Healing colours are applied last, so they win over every earlier choice.
        if (nAmountHp > 0)
        {
            LabelInfo.effectColor = new Color(92/255f, 30/255f, 30/255f);
            LabelInfo.gradientBottom =new Color(200/255f, 1, 156/255f);
            LabelInfo.gradientTop = new Color(108/255f, 1, 0);

        }

        pHurtBloodPanel.itfCurShowInfo = LabelInfo;

        pHurtBloodPanel.PropertyType = HurtBloodInfor.eAttackProtyType;
  
        // The entry is recorded so that DestoryAllBloodEffect can remove its panel later.
        itfListHurtBloodInfor.Add(HurtBloodInfor);
    }

    public override void OnReConnection()
    {
    }
    #endregion
}
