/*
 * Drives the profession-change panel. It holds the profession toggles, a rotatable 3D preview of
 * the selected profession's model, the player's gold, diamond, love and mobility labels, and the
 * confirmation flow. Awake reads the current profession, caches widgets, subscribes to player
 * property changes and fills the display; Start then selects Toggle1. Picking a toggle rebuilds
 * the preview model and refreshes the labels and buttons. OnBtnOkClick opens a confirm box whose
 * callback, OnTransOk, checks gold, level and bag space before sending the change request. The
 * resulting property-change event plays an effect and refreshes the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using GameMsg;
using GameDef;
using AnyPlay;
public class TransferPanel : BasePanel
{
    #region 成员变量
    /// <summary>
    /// The selected profession id. -1 means none, and OnTransOk refuses it before the value is cast
    /// to uint for the message.
    /// </summary>
    private int m_nSelectProfession = -1;					//选中职业编号
    private GameObject m_objProfession;						//转职对象
    private GameObject m_objModel;							//转职模型
    private float RotationY;								//旋转角度y
    /// <summary>
    /// Set when the mouse goes down over SpriteModeNode and cleared on mouse up; while it is set,
    /// Update turns the model.
    /// </summary>
    private bool isRotaton;									//是否旋转
    /// <summary>
    /// Mouse position at the last applied rotation step; horizontal movement since then drives the
    /// next step.
    /// </summary>
    private Vector3 formerPosition;							//旧位置
    private Vector3 currentPosition;						//新位置
    private GameObject m_objObjPropertyInfor;				//角色属性信息对象

    private UILabel uiGold;									//角色属性信息：黄金
    private UILabel uiDiamond;								//角色信息属性：钻石
    private UILabel uiAiXin;                                //角色属性：爱心
    private UILabel uiActivity;                             //角色属性：活力

    #endregion

    #region 函数
    // Use this for initialization
    void Awake()
    {
        // The selection starts at the player's current profession, so UpdateProfession first shows
        // the current-job label instead of the OK button.
        m_nSelectProfession = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);

        // Init must run before RefreshRolePropertyInfor, which writes to the labels Init caches
        // without checking them for null.
        Init();

        UpdateProfession();

        RefreshRolePropertyInfor();
    }

    void Start()
    {
        // Selecting Toggle1 replaces the profession chosen in Awake with Toggle1's profession and
        // loads its model.
        GameObject obj = GuiManager.GetPanelObj(gameObject, "Toggle1");
        if (obj != null)
        {
            //主城界面按钮点击时选择初始职业
            OnProfessionToggleClick(obj);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // With no preview model there is nothing to rotate, so dragging is ignored.
        if (m_objModel == null)
        {
            return;
        }

        // Mouse release is checked first, so a drag stops on the frame the button goes up.
        if (Input.GetMouseButtonUp(0))
        {
            isRotaton = false;
        }

        if (isRotaton)
        {
            currentPosition = Input.mousePosition;
            if (currentPosition != formerPosition)
            {
                // The horizontal drag sets the step: 50 pixels right gives 0.6 × 50 = 30 degrees,
                // while 200 pixels would give 120, clamped to 80.
                float rotatY = currentPosition.x - formerPosition.x;
                float rotateStep = 0.6f * rotatY;
                RotationY = m_objModel.transform.eulerAngles.y;
                RotationY = Mathf.Clamp(RotationY, 100, 260);
                if (RotationY >= 100f && RotationY <= 260f)
                {
                    if (rotateStep > 0)
                    {
                        rotateStep = Mathf.Clamp(rotateStep, 0, 80);
                    }
                    else
                    {
                        rotateStep = Mathf.Clamp(rotateStep, -80, 0);
                    }

                    // The step is negated, so dragging right turns the model by a negative yaw
                    // about its Y axis.
                    m_objModel.transform.Rotate(0, -rotateStep, 0);

                    // The reference position moves only after a rotation is applied, so the next
                    // step is measured from here.
                    formerPosition = currentPosition;
                }
            }
        }

        // The drag start is checked last, so the press frame only records the start position and
        // no turn happens until a later frame.
        if (UICamera.hoveredObject != null)
        {
            if (UICamera.hoveredObject.name.CompareTo("SpriteModeNode") == 0)
            {
                if (Input.GetMouseButtonDown(0))
                {
                    formerPosition = Input.mousePosition;
                    isRotaton = true;
                }
            }
        }
    }

    /// <summary>
    /// 初始化
    /// </summary>
    private void Init()
    {
        if (m_objProfession == null)
        {
            // Widgets are looked up only while their fields are still null.
            m_objProfession = GuiManager.GetPanelObj(gameObject, "Profession");
        }

        if (m_objObjPropertyInfor == null)
        {
            m_objObjPropertyInfor = GuiManager.GetPanelObj(gameObject, "ObjPropertyInfor");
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

        //监听角色属性发生改变用于实时刷新
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnProfessionChangeEvent, false);
    }

    /// <summary>
    /// 析构函数
    /// </summary>
    public void OnDestroy()
    {
        // Removes the property-change subscription made in Init, so the handler stops being called
        // once the panel is gone.
        EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnProfessionChangeEvent);
    }

    /// <summary>
    /// 刷新角色属性信息
    /// </summary>
    public void RefreshRolePropertyInfor()
    {
        // Love is shown against a fixed 999 and mobility against a fixed 20, for example "12/20".
        uiGold.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Gold.ToString());
        uiDiamond.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Diamond.ToString());
        uiAiXin.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Love.ToString()) + "/999"; 
        uiActivity.text = EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, ePlayerDynPropert.Mobility.ToString()) + "/20";    
    }

    /// <summary>
    /// BTN职业点击
    /// </summary>
    public void OnProfessionToggleClick(GameObject objToggle)
    {
        if (objToggle != null)
        {
            // The Type label on each toggle holds its profession id as text; int.Parse throws if
            // that text is not a number.
            UILabel uiType = GuiManager.GetComponentOnParent<UILabel>(objToggle, "Type");
            if (uiType != null)
            {
                //得到职业编号
                int nProfession = int.Parse(uiType.text);
                //获得角色性别
                int nSex = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.SEX);
                //通过编号取得职业资源
                Property<ePlayerDataPropert> property = DataManager.GetSingel().itfPlayerDataPropert.GetProperty(nProfession);
                //通过编号取得职业引擎字符串
                if (property == null)
                {
                    return;
                }
                // The previous preview is destroyed before a new one is made; a profession missing
                // from the data table returns earlier and keeps the old model.
                GameObject.Destroy(m_objModel);
                // Sex picks both the resource folder and the model id column, ModelManID or
                // ModelWomanID, that is loaded.
                if (nSex == (int)eEntitySex.Man)
                {
                    m_objModel = (GameObject.Instantiate(ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_MALE, property.ToString(ePlayerDataPropert.ModelManID))) as GameObject);
                }
                else if (nSex == (int)eEntitySex.Woman)
                {
                    m_objModel = (GameObject.Instantiate(ResourceManager.LoadResources<GameObject>(ResourceManager.STR_PATH_FAMALE, property.ToString(ePlayerDataPropert.ModelWomanID))) as GameObject);
                }

                if (m_objModel == null)
                {
                    LogManager.LogError("转职界面基础模型路径加载为空！");
                    return;
                }
                // The stand animation plays only if the model has that clip; automatic playback is
                // turned off and the named clip is played explicitly.
                string clip = property.ToString(ePlayerDataPropert.StandAni);
                if (m_objModel.animation != null && m_objModel.animation.GetClip(clip) != null)
                {
                    m_objModel.animation.playAutomatically = false;
                    m_objModel.animation.Play(clip);
                }

                //创建到panel上
                GameObject objNode = GuiManager.GetPanelObj(gameObject, "ModeNode");
                // Without a ModeNode the model stays unparented and keeps its loaded transform.
                if (objNode != null)
                {
                    //默认将寻路agent关闭
                    NavMeshAgent navMeshAgent = m_objModel.GetComponent<NavMeshAgent>();
                    if (navMeshAgent != null)
                    {
                        navMeshAgent.enabled = false;
                    }
                    m_objModel.SetActive(true);
                    // BagMode is the name OnProfessionChangeEvent looks up to attach the transfer
                    // effect.
                    m_objModel.name = "BagMode";
                    m_objModel.transform.parent = objNode.transform;
                    m_objModel.transform.localPosition = Vector3.zero;
                    m_objModel.transform.localScale = Vector3.one;
                    // A local scale of one and a yaw of -180 form the starting pose, and Update's
                    // drag turns the model from there.
                    m_objModel.transform.localEulerAngles = new Vector3(0, -180, 0);

                    //将物件加到2D UI层上并处理层显示问题
                    NGUITools.SetLayer(m_objModel, 5);

                }
                RotationY = m_objModel.transform.eulerAngles.y;
                formerPosition = Input.mousePosition;
                // The selection changes only after the model loads, so a failed load leaves the
                // old selection and buttons as they were.
                m_nSelectProfession = nProfession;
                UpdateProfession();
            }
        }
    }

    /// <summary>
    /// 显示切换职业信息描述
    /// </summary>
    /// <param name="nIndex"></param>
    private void ShowProfessionInfo(int nIndex)
    {
        // Activates only Info{nIndex} among Info1 to Info4; an index outside 1 to 4 hides them
        // all.
        for (int i = 1; i != 5; i++)
        {
            GameObject objTemp = GuiManager.GetPanelObj(m_objProfession, "Info" + i);
            if (objTemp != null)
            {
                if (i == nIndex)
                {
                    objTemp.SetActive(true);
                }
                else
                {
                    objTemp.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// 更新面板显示
    /// </summary>
    private void UpdateProfession()
    {
        // Needs the cached Profession object and a main player; without them nothing is refreshed.
        if (m_objProfession != null && Global.GetSingel().itfMianPlayer != null)
        {
            //获得角色转职信息列表
            List<GameDef.OccuList.Occu> occuList = Global.GetSingel().itfMianPlayer.itfDynPropert.ToVal<List<GameDef.OccuList.Occu>>(ePlayerDynPropert.ProfessionList);
            //当前职业id
            int Profession = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);
            //更改按钮文字
            for (int i = 1; i != 5; i++)
            {
                GameObject objTogglr = GuiManager.GetPanelObj(m_objProfession, "Toggle" + i);
                if (objTogglr != null)
                {
                    UILabel uiTittle = GuiManager.GetComponentOnParent<UILabel>(objTogglr, "Label");
                    UILabel uiActive = GuiManager.GetComponentOnParent<UILabel>(objTogglr, "LabelActive");
                    UILabel uiType = GuiManager.GetComponentOnParent<UILabel>(objTogglr, "Type");

                    if (uiType != null)
                    {
                        int nProfession = int.Parse(uiType.text);
                        if (uiTittle != null && uiActive != null)
                        {
                            GameDef.OccuList.Occu childList = occuList.Find(child => child.occu == nProfession);
                            if (childList != null)
                            {
                                // Each text key is 28232 + id - 1, so profession 1 shows *<28232>*
                                // and 4 shows *<28235>*, the same keys OnBtnOkClick uses.
                                string tittle = "*<" + (28232 + nProfession - 1).ToString() + ">*";
                                uiTittle.text = tittle;
                                uiActive.text = tittle;
                            }
                            else
                            {
                                string tittle = "*<" + (28232 + nProfession - 1).ToString() + ">*";
                                uiTittle.text = tittle;
                                uiActive.text = tittle;
                            }

                        }
                    }
                }
            }

            //更换当前等级
            UILabel uiCurLevel = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelCurLevel");
            // The level shown comes from the player's occupation entry for the selected
            // profession; with no entry the label falls back to Lv20.
            GameDef.OccuList.Occu childOccu = occuList.Find(child => child.occu == m_nSelectProfession);
            if (uiCurLevel != null)
            {
                if (childOccu != null)
                {
                    uiCurLevel.text = "Lv" + childOccu.lev;
                }
                else
                {
                    uiCurLevel.text = "Lv20";
                }
            }

            //更换职业名称
            UILabel uiJobName = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelJobName");
            if(uiJobName != null)
            {
                uiJobName.text = "*<" + (28232 + m_nSelectProfession - 1).ToString() + ">*";
            }

            //更改按钮
            int pro = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);
            UILabel uiLabelCurJob = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelCurJob");
            UIButton uiBtnOK = GuiManager.GetComponentOnParent<UIButton>(gameObject, "ButtonOK");

            if (uiLabelCurJob != null && uiBtnOK != null)
            {
                // When the selection equals the current profession, the current-job label replaces
                // the OK button; any other selection shows the OK button.
                if (pro == m_nSelectProfession)
                {
                    uiLabelCurJob.gameObject.SetActive(true);
                    uiBtnOK.gameObject.SetActive(false);
                    return;
                }
                else
                {
                    uiLabelCurJob.gameObject.SetActive(false);
                    uiBtnOK.gameObject.SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// 关闭按钮点击事件
    /// </summary>
    public void OnBtnCloseClick()
    {
        GuiManager.GetSingel().ShowPanelObj("TransferPanel", false, true, true);
    }

    private void OnTransOk(AnyPlay.tagBaseEvent baseEvent)
    {
        if (Global.GetSingel().itfMianPlayer != null)
        {
            //等级判断
            int nLv = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Gold);
            // Requires the Gold value to be at least 5000; anything less shows a message and
            // nothing is sent.
            if (nLv < 5000)
            {
                MessageBoxPanel.GetSingel().Pop("*<28586>*", eMessageBoxStly.YES);
                return;
            }

            //判断当前职业与选择职业是否有效
            int nPlayerPro = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Profession);
            // Rejects no selection (-1) and the profession already held, which also keeps the
            // later uint cast non-negative.
            if (m_nSelectProfession == -1 || nPlayerPro == m_nSelectProfession)
            {
                MessageBoxPanel.GetSingel().Pop("*<28531>*", eMessageBoxStly.YES);
                return;
            }

            //达到等级转职
            int level = Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.Level);
            // A level below 20 stops the change with a message.
            if (level < 20)
            {
                //提示转职等级不够
                MessageBoxPanel.GetSingel().Pop("*<28532>*", eMessageBoxStly.YES);
                return;
            }

            //需要判断背包
            BagEntitySys baggs = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys;
            // Without a bag system the space check cannot run, so the change is refused.
            if (baggs == null)
            {
                //背包系统未初始化，弹出提示
                MessageBoxPanel.GetSingel().Pop("BagEntitySys == NULL!", eMessageBoxStly.YES);
                return;
            }

            //穿戴的装备
            int userEquipNum = baggs.itfItemMgr.GetUseEquipNum();
            if (userEquipNum > 0)
            {
                int equipNum = baggs.itfItemMgr.GetEquipNum();
                // The bag has 80 slots, and worn equipment must fit in the free ones. With 78
                // items and 5 worn, 2 slots are free and the message reports a shortfall of 3.
                int emptyNum = 80 - equipNum;
                if (emptyNum < userEquipNum)
                {
                    string info1 = "*<28533>*";
                    DataManager.GetSingel().AdaptationLabelLanguage(ref info1);
                    info1 = string.Format(info1, (userEquipNum - emptyNum).ToString());

                    MessageBoxPanel.GetSingel().Pop(info1, eMessageBoxStly.YES);
                    return;
                }
                // Worn equipment is taken off only after every check passes, just before the
                // request is sent.
                baggs.itfItemMgr.DownUseEquip();
            }

            // The request carries only the selected id; the panel updates when the property-change
            // event arrives, not here.
            MsgC2S_Player_ChangeOccu send = new MsgC2S_Player_ChangeOccu();
            send.occuid = (uint)m_nSelectProfession;
            MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Player_ChangeOccu, send);
        }
    }

    /// <summary>
    /// 转职确定
    /// </summary>
    public void OnBtnOkClick()
    {
        string info = string.Empty;
        // Ids 1 to 4 map to the keys *<28232>* to *<28235>*; any other id leaves the name empty in
        // the prompt.
        if (m_nSelectProfession == 1)
        {
            info = "*<28232>*";
        }
        else if (m_nSelectProfession == 2)
        {
            info = "*<28233>*";
        }
        else if (m_nSelectProfession == 3)
        {
            info = "*<28234>*";
        }
        else if (m_nSelectProfession == 4)
        {
            info = "*<28235>*";
        }

        // OnTransOk is passed as the yes-or-no box's callback, so the transfer checks run only
        // from there.
        MessageBoxPanel.GetSingel().Pop("*<28584>*" + info + "?", eMessageBoxStly.YES_OR_NO, OnTransOk);
    }

    /// <summary>
    /// 职业变化事件处理函数
    /// </summary>
    /// <param name="baseEvent">变化数据</param>
    public void OnProfessionChangeEvent(tagBaseEvent baseEvent)
    {
        // Handles every player property change. A profession change on the main player plays the
        // effect and sound on the BagMode model and refreshes the toggles. Gold, diamond, love or
        // mobility changes refresh the currency labels.
        tagEntityDynPropertChange data = baseEvent as tagEntityDynPropertChange;
        if (data.entityTarget == Global.GetSingel().itfMianPlayer)
        {
            if (data.eType.Equals(ePlayerDynPropert.Profession))
            {
                //播放让职业发光特效
                GameObject obj = GuiManager.GetPanelObj(gameObject, "BagMode");
                // The effect and sound need the preview model; without it only the panel text is
                // refreshed.
                if (obj != null)
                {
                    //播放转职金光特效
                    EffectEntitySys.PlayObjectEff("EF_Transfer", obj);
                    AudioManager.GetSingel().PlaySound(eAudioID.ui_RoleChange, false);
                }
                UpdateProfession();
            }
        }

        //金币，钻石，爱心数值改变
        Player player = Global.GetSingel().itfMianPlayer;
        if (data.entityTarget == player)
        {
            if (data.eType.Equals(ePlayerDynPropert.Gold) || data.eType.Equals(ePlayerDynPropert.Diamond) || data.eType.Equals(ePlayerDynPropert.Love) || data.eType.Equals(ePlayerDynPropert.Mobility))
            {
                RefreshRolePropertyInfor();
            }
        }
    }
    #endregion

}
