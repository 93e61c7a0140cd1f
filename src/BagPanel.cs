/*
 * Drives the bag panel. It clones the main player's model under a "ModeNode" holder and lets a
 * mouse drag turn it. It fills three bag lists (equipment, gems, goods), the worn-equipment slots,
 * two attribute pages and a title list from the bag and title systems. Awake resolves the systems,
 * builds the clone and subscribes three events; Start caches widgets through InitPanel before
 * anything reads them, opens the bag page and subscribes three more; OnDestroy removes all six.
 * Event handlers patch single rows, labels or model parts in place instead of rebuilding, and
 * per-group bool arrays make each sub-page's first show do its one-time fill. List rows are filled
 * later by delegates handed to AddItemDelayEx and carry hidden labels (LabelGuid, LabelSid,
 * LabelType) that the click handlers read back to find the item.
 */
using System.Security;
using System;
using System.Collections.Generic;
using AnyPlay;


//背包(设置)面板
public class BagPanel : BasePanel
{
    /// <summary>
    /// Pure white. It is the label colour for the selected main tab and the in-use title, and the
    /// tint put back on an equipment slot's frame when the slot is emptied.
    /// </summary>
    private UnityEngine.Color NONE = new UnityEngine.Color(1, 1, 1);
	private UnityEngine.Color WHITE= new UnityEngine.Color(0.184f, 0.125f, 0.094f);
	private UnityEngine.Color GREEN= new UnityEngine.Color(0, 0.471f, 0.247f);
	private UnityEngine.Color BLUE= new UnityEngine.Color(0, 0.443f, 0.808f);
	private UnityEngine.Color PURPLE= new UnityEngine.Color(0.38f, 0.153f, 0.620f);
	private UnityEngine.Color GOLD = new UnityEngine.Color(0.953f, 0.282f, 0.004f);

    /// <summary>
    /// One flag per eMainBagMenueType value, created in InitPanel with length E_MAX and indexed by
    /// the enum value cast to int. A flag becomes true the first time that main page is shown, so
    /// one-time work such as selecting the equipment bag tab runs only once.
    /// </summary>
    private bool[] m_bInitRestryPanel;
    /// <summary>
    /// One flag per bag sub-tab (equipment, gem, goods). The first show of a sub-tab rebuilds its
    /// list through ResetRightScrollView; later shows only toggle visibility and rely on the item
    /// events to keep the rows current.
    /// </summary>
    private bool[] m_bInitRestryBagPanel;
    /// <summary>
    /// One flag per property sub-tab. The first show fills that page's labels; after that the
    /// calculate-end event refreshes both pages.
    /// </summary>
    private bool[] m_bInitRestryPropertyPanel;

    /// <summary>
    /// Last selected button of each of the three tab groups. A click on the button already stored
    /// is ignored, and the stored button is restyled or its page hidden before the new one is
    /// taken.
    /// </summary>
    private UnityEngine.GameObject m_objLastClickMainTitleBtn;
    private UnityEngine.GameObject m_objLastClicBagTitleBtn;
    private UnityEngine.GameObject m_objLastClicPropertyTitleBtn;

    /// <summary>
    /// Scroll views for the three bag lists. Created rows come from the two templates below and are
    /// filled through CreateItem.
    /// </summary>
    private UIScorllViewEx m_uiScorllViewEquip;
    private UIScorllViewEx m_uiScorllViewDiamond;
    private UIScorllViewEx m_uiScorllViewItem;
    /// <summary>
    /// Row template shared by gem and goods rows; equipment rows use the equipment template on the
    /// next line.
    /// </summary>
    private UnityEngine.GameObject m_objScrollViewItemTemp;
    private UnityEngine.GameObject m_objScrollViewEquipItemTemp;

    private UnityEngine.GameObject m_objBagPanel;
    private UnityEngine.GameObject m_objBagEquipPanel;
    private UnityEngine.GameObject m_objBagDiamondPanel;
    private UnityEngine.GameObject m_objBagItemPanel;
    /// <summary>
    /// Bag row last clicked in OnBagItemClick. The tip callback, the sale popup and the sale
    /// request read its hidden LabelSid, LabelGuid and LabelCountNum.
    /// </summary>
    private UnityEngine.GameObject m_objLastClickScrollItem;

    private UnityEngine.GameObject m_objPropertyPanel;
    private UnityEngine.GameObject m_objBasePropertyPanel;
    private UnityEngine.GameObject m_objDetailPropertyPanel;

    /// <summary>
    /// Experience bar and its "current/max" text, both set in RefreshMainPlayerInforPanel.
    /// </summary>
    private UISlider m_uiExpSlider;
    private UILabel m_uiLabelExpTip;

    private UnityEngine.GameObject m_objNotTitlePanel;
    private UnityEngine.GameObject m_objTitlePanel;
    private UIScorllViewEx m_uiScorllViewTitle;
    private UnityEngine.GameObject m_objScrollViewTitleItemTemp;
    private UnityEngine.GameObject m_objTitleDetailInforPanel;
    /// <summary>
    /// Title row last clicked, which drives the detail panel and the Use button, and title row
    /// currently styled as in use. OnUseTitleSuccess moves the in-use styling from the second to
    /// the first.
    /// </summary>
    private UnityEngine.GameObject m_objLastClickTitleItem;
    private UnityEngine.GameObject m_objLastUseTitleItem;

    private UnityEngine.GameObject m_objEquipAreaPanel;
    /// <summary>
    /// Worn-equipment slot last clicked. OnUnLoadEquipSuccess blanks this slot when a take-off
    /// event arrives, so the slot must be clicked before the take-off it belongs to.
    /// </summary>
    private UnityEngine.GameObject m_objLastClickEquipAreaBtn;

    private UnityEngine.GameObject m_objSaleItemPopPanel;

    private eMainBagMenueType m_eFirstShowMainMenueType = eMainBagMenueType.E_BAG;
    /// <summary>
    /// Bag sub-tab currently shown. It decides which list the count label shows and which list
    /// BtnBaseSort sorts, and only ShowBagPanel changes it, and only when showing.
    /// </summary>
    private eBagPanelBagMenueType m_eMenueActive = eBagPanelBagMenueType.E_EQUIP;

    /// <summary>
    /// Bag and title systems of the main player, resolved once in Awake and used by the list, slot,
    /// sale and title code.
    /// </summary>
    private BagEntitySys sysBag = null;
    private TitleEntitySys sysTitle = null;

    /// <summary>
    /// Static, so all instances share it. While it is set, a take-off container event does not
    /// restore the default model part or blank the clicked slot; that handler and
    /// OnCloseBagPanelBtnClick clear it again.
    /// </summary>
    public static bool m_bChangeEquip = false;

    public eMainBagMenueType itfFirstShowBagMainMenueType
	{
		get {return m_eFirstShowMainMenueType;}
		set{ m_eFirstShowMainMenueType = value;}
	}

    /// <summary>
    /// Clone of the main player's model shown in the panel. Equipment and magic changes swap meshes
    /// or parts on this clone, not on the world character.
    /// </summary>
    private UnityEngine.GameObject m_objModel;
    /// <summary>
    /// Scratch copy of the clone's Y angle, read again from the transform on each drag frame.
    /// </summary>
    private float RotationY;
    //模型旋转标志
    private bool isRotaton = false;
    
    //鼠标拖动的起点位置
    private UnityEngine.Vector3 formerPosition;

    //鼠标拖动的终点位置
    private UnityEngine.Vector3 currentPosition;

    private UnityEngine.GameObject m_objObjPropertyInfor;
    /// <summary>
    /// Header labels for the four currency values, found under ObjPropertyInfor in InitPanel and
    /// written by RefreshRolePropertyInfor.
    /// </summary>
    private UILabel uiGold;
    private UILabel uiDiamond;
    private UILabel uiAiXin;
    private UILabel uiActivity;

    //模型初始化
    private void Awake()
    {
        // Both systems come from the main player's system manager by enum key; the as-cast leaves
        // a field null if the registered system has another type.
        sysBag = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        sysTitle = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_TITLE) as TitleEntitySys;

        //player为空
        if (Global.GetSingel().itfMianPlayer == null)
        {
            return;
        }

        // The clone lets the panel rotate the model and swap its equipment visuals without moving
        // or changing the player's own object.
        m_objModel = UnityEngine.GameObject.Instantiate(Global.GetSingel().itfMianPlayer.itfObjTarget) as UnityEngine.GameObject;

        //NavAgent 失效
        UnityEngine.GameObject parent = GuiManager.GetPanelObj(this.gameObject, "ModeNode");
        // The clone is only set up (agent off, renamed, parented, reset, animated, moved to layer
        // 5) when a ModeNode holder exists under the panel; otherwise it stays where Instantiate
        // placed it.
        if (parent != null)
        {
            // A NavMeshAgent moves its own transform, so it is disabled to keep the clone at the
            // local position set below.
            UnityEngine.NavMeshAgent navAgent = m_objModel.GetComponent<UnityEngine.NavMeshAgent>();
            if (navAgent != null)
                navAgent.enabled = false;

            m_objModel.SetActive(true);
            m_objModel.name = "BagMode";
            m_objModel.transform.parent = parent.transform;
            m_objModel.transform.localPosition = UnityEngine.Vector3.zero;
            m_objModel.transform.localScale = UnityEngine.Vector3.one;
            // A Y angle of -180 reads back as 180 from eulerAngles, the middle of the 100-260
            // range that the drag code in Update works with.
            m_objModel.transform.localEulerAngles = new UnityEngine.Vector3(0, -180f, 0);

            // The stand clip name is chosen from the source player's state and looked up on the
            // clone's Animation, which the clone has because it was instantiated from the source.
            if (Global.GetSingel().itfMianPlayer.itfObjTarget.transform.animation != null)
            {
                string clip = StatesEntitySys.GetStandAniName(Global.GetSingel().itfMianPlayer);
                m_objModel.animation.playAutomatically = true;
                m_objModel.animation.clip = m_objModel.animation.GetClip(clip);
            }

            // Layer 5 is Unity's built-in UI layer. Moving the whole hierarchy there lets the UI
            // camera render the model, and parts added later get the same call.
            NGUITools.SetLayer(m_objModel, 5);
        }
        // Starting angle, overwritten on the first drag frame.
        RotationY = m_objModel.transform.eulerAngles.y;

        //鼠标拖动的起点位置
        formerPosition = UnityEngine.Input.mousePosition; 

        // Three events are subscribed here and three more at the end of Start; OnDestroy
        // unsubscribes all six.
        if (Global.GetSingel().itfMianPlayer != null)
        {
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CALCULATE_END, OnReceivePlayerDynPropertyChangeEvent);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CON_CHANGE, OnReceiveContinerChangeEvent);
            EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CREATE, OnReceiveItemCreatChangeEvent);
        }
    }

    private void Start()
    {
        // InitPanel must run first. Every later step reads the widget fields it caches, and the
        // tab code indexes the flag arrays it creates.
        InitPanel();
        // Fills header text, experience, combat power, the magic checkbox and the worn slots from
        // the player's current state.
        RefreshMainPlayerInforPanel();
        // Opens the bag page. On its first show it selects the equipment tab, which builds the
        // equipment list and sets m_eMenueActive.
        ClickBtnMainTitel(eMainBagMenueType.E_BAG);
        // Runs after the bag tab is chosen, so the count matches the equipment tab.
        RefreshScrollItemNumTip();
        RefreshRolePropertyInfor();
        // These three handlers update rows and labels that the calls above have created.
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DESTORY, OnReceiveItemDelChangeEvent);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveItemDypChangeEvent);
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnReceivePlayerDypChangeEvent);
    }

    //刷新游戏币，钻石，艾心，活力
    public void RefreshRolePropertyInfor()
    {
        // Values are read as strings from the player's dynamic properties and written as they are.
        // Love and mobility get fixed "/999" and "/20" suffixes, e.g. Love "37" shows "37/999".
        // Called at start and whenever Gold, Diamond, Love or Mobility changes.
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold");
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond");
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Love") + "/999";
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Mobility") + "/20";
    }

    //修改道具页签的道具数量
    private void RefreshScrollItemNumTip()
    {
        // The count label lives under the bag page; without it nothing is written.
        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(m_objBagPanel, "LabelItemNumTip");
        if (uiLabel == null)
        {
            return;
        }

        // Shows the size of the bag manager's list for the active tab over a fixed 80, e.g. 12
        // items give "12/80". The number is the list size, not the number of visible rows, so it
        // can differ from the rows when CreateItem skips items. The 80 matches the overflow check
        // in ResetRightScrollView.
        if (m_eMenueActive == eBagPanelBagMenueType.E_EQUIP)
        {
            uiLabel.text = sysBag.itfItemMgr.GetListData(eItemType.Equip).Count.ToString() + "/80";
        }
        else if (m_eMenueActive == eBagPanelBagMenueType.E_ITEM)
        {
            uiLabel.text = sysBag.itfItemMgr.GetListData(eItemType.Goods).Count.ToString() + "/80";
        }
        else if (m_eMenueActive == eBagPanelBagMenueType.E_DIAMOND)
        {
            uiLabel.text = sysBag.itfItemMgr.GetListData(eItemType.Gem).Count.ToString() + "/80";
        }
    }

    //模型自动缩放
    public void ModleEffectAutoScal()
    {
        // Asks the EffectScalOnPanel component on the ModeNode holder to rescale. It is called
        // after model parts change, and a missing holder or component makes it a no-op.
        UnityEngine.GameObject parent = GuiManager.GetPanelObj(this.gameObject, "ModeNode");
        if (parent != null)
        {
            EffectScalOnPanel effectScal = parent.GetComponent<EffectScalOnPanel>();
            if (effectScal != null)
            {
                effectScal.AutoScal();
            }
        }
    }

    //物品属性变化事件
    public void OnReceiveItemDypChangeEvent(tagBaseEvent baseEvent)
    {
        // Events of another type fail the as-cast and are ignored. Only item changes whose target
        // has its itfMianPlayer flag set are handled.
        tagEntityItemDynPropertChange data = baseEvent as tagEntityItemDynPropertChange;

        if (data != null && data.entityTarget.itfMianPlayer)//自己
        {
            // A Magic change on an equipment item redraws the model only when the new value is
            // positive and the player's IsMagic flag is positive; the new value itself is used as
            // the model number.
            if (data.itemType == eItemType.Equip && data.ePptType.Equals(eEquipDynPropert.Magic))
            {
                int nMagicVal = (int)data.newVal;
                if (nMagicVal > 0 && 
                    Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.IsMagic) > 0)
                {
                    eEquipType kEquipType = (eEquipType)((Equip)data.itemTarget).itfDataPropert.ToInt(eEquipDataPropert.EquipType);
                    // Head and body change the clone's mesh in place. Other slots get a separate
                    // part object, which is moved to layer 5 so the UI camera renders it.
                    if (kEquipType == eEquipType.Head || kEquipType == eEquipType.Body)
                    {
                        EquipEntitySys.ChangeEquipMesh(m_objModel, nMagicVal, (eEntitySex)Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.SEX));
                    }
                    else
                    {
                        UnityEngine.GameObject obj = EquipEntitySys.ChangeEquipModle(m_objModel, nMagicVal, (eEntitySex)Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.SEX));
                        if (obj != null)
                        {
                            NGUITools.SetLayer(obj, 5);
                        }
                    }

                    // Rescales after the part change so the display fits the new model.
                    ModleEffectAutoScal();
                }
            }
            else if (data.itemType == eItemType.Goods)
            {
                // For goods, the row whose hidden LabelGuid equals the item's GUID gets the new
                // stack count. The scan stops at the first match, and also at the first row that
                // has no LabelGuid.
                UnityEngine.GameObject child = GuiManager.GetPanelObj(m_uiScorllViewItem.gameObject, "Grid");
                if (child == null)
                {
                    return;
                }

                foreach (UnityEngine.Transform itf in (child.transform))
                {
                    UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(itf.gameObject, "LabelGuid");
                    if (uiGuid == null)
                    {
                        return;
                    }

                    if (((Goods)data.itemTarget).itfDynPropert.ToString(eGoodsDynPropert.GUID).CompareTo(uiGuid.text) == 0)
                    {
                        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(itf.gameObject, "LabelCountNum");
                        if (uiLabel != null)
                        {
                            uiLabel.text = ((Goods)data.itemTarget).itfDynPropert.ToString(eGoodsDynPropert.OverlayNum);
                        }

                        break;
                    }
                }
            }
        }
    }

    //物品删除事件
    public void OnReceiveItemDelChangeEvent(tagBaseEvent baseEvent)
    {
        // Only goods removals of the main player are handled. The matching row is deactivated
        // rather than destroyed, then the grid is laid out again and the count label refreshed.
        tagPlayerItemDestory data = baseEvent as tagPlayerItemDestory;

        if (data != null && data.playerTarget != null)
        {
            if (data.playerTarget.itfMianPlayer)//自己
            {
                if (data.eType == eItemType.Goods)
                {
                    UnityEngine.GameObject child = GuiManager.GetPanelObj(m_uiScorllViewItem.gameObject, "Grid");
                    if (child == null)
                    {
                        return;
                    }

                    foreach (UnityEngine.Transform itf in (child.transform))
                    {
                        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(itf.gameObject, "LabelGuid");
                        if (uiGuid == null)
                        {
                            return;
                        }

                        if (data.strItemGuid.CompareTo(uiGuid.text) == 0)
                        {
                            // The row object stays in the grid, inactive; the break ends the scan
                            // at the first match.
                            itf.gameObject.SetActive(false);
                            break;
                        }
                    }


                    // The grid is found again by name under the goods view. If it is missing, the
                    // layout and the count label are not updated.
                    UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(m_uiScorllViewItem.gameObject, "Grid");
                    if (uiGrid == null)
                    {
                        return;
                    }
                    uiGrid.Reposition();
                    RefreshScrollItemNumTip();
                }
            }
        }
    }

    //玩家属性发生变化计算完成事件
    public void OnReceivePlayerDynPropertyChangeEvent(tagBaseEvent baseEvent)
    {
        // Fires after the player's properties are recalculated. It refreshes combat power and both
        // attribute pages, even pages that are hidden or not yet shown.
        tagEntityDynPropertCalculateEnd data = baseEvent as tagEntityDynPropertCalculateEnd;

        if (data != null && data.entityTarget.itfMianPlayer)//自己
        {
            UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelBattleVale");
            if (uiLabel != null)
            {
                uiLabel.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.Combat);
            }

            UpdateBasePropertyPanel();//更新首要属性页签
            UpdateDetailPropertyPanel();//更新次要属性页签
        }
    }

    //玩家属性发生变化事件
    public void OnReceivePlayerDypChangeEvent(tagBaseEvent baseEvent)
    {
        tagEntityDynPropertChange data = baseEvent as tagEntityDynPropertChange;

        if (data != null && data.entityTarget.itfMianPlayer)//自己
        {
            // An IsMagic change redraws every worn slot on the clone with the model number chosen
            // below, then rescales once.
            if (data.eType.Equals(ePlayerDynPropert.IsMagic))
            {
                // Walks every equipment slot from 0 up to eEquipType.MAX, excluding Max. Slots
                // with nothing worn are skipped.
                for (int i = 0; i != (int)eEquipType.MAX; i++)
                {
                    eEquipType kEquipType = (eEquipType)i;
                    string strGuid = sysBag.itfItemMgr.GetUseEquipGUID(kEquipType);
                    Equip itemEquip = sysBag.itfItemMgr.GetUseEquip(strGuid);

                    if (itemEquip != null)
                    {
                        int nMagicVal = (int)data.newVal;
                        int nMagicModleNumber = 0;

                        // Magic on (new value above 0): the item's own Magic number is used if
                        // positive, else its ModleManID. Magic off: ModleManID is always used.
                        // E.g. magic on, Magic 0, ModleManID 301 gives 301; magic on, Magic 512
                        // gives 512.
                        if (nMagicVal > 0)
                        {
                            nMagicModleNumber = itemEquip.itfDynPropert.ToInt(eEquipDynPropert.Magic);
                            if (nMagicModleNumber <= 0)
                            {
                                nMagicModleNumber = itemEquip.itfDataPropert.ToInt(eEquipDataPropert.ModleManID);
                            }
                        }
                        else
                        {
                            nMagicModleNumber = itemEquip.itfDataPropert.ToInt(eEquipDataPropert.ModleManID);
                        }

                        //换肤
                        if (kEquipType == eEquipType.Head || kEquipType == eEquipType.Body)
                        {
                            EquipEntitySys.ChangeEquipMesh(m_objModel, nMagicModleNumber, (eEntitySex)Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.SEX));
                        }
                        else
                        {
                            UnityEngine.GameObject obj = EquipEntitySys.ChangeEquipModle(m_objModel, nMagicModleNumber, (eEntitySex)Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.SEX));
                            if (obj != null)
                            {
                                NGUITools.SetLayer(obj, 5);
                            }
                        }
                    }
                }

                // Rescale runs once after all slots have changed, not once per slot.
                ModleEffectAutoScal();
            }

            // Any of the four currency types refreshes all four header labels. An IsMagic change
            // matches none of them and only redraws the model.
            if (data.eType.Equals(ePlayerDynPropert.Gold)
                || data.eType.Equals(ePlayerDynPropert.Diamond)
                || data.eType.Equals(ePlayerDynPropert.Love)
                || data.eType.Equals(ePlayerDynPropert.Mobility))
            {
                RefreshRolePropertyInfor();
            }
        }
    }

    //玩家物品容器变化事件
    public void OnReceiveContinerChangeEvent(tagBaseEvent baseEvent)
    {
        // Container moves of the main player only. The moved item is read as Equip to get its slot
        // type, which both branches and the final slot refresh use.
        tagEntityItemContChange data = baseEvent as tagEntityItemContChange;
        if (data != null && data.entityTarget.itfMianPlayer)//自己
        {
            eEquipType kEquipType = (eEquipType)((Equip)data.itemTarget).itfDataPropert.ToInt(eEquipDataPropert.EquipType);
            // Leaving the equip container means the piece was taken off. Unless m_bChangeEquip is
            // set, the clone's part for that slot reverts to the default for the player's
            // profession and the last clicked slot is blanked. In every case the item gets its row
            // back in the equipment list, and the flag is cleared afterwards.
            if (data.nOldCon == (int)GameDef.eGoodsContainer.eGoodsContai_Equip)//脱衣服
            {
                if (!m_bChangeEquip)
                {
                    // The default part is chosen from the player's profession index, the slot type
                    // and the sex; a returned part object is moved to the UI layer.
                    UnityEngine.GameObject obj = EquipEntitySys.ChangeDefaultEquip(m_objModel, (eEntityProfession)((Player)data.entityTarget).itfDataPropert.ToInt(ePlayerDataPropert.Index), kEquipType, (eEntitySex)Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.SEX));
                    if (obj != null)
                    {
                        NGUITools.SetLayer(obj, 5);
                    }
                    OnUnLoadEquipSuccess();
                }

                OnUseEquipRefreshPanel(data.strItemGuid, false);

                if (m_bChangeEquip)
                {
                    m_bChangeEquip = false;
                }
            }
            else//穿衣服
            {
                // Putting a piece on: it must be found among the worn equipment by GUID, otherwise
                // the model, list and slot are left unchanged.
                Equip equip = sysBag.itfItemMgr.GetUseEquip(data.strItemGuid);
                if (equip == null)
                {
                    return;
                }
                // Magic counts as on only when IsMagic equals exactly 1, unlike the handler above,
                // which accepts any positive value.
                bool bMagic = false;
                if (Global.GetSingel().itfMianPlayer != null)
                {
                    bMagic = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.IsMagic) == 1 ? true : false;
                }

                // Model number: with magic on, the item's Magic value if positive, else
                // ModleManID; with magic off, ModleManID. E.g. magic off, Magic 512, ModleManID
                // 301 gives 301.
                int nEquipModelNum = equip.itfDynPropert.ToInt(eEquipDynPropert.Magic);
                int nLastEquipModelNum = 0;
                if (bMagic)
                {
                    if (nEquipModelNum > 0)
                    {
                        nLastEquipModelNum = nEquipModelNum;
                    }
                    else
                    {
                        nLastEquipModelNum = equip.itfDataPropert.ToInt(eEquipDataPropert.ModleManID);
                    }
                }
                else
                {
                    nLastEquipModelNum = equip.itfDataPropert.ToInt(eEquipDataPropert.ModleManID);
                }

                //换肤
                if (kEquipType == eEquipType.Head || kEquipType == eEquipType.Body)
                {
                    EquipEntitySys.ChangeEquipMesh(m_objModel, nLastEquipModelNum, (eEntitySex)Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.SEX));
                }
                else
                {
                    UnityEngine.GameObject obj = EquipEntitySys.ChangeEquipModle(m_objModel, nLastEquipModelNum, (eEntitySex)Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.SEX));
                    if (obj != null)
                    {
                        NGUITools.SetLayer(obj, 5);
                    }
                }

                // Rescale only happens with magic on.
                if (bMagic)
                {
                    ModleEffectAutoScal();
                }

                // Removes the worn piece's row from the equipment list.
                OnUseEquipRefreshPanel(data.strItemGuid, true);
            }

            // Runs for both directions: combat power and the slot's name, GUID, icon and frame are
            // redrawn, then the count label.
            RefreshMainPlayerBodyEquip(kEquipType);//刷新装备名称，star，品质
            RefreshScrollItemNumTip();
        }
    }

    //item创建时间
    public void OnReceiveItemCreatChangeEvent(tagBaseEvent baseEvent)
    {
        // Appends a row for a newly created item of the main player; items of types other than
        // gem, equipment and goods are ignored, though the count label is still refreshed.
        tagPlayerItemCreate data = baseEvent as tagPlayerItemCreate;

        if (data != null && data.playerTarget != null)
        {
            if (data.playerTarget.itfMianPlayer)//自己
            {
                // The index passed is the view's current item count plus one, e.g. 5 rows give 6.
                // Equipment uses its own template, gems and goods share the other.
                if (data.eType == eItemType.Gem)//钻石
                {
                    int nIndex = m_uiScorllViewDiamond.itfItemNum + 1;
                    CreateItem(nIndex, m_uiScorllViewDiamond, data.itemTarget, m_objScrollViewItemTemp);
                }
                else if (data.eType == eItemType.Equip)//装备
                {
                    int nIndex = m_uiScorllViewEquip.itfItemNum + 1;
                    CreateItem(nIndex, m_uiScorllViewEquip, data.itemTarget, m_objScrollViewEquipItemTemp);
                }
                else if (data.eType == eItemType.Goods)//道具
                {
                    int nIndex = m_uiScorllViewItem.itfItemNum + 1;
                    CreateItem( nIndex,m_uiScorllViewItem, data.itemTarget,m_objScrollViewItemTemp);
                }

                RefreshScrollItemNumTip();
            }
        }             
    }

    //模型旋转
    void Update()
    {
        // Nothing to rotate when Awake made no clone.
        if (m_objModel == null)
        {
            return;
        }

        // Releasing the left button anywhere ends a drag, before this frame's movement is applied.
        if (UnityEngine.Input.GetMouseButtonUp(0))
        {
            isRotaton = false;
        }
        
        if (isRotaton)//开始模型的旋转动作
        {
            // Drag frame: the horizontal mouse movement since the last applied position turns the
            // model about Y.
            currentPosition = UnityEngine.Input.mousePosition;

            if (currentPosition != formerPosition) //鼠标拖动的方向为沿x轴向左右
            {
                // The horizontal delta is scaled by 0.6, limited to 80 degrees either way, and
                // applied as a negative Y turn. E.g. moving 50 px right gives rotateY 30 and a -30
                // degree turn; moving 200 px left gives -120, clamped to -80, so the model turns
                // +80.
                float h = currentPosition.x - formerPosition.x;
                float rotateY = 0.6f * h;
                RotationY = m_objModel.transform.eulerAngles.y;
                RotationY = UnityEngine.Mathf.Clamp(RotationY, 100, 260);
                if (RotationY >= 100 && RotationY <= 260)//对模型的旋转角度范围进行限定
                {
                    if (rotateY > 0)
                    {
                        rotateY = UnityEngine.Mathf.Clamp(rotateY, 0, 80);
                    }
                    else
                    {
                        rotateY = UnityEngine.Mathf.Clamp(rotateY, -80, 0);
                    }
                    m_objModel.transform.Rotate(0, -rotateY, 0);//施加旋转模型
                    // The start point advances only after a turn, so each frame turns by the
                    // movement since the previous applied frame, not since the drag began.
                    formerPosition = currentPosition;//鼠标拖动起始点的更新
                }
            }
        }

        // A drag starts only when the left button goes down while the UI camera hovers the object
        // named SpriteModeNode. The start point is reset here so the first drag frame has no jump.
        if (UICamera.hoveredObject != null && 
            UICamera.hoveredObject.name.CompareTo("SpriteModeNode") == 0 && 
            UnityEngine.Input.GetMouseButtonDown(0))
        {
            formerPosition = UnityEngine.Input.mousePosition;//获取鼠标起点的位置
            isRotaton = true;//开始模型旋转
        }
    }

    //销毁处理事件
    public void OnDestroy()
    {
        // Skipped when EventServerMgr.IsExits reports no instance. All six handlers subscribed in
        // Awake and Start are removed, so none of them runs for a destroyed panel.
        if (EventServerMgr.IsExits())
        {
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DESTORY, OnReceiveItemDelChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CALCULATE_END, OnReceivePlayerDynPropertyChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CON_CHANGE, OnReceiveContinerChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_DYNPROPERT_CHANGE, OnReceiveItemDypChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnReceivePlayerDypChangeEvent);
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_ITEM_CREATE, OnReceiveItemCreatChangeEvent);
        }
    }

    //界面初始化
    private void InitPanel()
    {
        // Each widget is looked up by object name only while its field is null, so a second call
        // keeps the references it already has. The names must match the panel's child objects.
        if (m_uiExpSlider == null)
        {
            m_uiExpSlider = GuiManager.GetComponentOnParent<UISlider>(this.gameObject, "Slider");
        }
       
        if (m_uiLabelExpTip == null)
        {
            m_uiLabelExpTip = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelExpTip");
        }
      
        //初始化滚动条组件
        if (m_uiScorllViewEquip == null)
        {
            m_uiScorllViewEquip = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.gameObject, "Scroll ViewEquip");
        }
       
        if (m_uiScorllViewDiamond == null)
        {
            m_uiScorllViewDiamond = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.gameObject, "Scroll ViewDiamond");
        }
      
        if (m_uiScorllViewItem == null)
        {
            m_uiScorllViewItem = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.gameObject, "Scroll ViewItem");
        }
       
        if (m_objScrollViewItemTemp == null)
        {
            m_objScrollViewItemTemp = GuiManager.GetPanelObj(this.gameObject, "SpriteBagInforItemTemp");
        }
        
        if (m_objScrollViewEquipItemTemp == null)
        {
            m_objScrollViewEquipItemTemp = GuiManager.GetPanelObj(this.gameObject, "SpriteBagInforEquipItemTemp");
        }

        if (m_objBagPanel == null)
        {
            m_objBagPanel = GuiManager.GetPanelObj(this.gameObject, "BagInforPanel");
        }

        // The three bag pages are searched under m_objBagPanel, so BagInforPanel must be resolved
        // first; the title and property children below likewise depend on their parents being
        // found earlier.
        if (m_objBagEquipPanel == null)
        {
            m_objBagEquipPanel = GuiManager.GetPanelObj(m_objBagPanel, "ObjBagEquipPanel");
        }

        if (m_objBagDiamondPanel == null)
        {
            m_objBagDiamondPanel = GuiManager.GetPanelObj(m_objBagPanel, "ObjBagDiamondPanel");
        }

        if (m_objBagItemPanel == null)
        {
            m_objBagItemPanel = GuiManager.GetPanelObj(m_objBagPanel, "ObjBagItemPanel");
        }

        if (m_objPropertyPanel == null)
        {
            m_objPropertyPanel = GuiManager.GetPanelObj(this.gameObject, "PropertyInforPanel");
        }
        //称号
        if (m_objNotTitlePanel == null)
        {
            m_objNotTitlePanel = GuiManager.GetPanelObj(this.gameObject, "NotTitlePanel");
        }

        if (m_objTitlePanel == null)
        {
            m_objTitlePanel = GuiManager.GetPanelObj(this.gameObject, "TitleInforPanel");
        }
        
        if(m_objTitleDetailInforPanel == null)
        {
            m_objTitleDetailInforPanel = GuiManager.GetPanelObj(m_objTitlePanel, "TitleDetailInforPanel");
        }
        
        if (m_uiScorllViewTitle == null)
        {
            m_uiScorllViewTitle = GuiManager.GetComponentOnParent<UIScorllViewEx>(m_objTitlePanel, "TitleListScrollview");
        }
        
        if (m_objScrollViewTitleItemTemp == null)
        {
            m_objScrollViewTitleItemTemp = GuiManager.GetPanelObj(m_objTitlePanel, "TitleItem");
        }

        if (m_objBasePropertyPanel == null)
        {
            m_objBasePropertyPanel = GuiManager.GetPanelObj(m_objPropertyPanel, "PropertyBaseInforPanel");
        }

        if (m_objDetailPropertyPanel == null)
        {
            m_objDetailPropertyPanel = GuiManager.GetPanelObj(m_objPropertyPanel, "PropertyDetailInforPanel");
        }

        // Each flag array is sized by its enum's E_MAX. A new bool array already holds false, and
        // Array.Clear sets the same values again.
        if (m_bInitRestryPanel == null)
        {
            m_bInitRestryPanel = new bool[(int)eMainBagMenueType.E_MAX];
            System.Array.Clear(m_bInitRestryPanel, 0, m_bInitRestryPanel.Length);
        }
        
        if (m_bInitRestryBagPanel == null)
        {
           
            m_bInitRestryBagPanel = new bool[(int)eBagPanelBagMenueType.E_MAX];
            System.Array.Clear(m_bInitRestryBagPanel, 0, m_bInitRestryBagPanel.Length);
        }
        
        if (m_bInitRestryPropertyPanel == null)
        {
           
            m_bInitRestryPropertyPanel = new bool[(int)eBagPanelPropertyMenueType.E_MAX];
            System.Array.Clear(m_bInitRestryPropertyPanel, 0, m_bInitRestryPropertyPanel.Length);
        }
        
        if (m_objEquipAreaPanel == null)
        {
            m_objEquipAreaPanel = GuiManager.GetPanelObj(this.gameObject, "EquipArea");
        }
      
        if (m_objSaleItemPopPanel == null)
        {
            m_objSaleItemPopPanel = GuiManager.GetPanelObj(this.gameObject, "SaleItemPopPanel");
        }

        if (m_objObjPropertyInfor == null)
        {
            m_objObjPropertyInfor = GuiManager.GetPanelObj(this.gameObject, "ObjPropertyInfor");
        }

        // The currency labels are searched under ObjPropertyInfor, which must have been found
        // first.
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
    }

    public void RefreshMainPlayerInforPanel()
    {
        // Magic counts as on only when IsMagic equals 1. The checkbox is synced through
        // OnCheckTrsSuccess, the same routine the server reply uses.
        bool bMagic = false;

        //判断传世真身是否开启
        if (Global.GetSingel().itfMianPlayer != null)
        {
            bMagic = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.IsMagic) == 1 ? true : false;
        }
        
        OnCheckTrsSuccess(bMagic);
      
        //职业
        UILabel uiRoleType = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelRoleType");

        if (uiRoleType != null)
        {
            // Each known profession maps to its own localisation key in the "*<id>*" form used
            // across the panel. Any other value leaves the label text unchanged.
            eEntityProfession eType = (eEntityProfession)Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);
            if (eType == eEntityProfession.Beginner)
            {
                uiRoleType.text = "*<28231>*";
            }
            else if (eType == eEntityProfession.Knight)
            {
                uiRoleType.text = "*<28232>*";
            }
            else if (eType == eEntityProfession.Magician)
            {
                uiRoleType.text = "*<28233>*";
            }
            else if (eType == eEntityProfession.Pastor)
            {
                uiRoleType.text = "*<28234>*";
            }
            else if (eType == eEntityProfession.Hunter)
            {
                uiRoleType.text = "*<28235>*";
            }
        }
        
        //等级
        UILabel uiLevel = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelLevel");
        if (uiLevel != null)
        {
            // Level text is a localisation key followed by the level number as a string.
            uiLevel.text = "*<28890>*" + Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.Level);
        }

        // Slider fill is Exp divided by ExpMax as floats, e.g. "250" and "1000" give 0.25. Both
        // strings go through int.Parse, so a non-integer value throws FormatException, and an
        // ExpMax of 0 gives Infinity (or NaN when Exp is also 0).
        m_uiExpSlider.value = (float)int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Exp")) / (float)int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "ExpMax"));
        m_uiLabelExpTip.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Exp") + "/" + EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "ExpMax");
        

        //战斗力
        UILabel uiLabelBattleVale = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelBattleVale");
        if (uiLabelBattleVale != null)
        {
            uiLabelBattleVale.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.Combat);
        }

        //装备
        for (int i = 0; i != (int)eEquipType.MAX; i++)
        {
            // Worn slots are objects named "EquipType" plus the eEquipType value, e.g. EquipType0,
            // EquipType1; a missing slot object is skipped.
            UnityEngine.GameObject obj = GuiManager.GetPanelObj(m_objEquipAreaPanel,"EquipType" + i.ToString());
            if (obj != null)
            {
                eEquipType kEquipType = (eEquipType)i;
                string strGuid = sysBag.itfItemMgr.GetUseEquipGUID(kEquipType);
                  
                UISprite uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(obj, "SpritePic");
                UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelName");
                UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelGuid");
                UISprite uiSpriteBg = GuiManager.GetComponentOnParent<UISprite>(obj, "Background");

                // All four slot widgets must exist. A filled slot gets name key, GUID, icon and
                // quality frame; an empty slot is not touched here, while
                // RefreshMainPlayerBodyEquip blanks it.
                if (uiSpritePic != null && uiLabelName != null && uiGuid != null && uiSpriteBg != null)
                {
                    Equip kEquip = sysBag.itfItemMgr.GetUseEquip(strGuid);
                    //有装备
                    if (kEquip != null)
                    {
                        // Static equipment data is fetched by the item's Index to get the name key
                        // and quality; the icon is read from the item's own data properties.
                        AnyPlay.Property<eEquipDataPropert> v = DataManager.GetSingel().itfEquipDataPropert.GetProperty(kEquip.itfDataPropert.ToInt(eEquipDataPropert.Index));

                        int nKeyId = v.ToInt(eEquipDataPropert.Name);
                        uiLabelName.text = "*<" + nKeyId.ToString() + ">*";
                        uiGuid.text = kEquip.itfDynPropert.ToString(eEquipDynPropert.GUID);
                        uiSpritePic.gameObject.SetActive(true);

                        uiSpritePic.spriteName = kEquip.itfDataPropert.ToString(eEquipDataPropert.Icon);
                        // Quality picks the frame sprite: White base_frame64, Green 63, Blue 62,
                        // Purple 61, Unique 60. Any other quality keeps the current frame.
                        if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.White))
                        {
                            uiSpriteBg.spriteName = "base_frame64";
                        }
                        else if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.Green))
                        {
                            uiSpriteBg.spriteName = "base_frame63";
                        }
                        else if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.Blue))
                        {
                            uiSpriteBg.spriteName = "base_frame62";
                        }
                        else if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.Purple))
                        {
                            uiSpriteBg.spriteName = "base_frame61";
                        }
                        else if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.Unique))
                        {
                            uiSpriteBg.spriteName = "base_frame60";
                        }
                    }
                }
            }
        }
    }

    public void RefreshMainPlayerBodyEquip(eEquipType type)
    {
        // Combat power is refreshed along with the single slot changed by a container event.
        UILabel uiLabelBattleVale = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelBattleVale");
        if (uiLabelBattleVale != null)
        {
            uiLabelBattleVale.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.Combat);
        }

        UnityEngine.GameObject obj = GuiManager.GetPanelObj(m_objEquipAreaPanel, "EquipType" + ((int)type).ToString());
        if (obj != null)
        {
            string strGuid = sysBag.itfItemMgr.GetUseEquipGUID(type);

            UISprite uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(obj, "SpritePic");
            UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelName");
            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelGuid");
            UISprite uiSpriteBg = GuiManager.GetComponentOnParent<UISprite>(obj, "Background");

            // Same fill and quality frames as the full refresh. Here an empty slot is also
            // cleared: icon hidden, GUID emptied and frame tint reset to white, while the name
            // label keeps its text.
            if (uiSpritePic != null && uiLabelName != null && uiGuid != null && uiSpriteBg != null)
            {
                Equip kEquip = sysBag.itfItemMgr.GetUseEquip(strGuid);
                if(kEquip != null)
                {
                    AnyPlay.Property<eEquipDataPropert> v = DataManager.GetSingel().itfEquipDataPropert.GetProperty(kEquip.itfDataPropert.ToInt(eEquipDataPropert.Index));

                    int nKeyId = v.ToInt(eEquipDataPropert.Name);
                    uiLabelName.text = "*<" + nKeyId.ToString() + ">*";
                    uiGuid.text = kEquip.itfDynPropert.ToString(eEquipDynPropert.GUID);
                    uiSpritePic.gameObject.SetActive(true);

                    uiSpritePic.spriteName = kEquip.itfDataPropert.ToString(eEquipDataPropert.Icon);
                    if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.White))
                    {
                        uiSpriteBg.spriteName = "base_frame64";
                    }
                    else if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.Green))
                    {
                        uiSpriteBg.spriteName = "base_frame63";
                    }
                    else if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.Blue))
                    {
                        uiSpriteBg.spriteName = "base_frame62";
                    }
                    else if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.Purple))
                    {
                        uiSpriteBg.spriteName = "base_frame61";
                    }
                    else if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.Unique))
                    {
                        uiSpriteBg.spriteName = "base_frame60";
                    }
                }
                else
                {
                    uiSpritePic.gameObject.SetActive(false);
                    uiGuid.text = string.Empty;
                    uiSpriteBg.color = NONE;
                }                           
            }
        }
    }

    public void ClickBtnMainTitel(eMainBagMenueType menueType)
    {
        // The button is found by name: "ButtonMainTitle" plus the enum value, e.g.
        // "ButtonMainTitle" + (uint)E_BAG. Routing through the click handler gives the same page
        // switch and styling as a real click.
        UnityEngine.GameObject obj = GuiManager.GetPanelObj(this.gameObject, "ButtonMainTitle" + ((uint)menueType).ToString());
        if (obj != null)
        {
            OnBtnMainTitelClick(obj);
        }
    }

    //主菜单标签按钮点击事件
    public void OnBtnMainTitelClick(UnityEngine.GameObject objBtn)
    {
        // Clicking the tab that is already selected changes nothing.
        if (m_objLastClickMainTitleBtn != null && m_objLastClickMainTitleBtn == objBtn)
        {
            return;
        }

        // The previous tab's page type is read back as an integer from its hidden LabelMainType
        // label and that page is hidden. The tab's normal background then returns, its highlight
        // goes off and its icon tweens back to scale 1.
        if (m_objLastClickMainTitleBtn != null)
        {
            UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickMainTitleBtn, "LabelMainType");
            if (uiLabel != null)
            {
                if (int.Parse(uiLabel.text) == (int)eMainBagMenueType.E_BAG)
                {
                    ShowMainPanel(eMainBagMenueType.E_BAG,false);
                }
                else if (int.Parse(uiLabel.text) == (int)eMainBagMenueType.E_PROPERTY)
                {
                    ShowMainPanel(eMainBagMenueType.E_PROPERTY, false);
                }
                else if (int.Parse(uiLabel.text) == (int)eMainBagMenueType.E_TITLE)
                {
                    ShowMainPanel(eMainBagMenueType.E_TITLE, false);
                }
            }

            UnityEngine.GameObject uiSpriteBg = GuiManager.GetPanelObj(m_objLastClickMainTitleBtn, "Background");
            if (uiSpriteBg != null)
            {
                uiSpriteBg.SetActive(true);
            }

            UnityEngine.GameObject uiSpriteBgLit = GuiManager.GetPanelObj(m_objLastClickMainTitleBtn, "BackgroundLight");
            if (uiSpriteBgLit != null)
            {
                uiSpriteBgLit.SetActive(false);
            }

            UnityEngine.GameObject uiSpritePic =  GuiManager.GetPanelObj(m_objLastClickMainTitleBtn, "BackgroundPic");
            if (uiSpritePic != null)
            {
                // A 0.1 s bounce tween back to normal size; the new tab's icon tweens up to 1.2
                // below.
                TweenScale twSale = TweenScale.Begin(uiSpritePic, 0.1f, new UnityEngine.Vector3(1.0f, 1.0f, 1.0f));
                twSale.method = UITweener.Method.BounceOut;
            }
        }

        UILabel uiBtnLabel = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelMainType");
        if (uiBtnLabel != null)
        {
            // The new page type is the integer in the button's LabelMainType label, so that text
            // must parse as an int or int.Parse throws.
            ShowMainPanel((eMainBagMenueType)int.Parse(uiBtnLabel.text), true);
        }

        UnityEngine.GameObject uiSpriteBg1 = GuiManager.GetPanelObj(objBtn, "Background");
        if (uiSpriteBg1 != null)
        {
            uiSpriteBg1.SetActive(false);
        }

        UnityEngine.GameObject uiSpriteBgLit1 = GuiManager.GetPanelObj(objBtn, "BackgroundLight");
        if (uiSpriteBgLit1 != null)
        {
            uiSpriteBgLit1.SetActive(true);
        }

        UnityEngine.GameObject uiSpritePic1 = GuiManager.GetPanelObj(objBtn, "BackgroundPic");
        if (uiSpritePic1 != null)
        {
            TweenScale twSale = TweenScale.Begin(uiSpritePic1, 0.1f, new UnityEngine.Vector3(1.2f, 1.2f, 1f));
            twSale.method = UITweener.Method.BounceOut;
        }

        if (m_objLastClickMainTitleBtn != null)
        {
            // The old tab's caption gets the inactive text and outline colours, and the new tab's
            // caption below gets white text with a different outline colour.
            UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickMainTitleBtn, "Label");
            if (uiLabel != null)
            {
                uiLabel.color = new UnityEngine.Color(0.705f, 0.686f, 0.588f);
                uiLabel.effectColor = new UnityEngine.Color(0.313f, 0.16f, 0.109f);
                uiLabel.effectDistance = new UnityEngine.Vector2(3, 3);
            }
        }

        UILabel uiLabel1 = GuiManager.GetComponentOnParent<UILabel>(objBtn, "Label");
        if (uiLabel1 != null)
        {
            uiLabel1.color = NONE;
            uiLabel1.effectColor = new UnityEngine.Color(0.525f, 0.223f, 0);
            uiLabel1.effectDistance = new UnityEngine.Vector2(3, 3);
        }

        // Stored last so the same-button check and the restyling above compare against the tab
        // selected before this click.
        m_objLastClickMainTitleBtn = objBtn;
    }

    //身上装备点击事件
    public void OnBodyEquipItemClick(UnityEngine.GameObject objItem)
    {
        // The slot's hidden LabelGuid identifies the worn piece, and the tip is opened in body
        // mode. An empty or unknown GUID shows no tip and does not remember the slot.
        UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(objItem,"LabelGuid");
        if (uiGuid == null)
        {
            return;
        }

        AnyPlay.Item itemEquip =  null;
        itemEquip = sysBag.itfItemMgr.GetItem(uiGuid.text);

        if (itemEquip == null)
        {
            return;
        }

        TipsPanel.GetSingel().Show(itemEquip, null, ShowTipSourcePanelType.E_SOURCE_BAG, ShowTipPanelType.E_TIP_BODY);

        // Remembered so OnUnLoadEquipSuccess can blank this slot when the take-off event arrives.
        m_objLastClickEquipAreaBtn = objItem;
    }

    public void OnUnLoadEquipSuccess()
    {
        // Blanks the remembered slot: icon hidden, GUID and name cleared, frame tint reset to
        // white. All four widgets must be found, otherwise nothing changes.
        UISprite uiSpriteMain = GuiManager.GetComponentOnParent<UISprite>(m_objLastClickEquipAreaBtn, "SpritePic");
        UILabel uiLabelMain = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickEquipAreaBtn, "LabelName");
        UILabel uiLabelMainID = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickEquipAreaBtn, "LabelGuid");
        UISprite uiSpriteMain1 = GuiManager.GetComponentOnParent<UISprite>(m_objLastClickEquipAreaBtn, "Background");

        if (uiLabelMainID != null && uiSpriteMain != null && uiLabelMain != null && uiSpriteMain1 != null)
        {
            uiSpriteMain.gameObject.SetActive(false);
            uiLabelMainID.text = string.Empty;
            uiLabelMain.text = string.Empty;
            uiSpriteMain1.color = NONE;
        }
    }

    //背包按钮点击
    public void ClickBtnBagTitle(eBagPanelBagMenueType menuetype)
    {
        // Finds "ButtonBag" plus the enum value and routes through the click handler, as the main
        // tabs do.
        UnityEngine.GameObject obj = GuiManager.GetPanelObj(this.gameObject, "ButtonBag" + ((uint)menuetype).ToString());
        if (obj != null)
        {
            OnBtnBagTitelClick(obj);
        }
    }

    //背包按钮点击事件
    public void OnBtnBagTitelClick(UnityEngine.GameObject objBtn)
    {
        // A click on the current bag tab is ignored. Otherwise all three bag pages are hidden
        // first, then only the one named by the button's LabelBagType integer is shown, so exactly
        // one page stays visible.
        if (m_objLastClicBagTitleBtn != null && m_objLastClicBagTitleBtn == objBtn)
        {
            return;
        }

        //清除所有面板
        ShowBagPanel(eBagPanelBagMenueType.E_EQUIP, false);
        ShowBagPanel(eBagPanelBagMenueType.E_DIAMOND, false);
        ShowBagPanel(eBagPanelBagMenueType.E_ITEM, false);
        UILabel uiBtnLabel = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelBagType");
        if (uiBtnLabel != null)
        {
            ShowBagPanel((eBagPanelBagMenueType)int.Parse(uiBtnLabel.text), true);
        }

        m_objLastClicBagTitleBtn = objBtn;

        // Refreshed after ShowBagPanel has set m_eMenueActive, so the count matches the tab now
        // shown.
        RefreshScrollItemNumTip();
    }

    //背包界面相应子菜单种类切换
    public void ShowBagPanel(eBagPanelBagMenueType type, bool bShow)
    {
        // The equipment grid is laid out again on every show, while gem and goods pages only
        // toggle.
        if (type == eBagPanelBagMenueType.E_EQUIP)
        {
            if (m_objBagEquipPanel != null)
            {
                m_objBagEquipPanel.SetActive(bShow);
                if (bShow)
                {
                    UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(m_uiScorllViewEquip.gameObject, "Grid");
                    if (uiGrid == null)
                    {
                        return;
                    }

                    uiGrid.Reposition();
                }
            }

            // The first show of a tab builds its list; later shows keep the existing rows, which
            // the item events keep current.
            if (bShow && !m_bInitRestryBagPanel[(int)type])
            {
                ResetRightScrollView(eBagPanelBagMenueType.E_EQUIP);
                m_bInitRestryBagPanel[(int)type] = true;
            }
        }
        else if (type == eBagPanelBagMenueType.E_DIAMOND)
        {
            if (m_objBagDiamondPanel != null)
            {
                m_objBagDiamondPanel.SetActive(bShow);
            }

            if (bShow && !m_bInitRestryBagPanel[(int)type])
            {
                ResetRightScrollView(eBagPanelBagMenueType.E_DIAMOND);
                m_bInitRestryBagPanel[(int)type] = true;
            }
        }
        else if (type == eBagPanelBagMenueType.E_ITEM)
        {
            if (m_objBagItemPanel != null)
            {
                m_objBagItemPanel.SetActive(bShow);
            }

            if (bShow && !m_bInitRestryBagPanel[(int)type])
            {
                ResetRightScrollView(eBagPanelBagMenueType.E_ITEM);
                m_bInitRestryBagPanel[(int)type] = true;
            }
        }

        // Only showing changes the active tab; the hide calls made before it leave it as it was.
        if (bShow)
        {
            m_eMenueActive = type;
        }
    }

    //重置背包右侧滚动条
    public void ResetRightScrollView(eBagPanelBagMenueType type)
    {
        UIScorllViewEx uiUIScorllViewTemp = null;
        List<AnyPlay.Item> itemList = null;
        UnityEngine.GameObject itemTemp = null;

        // List, view and template are chosen per tab. The gem and goods views share the same row
        // template.
        if (type == eBagPanelBagMenueType.E_EQUIP)
        {
            itemList = sysBag.itfItemMgr.GetListData(eItemType.Equip);
            uiUIScorllViewTemp = m_uiScorllViewEquip;
            itemTemp = m_objScrollViewEquipItemTemp;
        }
        else if (type == eBagPanelBagMenueType.E_DIAMOND)
        {
            itemList = sysBag.itfItemMgr.GetListData(eItemType.Gem);
            uiUIScorllViewTemp = m_uiScorllViewDiamond;
            itemTemp = m_objScrollViewItemTemp;
        }
        else if (type == eBagPanelBagMenueType.E_ITEM)
        {
            itemList = sysBag.itfItemMgr.GetListData(eItemType.Goods);
            uiUIScorllViewTemp = m_uiScorllViewItem;
            itemTemp = m_objScrollViewItemTemp;
        }
        
        // At 80 or more items an overflow message pops once. The flag lives on the bag system, so
        // it stays set across tabs and across panel instances until other code clears it.
        if(itemList.Count >= 80 && !sysBag.itfShowOverFlowTip)
        {
            MessageBoxPanel.GetSingel().Pop("*<28758>*", eMessageBoxStly.YES);
            sysBag.itfShowOverFlowTip = true;
        }

        // All rows are cleared and rebuilt in list order. The index only advances for items that
        // really got a row, since worn equipment and depot items return false.
        uiUIScorllViewTemp.ClearAllItem();
        int nIndex = 1;
        foreach (AnyPlay.Item child in itemList)
        {
            if (CreateItem(nIndex, uiUIScorllViewTemp, child, itemTemp))
            {
                nIndex++;
            }
        }
    }

    //添加右侧滚动条的子节点
    public bool CreateItem(int nIndex, UIScorllViewEx uiUIScorllViewTemp, AnyPlay.Item child, UnityEngine.GameObject itemTemp)
    {
        //如果是已穿戴的装备则过滤
        if (child.itfItemType.Equals(eItemType.Equip))
        {
            // Worn equipment gets no row, and false tells the caller not to count it.
            if (sysBag.itfItemMgr.IsUseEquip(((Equip)child).itfDynPropert.ToString(eEquipDynPropert.GUID)))
            {
                return false;
            }
        }

        //如果是寄售仓库则过滤
        if (child.itfItemType.Equals(eItemType.Depot))
        {
            return false;
        }

        // Row contents are filled by a delegate given to AddItemDelayEx. It captures the item and
        // runs later on the row object the view makes from the template, so everything below acts
        // on that row, not on the template.
        OnItemUpdateFucAutoInit dele = new OnItemUpdateFucAutoInit( objItem =>
        {
            UILabel uiTypeSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uiTypeSid == null)
            {
                return;
            }

            UILabel uiGuiLabel = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (uiGuiLabel == null)
            {
                return;
            }

            // The hidden LabelSid gets the static data Index and LabelGuid the instance GUID. The
            // code below parses LabelSid to look up static data, and the click handlers read both
            // labels back.
            if (child.itfItemType.Equals(eItemType.Equip))
            {
                uiTypeSid.text = ((Equip)child).itfDataPropert.ToString(eEquipDataPropert.Index);
                uiGuiLabel.text = ((Equip)child).itfDynPropert.ToString(eEquipDynPropert.GUID);
            }

            if (child.itfItemType.Equals(eItemType.Gem))
            {
                uiTypeSid.text = ((Gem)child).itfDataPropert.ToString(eGemDataPropert.Index);
                uiGuiLabel.text = ((Gem)child).itfDynPropert.ToString(eGemDynPropert.GUID);
            }

            if (child.itfItemType.Equals(eItemType.Goods))
            {
                uiTypeSid.text = ((Goods)child).itfDataPropert.ToString(eGoodsDataPropert.Index);
                uiGuiLabel.text = ((Goods)child).itfDynPropert.ToString(eGoodsDynPropert.GUID);
            }

            UILabel uiItemName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelItemName");
            if (uiItemName == null)
            {
                return;
            }

            UILabel uiLabelTypeSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uiLabelTypeSid == null)
            {
                return;
            }

            UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
            if (uiLabelType == null)
            {
                return;
            }

            UISprite uiSpritePic = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpritePic");
            if (uiSpritePic == null)
            {
                return;
            }

            UISprite uiSpriteBg = GuiManager.GetComponentOnParent<UISprite>(objItem, "Sprite");
            if (uiSpriteBg == null)
            {
                return;
            }

            UILabel uiLabelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
            if (uiLabelGuid == null)
            {
                return;
            }

            UILabel uiLabelCountNum = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelCountNum");
            if (uiLabelCountNum == null)
            {
                return;
            }
            // The count label starts hidden for every row; gem and goods rows turn it back on.
            uiLabelCountNum.gameObject.SetActive(false);

            if (child.itfItemType.Equals(eItemType.Equip))
            {
                UnityEngine.GameObject objBackgroundLock = GuiManager.GetPanelObj(objItem, "BackgroundLock");
                if (objBackgroundLock == null)
                {
                    return;
                }

                // Equipment rows: static data is found through the Index just written to LabelSid.
                // LabelType "1" later makes OnBagItemClick open an equipment tip.
                AnyPlay.Property<eEquipDataPropert> v = DataManager.GetSingel().itfEquipDataPropert.GetProperty(int.Parse(uiLabelTypeSid.text));
                
                int nKeyId = v.ToInt(eEquipDataPropert.Name);
                uiItemName.text = "*<" + nKeyId.ToString() + ">*";

                uiLabelType.text = "1";

                uiSpritePic.gameObject.SetActive(true);
                uiSpritePic.spriteName = v.ToString(eEquipDataPropert.Icon);

                // Same quality-to-frame mapping as the worn slots: White 64 down to Unique 60;
                // other qualities keep the template frame.
                if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.White))
                {
                    uiSpriteBg.spriteName = "base_frame64";
                }
                else if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.Green))
                {
                    uiSpriteBg.spriteName = "base_frame63";
                }
                else if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.Blue))
                {
                    uiSpriteBg.spriteName = "base_frame62";
                }
                else if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.Purple))
                {
                    uiSpriteBg.spriteName = "base_frame61";
                }
                else if (v.ToInt(eEquipDataPropert.Quality) == (int)(eItemQuality.Unique))
                {
                    uiSpriteBg.spriteName = "base_frame60";
                }


                // The lock overlay is switched off, then shown when the profession requirement
                // differs from the player's and is not 10, or when the player's level is below the
                // required level. E.g. a level 20 player and a piece needing level 25 of a
                // matching profession gives a locked row.
                int nPlayerSelfProf = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);
                int nPlayerSelfLev = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Level);

                int nEquipProf = v.ToInt(eEquipDataPropert.NeedEntityProfession);
                int nEquipLev = v.ToInt(eEquipDataPropert.NeedLevel);

                //lock关闭
                objBackgroundLock.SetActive(false);
                if (nPlayerSelfProf != nEquipProf && nEquipProf != 10)
                {
                    objBackgroundLock.SetActive(true);
                }
                else if (nPlayerSelfLev < nEquipLev)
                {
                    objBackgroundLock.SetActive(true);
                }

            }
            
        
            // Gem rows get no name. LabelType "2" marks them for the gem tip, and the count shows
            // the gem's OverlayNum when the gem is found by its GUID.
            if (child.itfItemType.Equals(eItemType.Gem))
            {
                AnyPlay.Property<eGemDataPropert> v = DataManager.GetSingel().itfGemDataPropert.GetProperty(int.Parse(uiLabelTypeSid.text));
                uiSpritePic.gameObject.SetActive(true);
                uiSpritePic.spriteName = v.ToString(eGemDataPropert.Icon);
                uiLabelType.text = "2";
                Gem gem = sysBag.itfItemMgr.GetGem(uiLabelGuid.text);
                if (gem != null)
                {
                    uiLabelCountNum.gameObject.SetActive(true);
                    uiLabelCountNum.text = gem.itfDynPropert.ToString(eGemDynPropert.OverlayNum);
                }

                if (v.ToInt(eGemDataPropert.Quality) == (int)(eItemQuality.White))
                {
                    uiSpriteBg.spriteName = "base_frame64";
                }
                else if (v.ToInt(eGemDataPropert.Quality) == (int)(eItemQuality.Green))
                {
                    uiSpriteBg.spriteName = "base_frame63";
                }
                else if (v.ToInt(eGemDataPropert.Quality) == (int)(eItemQuality.Blue))
                {
                    uiSpriteBg.spriteName = "base_frame62";
                }
                else if (v.ToInt(eGemDataPropert.Quality) == (int)(eItemQuality.Purple))
                {
                    uiSpriteBg.spriteName = "base_frame61";
                }
                else if (v.ToInt(eGemDataPropert.Quality) == (int)(eItemQuality.Unique))
                {
                    uiSpriteBg.spriteName = "base_frame60";
                }
            }
             
            // Goods rows: the name key comes from static data, and LabelType "3" makes a click
            // open the goods tip with the use callback.
            if (child.itfItemType.Equals(eItemType.Goods))
            {
                AnyPlay.Property<eGoodsDataPropert> v = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(int.Parse(uiLabelTypeSid.text));
                
                int nKeyId = v.ToInt(eGoodsDataPropert.Name);
                uiItemName.text = "*<" + nKeyId.ToString() + ">*";

                uiSpritePic.gameObject.SetActive(true);

                // Goods whose LogicID equals E_SPECIAL take their icon from the "Ui1" atlas loaded
                // through ResourceManager. If that atlas cannot be loaded, the row stops here
                // without icon name, type, count or frame.
                if (v.ToInt(eGoodsDataPropert.LogicID) == (int)(eGoodsSType.E_SPECIAL))
                {
                    UIAtlas uiAtlas = ResourceManager.LoadResources<UIAtlas>(ResourceManager.STR_PATH_ATLAS, "Ui1");
                    if (uiAtlas == null)
                    {
                        return;
                    }

                    uiSpritePic.atlas = uiAtlas;
                }

                uiSpritePic.spriteName = v.ToString(eGoodsDataPropert.Icon);
                uiLabelType.text = "3";

                // The count label is turned on even when the goods lookup fails, in which case it
                // keeps the template's text.
                uiLabelCountNum.gameObject.SetActive(true);
                Goods goods = sysBag.itfItemMgr.GetGoods(uiLabelGuid.text);
                if (goods != null)
                {
                    uiLabelCountNum.gameObject.SetActive(true);
                    uiLabelCountNum.text = goods.itfDynPropert.ToString(eGoodsDynPropert.OverlayNum);
                }

                if (v.ToInt(eGoodsDataPropert.Quality) == (int)(eItemQuality.White))
                {
                    uiSpriteBg.spriteName = "base_frame64";
                }
                else if (v.ToInt(eGoodsDataPropert.Quality) == (int)(eItemQuality.Green))
                {
                    uiSpriteBg.spriteName = "base_frame63";
                }
                else if (v.ToInt(eGoodsDataPropert.Quality) == (int)(eItemQuality.Blue))
                {
                    uiSpriteBg.spriteName = "base_frame62";
                }
                else if (v.ToInt(eGoodsDataPropert.Quality) == (int)(eItemQuality.Purple))
                {
                    uiSpriteBg.spriteName = "base_frame61";
                }
                else if (v.ToInt(eGoodsDataPropert.Quality) == (int)(eItemQuality.Unique))
                {
                    uiSpriteBg.spriteName = "base_frame60";
                }
            }
        });

        // Queuing the row is what makes the call count; true is returned without waiting for the
        // delegate to run.
        uiUIScorllViewTemp.AddItemDelayEx(itemTemp, dele);
        return true;
    }

    //装备和卸装后刷新panel
    public void OnUseEquipRefreshPanel(string strEquipGuid, bool bUp)
    {
        // Without the equipment grid neither direction is handled.
        UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(m_uiScorllViewEquip.gameObject, "Grid");
        if (uiGrid == null)
        {
            return;
        }

        UIScorllViewEx scrollViewEquip = m_uiScorllViewEquip.GetComponent<UIScorllViewEx>();
        // Putting a piece on destroys its row at once with DestroyImmediate, so the later relayout
        // no longer sees it. Taking one off appends a new row through CreateItem, which adds
        // nothing if the item is still marked as worn.
        if (bUp == true)//装备
        {
            foreach (UnityEngine.Transform child in (uiGrid.gameObject.transform))
            {
                UILabel uiGuidLabel = GuiManager.GetComponentOnParent<UILabel>(child.gameObject, "LabelGuid");
                if (uiGuidLabel != null && uiGuidLabel.text.CompareTo(strEquipGuid) == 0)
                {
                    if (scrollViewEquip != null)
                    {
                        UnityEngine.Object.DestroyImmediate(child.gameObject);
                    }
                    // Only the first row with the matching GUID is removed.
                    break;
                }
            }
        }
        else//卸装
        {
            AnyPlay.Item itemEquip = sysBag.itfItemMgr.GetItem(strEquipGuid);
            if (itemEquip != null)
            {
                int nIndex = (scrollViewEquip).itfItemNum + 1;

                CreateItem(nIndex, m_uiScorllViewEquip, itemEquip, m_objScrollViewEquipItemTemp);
            }
        }

        // repositionNow asks the NGUI grid to lay out its children again on its next update rather
        // than right now.
        uiGrid.repositionNow = true;
    }

    public void  OnBagItemClick(UnityEngine.GameObject objItem)
    {
        // LabelType, set when the row was filled, picks the tip kind: 1 equipment, 2 gem, 3 goods.
        // Only goods pass OnTipUseCallBack, so only the goods tip reports its buttons back here.
        // An empty type means the row delegate never got that far.
        UILabel uiLabelType = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelType");
        UILabel uiLabelGrid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");

        if (uiLabelType != null && uiLabelGrid != null)
        {
            if (uiLabelType.text.CompareTo(string.Empty) == 0)
            {
                return;
            }

            AnyPlay.Item itemEquip = null;
            itemEquip = sysBag.itfItemMgr.GetItem(uiLabelGrid.text);
            if (itemEquip == null)
            {
                return;
            }

            if (int.Parse(uiLabelType.text) == 1)//装备
            {
                TipsPanel.GetSingel().Show(itemEquip, null, ShowTipSourcePanelType.E_SOURCE_BAG, ShowTipPanelType.E_TIP_EQUIP);
            }
            else if (int.Parse(uiLabelType.text) == 2)//钻石
            {
                TipsPanel.GetSingel().Show(itemEquip, null, ShowTipSourcePanelType.E_SOURCE_BAG, ShowTipPanelType.E_TIP_DIAMOND);
            }
            else if (int.Parse(uiLabelType.text) == 3)//物品
            {
                TipsPanel.GetSingel().Show(itemEquip, OnTipUseCallBack, ShowTipSourcePanelType.E_SOURCE_BAG, ShowTipPanelType.E_TIP_ITEM);
            }
            // Remembered only when both labels exist and the item was found, for the tip callback
            // and the sale popup.
            m_objLastClickScrollItem = objItem;
        }
    }

    //物品提示panel回调
    public void OnTipUseCallBack(TipBtnType type)
    {
        // Use: the static goods data of the last clicked row is found through its LabelSid. Goods
        // whose LogicID is E_DIRECT are sent to the server at once with no callback.
        if (type == TipBtnType.E_TIPBTN_USE)
        {
            UILabel uiTypeSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickScrollItem, "LabelSid");
            UILabel uiGuid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickScrollItem, "LabelGuid");
            if (uiTypeSid != null && uiGuid != null)
            {
                //使用goods
                AnyPlay.Property<eGoodsDataPropert> v = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(int.Parse(uiTypeSid.text));
                if (v != null)
                {
                    int nUseType = v.ToInt(eGoodsDataPropert.LogicID);
                    if (nUseType == (int)eGoodsUseType.E_DIRECT)
                    {
                        sysBag.SendUseItemMsg(uiGuid.text, null);
                    }
                    else if (nUseType == (int)eGoodsUseType.E_CHEME)//需要用道具换装备
                    {
                        // For conversion goods, the Magic field holds the target equipment slot
                        // type, and values below 0 do nothing. The player must wear a piece in
                        // that slot; otherwise a one-button message is shown.
                        int nLastEquipType = v.ToInt(eGoodsDataPropert.Magic);
                        if (nLastEquipType > -1)
                        {
                            string strGuid = sysBag.itfItemMgr.GetUseEquipGUID((eEquipType)nLastEquipType);
                            Equip kUseEquip = sysBag.itfItemMgr.GetUseEquip(strGuid);

                            if (kUseEquip != null)
                            {
                                string strLastEquipName = "*<" + kUseEquip.itfDataPropert.ToString(eEquipDataPropert.Name) + ">*";
                                
                                // The target equipment's static data is looked up by MagicEquipID
                                // and must exist before the confirmation is shown.
                                int nTargetEquipSid = v.ToInt(eGoodsDataPropert.MagicEquipID);
                                AnyPlay.Property<eEquipDataPropert> v2 = DataManager.GetSingel().itfEquipDataPropert.GetProperty(nTargetEquipSid);

                                if (v2 != null)
                                {
                                    string strMaterialName = "*<" + v.ToString(eGoodsDataPropert.Name) + ">*";

                                    //消息弹出回调
                                    OnMessageBoxCallBack callBack = (eBaseEvent) =>
                                    {
                                        sysBag.SendUseItemMsg(uiGuid.text, OnUseItemSuccessCallBack);
                                    };

                                    string str = "*<28898>*";
                                    // The format key is resolved in place through the ref argument
                                    // before string.Format fills in the worn piece's name key and
                                    // the material's name key.
                                    DataManager.GetSingel().AdaptationLabelLanguage(ref str);
                                    string strMessageText = string.Format(str,
                                        strLastEquipName, strMaterialName);
                                    MessageBoxPanel.GetSingel().Pop(strMessageText, eMessageBoxStly.YES_OR_NO, callBack);//再确认一次
                                }
                            }
                            else
                            {
                                //打开消息弹出窗口
                                MessageBoxPanel.GetSingel().Pop("*<28541>*", eMessageBoxStly.YES);//你没有可以转换的装备
                            }
                        }
                    }
                }
            }
        }
        else if (type == TipBtnType.E_TIPBTN_CALL)//召唤
        {
            // Call: stops if the row lacks LabelCountNum or LabelSid, though only the GUID is
            // sent, without a callback.
            UILabel uiNumLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickScrollItem, "LabelCountNum");
            if (uiNumLabel == null)
            {
                return;
            }

            UILabel uiSidLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickScrollItem, "LabelSid");
            if (uiSidLabel == null)
            {
                return;
            }

            UILabel uiGuidLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickScrollItem, "LabelGuid");
            if (uiGuidLabel != null)
            {
                sysBag.SendUseItemMsg(uiGuidLabel.text, null);
            }
        }
        else if (type == TipBtnType.E_TIPBTN_FRGMT_SALE)
        {
            // Fragment sale: the popup is activated first, then its total is copied from the row's
            // stack count text. The chosen amount is not reset here; closing the popup sets it to
            // "0".
            m_objSaleItemPopPanel.gameObject.SetActive(true);

            UILabel uiNumLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickScrollItem, "LabelCountNum");
            if (uiNumLabel == null)
            {
                return;
            }

            UILabel uiNumLabel_ = GuiManager.GetComponentOnParent<UILabel>(m_objSaleItemPopPanel, "LabelTotalNum");
            if (uiNumLabel_ == null)
            {
                return;
            }

            uiNumLabel_.text = uiNumLabel.text;
        }
    }

    //使用物品后回调
    public void OnUseItemSuccessCallBack(string strGuid)
    {
        //提示使用物品成功
        MessageBoxPanel.GetSingel().Pop("*<28662>*", eMessageBoxStly.YES);
    }

    //出售碎片panel上加减按钮
    public void OnSaleFragPopAddAndDelBtnClick(UnityEngine.GameObject obj)
    {
        // Moves the chosen amount by one within 0 and the total: a button whose LabelType is "0"
        // subtracts, any other integer adds. E.g. total 5 and amount 5 makes plus do nothing, and
        // amount 0 makes minus do nothing.
        UILabel uiTotalNum = GuiManager.GetComponentOnParent<UILabel>(m_objSaleItemPopPanel, "LabelTotalNum");
        if (uiTotalNum == null)
        {
            return;
        }

        UILabel uiNum = GuiManager.GetComponentOnParent<UILabel>(m_objSaleItemPopPanel, "LabelNum");
        if (uiNum == null)
        {
            return;
        }

        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelType");
        if (uiLabel == null)
        {
            return; 
        }

        if (int.Parse(uiLabel.text) == 0)
        {
            if (int.Parse(uiNum.text) <= 0)
            {
                return;
            }

            uiNum.text = (int.Parse(uiNum.text) - 1).ToString();
        }
        else
        {
            if (int.Parse(uiNum.text) >= int.Parse(uiTotalNum.text))
            {
                return;
            }

            uiNum.text = (int.Parse(uiNum.text) + 1).ToString();
        }
    }

    //出售按钮点击事件
    public void OnOkSaleBtnClick()
    {
        // Both amount and total are parsed with int.Parse. An amount of 0 or below, or above the
        // total, pops the same message and sends nothing.
        UILabel uiTotalNum = GuiManager.GetComponentOnParent<UILabel>(m_objSaleItemPopPanel, "LabelTotalNum");
        if (uiTotalNum == null)
        {
            return;
        }

        UILabel uiNum = GuiManager.GetComponentOnParent<UILabel>(m_objSaleItemPopPanel, "LabelNum");
        if (uiNum == null)
        {
            return;
        }

        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickScrollItem, "LabelGuid");
        if (uiLabel == null)
        {
            return;
        }

        if (int.Parse(uiNum.text) <= 0)
        {
            MessageBoxPanel.GetSingel().Pop("*<28574>*！", eMessageBoxStly.YES);
            return;
        }

        if (int.Parse(uiNum.text) > int.Parse(uiTotalNum.text))
        {
            MessageBoxPanel.GetSingel().Pop("*<28574>*！", eMessageBoxStly.YES);
            return;
        }

        // The sale request names the last clicked row's GUID and the chosen amount, then the popup
        // is reset and closed.
        sysBag.SendSaleItemMsg(uiLabel.text, int.Parse(uiNum.text));

        OnCloseSaleFragPopPanelClick();
    }

    //关闭出售面板按钮点击
    public void OnCloseSaleFragPopPanelClick()
    {
        // The input is emptied and the amount set to "0" before hiding. If Input or LabelNum is
        // missing it returns early and the popup stays open.
        UIInput uiInput = GuiManager.GetComponentOnParent<UIInput>(m_objSaleItemPopPanel, "Input");
        if (uiInput == null)
        {
            return;
        }

        uiInput.value = string.Empty;

        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(m_objSaleItemPopPanel, "LabelNum");
        if (uiLabel == null)
        {
            return;
        }

        uiLabel.text = "0";

        m_objSaleItemPopPanel.SetActive(false);
    }

    //传世真身点击
    public void OnCheckTrsClick(UnityEngine.GameObject obj)
    {
        // LabelVal holds "1" while the checkmark shows and "-1" otherwise, as written by
        // OnCheckTrsSuccess. A click asks the server for the opposite state, and the reply updates
        // the checkbox.
        UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelVal");
        if (uiLabel != null)
        {
            if (uiLabel.text.CompareTo("1") == 0)//显示真身模型
            {
                sysBag.SendTrsCheckMsg(false, OnCheckTrsSuccess);
            }
            else
            {
                sysBag.SendTrsCheckMsg(true, OnCheckTrsSuccess);
            }
        }
    }

    //服务器返回changeTrs包
    public void OnCheckTrsSuccess(bool val)
    {
        // Checkmark and LabelVal are set together so the next click reads the state on screen.
        // Also called when the panel opens, with the player's IsMagic.
        UnityEngine.GameObject grobj = GuiManager.GetPanelObj(this.gameObject, "TrsCheck");
        if (grobj != null)
        {
            UnityEngine.GameObject checkmark =  GuiManager.GetPanelObj(grobj, "Checkmark");
            if (checkmark != null)
            {
                checkmark.SetActive(val);

                UILabel uiLabel = GuiManager.GetComponentOnParent<UILabel>(grobj, "LabelVal");
                if (uiLabel != null)
                {
                    uiLabel.text = val ? "1" : "-1";
                }
            }
        }
    }

    //设置界面相应标签按钮点击
    public void ClickBtnPropertyTitel(eBagPanelPropertyMenueType propertyType)
    {
        // Turns the button's UIToggle on before calling the click handler, so the toggle shows the
        // page being selected.
        UnityEngine.GameObject obj = GuiManager.GetPanelObj(this.gameObject, "ButtonProperty" + ((uint)propertyType).ToString());
        if (obj != null)
        {
            UIToggle uitoggle = obj.GetComponent<UIToggle>();
            if (uitoggle != null)
            {
                uitoggle.value = true;
            }

            OnBtnPropertyTitelClick(obj);
        }
    }

    //设置界面相应标签按钮点击事件
    public void OnBtnPropertyTitelClick(UnityEngine.GameObject objBtn)
    {
        // A click on the current property tab is ignored. Otherwise both pages are hidden, then
        // the one named by LabelPropertyType is shown.
        if (m_objLastClicPropertyTitleBtn != null && m_objLastClicPropertyTitleBtn == objBtn)
        {
            return;
        }

        //清除所有面板
        ShowPropertyPanel(eBagPanelPropertyMenueType.E_PROPERTY, false);
        ShowPropertyPanel(eBagPanelPropertyMenueType.E_TITLE, false);
        UILabel uiBtnLabel = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelPropertyType");
        if (uiBtnLabel != null)
        {
            ShowPropertyPanel((eBagPanelPropertyMenueType)int.Parse(uiBtnLabel.text), true);
        }

        m_objLastClicPropertyTitleBtn = objBtn;
    }

    //设置界面相应子菜单种类切换
    public void ShowPropertyPanel(eBagPanelPropertyMenueType type, bool bShow)
    {
        // E_PROPERTY toggles the base page and E_TITLE the detail page. Each fills its labels only
        // on its first show, and later values come from the calculate-end event.
        if (type == eBagPanelPropertyMenueType.E_PROPERTY)
        {
            if (m_objBasePropertyPanel != null)
            {
                m_objBasePropertyPanel.SetActive(bShow);
            }

            if (bShow && !m_bInitRestryPropertyPanel[(int)type])
            {
                UpdateBasePropertyPanel();
                m_bInitRestryPropertyPanel[(int)type] = true;
            }
        }
        else if (type == eBagPanelPropertyMenueType.E_TITLE)
        {
            if (m_objDetailPropertyPanel != null)
            {
                m_objDetailPropertyPanel.SetActive(bShow);
            }

            if (bShow && !m_bInitRestryPropertyPanel[(int)type])
            {
                UpdateDetailPropertyPanel();
                m_bInitRestryPropertyPanel[(int)type] = true;
            }
        }
    }

    //更新首要属性panel
    public void UpdateBasePropertyPanel()
    {
        // Labels are searched under the whole property page, and any that are missing are skipped.
        // Each value is the player's integer property converted to text.
        UILabel uiLabelForceValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelForceValue");
        UILabel uiLabelBrightValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelBrightValue");
        UILabel uiLabelIntelligenceValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelIntelligenceValue");
        UILabel uiLabelPhysiqueValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelPhysiqueValue");
        UILabel uiLabeBloodValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabeBloodValue");
        UILabel uiLabelPhyAtkValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelPhyAtkValue");
        UILabel uiLabelPhyDefValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelPhyDefValue");
        UILabel uiLabelMagAtkValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelMagAtkValue");
        UILabel uiLabelMagDefValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelMagDefValue");

        if (uiLabelForceValue != null)
        {
            uiLabelForceValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Strengt).ToString();
        }

        if (uiLabelBrightValue != null)
        {
            uiLabelBrightValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Dexterity).ToString();
        }

        if (uiLabelIntelligenceValue != null)
        {
            uiLabelIntelligenceValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Intellect).ToString();
        }

        if (uiLabelPhysiqueValue != null)
        {
            uiLabelPhysiqueValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Constitution).ToString();
        }

        if (uiLabeBloodValue != null)
        {
            uiLabeBloodValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.HP_MAX).ToString();
        }

        if (uiLabelPhyAtkValue != null)
        {
            uiLabelPhyAtkValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.PhysicalAttacks).ToString();
        }

        if (uiLabelPhyDefValue != null)
        {
            uiLabelPhyDefValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.PhysicalDefense).ToString();
        }

        if (uiLabelMagAtkValue != null)
        {
            uiLabelMagAtkValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.MagicAttack).ToString();
        }

        if (uiLabelMagDefValue != null)
        {
            uiLabelMagDefValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.MagicDefense).ToString();
        }
    }

    //更新次要属性panel
    public void UpdateDetailPropertyPanel()
    {
        // Rate-type values are fractions shown as percentages with two decimals, e.g. 0.1234
        // becomes "12.34%" and 0.5 becomes "50.00%". Speeds, elemental damage and resistance, and
        // Restore are shown as whole numbers.
        UILabel uiLabelHitProbyValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelHitProbyValue");
        UILabel uiLabelCritHitProbyValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelCritHitProbyValue");
        UILabel uiLabelHitBrokenHurtValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelHitBrokenHurtValue");
        UILabel uiLabelHitBrokenProbyValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelHitBrokenProbyValue");
        UILabel uiLabelAtkSpeedValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelAtkSpeedValue");
        UILabel uiLabelMoveSpeedValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelMoveSpeedValue");
        UILabel uiLabelCdKeyCutValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelCdKeyCutValue");
        UILabel uiLabelFireAtkValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelFireAtkValue");
        UILabel uiLabelIceAtkValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelIceAtkValue");
        UILabel uiLabelThunderAtkValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelThunderAtkValue");
        UILabel uiLabelDodgeProbyValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelDodgeProbyValue");
        UILabel uiLabelToughnessProbyValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelToughnessProbyValue");
        UILabel uiLabelParryProbyValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelParryProbyValue");
        UILabel uiLabelParryValValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelParryValValue");
        UILabel uiLabelRecoverValValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelRecoverValValue");
        UILabel uiLabelPhyImmValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelPhyImmValue");
        UILabel uiLabelMagImmValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelMagImmValue");
        UILabel uiLabelFireDefValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelFireDefValue");
        UILabel uiLabelIceDefValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelIceDefValue");
        UILabel uiLabelThunderDefValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelThunderDefValue");

        if (uiLabelHitProbyValue != null)
        {
            uiLabelHitProbyValue.text = (Global.GetSingel().itfMianPlayer.itfDynPropert.ToFloat(ePlayerDynPropert.HitRate) * 100.0f).ToString("#0.00") + "%";
        }

        if (uiLabelCritHitProbyValue != null)
        {
            uiLabelCritHitProbyValue.text = (Global.GetSingel().itfMianPlayer.itfDynPropert.ToFloat(ePlayerDynPropert.Critical) * 100.0f).ToString("#0.00") + "%";
        }

        if (uiLabelHitBrokenHurtValue != null)
        {
            uiLabelHitBrokenHurtValue.text = (Global.GetSingel().itfMianPlayer.itfDynPropert.ToFloat(ePlayerDynPropert.CritDamage) * 100.0f).ToString("#0.00") + "%";
        }

        if (uiLabelHitBrokenProbyValue != null)
        {
            uiLabelHitBrokenProbyValue.text = (Global.GetSingel().itfMianPlayer.itfDynPropert.ToFloat(ePlayerDynPropert.Break) * 100.0f).ToString("#0.00") + "%";
        }

        if (uiLabelAtkSpeedValue != null)
        {
            uiLabelAtkSpeedValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.AttackSpeed).ToString();
        }

        if (uiLabelMoveSpeedValue != null)
        {
            uiLabelMoveSpeedValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.MovingSpeed).ToString();
        }

        if (uiLabelCdKeyCutValue != null)
        {
            uiLabelCdKeyCutValue.text = (Global.GetSingel().itfMianPlayer.itfDynPropert.ToFloat(ePlayerDynPropert.CoolDown) * 100.0f).ToString("#0.00") + "%";
        }

        if (uiLabelFireAtkValue != null)
        {
            uiLabelFireAtkValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.FireDamage).ToString();
        }

        if (uiLabelIceAtkValue != null)
        {
            uiLabelIceAtkValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.IceDamage).ToString();
        }

        if (uiLabelThunderAtkValue != null)
        {
            uiLabelThunderAtkValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.LightningDamage).ToString();
        }

        if (uiLabelDodgeProbyValue != null)
        {
            uiLabelDodgeProbyValue.text = (Global.GetSingel().itfMianPlayer.itfDynPropert.ToFloat(ePlayerDynPropert.Evade) * 100.0f).ToString("#0.00") + "%";
        }

        if (uiLabelToughnessProbyValue != null)
        {
            uiLabelToughnessProbyValue.text = (Global.GetSingel().itfMianPlayer.itfDynPropert.ToFloat(ePlayerDynPropert.Resilience) * 100.0f).ToString("#0.00") + "%";
        }

        if (uiLabelParryProbyValue != null)
        {
            uiLabelParryProbyValue.text = (Global.GetSingel().itfMianPlayer.itfDynPropert.ToFloat(ePlayerDynPropert.BlockRate) * 100.0f).ToString("#0.00") + "%";
        }

        if (uiLabelParryValValue != null)
        {
            uiLabelParryValValue.text = (Global.GetSingel().itfMianPlayer.itfDynPropert.ToFloat(ePlayerDynPropert.BlockValue) * 100.0f).ToString("#0.00") + "%";
        }

        if (uiLabelRecoverValValue != null)
        {
            uiLabelRecoverValValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Restore).ToString();
        }

        if (uiLabelPhyImmValue != null)
        {
            uiLabelPhyImmValue.text = (Global.GetSingel().itfMianPlayer.itfDynPropert.ToFloat(ePlayerDynPropert.PhysicalImmunity) * 100.0f).ToString("#0.00") + "%";
        }

        if (uiLabelMagImmValue != null)
        {
            uiLabelMagImmValue.text = (Global.GetSingel().itfMianPlayer.itfDynPropert.ToFloat(ePlayerDynPropert.MagicImmunity) * 100.0f).ToString("#0.00") + "%";
        }

        if (uiLabelFireDefValue != null)
        {
            uiLabelFireDefValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.FireResistance).ToString();
        }

        if (uiLabelIceDefValue != null)
        {
            uiLabelIceDefValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.IceResistance).ToString();
        }

        if (uiLabelThunderDefValue != null)
        {
            uiLabelThunderDefValue.text = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.LightningResistance).ToString();
        }
    }

    //显示主界面相应子菜单种类切换
    public void ShowMainPanel(eMainBagMenueType type, bool bShow)
    {
        // Bag page: the equipment grid is laid out again on every show, and the first show selects
        // the equipment tab.
        if (type == eMainBagMenueType.E_BAG)
        {
            if (m_objBagPanel != null)
            {
                m_objBagPanel.SetActive(bShow);
                if (bShow)
                {
                    UIGrid uiGrid = GuiManager.GetComponentOnParent<UIGrid>(m_uiScorllViewEquip.gameObject, "Grid");
                    if (uiGrid == null)
                    {
                        return;
                    }

                    uiGrid.Reposition();
                }
            }

            if (bShow && !m_bInitRestryPanel[(int)type])
            {
                ClickBtnBagTitle(eBagPanelBagMenueType.E_EQUIP);
                m_bInitRestryPanel[(int)type] = true;
            }

            // NotTitlePanel is set whether the page is shown or hidden. The old page is hidden
            // before the new one is shown, so its final state follows the new page: visible for
            // bag and property, hidden for title.
            m_objNotTitlePanel.SetActive(true);
        }
        else if (type == eMainBagMenueType.E_PROPERTY)
        {
            if (m_objPropertyPanel != null)
            {
                m_objPropertyPanel.SetActive(bShow);
            }

            // The base tab is selected on every show. If it is already the last clicked property
            // tab, the click handler returns early and the page keeps its current state.
            if (bShow)
            {
                ClickBtnPropertyTitel(eBagPanelPropertyMenueType.E_PROPERTY);
            }

            m_objNotTitlePanel.SetActive(true);
        }
        else if (type == eMainBagMenueType.E_TITLE)
        {
            if (m_objTitlePanel != null)
            {
                m_objTitlePanel.SetActive(bShow);
            }
            
            // The title list is rebuilt on every show, and hiding the title page also closes the
            // detail panel.
            if(bShow)
            {
                RestTitlePanelScroll();
            }
            else
            {
                m_objTitleDetailInforPanel.SetActive(false);
            }

            m_objNotTitlePanel.SetActive(false);
        }
        
        // Marks the property and title pages as shown; the bag page was marked above.
        if (bShow && !m_bInitRestryPanel[(int)type])
        {
            m_bInitRestryPanel[(int)type] = true;
        }
    }

    //关闭背包面板
    public void OnCloseBagPanelBtnClick()
    {
        // Shows the main panel and hides this one through GuiManager, then clears the shared
        // m_bChangeEquip flag.
        GuiManager.GetSingel().ShowPanelObj("MainPanel", true, false, true);//显示主panel
        GuiManager.GetSingel().ShowPanelObj("BagPanel", false, true, true);//隐藏背包panel
        if (m_bChangeEquip)
        {
            m_bChangeEquip = false;
        }
    }

    //背包排序
    public void BtnBaseSort()
    {
        //针对普通玩家的排序
        if (Global.GetSingel().itfMianPlayer != null && sysBag != null)
        {
            // Sorts the active tab's list in the bag manager, then rebuilds that tab's rows in the
            // new order. Nothing happens without a main player or bag system.
            if (m_eMenueActive == eBagPanelBagMenueType.E_EQUIP)
            {
                sysBag.itfItemMgr.SortEquipBaseRule();
                ResetRightScrollView(eBagPanelBagMenueType.E_EQUIP);
            }
            else if (m_eMenueActive == eBagPanelBagMenueType.E_DIAMOND)
            {
                sysBag.itfItemMgr.SortGemBaseRule();
                ResetRightScrollView(eBagPanelBagMenueType.E_DIAMOND);
            }
            else if (m_eMenueActive == eBagPanelBagMenueType.E_ITEM)
            {
                sysBag.itfItemMgr.SortGoodsBaseRule();
                ResetRightScrollView(eBagPanelBagMenueType.E_ITEM);
            }
        }
    }

    //重置称号滚动条
    public void RestTitlePanelScroll()
    {
        // Rebuilds the title rows: the title in use and the owned titles first, in dictionary
        // order, then the titles not owned. An empty dictionary leaves the list empty.
        m_uiScorllViewTitle.ClearAllItem();
        int nIndex = 1;

        if (TitleEntitySys.itfDicTitleInfor.Count > 0)
        {
            List<tagTitleInfor> kListOwnTitleChildInfor = new List<tagTitleInfor>();
            List<tagTitleInfor> kListNotOwnTitleChildInfor = new List<tagTitleInfor>();
            int num = 0;
            foreach (KeyValuePair<int, tagTitleInfor> childDic in TitleEntitySys.itfDicTitleInfor)
            {
                // The current title id is parsed from the player's Title property on each pass and
                // stored on the title system; the row code and OnUseTitleClick compare against
                // that value.
                sysTitle.ItfUseTitleId = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Title"));
                if (childDic.Key == sysTitle.ItfUseTitleId)
                {
                    kListOwnTitleChildInfor.Add(childDic.Value);
                }
                else
                {
                    List<GameDef.TitleList.Title> kListOwnTitle = sysTitle.ItfListOwnTitleInfor;
                    if (kListOwnTitle != null)
                    {
                        // A title counts as owned when an entry with its id is in the title
                        // system's owned list; with no owned list, every title except the one in
                        // use goes to the not-owned group.
                        if (kListOwnTitle.Exists(child => child.id == childDic.Key))
                        {
                            kListOwnTitleChildInfor.Add(childDic.Value);
                        }
                        else
                        {
                            kListNotOwnTitleChildInfor.Add(childDic.Value);
                        }
                    }
                    else if ( kListOwnTitle == null )
                    {
                        kListNotOwnTitleChildInfor.Add(childDic.Value);
                    }
                }

                // After the last dictionary entry the not-owned titles are appended, so the
                // combined list is complete before rows are made.
                num++;
                if (num == TitleEntitySys.itfDicTitleInfor.Count)
                {
                    kListOwnTitleChildInfor.AddRange(kListNotOwnTitleChildInfor);
                }
            }

            for (int i = 0; i != kListOwnTitleChildInfor.Count; i++)
            {
                if (CreateItem(nIndex, m_uiScorllViewTitle, kListOwnTitleChildInfor[i], m_objScrollViewTitleItemTemp))
                {
                    nIndex++;
                }
            }       
        }
    }

    //添加称号物品滚动条子节点
    public bool CreateItem(int nIndex, UIScorllViewEx uiUIScorllViewTemp, tagTitleInfor childs, UnityEngine.GameObject itemTemp)
    {        
        // Title rows are always queued. The delegate writes the title id to LabelSid and the name
        // key. The title in use gets the chosen background and white text and is remembered as
        // m_objLastUseTitleItem; owned titles get the normal background and light text; others
        // keep the template's colours.
        OnItemUpdateFucAutoInit dele = new OnItemUpdateFucAutoInit(objItem =>
        {
            UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelSid");
            if (uiLabelSid != null)
            {
                uiLabelSid.text = childs.indexId.ToString();
            }

            UnityEngine.GameObject uiSpriteBg = GuiManager.GetPanelObj(objItem, "BackgroundNormal");
            if (uiSpriteBg == null)
            {
                return;
            }

            UnityEngine.GameObject uiSpriteBgChose = GuiManager.GetPanelObj(objItem, "BackgroundChose");
            if (uiSpriteBgChose == null)
            {
                return;
            }

            UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelName");
            if (uiLabelName == null)
            {
                return;
            }

            uiLabelName.text = "*<" + childs.m_nNameId.ToString() + ">*";

            uiSpriteBgChose.SetActive(false);
            uiSpriteBg.SetActive(true);
            // The in-use id is read again when the row is filled, so rows made later compare
            // against the player's current Title value.
            sysTitle.ItfUseTitleId = int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Title"));
            if (childs.indexId == sysTitle.ItfUseTitleId)
            {
                uiSpriteBgChose.SetActive(true);
                uiSpriteBg.SetActive(false);
                uiLabelName.color = NONE;
                uiLabelName.effectColor = new UnityEngine.Color(0.525f, 0.223f, 0);
                m_objLastUseTitleItem = objItem;
            }
            else
            {
                uiSpriteBgChose.SetActive(false);
                uiSpriteBg.SetActive(true);
                List<GameDef.TitleList.Title> kListOwnTitle = sysTitle.ItfListOwnTitleInfor;
                if (kListOwnTitle != null)
                {
                    if (kListOwnTitle.Exists(child => child.id == childs.indexId))
                    {
                        SetTitleColor(uiLabelName, eTitleColorType.Black);
                        uiLabelName.color = new UnityEngine.Color(0.905f, 0.847f, 0.521f);
                        uiLabelName.effectColor = new UnityEngine.Color(0.313f, 0.16f, 0.109f);
                    }  
                }
            }
 
        });

        uiUIScorllViewTemp.AddItemDelayEx(itemTemp, dele);
        return true;
    }

    //称号物品子节点点击
    public void OnTitleItemClick(UnityEngine.GameObject objItem)
    {
        if (m_objLastClickTitleItem != null && m_objLastClickTitleItem == objItem)
        {
            return;
        }

        // Moves the selection Background from the previous row to this one.
        if (m_objLastClickTitleItem != null)
        {
            UnityEngine.GameObject uiBg = GuiManager.GetPanelObj(m_objLastClickTitleItem, "Background");
            if (uiBg != null)
            {
                uiBg.SetActive(false);
            }
        }

        UnityEngine.GameObject uiBgCurrent = GuiManager.GetPanelObj(objItem, "Background");
        if (uiBgCurrent != null)
        {
            uiBgCurrent.SetActive(true);
        }

        UILabel uiSid = GuiManager.GetComponentOnParent<UILabel>(objItem,"LabelSid");
        if (uiSid == null)
        {
            return;
        }

        UnityEngine.GameObject uiObjGetTip =  GuiManager.GetPanelObj(m_objTitleDetailInforPanel, "ObjGetTip");
        UnityEngine.GameObject uiObjNotGetTip = GuiManager.GetPanelObj(m_objTitleDetailInforPanel, "ObjNotGetTip");
        UnityEngine.GameObject uiButtonUse = GuiManager.GetPanelObj(m_objTitleDetailInforPanel, "ButtonUseTitle");
        // The detail panel starts in the not-obtained state without a Use button. If the title id
        // is in the owned list it switches to obtained, and Use is offered unless this title is
        // already in use.
        if (uiObjGetTip != null && uiButtonUse != null && uiObjNotGetTip != null)
        {
            uiButtonUse.SetActive(false);
            uiObjGetTip.SetActive(false);
            uiObjNotGetTip.SetActive(true);
            List<GameDef.TitleList.Title> kListOwnTitle = sysTitle.ItfListOwnTitleInfor;
            if (kListOwnTitle != null && kListOwnTitle.Count > 0)
            {
                if( kListOwnTitle.Exists(child => child.id.CompareTo(int.Parse(uiSid.text)) == 0 ))
                {
                    uiObjGetTip.SetActive(true);
                    uiObjNotGetTip.SetActive(false);
                    if (int.Parse(uiSid.text) == sysTitle.ItfUseTitleId)
                    {
                        uiButtonUse.SetActive(false);
                    }
                    else
                    {
                        uiButtonUse.SetActive(true);
                    }
                }
                else
                {
                    uiObjGetTip.SetActive(false);
                    uiObjNotGetTip.SetActive(true);
                }
            }
        }
        m_objTitleDetailInforPanel.SetActive(true);

        UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(m_objTitleDetailInforPanel,"LabelName");
        if (uiLabelName == null)
        {
            return;
        }

        UILabel uiLabelInstruct = GuiManager.GetComponentOnParent<UILabel>(m_objTitleDetailInforPanel, "LabelInstruct");
        if (uiLabelInstruct == null)
        {
            return;
        }

        // Name and description come from the title dictionary, keyed by the row's id; an id
        // missing from it throws KeyNotFoundException. The resolved description is formatted with
        // the value from GetTitleDownNum.
        uiLabelName.text = "*<" + TitleEntitySys.itfDicTitleInfor[int.Parse(uiSid.text)].m_nNameId.ToString() + ">*";
        string str = "*<" + TitleEntitySys.itfDicTitleInfor[int.Parse(uiSid.text)].m_nInstrctId.ToString() + ">*";
        DataManager.GetSingel().AdaptationLabelLanguage(ref str);
        int num = sysTitle.GetTitleDownNum(int.Parse(uiSid.text));
        uiLabelInstruct.text = string.Format(str, num);
        // Five name and value label pairs are hidden first, then one pair per bonus of this title
        // is shown, looked up as LabelPty1/LabelPtyVal1 upward; pairs that are not found are
        // skipped.
        for (int i = 0; i != 5; i++)
        {
            UILabel uiLabelPty = GuiManager.GetComponentOnParent<UILabel>(m_objTitleDetailInforPanel, "LabelPty" + (i + 1).ToString());
            if ( uiLabelPty != null )
            {
                uiLabelPty.gameObject.SetActive(false);
            }

            UILabel uiLabelPtyVal = GuiManager.GetComponentOnParent<UILabel>(m_objTitleDetailInforPanel, "LabelPtyVal" + (i + 1).ToString());
            if ( uiLabelPtyVal != null )
            {
                uiLabelPtyVal.gameObject.SetActive(false);
            }
        }

        for (int i = 0; i != TitleEntitySys.itfDicTitleInfor[int.Parse(uiSid.text)].m_listAdd.Count; i++)
        {
            UILabel uiLabelPty = GuiManager.GetComponentOnParent<UILabel>(m_objTitleDetailInforPanel, "LabelPty" + (i + 1).ToString());
            if ( uiLabelPty != null )
            {
                uiLabelPty.gameObject.SetActive(true);
                uiLabelPty.text = "*<" + ItemManager.GetPropertLanguageId(TitleEntitySys.itfDicTitleInfor[int.Parse(uiSid.text)].m_listAdd[i].strPptName) + ">*";
            }

            UILabel uiLabelPtyVal = GuiManager.GetComponentOnParent<UILabel>(m_objTitleDetailInforPanel, "LabelPtyVal" + (i + 1).ToString());
            if (uiLabelPtyVal != null)
            {
                uiLabelPtyVal.gameObject.SetActive(true);
                // Bonuses below 1.0 are shown as percentages: 0.5 gives "+50%", while 12 gives
                // "+12".
                uiLabelPtyVal.text = "+" + TitleEntitySys.itfDicTitleInfor[int.Parse(uiSid.text)].m_listAdd[i].fVal.ToString();
                if (TitleEntitySys.itfDicTitleInfor[int.Parse(uiSid.text)].m_listAdd[i].fVal < 1.0)//百分比显示
                {
                    uiLabelPtyVal.text = "+" + (TitleEntitySys.itfDicTitleInfor[int.Parse(uiSid.text)].m_listAdd[i].fVal*100.0f).ToString() + "%";
                }
            }            
        }

        // Stored for OnUseTitleClick and OnUseTitleSuccess, which act on this row.
        m_objLastClickTitleItem = objItem;
    }

    //使用称号按钮事件
    public void OnUseTitleClick()
    {
        // Nothing is sent when the selected title is already in use. Success arrives in
        // OnUseTitleSuccess with the title id.
        UILabel uiLabelSid = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickTitleItem, "LabelSid");
        if (uiLabelSid == null)
        {
            return;
        }

        if (int.Parse(uiLabelSid.text) == sysTitle.ItfUseTitleId)
        {
            return;
        }

        sysTitle.SendC2S_Title_ChangeMsg(int.Parse(uiLabelSid.text), OnUseTitleSuccess);
    }

    //使用称号成功后回调
    public void OnUseTitleSuccess(int nSid)
    {
        // Styles the clicked row as in use, hides the Use button, then gives the previous in-use
        // row the owned style. A missing widget ends the method early, and then the clicked row is
        // not recorded as the one in use.
        UnityEngine.GameObject uiBgNormal = GuiManager.GetPanelObj(m_objLastClickTitleItem, "BackgroundNormal");
        if (uiBgNormal == null)
        {
            return;
        }

        UnityEngine.GameObject uiBgChose = GuiManager.GetPanelObj(m_objLastClickTitleItem, "BackgroundChose");
        if (uiBgChose == null)
        {
            return;
        }

        UILabel uiLabelName = GuiManager.GetComponentOnParent<UILabel>(m_objLastClickTitleItem, "LabelName");
        if (uiLabelName == null)
        {
            return;
        }

        uiBgChose.SetActive(true);
        uiBgNormal.SetActive(false);
        uiLabelName.color = NONE;
        uiLabelName.effectColor = new UnityEngine.Color(0.525f, 0.223f, 0);

        UnityEngine.GameObject obj = GuiManager.GetPanelObj(m_objTitleDetailInforPanel, "ButtonUseTitle");
        if (obj != null)
        {
            obj.SetActive(false);
        }

        if (m_objLastUseTitleItem != null)
        {
            UnityEngine.GameObject uiBgNormal1 = GuiManager.GetPanelObj(m_objLastUseTitleItem, "BackgroundNormal");
            if (uiBgNormal1 == null)
            {
                return;
            }

            UnityEngine.GameObject uiBgChose1 = GuiManager.GetPanelObj(m_objLastUseTitleItem, "BackgroundChose");
            if (uiBgChose1 == null)
            {
                return;
            }

            UILabel uiLabelName1 = GuiManager.GetComponentOnParent<UILabel>(m_objLastUseTitleItem, "LabelName");
            if (uiLabelName1 == null)
            {
                return;
            }

            uiBgChose1.SetActive(false);
            uiBgNormal1.SetActive(true);

            SetTitleColor(uiLabelName1, eTitleColorType.Black);
            uiLabelName1.color = new UnityEngine.Color(0.905f, 0.847f, 0.521f);
            uiLabelName1.effectColor = new UnityEngine.Color(0.313f, 0.16f, 0.109f);
        }

        // The clicked row now holds the in-use styling, so later switches restyle it.
        m_objLastUseTitleItem = m_objLastClickTitleItem;
    }

    //设置称号物品子节点的色彩效果
    public void SetTitleColor(UILabel uiName, eTitleColorType type)
    {
        // Maps a colour type to a fixed RGB value; any other type leaves the label colour
        // unchanged.
        if (type == eTitleColorType.Black)
        {
            uiName.color = new UnityEngine.Color(0, 0, 0);
        }
        else if (type == eTitleColorType.Green)
        {
            uiName.color = new UnityEngine.Color(0, 1, 0);
        }
        else if (type == eTitleColorType.Gray)
        {
            uiName.color = new UnityEngine.Color(0.53f, 0.53f, 0.53f); 
        }
        else if (type == eTitleColorType.Gold)
        {
            uiName.color = new UnityEngine.Color(1, 0.47f, 0);
        }
    }
}
