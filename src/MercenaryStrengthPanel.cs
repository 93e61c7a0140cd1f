/*
 * Drives the screen where one mercenary is strengthened by consuming others: it lists the roster,
 * lets the player pick material mercenaries, previews the resulting level, bonus, progress and
 * gold, and sends the request. The target guid, chosen material guids, forecast level and the
 * bCanAdd flag live in the shared strengthening system, so this panel and others see the same
 * selection. Start must run InitPanel before any display method, and UpdateStrengMercyInfor must
 * seed the running totals before materials are added. Each click or one-key pick goes through
 * OnMateralisCastEquipUpdateInfor, which adds to or subtracts from the totals, replays levels from
 * zero and redraws the left panel. A 3D model of the target can be spun by dragging.
 */
using System;
using System.Collections.Generic;
using AnyPlay;
using UnityEngine;

/// <summary>
/// 佣兵强化界面面板类
/// </summary>
public class MercenaryStrengthPanel : BasePanel
{
    /// <summary>
    /// Parent of the four currency labels; InitPanel resolves it first so the labels can be looked
    /// up under it.
    /// </summary>
    private GameObject m_objObjPropertyInfor;//角色角色资产信息
    private UILabel uiGold;//金币
    private UILabel uiDiamond;//钻石
    private UILabel uiAiXin;//爱心
    private UILabel uiActivity;//活力
    
    /// <summary>
    /// 记录上一次旋转的物品
    /// </summary>
    private GameObject m_objLastClickItem = null;
    //显示佣兵强化前后属性加成变化的信息
    private GameObject m_objLeftInforPanel;
    //佣兵列表
    private GameObject m_objMercenaryListPanel = null;
    /// <summary>
    /// Scroll view holding one row per mercenary except the target; rows are cloned from
    /// m_objMercenaryItem.
    /// </summary>
    private UIScorllViewEx m_uiMercenaryListScrollview;
    private GameObject m_objMercenaryItem = null;
    private GameObject m_objButtonOkBattle = null;
    private GameObject m_objButtonUnBattle = null;
    private GameObject m_objButtonDelete = null;
    //强化等级文本控件
    private UILabel m_uiLabelStrengLevelTip;
    //属性加成百分比文本控件
    private UILabel m_uiLabePropertyAddTip;
    //需要耗费金币数文本控件
    private UILabel m_uiLabeNeedGoldTip;
    //进度条
    private UISlider m_uiExpSlider = null;
    private UILabel m_uiLabelPrecent;
    //物品模型的显示框
    private GameObject m_objModel;
    /// <summary>
    /// Read from the model's Y angle and clamped while dragging; ShowMercenaryInfro seeds it after
    /// placing a new model.
    /// </summary>
    private float RotationY;  //记录鼠标转换的角度
    private Boolean isRotaton = false; //是否正在转换 记录鼠标状态
    private Vector3 formerPosition; //记录上一时刻鼠标位置
    private Vector3 currentPosition; //记录现在时刻鼠标的位置
    //强化需要的数据
    private int nStrengInitLevel = 0;//强化初始等级
    /// <summary>
    /// Besides material experience, this is seeded with the target's own cumulative experience (all
    /// cleared levels plus current progress), so the level walk can start from level zero.
    /// </summary>
    private int nMaterialsExp = 0;//被吞噬佣兵的总经验
    private int nMaterialsGold = 0;//强化所需金币
    //预留颜色变量
    private Color NONE = new Color( 255/255f, 255/255f, 255/255f );
    private Color WHITE = new Color( 47/255f, 32/255f, 24/255f );
    private Color GREEN = new Color( 0/255f, 120/255f, 63/255f );
    private Color BLUE = new Color( 0/255f, 113/255f, 206/255f );
    private Color PURPLE = new Color( 97/255f, 39/255f, 158/255f );
    private Color GOLD = new Color( 243/255f, 72/255f, 1/255f );

    private GameObject m_objLastSelectMaterailItem;//强化材料
    private UILabel m_uiLabelNumTip;
    /// <summary>
    /// Both systems are fetched in Start; if either is missing Start returns early and every other
    /// method would find these null.
    /// </summary>
    private MercenaryEntitySys sysMercy = null;
    private MercenaryStrengthEntitySys sysMercyStrength = null;
    
    /// <summary>
    /// Stops before InitPanel when a system is absent, so no widget is cached and no event
    /// subscription is made.
    /// </summary>
    void Start()
    {
        sysMercy = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY) as MercenaryEntitySys;
        if(sysMercy == null)
        {
            return;
        }
        sysMercyStrength = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY_STRENGTH) as MercenaryStrengthEntitySys;
        if(sysMercyStrength == null)
        {
            return;
        }
        // Order matters: widgets are cached first, then the list is built, then the target model
        // and the totals are set up for later material picks.
        InitPanel();
        RefreshRolePropertyInfor();
        //更新佣兵列表
        UpdateMercenaryListPanel();
        ShowMercenaryInfro();
        UpdateStrengMercyInfor();

        // Keeps the currency labels current while the panel is open; OnDestroy removes this
        // subscription.
        AnyPlay.EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack, false);
    }
    
    /// <summary>
    /// Unsubscribes only while the event manager still exists, so teardown order between this panel
    /// and that manager does not matter.
    /// </summary>
    public void OnDestroy()
    {
        if(AnyPlay.EventServerMgr.IsExits())
        {
            AnyPlay.EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE,OnMainPlayerPropertyChangedCallBack);
        }
    }

    /// <summary>
    /// Refreshes the currency bar only for changes on the main player's gold, diamond, love or
    /// mobility; other entities and properties are ignored.
    /// </summary>
    private void OnMainPlayerPropertyChangedCallBack(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange changeEvent = baseEvent as tagEntityDynPropertChange;
        if(changeEvent != null)
        {
            Player mainPlayer = Global.GetSingel().itfMianPlayer;
            // Casting both sides to object forces a plain reference comparison, bypassing any
            // equality operator the types define.
            if((object)changeEvent.entityTarget == (object)mainPlayer)
            {
                if(changeEvent.eType.Equals(ePlayerDynPropert.Gold)||changeEvent.eType.Equals(ePlayerDynPropert.Diamond)||changeEvent.eType.Equals(ePlayerDynPropert.Love)||changeEvent.eType.Equals(ePlayerDynPropert.Mobility))
                {
                    RefreshRolePropertyInfor();
                }
            }
        }
    }
    
    /// <summary>
    /// Drag-to-spin handling for the target model; does nothing until ShowMercenaryInfro has
    /// created a model.
    /// </summary>
    void Update()
    {
        if(m_objModel == null)
        {
            return;
        }

        //旋转装备模型
        if (Input.GetMouseButtonUp(0)) //关闭旋转
        {
            // Releasing the left button ends a drag, checked before movement so the release frame
            // applies no further rotation.
            isRotaton = false;
        }

        //处于激活状态下时 更新物品的位置
        if (isRotaton)
        {
            // Only horizontal movement counts; the delta is measured from the position stored
            // after the last applied rotation.
            currentPosition = Input.mousePosition;
            if (currentPosition != formerPosition)
            {
                //计算鼠标滑动的方向
                float nSwipeDir = ( currentPosition.x - formerPosition.x );
                // Scales pixels to degrees: a 50 px move right gives 30, and a 200 px move gives
                // 120, which is cut to 80 below.
                float nAngle = 0.6f * nSwipeDir;

                RotationY = m_objModel.transform.eulerAngles.y;//记录初始y的位置
                //防止转动角度
                RotationY = Mathf.Clamp( RotationY, 100, 260 );
                if (RotationY >= 100 && RotationY <= 260)
                {
                    if (nAngle > 0)
                    {
                        // Limits the turn per frame to 80 degrees either way so a fast swipe
                        // cannot spin the model wildly.
                        nAngle = Mathf.Clamp( nAngle, 0, 80 );
                    }
                    else
                    {
                        nAngle = Mathf.Clamp( nAngle, -80, 0 );
                    }
                    // Negated so dragging right turns the model the opposite way around Y from the
                    // raw angle.
                    m_objModel.transform.Rotate( 0, -nAngle, 0 );
                    // Advances the reference point only after rotating, so the next frame measures
                    // just the new movement.
                    formerPosition = currentPosition;
                }
            }
        }

        // A drag starts only when the press lands on the object named "SpriteModeNode" under the
        // UI camera.
        if (UICamera.hoveredObject != null)  //首先判定该物体存在
        {
            if (UICamera.hoveredObject.name.CompareTo( "SpriteModeNode" ) == 0)
            {
                if (Input.GetMouseButtonDown( 0 ))
                {
                    // Storing the press position prevents a jump on the first drag frame.
                    formerPosition = Input.mousePosition;
                    isRotaton = true;
                }
            }
        }
    }

    //主界面初始化
    void InitPanel()
    { 
        // Each widget is looked up only while its field is null, so repeated calls cost nothing;
        // parents are resolved before children (list panel, left panel, slider, currency parent).
        if (m_objMercenaryListPanel == null)
        {
            m_objMercenaryListPanel = GuiManager.GetPanelObj(this.gameObject, "MercenaryListPanel"); 
        }
        if (m_objMercenaryItem == null)
        {
            m_objMercenaryItem = GuiManager.GetPanelObj(m_objMercenaryListPanel, "MercenaryItem");
        }
        if (m_uiMercenaryListScrollview == null)
        {
            m_uiMercenaryListScrollview = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.gameObject, "MercenaryListScrollview"); 
        }
        if (m_objLeftInforPanel == null)
        {
            m_objLeftInforPanel = GuiManager.GetPanelObj(this.gameObject, "LeftInforPanel");
        }
        if (m_uiLabelStrengLevelTip == null)
        {
            m_uiLabelStrengLevelTip = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelStrengLvVal");
        }
        if (m_uiLabePropertyAddTip == null)
        {
            m_uiLabePropertyAddTip = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelProtyAddVal");
        }
        if (m_uiLabeNeedGoldTip == null)
        {
            m_uiLabeNeedGoldTip = GuiManager.GetComponentOnParent<UILabel>(m_objLeftInforPanel, "LabelMoney");
        }
        if (m_uiExpSlider == null)
        {
            m_uiExpSlider = GuiManager.GetComponentOnParent<UISlider>(m_objLeftInforPanel, "Slider");
        }
        if (m_uiLabelPrecent == null)
        {
            // Searched under the slider, so m_uiExpSlider must be resolved first.
            m_uiLabelPrecent = GuiManager.GetComponentOnParent<UILabel>(m_uiExpSlider.gameObject, "LabelPrecent");
        }
        if (m_objButtonOkBattle == null)
        {
            m_objButtonOkBattle = GuiManager.GetPanelObj(m_objMercenaryListPanel, "ButtonOkBattle");
        }
        if (m_objButtonDelete == null)
        {
            m_objButtonDelete = GuiManager.GetPanelObj( this.gameObject, "ButtonDel" );
        }
        if (m_objButtonUnBattle == null)
        {
            m_objButtonUnBattle = GuiManager.GetPanelObj(m_objMercenaryListPanel, "ButtonUnBattle");
        }
        if (m_objObjPropertyInfor == null)
        {
            m_objObjPropertyInfor = GuiManager.GetPanelObj(this.gameObject, "ObjPropertyInfor");
        }
        if (uiGold == null)
        {
            uiGold = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelGold");
        }
        if (uiDiamond == null)
        {
            uiDiamond = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelDiamond");
        }
        if (uiAiXin == null)
        {
            uiAiXin = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelAiXin");
        }
        if (uiActivity == null)
        {
            uiActivity = GuiManager.GetComponentOnParent<UILabel>(m_objObjPropertyInfor, "LabelActivity");
        }
        if (m_uiLabelNumTip == null)
        {
            m_uiLabelNumTip = GuiManager.GetComponentOnParent<UILabel>( this.gameObject, "LabelMaterialsNum" );
        }
    }

    /// <summary>
    /// 刷新角色资产
    /// </summary>
    public void RefreshRolePropertyInfor()
    {
        // Values come straight from the main player's dynamic properties as text.
        uiGold.text = EntityManager.GetEntityDynPptVal( Global.GetSingel().itfMianPlayer, "Gold" );
        uiDiamond.text = EntityManager.GetEntityDynPptVal( Global.GetSingel().itfMianPlayer, "Diamond" );
        // Love and mobility are shown against fixed maxima of 999 and 20.
        uiAiXin.text = EntityManager.GetEntityDynPptVal( Global.GetSingel().itfMianPlayer, "Love" ) + "/999" ;
        uiActivity.text = EntityManager.GetEntityDynPptVal( Global.GetSingel().itfMianPlayer, "Mobility" ) + "/20";
    }
    
    /// <summary>
    /// 召唤师更新排序
    /// </summary>
    public void UpdateMercenaryListPanel()
    {
        // The sort button stays disabled when the roster is empty and is re-enabled after a sort.
        UIButton ninebox = GuiManager.GetComponentOnParent<UIButton>(this.gameObject,"ButtonSort");
        if(ninebox != null)
        {
            ninebox.isEnabled = false;
        }

        if ( sysMercy.itfListTagMercenaryInfor.Count > 0 )
        {
            // Sorts the shared roster in place, so any other user of this list sees the new order;
            // the rebuilt rows follow it.
            sysMercy.itfListTagMercenaryInfor.Sort( ItemManager.SortMercenaryRule );
            if(ninebox != null)
            {
                ninebox.isEnabled = true;
            }
        }

        // Rows are always rebuilt, even with an empty roster, so stale rows are cleared.
        CreatScrollViewPanel();
    }
    
    /// <summary>
    /// 创建orSclorllView滚动列表
    /// </summary>
    public void CreatScrollViewPanel()
    {
        // Old rows are removed before refilling so a rebuild never duplicates entries.
        m_uiMercenaryListScrollview.ClearAllItem();
        // Row names start at "Mercenary1"; the index advances only when a row is created, so
        // skipping the target leaves no gap: roster [A, target, B] gives Mercenary1 for A and
        // Mercenary2 for B.
        int nIndex = 1;
        if ( sysMercy.itfListTagMercenaryInfor.Count > 0 )
        {
            foreach ( tagMercenaryInfor tagItem in sysMercy.itfListTagMercenaryInfor )
            {
                // Returns false only for the mercenary being strengthened.
                if(CreateMercenaryListItem( nIndex, m_uiMercenaryListScrollview, tagItem, m_objMercenaryItem ))
                {
                    nIndex++;
                }
            }
        }
    }
    
    /// <summary>
    /// Queues one row for tagItem on the scroll view and reports whether a row was added; the
    /// target is never listed.
    /// </summary>
    public bool CreateMercenaryListItem( int nIndex, UIScorllViewEx uiscroll, tagMercenaryInfor tagItem, GameObject itemTemp )
    {
        //正在强化的佣兵不显示在列表中
        if(sysMercyStrength.itfStrStrengthMercenaryGuid.CompareTo(tagItem.strGuid)==0)
        {
            // Keeps the target out of the list so it cannot be picked as its own material.
            return false;
        }

        // The delegate captures tagItem and fills the row object it is given; any missing child
        // widget makes it return before later fields are filled.
        OnItemUpdateFucAutoInit onPreListItem = delegate( GameObject objItem )
        {
            //item列表项的各项控件赋值
            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>( objItem, "LabelGuid" );
            if ( uiGuid == null )
            {
                return;
            }

            UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>( objItem, "LabelSid" );
            if (uiSid == null )
            {
                return;
            }
            UILabel uiName = GuiManager.GetComponentOnParent<UILabel>( objItem, "LabelName" );
            if ( uiName == null )
            {
                return;
            }
            UISprite uiMercenaryPic = GuiManager.GetComponentOnParent<UISprite>( objItem, "PlayerPic" );
            if (uiMercenaryPic == null )
            {
                return;
            }
            UISprite uiMercenaryQupcurity = GuiManager.GetComponentOnParent<UISprite>( objItem, "StarLevel" );
            if (uiMercenaryQupcurity == null )
            {
                return;
            }
            UILabel uiMercenaryLevel = GuiManager.GetComponentOnParent<UILabel>( objItem, "LabelLv" );
            if ( uiMercenaryLevel == null )
            {
                return;
            }
            UILabel uiNewLabel = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelNew");
            if (uiNewLabel == null)
            {
                return;
            }
            GameObject objLabelTip = GuiManager.GetPanelObj( objItem, "LabelBattleTip" );
            if ( objLabelTip == null )
            {
                return;
            }
            //新增选中对勾
            UISprite spriteChoose = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteChooseLight");
            if (spriteChoose == null)
            {
                return;
            }

            // The hidden guid label is what click handlers and the one-key pick read to identify a
            // row.
            uiGuid.text = tagItem.strGuid;
            //已经强化选过的佣兵在界面显示为选中
            if (sysMercyStrength.itfListMaterialsGuid.Exists(child => { return child.CompareTo(uiGuid.text) == 0;}))
            {
                // Rows rebuilt after a sort keep the choose mark for guids already in the
                // materials list; the mark is only switched on here.
                spriteChoose.gameObject.SetActive(true);
            }
            uiSid.text = tagItem.nSid.ToString();
            uiMercenaryLevel.text = tagItem.nLv.ToString();
            // The new tag is only updated when the new-mercenary list has entries; the match is by
            // object reference, not by guid.
            if (sysMercy.itfListNewMercenaryInfor.Count > 0)
            {
                if (sysMercy.itfListNewMercenaryInfor.Exists(child => { return child == tagItem; }))
                {
                    uiNewLabel.gameObject.SetActive(true);
                }
                else
                {
                    uiNewLabel.gameObject.SetActive(false);
                }
            }
            //根据佣兵Sid查找相应佣兵的属性字段，对应赋值
            Property<eNpcDataPropert> pDataVal = DataManager.GetSingel().itfNPCDataPropert.GetProperty( tagItem.nSid );
            if ( pDataVal != null )
            {
                //NPC图标显示
                uiMercenaryPic.spriteName = pDataVal.ToString( eNpcDataPropert.Icon );
                // The name is wrapped as a localisation key marker rather than shown as raw text.
                uiName.text = "*<"+ pDataVal.ToString( eNpcDataPropert.Name )+">*";
                int quality = pDataVal.ToInt( eNpcDataPropert.StarLv );
                // The star sprite is 32 px per star, so a 3-star mercenary gets a 96 px wide
                // strip.
                uiMercenaryQupcurity.width = 32 * quality;
            }
            //出战标签显示
            if ( sysMercy.itfListBattleMercenaryGuid.Exists( child => { return child.CompareTo( tagItem.strGuid ) == 0; } ) )
            {
                objLabelTip.SetActive( true );
            }
            else
            {
                objLabelTip.SetActive( false );
            }
        };
        //函数入栈待引用
        uiscroll.AddItemDelayEx( itemTemp, onPreListItem, "Mercenary"+ nIndex, null );
        // True tells CreatScrollViewPanel to advance the row index.
        return true;
    }
    
    /// <summary>
    /// 佣兵点击事件
    /// </summary>
    /// <param name="obj"></param>
    public void OnMercenaryClick( GameObject obj )
    {
        // Rows are identified by their hidden guid label rather than by the row object.
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>( obj, "LabelGuid" );
        if (uiGuid == null)
        {
            return;
        }
        //该佣兵是正在强化的物品
        if ( sysMercyStrength.itfStrStrengthMercenaryGuid.CompareTo(uiGuid.text) == 0)
        {
            // Clicks on the target, on unknown guids and on battle mercenaries do nothing and
            // leave the count label unchanged.
            return;
        }
        // The lookup also supplies the data needed to compute this material's experience and cost.
        tagMercenaryInfor materialItem = sysMercy.GetMercyByGuid( uiGuid.text );
        if ( materialItem == null )
        {
            return;
        }
        //出战的佣兵不可选为强化材料
        if (sysMercy.itfListBattleMercenaryGuid.Exists(child => { return child.CompareTo( uiGuid.text ) == 0; }))
        {
            // Battle mercenaries cannot be consumed, so their clicks are ignored.
            return;
        }
        //该佣兵物品未被选为强化材料
        if (!sysMercyStrength.itfListMaterialsGuid.Exists(child => { return child.CompareTo(uiGuid.text) == 0; }))
        {
            // Adding is allowed only while a target exists and is still below its maximum level.
            tagMercenaryInfor Mercyitem = sysMercy.GetMercyByGuid(sysMercyStrength.itfStrStrengthMercenaryGuid);
            if(Mercyitem != null)
            {
                Property<eNpcDataPropert> nInitAtt = DataManager.GetSingel().itfNPCDataPropert.GetProperty(Mercyitem.nSid);
                if(nInitAtt == null)
                {
                    return;
                }
                // Adding also requires the forecast level, the stored level and bCanAdd to allow
                // more materials.
                int nMaxLv = nInitAtt.ToInt(eNpcDataPropert.StrengMaxLv);
                //被强化的武器不够强化的条件，可不再选取强化材料
                if ( sysMercyStrength.itfNowStrengMercyForcastLv < nMaxLv && Mercyitem.nStrengLv < nMaxLv && sysMercyStrength.bCanAdd )
                {
                    // Passing the materials list lets the method append this guid only once the
                    // preview succeeds.
                    OnMateralisCastEquipUpdateInfor( materialItem, true, sysMercyStrength.itfListMaterialsGuid );//佣兵强化
                    //改变选中物品的选中状态
                    GameObject objScrollItem = GuiManager.GetPanelObj( m_uiMercenaryListScrollview.gameObject, "Grid" );
                    if (objScrollItem == null)
                    {
                        return;
                    }
                    foreach ( Transform contentPackageItem in objScrollItem.transform )
                    {
                        if (sysMercyStrength.itfListMaterialsGuid.Exists(child => { return child.CompareTo(uiGuid.text) == 0; }))
                        {
                            UISprite spriteChoose = GuiManager.GetComponentOnParent<UISprite>(obj, "SpriteChooseLight");
                            if (spriteChoose != null)
                            {
                                spriteChoose.gameObject.SetActive(true);
                            }
                        }
                    }
                }
            }
        }
        else //该佣兵物品已被选为强化材料
        {
            UISprite spriteChoose = GuiManager.GetComponentOnParent<UISprite>( obj, "SpriteChooseLight" );
            if (spriteChoose != null)
            {
                spriteChoose.gameObject.SetActive(false);
            }
            // The guid is removed before recomputing; no list is passed, so nothing is appended
            // back.
            sysMercyStrength.itfListMaterialsGuid.Remove(uiGuid.text);
            // With bAdd false the same experience and gold this material added earlier are
            // subtracted, and the preview is redrawn from the reduced totals.
            OnMateralisCastEquipUpdateInfor( materialItem, false );
        }
        // Both branches finish by refreshing the selected-count label.
        m_objLastSelectMaterailItem = obj;
        UpdateSelectMaterialsTip();
    }
    
    /// <summary>
    /// 佣兵的强化操作
    /// </summary>
    /// <param name="materialItem"></param>
    /// <param name="bAdd"></param>
    /// <param name="listMaterials"></param>
    /// <returns></returns>
    public bool OnMateralisCastEquipUpdateInfor(tagMercenaryInfor materialItem, bool bAdd, List<string> listMaterials = null)
    {
        // Adds (bAdd true) or removes one material's experience and gold from the running totals,
        // replays the target's levels from zero to forecast the result, redraws the left panel
        // and, when adding with a list, appends the material guid. Returns false when the add must
        // stop, either from missing data or from the level caps.
        tagMercenaryInfor Mercyitem = sysMercy.GetMercyByGuid(sysMercyStrength.itfStrStrengthMercenaryGuid);
        if ( Mercyitem == null )
        {
            return false;
        }
        Property<eNpcDataPropert> nInitAtt = DataManager.GetSingel().itfNPCDataPropert.GetProperty(Mercyitem.nSid);
        if (nInitAtt == null)
        {
            return false;
        }
        Property<eNpcDataPropert> nMaterialAtt = DataManager.GetSingel().itfNPCDataPropert.GetProperty(materialItem.nSid);
        if (nMaterialAtt == null)
        {
            return false;
        }
        // A target already at its table maximum accepts nothing; bCanAdd is cleared so later
        // clicks are refused up front.
        if (nStrengInitLevel >= nInitAtt.ToInt(eNpcDataPropert.StrengMaxLv))
        {
            // In the code shown, this is the only place bCanAdd is set false.
            sysMercyStrength.bCanAdd = false;
            return false;
        }
        int nItemInitLvUpMaxExp = Mercyitem.nStrengingExp;//被强化装备自身的经验
        int nInitNpcQuality = nInitAtt.ToInt(eNpcDataPropert.StarLv);//从数据库中取被强化佣兵的品质
        float nStrengInitPtyAdd = 0;//强化属性加成
        Property<eMercyStrengLvToProtyAddDataPropert> pCurStrengDataVal = null;
        // Level 0 has no bonus row, so the bonus stays 0 without a lookup.
        if ( nStrengInitLevel > 0 )
        {
            pCurStrengDataVal = DataManager.GetSingel().itfMercyStrengLvToProtyAddDataPropert.GetProperty(nStrengInitLevel);
            if(pCurStrengDataVal != null)
            {
                nStrengInitPtyAdd = pCurStrengDataVal.ToFloat(eMercyStrengLvToProtyAddDataPropert.PropertyAdd);
            }
        }
        // A material is worth its base experience, plus the experience of every strength level it
        // has cleared, plus its current progress.
        int nMaterialExp = nMaterialAtt.ToInt(eNpcDataPropert.StrengGiveExp);//从数据库中取材料道具的经验
        int nMaterialUpNum = materialItem.nStrengLv;
        int nMaterialsQuality = nMaterialAtt.ToInt(eNpcDataPropert.StarLv);
        List<tagMercenaryStrengInfor> listNpcStrengInfor = null;
        // The per-level table is chosen by the material's own star level, since its cleared levels
        // were earned on that table.
        sysMercyStrength.itfdicQualityToStreng.TryGetValue(nMaterialsQuality,out listNpcStrengInfor);//根据被吞噬物品品质查强化等级-》加经验
        if (listNpcStrengInfor == null)
        {
            return false;
        }
        int nLvUpMaterialExp = 0;
        
        // Sums the first nStrengLv entries: a level-2 material whose table starts 50, 80 adds 130.
        if (nMaterialUpNum > 0)
        {
            for (int nIndex = 0; nIndex != nMaterialUpNum; nIndex++)
            {
                int upExp = listNpcStrengInfor[nIndex].nLvUpExp;
                nLvUpMaterialExp += upExp;
            }
        }
        
        // Example: base 100 plus cleared 130 plus own progress 20 gives 250 experience.
        int nItemSelfExp = materialItem.nStrengingExp;//材料道具自身经验
        //材料道具总经验值
        int nMaterialTotalExp = nMaterialExp+ nLvUpMaterialExp + nItemSelfExp;
        //从数据库中取材料道具需要的金币数
        int nInitCoin =nMaterialAtt.ToInt( eNpcDataPropert.StrengNeedMoney );
        List<tagMercenaryStrengInfor> listNpcStrengInforHp = null;
        sysMercyStrength.itfdicQualityToStreng.TryGetValue(nInitNpcQuality,out listNpcStrengInforHp);//根据被强化佣兵品质查各强化等级的升级经验
        if (listNpcStrengInforHp == null)
        {
            return false;
        }
        //获取被强化道具对应等级加的经验
        int nStrengInitNpcLevelUpExp = 0;
        // The walk starts at level zero, so the first threshold is the target table's first entry.
        nStrengInitNpcLevelUpExp = listNpcStrengInforHp[0].nLvUpExp;
        // Remove subtracts the same computed amount Add used, so totals balance when a material is
        // toggled on and off.
        if(bAdd)
        {
            nMaterialsExp += nMaterialTotalExp;
            nMaterialsGold += nInitCoin;
        }
        else
        {
            nMaterialsExp -= nMaterialTotalExp;
            nMaterialsGold -= nInitCoin;
        }
        int nMaxTotalExp = 0;
        // Total experience needed to clear every entry in the target's table.
        for (int nIndex = 0; nIndex != listNpcStrengInforHp.Count; nIndex++)
        {
            int upExp = listNpcStrengInforHp[nIndex].nLvUpExp;
            nMaxTotalExp += upExp;
        }
        //防止经验溢出
        if (nMaterialsExp > nMaxTotalExp)
        {
            // Above the table's total, the add is refused only if the previous forecast already
            // reached 60; totals have already changed at this point.
            if (sysMercyStrength.itfNowStrengMercyForcastLv >= 60)
            {
                return false;
            }
        }
        //控件显示吞噬强化后更新
        int nCurCalStrengLv = 0;//当前计算的强化等级
        // nMaterialsExp already holds the target's own cumulative experience, so this walk covers
        // old and new experience together.
        int nCountStrengExp = nMaterialsExp;
        if ( nCountStrengExp - nStrengInitNpcLevelUpExp >= 0 )
        {
            // Each pass clears one level while the remaining experience covers the current
            // threshold, up to 60 levels.
            while ( ( nCountStrengExp - nStrengInitNpcLevelUpExp >= 0 ) && nCurCalStrengLv < 60 )
            {
                nCurCalStrengLv++;
                //强化等级不能超过数据库中的设定
                if (nCurCalStrengLv >= nInitAtt.ToInt(eNpcDataPropert.StrengMaxLv))
                {
                    // At the maximum the loop stops before subtracting, so the remainder still
                    // contains that level's experience.
                    nCurCalStrengLv = nInitAtt.ToInt(eNpcDataPropert.StrengMaxLv);//用历史变量存吞噬的等级上限
                    break;
                }
                // Example with thresholds 100, 200, 300 and 350 experience: level 1 leaves 250,
                // level 2 leaves 50, and 50 < 300 stops at level 2.
                nCountStrengExp -= nStrengInitNpcLevelUpExp;
                int nLvIndex = nCurCalStrengLv;
                if(nLvIndex >= nInitAtt.ToInt(eNpcDataPropert.StrengMaxLv))
                {
                    nLvIndex = nInitAtt.ToInt(eNpcDataPropert.StrengMaxLv);
                }
                // The next threshold is the entry at the new level's index, which is the
                // requirement for the following level when the table is ordered from level 1.
                nStrengInitNpcLevelUpExp = listNpcStrengInforHp[nLvIndex].nLvUpExp;
            }

            // The forecast is shared so click handlers can compare it with the maximum before
            // allowing more materials.
            sysMercyStrength.itfNowStrengMercyForcastLv = nCurCalStrengLv;
            Property<eMercyStrengLvToProtyAddDataPropert> pStrengAddData = DataManager.GetSingel().itfMercyStrengLvToProtyAddDataPropert.GetProperty( nCurCalStrengLv );
            float nStrengAtt = pStrengAddData.ToFloat(eMercyStrengLvToProtyAddDataPropert.PropertyAdd);
            if (nCurCalStrengLv > nStrengInitLevel)
            {
                // Shows before and after, such as "+0->+2", when the materials raise the level.
                m_uiLabelStrengLevelTip.text = "+" + nStrengInitLevel.ToString()+"->"+"+"+nCurCalStrengLv.ToString();
                m_uiLabePropertyAddTip.text = "+"+(nStrengInitPtyAdd*100).ToString()+"%"+"->"+(nStrengAtt*100).ToString()+"%";
                m_uiExpSlider.value = 1;
                UISprite foreGround = GuiManager.GetComponentOnParent<UISprite>(m_uiExpSlider.gameObject, "Foreground");
                if ( foreGround != null )
                {
                    foreGround.gameObject.SetActive( true );
                }

                //百分比的时候 按照每一级的百分之100来算
                int nInitPrecent = (nCurCalStrengLv - nStrengInitLevel ) * 100;
                // Percent counts 100 per gained level plus progress into the next: from 0 to 2
                // with 50 of 300 left gives 200 + 16 = 216%.
                if ((nCountStrengExp > 0)&&(nCurCalStrengLv<15))
                {
                    nInitPrecent += (int)((float)nCountStrengExp / (float)nStrengInitNpcLevelUpExp * 100);
                }
                m_uiLabelPrecent.text = nInitPrecent.ToString() + "%";
            }
            else
            {
                m_uiLabelStrengLevelTip.text = "+" + nStrengInitLevel.ToString();
                m_uiLabePropertyAddTip.text = "+" + (nStrengInitPtyAdd*100).ToString() + "%";
                    // Without a level gain the bar shows leftover progress against the next
                    // threshold.
                    m_uiExpSlider.value = (float)nCountStrengExp / (float)nStrengInitNpcLevelUpExp;
                UISprite foreGround = GuiManager.GetComponentOnParent<UISprite>(m_uiExpSlider.gameObject, "Foreground");
                if (m_uiExpSlider.value <= 0)
                {
                    if (foreGround != null)
                    {
                        foreGround.gameObject.SetActive(false);
                    }
                }
                else
                {
                    if (foreGround != null)
                    {
                        foreGround.gameObject.SetActive(true);
                    }
                }
                m_uiLabelPrecent.text = ((int)((float)nCountStrengExp / (float)nStrengInitNpcLevelUpExp * 100)).ToString() + "%";
            }
            // Gold is the sum of the cost of every material currently chosen.
            m_uiLabeNeedGoldTip.text = nMaterialsGold.ToString();
            //基础强化等级达到60时候不能再选择材料了
            if (sysMercyStrength.itfNowStrengMercyForcastLv >= 60)
            {
                // At 60 the guid is still appended but false is returned, which makes the one-key
                // pick stop after this material.
                if ((listMaterials != null) && bAdd)
                {
                    string sNowGuid = materialItem.strGuid;
                    listMaterials.Add(sNowGuid);
                }
                return false;
            }
        }
        else //未升级情况下，经验进度条的显示
        {
            // Here the total is below the first threshold, so the forecast stays at the initial
            // level and the bar uses the raw total.
            sysMercyStrength.itfNowStrengMercyForcastLv = nStrengInitLevel;
            m_uiLabelStrengLevelTip.text = "+" + nStrengInitLevel.ToString();
            m_uiLabePropertyAddTip.text = "+" + ( nStrengInitPtyAdd*100 ).ToString() + "%";
            m_uiLabeNeedGoldTip.text = nMaterialsGold.ToString();
            // Example: 40 experience against a first threshold of 100 gives 0.4 on the bar and
            // "40%".
            m_uiExpSlider.value = (float)nMaterialsExp / (float)nStrengInitNpcLevelUpExp;
            UISprite foreGround = GuiManager.GetComponentOnParent<UISprite>( m_uiExpSlider.gameObject, "Foreground" );
            if ( m_uiExpSlider.value <= 0 )
            {
                if ( foreGround != null )
                {
                    foreGround.gameObject.SetActive( false );
                }
            }
            else
            {
                if (foreGround != null)
                {
                    foreGround.gameObject.SetActive(true);
                }
            }
            m_uiLabelPrecent.text = ((int)((float)nMaterialsExp / (float)nStrengInitNpcLevelUpExp * 100)).ToString()+"%";
        }

        // Appending last means the guid enters the list only after the totals and preview include
        // it.
        if ((listMaterials != null) && bAdd)
        {
            string sNowGuid = materialItem.strGuid;
            listMaterials.Add(sNowGuid);
        }
        // True lets callers keep adding materials.
        return true;
    }
    
    /// <summary>
    /// 更新选中强化材料
    /// </summary>
    public void UpdateSelectMaterialsTip()
    {
        // Shows chosen materials against the roster size less one: with 8 mercenaries and 3 chosen
        // it reads "3/7".
        int nTotleNum = sysMercyStrength.itfListMaterialsGuid.Count;
        m_uiLabelNumTip.text = nTotleNum.ToString() + "/" + ( sysMercy.itfListTagMercenaryInfor.Count - 1).ToString();
    }
    
    /// <summary>
    /// 界面添加佣兵信息显示
    /// </summary>
    public void ShowMercenaryInfro()
    {
        // Fills the left panel with the target's details and replaces the rotatable model; without
        // a target or its data nothing changes.
        tagMercenaryInfor Mercyitem = sysMercy.GetMercyByGuid(sysMercyStrength.itfStrStrengthMercenaryGuid);
        if ( Mercyitem == null )
        {
            return;
        }
        // Stores the target guid on the panel; CreateNpc below reads guid and sid back from these
        // labels.
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>( m_objLeftInforPanel, "LabelGuid" );
        if ( uiGuid == null )
        {
            return;
        }
        UILabel uiName = GuiManager.GetComponentOnParent<UILabel>( m_objLeftInforPanel, "LabelName" );
        if (uiName == null)
        {
            return;
        }
        UISprite uiQuility = GuiManager.GetComponentOnParent<UISprite>( m_objLeftInforPanel, "StarLevel" );
        if (uiQuility == null)
        {
            return;
        }
        UILabel uiLevel = GuiManager.GetComponentOnParent<UILabel>( m_objLeftInforPanel, "LabelLvValue" );
        if ( uiLevel == null )
        {
            return;
        }
        UILabel uiQuilityTip = GuiManager.GetComponentOnParent<UILabel>( m_objLeftInforPanel, "LabelQuility" );
        if (uiQuilityTip == null)
        {
            return;
        }
        UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>( m_objLeftInforPanel, "LabelLeftSid" );
        if (uiSid == null)
        {
            return;
        }
        //根据佣兵Sid来添加界面显示
        Property<eNpcDataPropert> pDataVal = DataManager.GetSingel().itfNPCDataPropert.GetProperty(Mercyitem.nSid);
        if (pDataVal == null)
        {
            return;
        }
        // The name is set as a localisation marker, converted through AdaptationLabelLanguage, and
        // then line-break sequences are turned into spaces so it stays on one line.
        uiName.text = "*<" + pDataVal.ToString( eNpcDataPropert.Name) + ">*";
        // "/n" is replaced before translation and the escaped backslash-n after it, so both forms
        // end up as spaces.
        String strName = uiName.text.Replace("/n", " ");
        DataManager.GetSingel().AdaptationLabelLanguage(ref strName);
        String strNameTemp = strName.Replace("\\n", " ");
        uiName.text = strNameTemp;
        uiSid.text = Mercyitem.nSid.ToString();
        uiLevel.text = Mercyitem.nLv.ToString();
        uiGuid.text = Mercyitem.strGuid;
        // Star level sets the star strip width (32 px each) and picks the quality text and colour.
        int quality = pDataVal.ToInt( eNpcDataPropert.StarLv);
        uiQuility.width = 32 * quality;
        // Only star levels 1 to 5 change the quality label; any other value leaves the previous
        // text and colour.
        if ( quality == 1 )
        {
            uiQuilityTip.text = "*<28338>*";
            uiQuilityTip.color = NONE;
        }
        else if ( quality == 2 )
        {
            uiQuilityTip.text = "*<28339>*";
            uiQuilityTip.color = GREEN;
        }
        else if ( quality == 3 )
        {
            uiQuilityTip.text = "*<28340>*";
            uiQuilityTip.color = BLUE;
        }
        else if ( quality == 4 )
        {
            uiQuilityTip.text = "*<28341>*";
            uiQuilityTip.color = PURPLE;
        }
        else if ( quality == 5 )
        {
            uiQuilityTip.text = "*<28342>*";
            uiQuilityTip.color = GOLD;
        }

        // A temporary NPC is created only to read its scale, and is released at the end of this
        // method.
        NPC npc = EntityManager.GetSingel().CreateNpc(uiGuid.text, int.Parse(uiSid.text), Vector3.zero, Mercyitem.nLv, Mercyitem.nStrengLv, false, false);
        if (npc == null)
        {
            Debug.LogError("无此npc");
            return;
        }

        // The previous model is destroyed before the new one is cloned, so rebuilding never leaves
        // two models.
        GameObject.Destroy(m_objModel);
        //克隆物品模型 
        if (pDataVal != null)
        {
            // The clone comes from the monster resource path using the target's ModelID.
            m_objModel = Instantiate( ResourceManager.LoadResources< GameObject >( ResourceManager.STR_PATH_MONSTER, pDataVal.ToString( eNpcDataPropert.ModelID ) ) ) as GameObject;
        }
        GameObject modelNodeImg = GuiManager.GetPanelObj( this.gameObject, "ModeNode" );
        if ( modelNodeImg != null )
        {
            //设置物品模型属性
            NavMeshAgent tempNav = m_objModel.GetComponent<NavMeshAgent>();
            if (tempNav != null )
            {
                tempNav.enabled = false;
            }
            // Navigation and the box collider are turned off on the clone so the display copy does
            // not move or block UI clicks.
            m_objModel.SetActive( true );
            m_objModel.name = "BagMode";
            m_objModel.transform.parent = modelNodeImg.transform;
            m_objModel.transform.localPosition = Vector3.zero;
            // The clone copies the temporary NPC's scale and sits at the node's origin, turned 180
            // degrees to face the camera.
            m_objModel.transform.localScale = npc.itfObjTarget.transform.localScale;
            m_objModel.transform.localEulerAngles = new Vector3( 0, -180, 0 );

            m_objModel.animation.playAutomatically = false;
            m_objModel.animation.clip = null;
            m_objModel.animation.Play( pDataVal.ToString( eNpcDataPropert.StandAni ) );
            // Layer 5 is Unity's built-in UI layer, so the UI camera renders the model.
            NGUITools.SetLayer( m_objModel, 5 );
            BoxCollider box = m_objModel.GetComponent<BoxCollider>();
            if ( box != null )
            {
                box.enabled = false;
            }
        }
        // Seeds the rotation state so a drag starting now measures from the current mouse
        // position.
        RotationY = m_objModel.transform.eulerAngles.y;
        formerPosition = Input.mousePosition;
        
        // Releases the temporary NPC now that its scale has been copied.
        EntityManager.DestoryLinkEntity(npc);
    }
    
    /// <summary>
    /// 佣兵强化属性显示-包括属性加成、当前等级、强化需求金币数、滑动条等
    /// </summary>
    public void UpdateStrengMercyInfor()
    {
        //重置统计的经验
        nMaterialsExp = 0;
        // Totals are cleared first, so this also serves as a full reset after a strengthen or a
        // reopen.
        nMaterialsGold = 0;

        // Without a target the panel shows zero level, bonus, gold and progress and leaves the
        // totals at zero.
        tagMercenaryInfor Mercyitem = sysMercy.GetMercyByGuid(sysMercyStrength.itfStrStrengthMercenaryGuid);
        if (Mercyitem == null)
        {
            m_uiLabelStrengLevelTip.text = "+0";
            m_uiLabePropertyAddTip.text = "+0";
            m_uiLabeNeedGoldTip.text = "0";
            m_uiExpSlider.value = 0;
            UISprite foreGround = GuiManager.GetComponentOnParent<UISprite>(m_uiExpSlider.gameObject, "Foreground");
            if (foreGround != null)
            {
                foreGround.gameObject.SetActive(false);
            }
            m_uiLabelPrecent.text = "0%";
            return;
        }
        
        Property<eNpcDataPropert> pItemProperty = DataManager.GetSingel().itfNPCDataPropert.GetProperty(Mercyitem.nSid);
        if (pItemProperty == null)
        {
            return;
        }

        //记录武器初始强化等级
        nStrengInitLevel = Mercyitem.nStrengLv;

        //当强化前等级小于最大改装等级的时候继续执行
        if (nStrengInitLevel < pItemProperty.ToInt(eNpcDataPropert.StrengMaxLv))
        {
            // Below the maximum: show current level, bonus, zero gold and progress toward the next
            // level.
            float nInitPropertyPer = 0;//本身具有的百分比属性加成初始为0
            Property<eMercyStrengLvToProtyAddDataPropert> pCurStrengDataVal = null;
            if (nStrengInitLevel > 0)
            {
                pCurStrengDataVal = DataManager.GetSingel().itfMercyStrengLvToProtyAddDataPropert.GetProperty(nStrengInitLevel);
                if(pCurStrengDataVal != null)
                {
                    nInitPropertyPer = pCurStrengDataVal.ToFloat(eMercyStrengLvToProtyAddDataPropert.PropertyAdd);
                }
            }

            // Stored progress inside the current level, measured against the next level's
            // requirement.
            int ndata = Mercyitem.nStrengingExp;
            int nQuality = pItemProperty.ToInt(eNpcDataPropert.StarLv);
            List<tagMercenaryStrengInfor> ListInitMercyStrengInfor = null;
            sysMercyStrength.itfdicQualityToStreng.TryGetValue(nQuality, out ListInitMercyStrengInfor);
            if (ListInitMercyStrengInfor == null)
            {
                return;
            }
            int nInitNpcStrengExp = 0;//当前等级强化升级的需求经验
            // The requirement is the table entry for the next level; a target at +2 uses the entry
            // with nLv 3.
            tagMercenaryStrengInfor matchItem = ListInitMercyStrengInfor.Find(child => { return child.nLv == nStrengInitLevel + 1; });
            if (matchItem == null)
            {
                return;
            }
            nInitNpcStrengExp = matchItem.nLvUpExp;
            //佣兵强化界面属性显示——初始显示

            m_uiLabelStrengLevelTip.text = "+" + nStrengInitLevel.ToString();
            m_uiLabePropertyAddTip.text = "+" + (nInitPropertyPer*100).ToString() + "%";
            if (nStrengInitLevel == 0)
            {
                m_uiLabePropertyAddTip.text = "+0%";
            }
            m_uiLabeNeedGoldTip.text = "0";
            //等级进度值
            m_uiExpSlider.value = (float)ndata/(float)nInitNpcStrengExp;

            // The bar's foreground is hidden at zero progress so an empty bar shows no sliver.
            UISprite foreGround = GuiManager.GetComponentOnParent<UISprite>(m_uiExpSlider.gameObject, "Foreground");
            if (m_uiExpSlider.value <= 0)
            {
                if (foreGround != null)
                {
                    foreGround.gameObject.SetActive(false);
                }
            }
            else
            {
                if (foreGround != null)
                {
                    foreGround.gameObject.SetActive(true);
                }
            }
            // Example: 50 progress against 300 gives 0.166 on the bar and "16%".
            m_uiLabelPrecent.text = ((int)((float)ndata / (float)nInitNpcStrengExp * 100)).ToString() + "%";
            if (nStrengInitLevel >= 1)
            {
                // Adds every cleared level's requirement to the totals; with entries 100 and 200
                // cleared and 50 progress the baseline is 350.
                for (int nIndex = 0; nIndex != ListInitMercyStrengInfor.Count; nIndex++)
                {
                    int nMatchLv = ListInitMercyStrengInfor[nIndex].nLv;
                    if (nMatchLv <= nStrengInitLevel)
                    {
                        int upExp = ListInitMercyStrengInfor[nIndex].nLvUpExp;
                        nMaterialsExp += upExp;
                    }
                }
            }
            // Adding the current progress makes nMaterialsExp the target's full cumulative
            // experience before any material.
            nMaterialsExp += ndata;
        }
        else
        {
            // At the maximum the panel shows a full bar, "MAX" and no gold, and the totals stay at
            // zero.
            m_uiLabelStrengLevelTip.text = "+" + nStrengInitLevel.ToString();
            float nInitPropertyPer = 0;//本身具有的百分比属性加成
            Property<eMercyStrengLvToProtyAddDataPropert> pCurStrengDataVal = null;
            if (nStrengInitLevel > 0)
            {
                pCurStrengDataVal = DataManager.GetSingel().itfMercyStrengLvToProtyAddDataPropert.GetProperty(nStrengInitLevel);
                if(pCurStrengDataVal != null)
                {
                    nInitPropertyPer = pCurStrengDataVal.ToFloat(eMercyStrengLvToProtyAddDataPropert.PropertyAdd);
                }
            }
            m_uiLabePropertyAddTip.text = "+" + ((int)(nInitPropertyPer*100)).ToString() + "%" ;
            m_uiLabeNeedGoldTip.text = string.Empty;
            m_uiExpSlider.value = 1;
            UISprite foreGround = GuiManager.GetComponentOnParent<UISprite>(m_uiExpSlider.gameObject, "Foreground");
            if (foreGround != null)
            {
                foreGround.gameObject.SetActive(true);
            }
            // No more materials can raise this target, which the click checks refuse via the
            // maximum level.
            m_uiLabelPrecent.text = "MAX";
        }
    }

    /// <summary>
    /// 按钮点击事件     按钮名称：一键排序
    /// </summary>
    public void OnSortBtnClick()
    {
        // Re-sorts and rebuilds the rows; chosen materials keep their choose marks because the
        // list is not cleared.
        UpdateMercenaryListPanel();
    }
    /// <summary>
    /// 按钮点击事件，按钮名称:一键选材料按钮
    /// </summary>
    public void OnOneKeyChoiceBtnClick()
    {
        // Walks the rows in display order, so the sort order decides which mercenaries are picked
        // first.
        GameObject objScrollItem = GuiManager.GetPanelObj( m_uiMercenaryListScrollview.gameObject, "Grid" );
        if (objScrollItem == null)
        {
            return;
        }
        foreach ( Transform contentPackageItem in objScrollItem.transform )
        {
            // A row without a guid label ends the whole pick, not just that row.
            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>( contentPackageItem.gameObject, "LabelGuid" );
            if (uiGuid == null)
            {
                return;
            }
            //被强化的物品不能被添加
            if (sysMercyStrength.itfStrStrengthMercenaryGuid.CompareTo(uiGuid.text) == 0)
            {
                continue;
            }
            //已被选入的强化道具，不继续判断类型
            if (sysMercyStrength.itfListMaterialsGuid.Exists(child => { return child.CompareTo(uiGuid.text) == 0; }))
            {
                continue;
            }
            //当出战的时候，排除出战的佣兵选中到强化列表中去
            if (sysMercy.itfListBattleMercenaryGuid.Exists(child => { return child.CompareTo( uiGuid.text ) == 0; }))
            {
                continue;
            }
            // Only guids still in the roster are considered, so hidden rows of consumed
            // mercenaries are passed over.
            if (!sysMercy.itfListTagMercenaryInfor.Exists(child => { return child.strGuid.CompareTo(uiGuid.text) == 0; }))
            {
                continue;
            }
            tagMercenaryInfor materialItem = sysMercy.GetMercyByGuid( uiGuid.text );
            if ( materialItem == null )
            {
                return;
            }
            Property<eNpcDataPropert> nMaterialAtt = DataManager.GetSingel().itfNPCDataPropert.GetProperty(materialItem.nSid);
            if (nMaterialAtt == null)
            {
                return;
            }
            //判断当前选中的类型是否可以被吞噬
            if (nMaterialAtt.ToInt( eNpcDataPropert.StarLv ) >= 4)
            {
                // Mercenaries of star level 4 or higher are never auto-picked; they can still be
                // chosen by clicking.
                continue;
            }
            //不能继续添加材料后停止
            bool bCanAdd = OnMateralisCastEquipUpdateInfor( materialItem, true, sysMercyStrength.itfListMaterialsGuid );
            // The first refused add stops the walk, so no later row is tried once a cap is
            // reached.
            if ( !bCanAdd )
            {
                break;
            }
            else
            {
                //选中模块出现
                UISprite spriteChoose = GuiManager.GetComponentOnParent<UISprite>( contentPackageItem.gameObject, "SpriteChooseLight" );
                if ( spriteChoose != null )
                {
                    spriteChoose.gameObject.SetActive( true );
                }
                    //更新选中强化材料个数
                UpdateSelectMaterialsTip();
            }
        }
    }
    /// <summary>
    /// 按钮点击事件      按钮名称：关闭面板按钮
    /// </summary>
    public void OnClosePanelBtnClick()
    {
        //清除数据
        sysMercyStrength.itfStrStrengthMercenaryGuid = string.Empty;
        // Clears the shared selection so the next opening starts without a target, materials or
        // forecast.
        if ( sysMercyStrength.itfListMaterialsGuid.Count > 0 )
        {
            sysMercyStrength.itfListMaterialsGuid.Clear();
        }
        sysMercyStrength.itfNowStrengMercyForcastLv = 0;
        // Switches back to the mercenary panel and hides this one.
        GuiManager.GetSingel().ShowPanelObj("MercenaryPanel", true, false, true);
        GuiManager.GetSingel().ShowPanelObj("MercenaryStrengthPanel", false, true, true);
    }
    /// <summary>
    /// 按钮点击事件     按钮名称：强化按钮
    /// </summary>
    public void OnStrengthBtnClick()
    {
        // At least one material must be chosen; otherwise a message box is shown and nothing is
        // sent.
        if ( sysMercyStrength.itfListMaterialsGuid == null || sysMercyStrength.itfListMaterialsGuid.Count <= 0 )
        {
            //请选择你要吞噬的佣兵强化材料
            MessageBoxPanel.GetSingel().Pop("*<28972>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
            return;
        }
        // The request goes through the strengthening system; StrengthResultCallBack runs when it
        // reports back.
        sysMercyStrength.C2S_Mercenary_SwallowDataCallBack( new MercenaryStrengthResultCallBack( StrengthResultCallBack ) );
    }
    
    public void StrengthResultCallBack()
    {
        // Rebuilds the preview from the target's updated data, which also resets the totals.
        UpdateStrengMercyInfor();
        GameObject objScrollItem = GuiManager.GetPanelObj(m_uiMercenaryListScrollview.gameObject, "Grid");
        if (objScrollItem == null)
        {
            return;
        }
        // Consumed mercenaries' rows are hidden rather than destroyed, then the grid is
        // repositioned to close the gaps.
        UIGrid uiData = objScrollItem.GetComponent<UIGrid>();
        if (uiData != null)
        {
            foreach (Transform contentPackageItem in objScrollItem.transform)
            {
                UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(contentPackageItem.gameObject, "LabelGuid");
                if ((uiGuid != null) && (sysMercyStrength.itfListMaterialsGuid.Exists(child => { return child.CompareTo(uiGuid.text) == 0; })))
                {
                    // This must run before the materials list is cleared, since the match is made
                    // against that list.
                    contentPackageItem.gameObject.SetActive(false);
                }
            }
        }
        // Repositions the grid and resets the scroll view so the remaining rows pack together from
        // the top.
        uiData.Reposition();
        m_uiMercenaryListScrollview.ResetPosition();
        // Cleared only after the rows are hidden; the count label then shows zero chosen.
        sysMercyStrength.itfListMaterialsGuid.Clear();
        UpdateSelectMaterialsTip();
    }
}
