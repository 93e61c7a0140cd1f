/// <summary>
/// 玩家信息面板
/// </summary>
using System;
using UnityEngine;
using AnyPlay;

/// <summary>
/// Singleton panel that shows a player's 3D model, name, title, profession, level, combat value and
/// worn equipment, plus two property tabs and friend, mail and battle buttons. GetSingel creates it
/// and runs Init, ShowInfor fills it for one player, and OnClosePlayerInfor tears it down.
/// </summary>
public class PlayerInforPanel : BasePanel
{
    /// <summary>
    /// Set only by GetSingel and cleared by Release, so after a close the next GetSingel call goes
    /// through CreatePanelObj and Init again.
    /// </summary>
    static private PlayerInforPanel g_Instance = null;

    public static PlayerInforPanel GetSingel()
    {
        // The instance is created lazily. If CreatePanelObj returns null, this returns null and
        // the next call tries again.
        if (null == g_Instance)
        {
            //动态绑定脚本
            GameObject objAdd = GuiManager.GetSingel().CreatePanelObj("PlayerInforPanel", "StrechWidth");
            if (null != objAdd)
            {
                // The panel object survives scene loads, so the cached instance stays valid until
                // Release clears it.
                GameObject.DontDestroyOnLoad(objAdd);
                g_Instance = objAdd.GetComponent<PlayerInforPanel>();
                // Init runs once for each bound instance, before any caller can use ShowInfor.
                g_Instance.Init();
            }
        }

        return g_Instance;
    }

    /// <summary>
    /// Only drops the static reference and leaves the instance's fields as they are. Called last in
    /// OnClosePlayerInfor.
    /// </summary>
    private void Release()
    {
        if (null != g_Instance)
        {
            g_Instance = null;
        }

        return;
    }

    /// <summary>
    /// Clone of the viewed player's object that ShowInfor creates and that Update rotates.
    /// </summary>
    GameObject m_objModel = null;//背包模型
    
    /// <summary>
    /// Holds the model's yaw as read each drag frame, clamped into 100..260. It is also seeded in
    /// ShowInfor.
    /// </summary>
    private float RotationY = 0;                // 旋转量
    /// <summary>
    /// True from a left press over SpriteModeNode until the left button is released.
    /// </summary>
    private bool isRotaton = false;
    /// <summary>
    /// Mouse position of the last frame that rotated the model. Each drag frame's pixel delta is
    /// measured from it.
    /// </summary>
    private Vector3 formerPosition = new Vector3(0, 0, 0);       // 开始位置
    private Vector3 currentPosition = new Vector3(0, 0, 0);      // 结束位置

    //颜色
    Color NONE = new Color(1.0f, 1.0f, 1.0f);
    Color WHITE = new Color(1.0f, 1.0f, 1.0f);
    Color GREEN = new Color(0.415f, 0.78f, 0.0f);
    Color BLUE = new Color(0.0f, 0.38f, 1.0f);
    Color PURPLE = new Color(0.403f, 0.129f, 0.976f);
    Color GOLD = new Color(1.0f, 0.725f, 0.0f);
    Color YELLOW = new Color(1.0f, 0.98f, 0.09f);

    /// <summary>
    /// Set by ShowInfor and cleared by OnClosePlayerInfor. While false, Update does nothing.
    /// </summary>
    private bool m_bIsPlayerInforPanelOpen = false;
    private GameObject m_objEquipAreaPanel = null;
    private GameObject m_objPropertyPanel = null;
    private GameObject m_objBasePropertyPanel = null;
    private GameObject m_objDetailPropertyPanel = null;
    /// <summary>
    /// One flag per ePropertyMenueType byte value (length 3). A flag turns true once that tab's
    /// labels have been filled, and this class never clears it.
    /// </summary>
    private bool[] m_bInitRestryPropertyPanel = null;
    private GameObject m_objLastClicPropertyTitleBtn = null;

    /// <summary>
    /// Bag system of the most recently shown player. ShowInfor replaces it, and
    /// OnBodyEquipItemClick looks items up in it.
    /// </summary>
    BagEntitySys sysBag = null;
    PlayerInforEntitySys sysPlayerInfor = null;
    FriendEntitySys sysFriend = null;
    private GameObject objFriendBtnInfor = null;
    private GameObject objNotFriendBtnInfor = null;
    /// <summary>
    /// 实现Update函数
    /// </summary>
    private void Update()
    {
        if (false == m_bIsPlayerInforPanelOpen)
        {
            return;
        }

        // The release is handled before the drag step, so the frame where the button goes up does
        // not rotate the model.
        if (Input.GetMouseButtonUp(0))         //鼠标抬起 模型移动停止
        {
            isRotaton = false;
        }

        //移动模型
        if (isRotaton)                              //是否开始移动模型 true 开始移动
        {
            // Only horizontal motion matters. A vertical-only move changes the position but gives
            // dy = 0, so it rotates by 0.
            currentPosition = Input.mousePosition;
            if (currentPosition != formerPosition)
            {
                //获得偏移量，并转成角度
                float dy = currentPosition.x - formerPosition.x;
                // Each pixel of horizontal drag gives 0.6 degrees. For example, 50 px to the right
                // gives Roty = 30, and 200 px gives 120, which the clamp below cuts to 80.
                float Roty = 0.3f * 2 * dy;
                RotationY = m_objModel.transform.eulerAngles.y;
                // For example, a current yaw of 300 reads as 260 and a yaw of 40 reads as 100.
                RotationY = Mathf.Clamp(RotationY, 100.0f, 260.0f);
                if (RotationY >= 100.0f && RotationY <= 260.0f)
                {
                    // The per-frame step is capped at 80 degrees either way, keeping the sign of
                    // the drag.
                    if (Roty > 0.0f)
                    {
                        Roty = Mathf.Clamp(Roty, 0.0f, 80.0f);
                    }
                    else
                    {
                        Roty = Mathf.Clamp(Roty, -80.0f, 0.0f);
                    }
                    // The rotation is negated, so dragging right turns the model by a negative Y
                    // angle about its own axis.
                    m_objModel.transform.Rotate(0.0f, -Roty, 0.0f);
                    // The reference point moves only after a rotation, so the next frame's delta
                    // starts from here.
                    formerPosition = currentPosition;
                }
            }
        }

        // A drag can start only when the left button goes down over the object named
        // SpriteModeNode. The press position is stored, and rotation begins on the next frame.
        if(UICamera.hoveredObject!=null && UICamera.hoveredObject.name.CompareTo("SpriteModeNode") == 0)
        {
            if(Input.GetMouseButtonDown(0))
            {
                formerPosition = Input.mousePosition;
                isRotaton = true;
            }
        }
    }

    /// <summary>
    /// Caches the bag, player-info and friend systems and the panel's child objects. If the main
    /// player's bag or friend system is missing, it returns early and leaves the later references
    /// null.
    /// </summary>
    private void Init()
    {
        //背包实体总系统
        sysBag = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        if (null == sysBag)
        {
            return;
        }

        //玩家信息实体系统
        sysPlayerInfor = Global.GetSingel().GetSys(GlobalSys.PlayerInfor) as PlayerInforEntitySys;

        //好友实体系统
        sysFriend = (Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys);
        if (null == sysFriend)
        {
            return;
        }

        // Each child lookup runs only while its field is still null, so a repeated Init keeps
        // earlier references.
        if (null == m_objPropertyPanel)
        {
            m_objPropertyPanel = GuiManager.GetPanelObj(this.gameObject, "PropertyInforPanel");
        }

        if (null == m_objEquipAreaPanel)
        {
            //缓存穿装备栏
            m_objEquipAreaPanel = GuiManager.GetPanelObj(this.gameObject, "EquipArea");
        }

        if (null == m_objBasePropertyPanel)
        {
            m_objBasePropertyPanel = GuiManager.GetPanelObj(this.gameObject, "PropertyBaseInforPanel");
        }

        if (null == m_objDetailPropertyPanel)
        {
            m_objDetailPropertyPanel = GuiManager.GetPanelObj(this.gameObject, "PropertyDetailInforPanel");
        }

        if (null == objFriendBtnInfor)
        {
            objFriendBtnInfor = GuiManager.GetPanelObj(this.gameObject, "FriendBtnInfor");
        }
        if (null == objNotFriendBtnInfor)
        {
            objNotFriendBtnInfor = GuiManager.GetPanelObj(this.gameObject, "NotFriendBtnInfor");
        }

        // Sized 3 so it can be indexed by the byte value of E_PROPERTY and E_TITLE in
        // ShowPropertyPanel.
        if (null == m_bInitRestryPropertyPanel)
        {
            m_bInitRestryPropertyPanel = new bool[3];
            Array.Clear(m_bInitRestryPropertyPanel, 0, m_bInitRestryPropertyPanel.Length);
        }
    }

    /// <summary>
    /// 显示面包信息
    /// </summary>
    /// <param name="player"></param>
    public void ShowInfor(Player player)
    {
        //背包实体总系统
        sysBag = player.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        // With no bag system the panel is not marked open and nothing is shown.
        if (null == sysBag)
        {
            return;
        }

        m_bIsPlayerInforPanelOpen = true;

        //同步3D模型
        if (null != m_objModel)
        {
            m_objModel.name = "Destroy";
            m_objModel.SetActive(false);
            m_objModel = null;
        }
        // The clone is made before the ModeNode lookup. If ModeNode is missing, the clone keeps
        // its copied transform and the source object stays visible.
        m_objModel = GameObject.Instantiate(player.itfObjTarget) as GameObject;

        GameObject objModelNode = GuiManager.GetPanelObj(this.gameObject, "ModeNode");
        if (null != objModelNode)
        {
            // The source object is hidden while its clone is shown in the panel.
            player.itfObjTarget.SetActive(false);

            //禁止该玩家AI移动
            NavMeshAgent nav = m_objModel.GetComponent<NavMeshAgent>();
            if (null != nav)
            {
                nav.enabled = false;
            }

            m_objModel.SetActive(true);
            m_objModel.name = "BagMode";
            m_objModel.transform.parent = objModelNode.transform;
            m_objModel.transform.localPosition = Vector3.zero;
            m_objModel.transform.localScale = Vector3.one;
            // The model starts at a local yaw of -180. The drag rotation in Update turns it from
            // there.
            m_objModel.transform.localEulerAngles = new Vector3(0.0f, -180.0f, 0.0f);
            //动作
            string strStandAniName = StatesEntitySys.GetStandAniName(player);
            m_objModel.animation.playAutomatically = true;
            m_objModel.animation.clip = m_objModel.animation.GetClip(strStandAniName);
            NGUITools.SetLayer(m_objModel, 5);
        }

        // Seeds the drag state so Update starts from the clone's current yaw and the current mouse
        // position.
        RotationY = m_objModel.transform.eulerAngles.y;
        formerPosition = Input.mousePosition;

        RefreshMainPlayerInforPanel(player);

        //初始化属性菜单
        ClickBtnPropertyTitel(ePropertyMenueType.E_PROPERTY);

        //设置查看好友guid；显示不同得按钮面板
        UILabel labelFriendGuid = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelFriendGuid");
        if (null == labelFriendGuid)
        {
            return;
        }
        // This hidden label holds the viewed player's GUID. The mail, add-friend and battle
        // handlers read it back from here.
        labelFriendGuid.text = sysPlayerInfor.strFriendGuid;

        GameObject ButtonSendEmail = null;
        // Friend status comes from a GUID match in the main player's own friend list. A match
        // shows the friend button set, and no match shows the other set. Neither set is hidden
        // here.
        if (true == sysFriend.itfListTagOwnFriendInfor.Exists(child => child.strGuid.CompareTo(sysPlayerInfor.strFriendGuid) == 0))
        {
            objFriendBtnInfor.SetActive(true);
            ButtonSendEmail = GuiManager.GetPanelObj(objFriendBtnInfor, "ButtonSendEmail");

        }
        else {
            objNotFriendBtnInfor.SetActive(true);
        }

        bool bIsOrigienSelf = false;
        string strFriendGuid = sysPlayerInfor.strFriendGuid;
        // Compares the main player's GUID with the viewed GUID to detect that the player is
        // looking at themselves.
        string strPlayerGuid = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString((ePlayerDynPropert)ePlayerDynPropert.GUID);
        
        //如果是自己
        if (strPlayerGuid.CompareTo(strFriendGuid) == 0)
        {
            bIsOrigienSelf = true;
        }
        
        if (null != ButtonSendEmail)
        {
            ButtonSendEmail.SetActive(!bIsOrigienSelf);

        }

        //如果是自己  就不能加好友  发邮件  战斗（）
        if (bIsOrigienSelf)
        {
            objFriendBtnInfor.SetActive(false);
            objNotFriendBtnInfor.SetActive(false);
        }

    }

    /// <summary>
    /// Writes the header labels and the eight equipment slots from the given player. A missing
    /// label is skipped, and the title and profession labels keep their text when no case matches.
    /// </summary>
    public void RefreshMainPlayerInforPanel(Player player)
    {
        ////角色姓名
        UILabel labelRoleName = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelRoleNames");
        if (null != labelRoleName)
        {
            labelRoleName.text = player.itfDynPropert.ToString((ePlayerDynPropert)(byte)ePlayerDynPropert.NAME);
        }

        //玩家称号
        UILabel labelTitle = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelTitle");
        if (null != labelTitle)
        {
            // A title id of 0, or an id with no title data, leaves the title label unchanged.
            int nTitleId = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.Title);
            if (0 != nTitleId)
            {
                AnyPlay.Property<eTitleDataPropert> pPropertyTitle = DataManager.GetSingel().itfTitleDataPropert.GetProperty(nTitleId);
                if (null != pPropertyTitle)
                {
                    // The title's name is written as its numeric id inside the same markers that
                    // the fixed text ids use.
                    labelTitle.text = "*<28016>* [ *<" + pPropertyTitle.ToString((eTitleDataPropert)(byte)eTitleDataPropert.Title_NameId) + ">* ]";
                }
            }
        }

        ////角色类型
        UILabel labelRoleType = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelRoleType");
        if (null != labelRoleType)
        {
            int typeIndex = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.Profession);
            // Only profession values 0 through 4 set a text. Any other value leaves the label as
            // it was.
            if (typeIndex == 0)
            {
                labelRoleType.text = "*<28231>*";
            }
            else if (typeIndex == 1)
            {
                labelRoleType.text = "*<28232>*";
            }
            else if (typeIndex == 2)
            {
                labelRoleType.text = "*<28233>*";
            }
            else if (typeIndex == 3)
            {
                labelRoleType.text = "*<28234>*";
            }
            else if (typeIndex == 4)
            {
                labelRoleType.text = "*<28235>*";
            }
        }

        ////角色等级
        UILabel labelLevel = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelLevel");
        if (null != labelLevel)
        {
            labelLevel.text = "*<28890>*" + player.itfDynPropert.ToString((ePlayerDynPropert)(byte)ePlayerDynPropert.Level);
        }

        ////角色战斗力
        UILabel labelBattleValue = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelBattleVale");
        if (null != labelBattleValue)
        {
            labelBattleValue.text = player.itfDynPropert.ToString((ePlayerDynPropert)(byte)ePlayerDynPropert.Combat);
        }

        //身上装备
        BagEntitySys _sysBag = player.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
        if (null == _sysBag)
        {
            return;
        }

        // Slot objects are named EquipType0 through EquipType7. The loop index is cast straight to
        // eEquipType, so the order of slots must match the order of that enum.
        int nMaxEquipType = 8;
        for (int i = 0; i != nMaxEquipType; ++i)
        {
            string strObjName = "EquipType" + i.ToString();
            GameObject objBodyEquip = GuiManager.GetPanelObj(m_objEquipAreaPanel, strObjName);
            if (null == objBodyEquip)
            {
                continue;
            }

            eEquipType type = (eEquipType)(byte)i;
            string strGUID = _sysBag.itfItemMgr.GetUseEquipGUID(type);
            

            UISprite spritePic = GuiManager.GetComponentOnParent<UISprite>(objBodyEquip, "SpritePic");
            UILabel labelName = GuiManager.GetComponentOnParent<UILabel>(objBodyEquip, "LabelName");
            UILabel labelGuid = GuiManager.GetComponentOnParent<UILabel>(objBodyEquip, "LabelGuid");
            UISprite background = GuiManager.GetComponentOnParent<UISprite>(objBodyEquip, "Background");
            // A slot missing any of its four children is skipped entirely.
            if (null == spritePic
                || null == labelName
                || null == labelGuid
                || null == background)
            {
                continue;
            }

            Equip equip = _sysBag.itfItemMgr.GetUseEquip(strGUID);
            // An empty slot is not cleared here, so it keeps whatever it showed before.
            if (null != equip)
            {
                // The equipment's Index data value selects its static data row. The name id and
                // quality below come from that row.
                AnyPlay.Property<eEquipDataPropert> property = DataManager.GetSingel().itfEquipDataPropert.GetProperty(equip.itfDataPropert.ToInt((eEquipDataPropert)(byte)eEquipDataPropert.Index));//装备name改成装备ID
                int nNameID = property.ToInt((eEquipDataPropert)(byte)eEquipDataPropert.Name);

                labelName.text = "*<" + nNameID.ToString() + ">*";
                // The hidden GUID label is how OnBodyEquipItemClick later finds this item.
                labelGuid.text = equip.itfDynPropert.ToString((eEquipDynPropert)(byte)eEquipDynPropert.GUID);
                spritePic.gameObject.SetActive(true);
                spritePic.spriteName = equip.itfDataPropert.ToString((eEquipDataPropert)(byte)eEquipDataPropert.Icon);

                //设置背景框
                if (property.ToInt((eEquipDataPropert)(byte)eEquipDataPropert.Quality) == (byte)eItemQuality.White)
                {
                    background.spriteName = "base_frame64";
                }
                else if (property.ToInt((eEquipDataPropert)(byte)eEquipDataPropert.Quality) == (byte)eItemQuality.Green)
                {
                    background.spriteName = "base_frame63";
                }
                else if (property.ToInt((eEquipDataPropert)(byte)eEquipDataPropert.Quality) == (byte)eItemQuality.Blue)
                {
                    background.spriteName = "base_frame62";
                }
                else if (property.ToInt((eEquipDataPropert)(byte)eEquipDataPropert.Quality) == (byte)eItemQuality.Purple)
                {
                    background.spriteName = "base_frame61";
                }
                else if (property.ToInt((eEquipDataPropert)(byte)eEquipDataPropert.Quality) == (byte)eItemQuality.Unique)
                {
                    background.spriteName = "base_frame60";
                }

            }
        }

    }

    /// <summary>
    /// 单击某个身上装备
    /// </summary>
    /// <param name="objItem"></param>
    public void OnBodyEquipItemClick(GameObject objItem)
    {
        // The clicked slot's hidden GUID label, filled by RefreshMainPlayerInforPanel, identifies
        // the item. An empty slot or an unknown GUID ends the call with no tip shown.
        UILabel labelGuid = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelGuid");
        if (null == labelGuid)
        {
            return;
        }

        AnyPlay.Item pItem = null;
        pItem = sysBag.itfItemMgr.GetItem(labelGuid.text);
        if (null == pItem)
        {
            return;
        }

        TipsPanel.GetSingel().Show(pItem, null, ShowTipSourcePanelType.E_SOURCE_BAG, ShowTipPanelType.E_TIP_EQUIP);
    }

    /// <summary>
    /// 点击菜单按钮
    /// </summary>
    /// <param name="propertyType"></param>
    public void ClickBtnPropertyTitel(ePropertyMenueType propertyType)
    {
        // The button name is built from the enum's byte value. For example, a type with value 1
        // looks up ButtonProperty1.
        GameObject objBtn = GuiManager.GetPanelObj(this.gameObject, "ButtonProperty" + (byte)propertyType);
        if (null != objBtn)
        {
            OnBtnPropertyTitelClick(objBtn);
        }
    }
    public void OnBtnPropertyTitelClick(GameObject objBtn)
    {
        // A second click on the same button is ignored.
        if (null != m_objLastClicPropertyTitleBtn &&
            null != objBtn &&
            m_objLastClicPropertyTitleBtn == objBtn)
        {
            return;
        }

        //显示点击菜单
        ShowPropertyPanel(ePropertyMenueType.E_PROPERTY, false);
        ShowPropertyPanel(ePropertyMenueType.E_TITLE, false);

        UILabel labelPropertyType = GuiManager.GetComponentOnParent<UILabel>(objBtn, "LabelPropertyType");
        if (null != labelPropertyType)
        {
            // The tab type is read from the button's LabelPropertyType text. Text that is not a
            // number makes int.Parse throw.
            ShowPropertyPanel((ePropertyMenueType)(byte)int.Parse(labelPropertyType.text), true);
        }

    }

    /// <summary>
    /// E_PROPERTY toggles the base panel and E_TITLE toggles the detail panel. Any other type does
    /// nothing. The flag array needs the type's byte value to be below 3.
    /// </summary>
    public void ShowPropertyPanel(ePropertyMenueType type, bool bShow)
    {
        if (ePropertyMenueType.E_PROPERTY == type)
        {
            if (null != m_objBasePropertyPanel)
            {
                m_objBasePropertyPanel.SetActive(bShow);
            }

            // The labels are filled only the first time the tab is shown. Later shows keep those
            // values until a new instance runs Init.
            if (bShow && (false == m_bInitRestryPropertyPanel[(byte)type]))
            {
                UpdateBasePropertyPanel();
                m_bInitRestryPropertyPanel[(byte)type] = true;
            }
        }
        else if (ePropertyMenueType.E_TITLE == type)
        {
            if (null != m_objDetailPropertyPanel)
            {
                m_objDetailPropertyPanel.SetActive(bShow);
            }

            if (bShow && (false == m_bInitRestryPropertyPanel[(byte)type]))
            {
                UpdateDetailPropertyPanel();
                m_bInitRestryPropertyPanel[(byte)type] = true;
            }
        }

    }

    /// <summary>
    /// 更新基本属性面板
    /// </summary>
    public void UpdateBasePropertyPanel()
    {
        // The values come from the player-info system's player, not from the player passed to
        // ShowInfor.
        Player player = sysPlayerInfor.player;

        UILabel labelForceValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelForceValue");
        UILabel labelBrightValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelBrightValue");
        UILabel labelIntelligenceValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelIntelligenceValue");
        UILabel labelPhysiqueValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelPhysiqueValue");
        UILabel labeBloodValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabeBloodValue");
        UILabel labelPhyAtkValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelPhyAtkValue");
        UILabel labelPhyDefValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelPhyDefValue");
        UILabel labelMagAtkValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelMagAtkValue");
        UILabel labelMagDefValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelMagDefValue");

        // A missing label is skipped. Every shown value is written as a whole number.
        if (null != labelForceValue)
        {
            labelForceValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.Strengt).ToString();
        }
        if (null != labelBrightValue)
        {
            labelBrightValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.Dexterity).ToString();
        }
        if (null != labelIntelligenceValue)
        {
            labelIntelligenceValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.Intellect).ToString();
        }
        if (null != labelPhysiqueValue)
        {
            labelPhysiqueValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.Constitution).ToString();
        }
        if (null != labeBloodValue)
        {
            labeBloodValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.HP_MAX).ToString();
        }
        if (null != labelPhyAtkValue)
        {
            labelPhyAtkValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.PhysicalAttacks).ToString();
        }
        if (null != labelPhyDefValue)
        {
            labelPhyDefValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.PhysicalDefense).ToString();
        }
        if (null != labelMagAtkValue)
        {
            labelMagAtkValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.MagicAttack).ToString();
        }
        if (null != labelMagDefValue)
        {
            labelMagDefValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.MagicDefense).ToString();
        }
    }

    /// <summary>
    /// 更新详细属性面板
    /// </summary>
    public void UpdateDetailPropertyPanel()
    {
        Player player = sysPlayerInfor.player;

        UILabel labelHitProbyValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelHitProbyValue");
        UILabel labelCritHitProbyValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelCritHitProbyValue");
        UILabel labelHitBrokenHurtValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelHitBrokenHurtValue");
        UILabel labelHitBrokenProbyValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelHitBrokenProbyValue");
        UILabel labelAtkSpeedValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelAtkSpeedValue");
        UILabel labelMoveSpeedValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelMoveSpeedValue");
        UILabel labelCdKeyCutValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelCdKeyCutValue");
        UILabel labelFireAtkValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelFireAtkValue");
        UILabel labelIceAtkValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelIceAtkValue");
        UILabel labelThunderAtkValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelThunderAtkValue");
        UILabel labelDodgeProbyValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelDodgeProbyValue");
        UILabel labelToughnessProbyValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelToughnessProbyValue");
        UILabel labelParryProbyValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelParryProbyValue");
        UILabel labelParryValValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelParryValValue");
        UILabel labelRecoverValValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelRecoverValValue");
        UILabel labelPhyImmValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelPhyImmValue");
        UILabel labelMagImmValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelMagImmValue");
        UILabel labelFireDefValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelFireDefValue");
        UILabel labelIceDefValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelIceDefValue");
        UILabel labelThunderDefValue = GuiManager.GetComponentOnParent<UILabel>(m_objPropertyPanel, "LabelThunderDefValue");

        // Ratio values are multiplied by 100 and written with two decimals plus a percent sign.
        // For example, 0.1234 gives "12.34%" and 0.005 gives "0.50%".
        if (null != labelHitProbyValue)
        {
            labelHitProbyValue.text = (player.itfDynPropert.ToFloat((ePlayerDynPropert)(byte)ePlayerDynPropert.HitRate) * 100.0f).ToString("#0.00") + "%";
        }
        if (null != labelCritHitProbyValue)
        {
            labelCritHitProbyValue.text = (player.itfDynPropert.ToFloat((ePlayerDynPropert)(byte)ePlayerDynPropert.Critical) * 100.0f).ToString("#0.00") + "%";
        }
        if (null != labelHitBrokenHurtValue)
        {
            labelHitBrokenHurtValue.text = (player.itfDynPropert.ToFloat((ePlayerDynPropert)(byte)ePlayerDynPropert.CritDamage) * 100.0f).ToString("#0.00") + "%";
        }
        if (null != labelHitBrokenProbyValue)
        {
            labelHitBrokenProbyValue.text = (player.itfDynPropert.ToFloat((ePlayerDynPropert)(byte)ePlayerDynPropert.Break) * 100.0f).ToString("#0.00") + "%";
        }
        // Speeds, elemental attack, restore and resistance values are written as plain whole
        // numbers.
        if (null != labelAtkSpeedValue)
        {
            labelAtkSpeedValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.AttackSpeed).ToString();
        }
        if (null != labelMoveSpeedValue)
        {
            labelMoveSpeedValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.MovingSpeed).ToString();
        }
        if (null != labelCdKeyCutValue)
        {
            labelCdKeyCutValue.text = (player.itfDynPropert.ToFloat((ePlayerDynPropert)(byte)ePlayerDynPropert.CoolDown) * 100.0f).ToString("#0.00") + "%";
        }
        if (null != labelFireAtkValue)
        {
            labelFireAtkValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.FireDamage).ToString();
        }
        if (null != labelIceAtkValue)
        {
            labelIceAtkValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.IceDamage).ToString();
        }
        if (null != labelThunderAtkValue)
        {
            labelThunderAtkValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.LightningDamage).ToString();
        }
        if (null != labelDodgeProbyValue)
        {
            labelDodgeProbyValue.text = (player.itfDynPropert.ToFloat((ePlayerDynPropert)(byte)ePlayerDynPropert.Evade) * 100.0f).ToString("#0.00") + "%";
        }
        if (null != labelToughnessProbyValue)
        {
            labelToughnessProbyValue.text = (player.itfDynPropert.ToFloat((ePlayerDynPropert)(byte)ePlayerDynPropert.Resilience) * 100.0f).ToString("#0.00") + "%";
        }
        if (null != labelParryProbyValue)
        {
            labelParryProbyValue.text = (player.itfDynPropert.ToFloat((ePlayerDynPropert)(byte)ePlayerDynPropert.BlockRate) * 100.0f).ToString("#0.00") + "%";
        }
        if (null != labelParryValValue)
        {
            labelParryValValue.text = (player.itfDynPropert.ToFloat((ePlayerDynPropert)(byte)ePlayerDynPropert.BlockValue) * 100.0f).ToString("#0.00") + "%";
        }
        if (null != labelRecoverValValue)
        {
            labelRecoverValValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.Restore).ToString();
        }
        if (null != labelPhyImmValue)
        {
            labelPhyImmValue.text = (player.itfDynPropert.ToFloat((ePlayerDynPropert)(byte)ePlayerDynPropert.PhysicalImmunity) * 100.0f).ToString("#0.00") + "%";
        }
        if (null != labelMagImmValue)
        {
            labelMagImmValue.text = (player.itfDynPropert.ToFloat((ePlayerDynPropert)(byte)ePlayerDynPropert.MagicImmunity) * 100.0f).ToString("#0.00") + "%";
        }
        if (null != labelFireDefValue)
        {
            labelFireDefValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.FireResistance).ToString();
        }
        if (null != labelIceDefValue)
        {
            labelIceDefValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.IceResistance).ToString();
        }
        if (null != labelThunderDefValue)
        {
            labelThunderDefValue.text = player.itfDynPropert.ToInt((ePlayerDynPropert)(byte)ePlayerDynPropert.LightningResistance).ToString();
        }
    }

    /// <summary>
    /// 点击发送邮件按钮
    /// </summary>
    public void OnSendEmailBtnClick()
    {
        // Opens the mail input panel and hands it the viewed player's GUID as the target. If the
        // panel, its script or the label is missing, nothing is set.
        GameObject objInputMailPanel = GuiManager.GetSingel().ShowPanelObj("InputMailPanel", true);
        if (null != objInputMailPanel)
        {
            InputMailPanel scriptInputMailPanel = objInputMailPanel.GetComponent<InputMailPanel>();
            if (null != scriptInputMailPanel)
            {
                UILabel labelFriendGuid = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelFriendGuid");
                if (null != labelFriendGuid)
                {
                    scriptInputMailPanel.itfTargetGuid = labelFriendGuid.text;
                }
            }
        }
    }

    /// <summary>
    /// 点击加为好友按钮
    /// </summary>
    public void OnAddFriendBtnClick()
    {
        // The add-friend request goes through the main player's chat system, using the GUID stored
        // in the hidden label.
        ChatEntitySys sysChat = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_CHAT) as ChatEntitySys;
        if (null == sysChat)
        {
            return;
        }

        UILabel labelFriendGuid = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelFriendGuid");
        if (null == labelFriendGuid)
        {
            return;
        }

        sysChat.SendAddFriendMsg(labelFriendGuid.text);
    }

    /// <summary>
    /// 点击详细信息/战斗按钮
    /// </summary>
    public void OnBattleBtnClick()
    {
        UILabel labelFriendGuid = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelFriendGuid");
        if (null == labelFriendGuid)
        {
            return;
        }
        // The battle request goes through the friend system that Init cached.
        sysFriend.SendBattleMsg(labelFriendGuid.text);
    }

    /// <summary>
    /// The order matters. Update stops first, so it no longer touches the clone, and then the clone
    /// is destroyed. Next, the info system's CheckDestoryPlayer runs and the panel is hidden.
    /// Release comes last, so a later GetSingel starts again.
    /// </summary>
    public void OnClosePlayerInfor()
    {
        m_bIsPlayerInforPanelOpen = false;
        GameObject.Destroy(m_objModel);
        sysPlayerInfor.CheckDestoryPlayer();
        GuiManager.GetSingel().ShowPanelObj("PlayerInforPanel", false, true, true);
        Release();
    }
}
