/*
 * Shows the player's mailbox as two scroll lists, one for system mail and one for friend mail,
 * built from the mail system's cached mails, along with currency labels and an unread marker on
 * each tab button. Start resolves the widgets, builds both lists, and then subscribes to player
 * property changes and to the mail system's change and message events; OnDestroy removes those
 * subscriptions. Rows are kept in a dictionary keyed by mail GUID, so later add, delete and update
 * events touch single rows. Button handlers read the GUID back from a row label and send read or
 * delete requests, and the panel redraws only when the resulting change events arrive.
 */
using UnityEngine;
using AnyPlay;
using System.Collections.Generic;

/// <summary>
/// 邮件界面
/// </summary>
public class MailPanel : BasePanel {
    /// <summary>
    /// 所有邮件列表
    /// </summary>
    private MailEntitySys m_sysMail = null;

    /// <summary>
    /// 金币数量Label
    /// </summary>
    private UILabel m_uiGoldLabel = null;

    /// <summary>
    /// 钻石数量Label
    /// </summary>
    private UILabel m_uiDiamondLabel = null;

    /// <summary>
    /// 爱心数量Label
    /// </summary>
    private UILabel m_uiFrindlysLabel = null;

    /// <summary>
    /// 活跃数量Label
    /// </summary>
    private UILabel m_uiEnergyLabel = null;

    /// <summary>
    /// 系统邮件按钮UI对象
    /// </summary>
    private GameObject m_objSystemMailButton = null;

    /// <summary>
    /// 好友邮件按钮UI对象
    /// </summary>
    private GameObject m_objFriendMailButton = null;

    /// <summary>
    /// 邮箱模版
    /// </summary>
    private GameObject m_objItemMailTemplet = null;

    /// <summary>
    /// 系统邮件滚动视图
    /// </summary>
    private UIScorllViewEx m_uiSystemMailScrollView = null;

    /// <summary>
    /// 好友邮件滚动视图
    /// </summary>
    private UIScorllViewEx m_uiFriendMailScrollView = null;

    /// <summary>
    /// 缓存创建的邮箱
    /// </summary>
    private Dictionary<string, GameObject> m_dicPanelCacheMailItem = null;

    /// <summary>
    /// 当然邮箱类型
    /// </summary>
    private eMailType m_eMailType = eMailType.E_System;
    /// <summary>
    /// 当前邮箱类型
    /// </summary>
    public eMailType itfMailType
    {
        get
        {
            return m_eMailType;
        }
        set
        {
            m_eMailType = value;
        }
    }

    /// <summary>
    /// 界面启动初始化
    /// </summary>
    private void Start()
    {
        // Each reference is looked up only while still null, so a value already assigned is kept;
        // the widgets are found by child object name under this panel.
        if (m_sysMail == null)
        {
            m_sysMail = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_Mail) as MailEntitySys;            
        }

        if (m_uiGoldLabel == null)
        {
            m_uiGoldLabel = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelGold");
        }

        if (m_uiDiamondLabel == null)
        {
            m_uiDiamondLabel = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelDiamond");
        }

        if (m_uiFrindlysLabel == null)
        {
            m_uiFrindlysLabel = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelAiXin");
        }

        if (m_uiEnergyLabel == null)
        {
            m_uiEnergyLabel = GuiManager.GetComponentOnParent<UILabel>(gameObject, "LabelActivity");
        }

        if (m_objSystemMailButton == null)
        {
            m_objSystemMailButton = GuiManager.GetPanelObj(gameObject, "ButtonSystem");
        }

        if (m_objFriendMailButton == null)
        {
            m_objFriendMailButton = GuiManager.GetPanelObj(gameObject, "ButtonFriend");
        }

        if (m_objItemMailTemplet == null)
        {
            m_objItemMailTemplet = GuiManager.GetPanelObj(gameObject, "MailItemTemplet");
        }

        if (m_uiSystemMailScrollView == null)
        {
            m_uiSystemMailScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(gameObject, "SytemMailScrollView");
        }

        if (m_uiFriendMailScrollView == null)
        {
            m_uiFriendMailScrollView = GuiManager.GetComponentOnParent<UIScorllViewEx>(gameObject, "FriendMailScrollView");
        }

        // If any widget is missing, the method stops here, so the dictionary is never created and
        // no events are subscribed.
        if (m_sysMail == null || m_uiGoldLabel == null || m_uiDiamondLabel == null || m_uiFrindlysLabel == null || m_uiEnergyLabel == null
            || m_objSystemMailButton == null || m_objFriendMailButton == null || m_objItemMailTemplet == null || m_uiSystemMailScrollView == null
            || m_uiFriendMailScrollView == null)
        {
            LogManager.LogWarning("MailPanel widget is missing!");
            return;
        }

        // The dictionary must exist before the list refreshes below, because they remove entries
        // from it and the delayed row callbacks add to it.
        m_dicPanelCacheMailItem = new Dictionary<string, GameObject>();

        //刷新是否已读
        RefreshPanelUnReadStuts();

        //刷新主角属性
        RefreshMainProperty();

        //刷新界面上的系统邮箱
        RereshMailTypePanel(eMailType.E_System);

        //刷新在界面上的好友邮箱
        RereshMailTypePanel(eMailType.E_Friend);

        //订阅属性改变事件
        EventServerMgr.GetSingel().SubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack, false);

        //订阅邮箱改变事件
        m_sysMail.OnMailSystemChanged += OnSystemChangedMailCacheCallBack;
        // Subscribing after the initial build means the lists are already populated before any
        // incremental add, delete or update events reach them.
        m_sysMail.OnMessageBoxShow += OnMessageBoxShow;
    }

    /// <summary>
    /// 消息提示框
    /// </summary>
    /// <param name="showInfo">显示信息</param>
    private void OnMessageBoxShow(string showInfo)
    {
        // The message-system text is shown in a YES-style box with no callbacks, plus two fixed
        // text tokens passed through unchanged.
        MessageBoxPanel.GetSingel().Pop(showInfo, eMessageBoxStly.YES,null,null,null,"*<28129>*", "*<28039>*");
    }

    /// <summary>
    /// 当mailSys系统里面的数据发生变化的时候，改变界面上的显示数量
    /// </summary>
    /// <param name="changeType">改变了类型</param>
    private void OnSystemChangedMailCacheCallBack(eMailChangedType changeType, tagMailItem mailItem)
    {
        // Change types other than add, delete and update touch no rows, but the unread markers
        // below are refreshed for every event.
        switch (changeType)
        {
            case eMailChangedType.E_Add:
                {
                    AddMailItem2Panel(mailItem);
                }
                break;
            case eMailChangedType.E_Delete:
                {
                    DeleteMailItemInPanel(mailItem);
                }
                break;
            case eMailChangedType.E_Updata:
                {
                    UpdataMailItemInPanel(mailItem);
                }
                break;
        }

        //刷新界面上是否已读提示
        RefreshPanelUnReadStuts();
    }

    /// <summary>
    /// 从界面上删除一条邮件
    /// </summary>
    /// <param name="mailItem">邮件的数据</param>
    private void DeleteMailItemInPanel(tagMailItem mailItem)
    {
        // The row's scroll view is chosen by the mail's own type; a mail of any other type leaves
        // the panel untouched.
        UIScorllViewEx curScrollView = null;
        switch (mailItem.itfBeLongMailType)
        {
            case eMailType.E_System:
                curScrollView = m_uiSystemMailScrollView;
                break;
            case eMailType.E_Friend:
                curScrollView = m_uiFriendMailScrollView;
                break;
            default:
                return;
        }

        // Only rows whose delayed creation has already run are in the dictionary, so deleting a
        // mail whose row was not yet registered does nothing here.
        if (curScrollView != null && m_dicPanelCacheMailItem.ContainsKey(mailItem.itfGUID))
        {
            GameObject objMail = m_dicPanelCacheMailItem[mailItem.itfGUID];
            // The row is hidden, detached from the scroll view and unregistered before the view is
            // repositioned, so the reset no longer counts it.
            objMail.SetActive(false);
            curScrollView.ClearItem(objMail);
            m_dicPanelCacheMailItem.Remove(mailItem.itfGUID);
            curScrollView.ResetPosition();           
            if (m_dicPanelCacheMailItem != null && m_dicPanelCacheMailItem.Count > 0)
            {
                // Walks the cached mails in order and springs the panel to the first remaining row
                // of the same type. Setting i to the count ends the loop after one spring.
                for (int i = 0; i < m_sysMail.itfCacheMailes.Count; i++)
                {
                    if (m_sysMail.itfCacheMailes[i].itfBeLongMailType!=mailItem.itfBeLongMailType)
                    {
                        continue;
                    }
                    // A mail of this type with no entry in the item dictionary, such as a row
                    // whose delayed creation has not run yet, is skipped.
                    GameObject objCurMailItem;
                    m_dicPanelCacheMailItem.TryGetValue(m_sysMail.itfCacheMailes[i].itfGUID, out objCurMailItem);
                    if (objCurMailItem!= null)
                    {
                        UIPanel uiPanel = NGUITools.FindInParents<UIPanel>(objCurMailItem);
                        if (uiPanel != null)
                        {
                            UIScorllViewEx uiScro = uiPanel.GetComponent<UIScorllViewEx>();
                            // Negating the row's position in panel-local space gives the panel
                            // offset that brings the row to the panel origin. For example, a row
                            // at local (0, -120) yields (0, 120); on a vertical-only view, x is
                            // then replaced by the panel's current x, so only y moves.
                            Vector3 v3 = -uiPanel.cachedTransform.InverseTransformPoint(objCurMailItem.transform.position);
                            if (!uiScro.canMoveHorizontally)
                                v3.x = uiPanel.cachedTransform.localPosition.x;
                            if (!uiScro.canMoveVertically)
                                v3.y = uiPanel.cachedTransform.localPosition.y;
                            // The 6 is the spring strength handed to NGUI's SpringPanel, so the
                            // list glides to the target instead of jumping.
                            SpringPanel.Begin(uiPanel.cachedGameObject, v3, 6f);
                            i = m_sysMail.itfCacheMailes.Count;                            
                        }                            
                    }
                }
            }
        }
    }

    /// <summary>
    /// 从界面上新增一条邮件
    /// </summary>
    /// <param name="mailItem">邮件的数据</param>
    private void AddMailItem2Panel(tagMailItem mailItem)
    {
        // Same type-to-view selection as delete; an unknown type adds no row.
        UIScorllViewEx curScrollView = null;
        switch (mailItem.itfBeLongMailType)
        {
            case eMailType.E_System:
                curScrollView = m_uiSystemMailScrollView;
                break;
            case eMailType.E_Friend:
                curScrollView = m_uiFriendMailScrollView;
                break;
            default:
                return;
        }
        //对邮件按照类型进行归类
        List<tagMailItem> lailes = m_sysMail.itfCacheMailes;

        // The row is only queued here; it enters the dictionary when the scroll view runs the
        // creation callback.
        CreateUpdataItem(lailes.Count, curScrollView, mailItem, m_objItemMailTemplet);
    }

    /// <summary>
    /// 从界面上修改邮件列表
    /// </summary>
    /// <param name="mailItem">邮件的数据</param>
    private void UpdataMailItemInPanel(tagMailItem mailItem)
    {
        UIScorllViewEx curScrollView = null;
        switch (mailItem.itfBeLongMailType)
        {
            case eMailType.E_System:
                curScrollView = m_uiSystemMailScrollView;
                break;
            case eMailType.E_Friend:
                curScrollView = m_uiFriendMailScrollView;
                break;
            default:
                return;
        }

        // An update arriving before a row's delayed creation is dropped, but the creation callback
        // later renders whatever the captured mail object holds at that moment.
        if (curScrollView != null && m_dicPanelCacheMailItem.ContainsKey(mailItem.itfGUID))
        {
            UpdataMailItem(m_dicPanelCacheMailItem[mailItem.itfGUID], mailItem);
        }
    }

    /// <summary>
    /// 更新邮件信息
    /// </summary>
    /// <param name="objMailItem">邮件界面</param>
    /// <param name="mailItem">邮件数据</param>
    private void UpdataMailItem(GameObject objMailItem, tagMailItem mailItem)
    {
        // The parameter is replaced by the dictionary lookup, so the GUID must already be
        // registered; every caller checks or guarantees this first.
        objMailItem = m_dicPanelCacheMailItem[mailItem.itfGUID];

        UIButton uiDeleteButton = GuiManager.GetComponentOnParent<UIButton>(objMailItem, "ButtonDelete");
        UIButton uiReplyButton = GuiManager.GetComponentOnParent<UIButton>(objMailItem, "ButtonReply");
        UIButton uiGrepRewardButton = GuiManager.GetComponentOnParent<UIButton>(objMailItem, "ButtonGetReward");
        UILabel uiContextLabel = GuiManager.GetComponentOnParent<UILabel>(objMailItem, "LabelItemContext");
        UILabel uiGuidLabel = GuiManager.GetComponentOnParent<UILabel>(objMailItem, "LabelGUID");

        // Row state is written only when all five required parts are found; the name and rewarded
        // labels are optional and are checked separately.
        if (uiDeleteButton != null && uiReplyButton != null && uiContextLabel != null && uiGuidLabel != null && uiGrepRewardButton != null)
        {
            // Reply shows only for friend mail. Get-reward shows only for non-system mail that has
            // a reward and is unread. Delete appears only once the mail is read. For example, an
            // unread friend mail with a reward shows reply and an enabled get-reward button; after
            // it is read, get-reward hides and delete and the rewarded label appear.
            NGUITools.SetActive(uiReplyButton.gameObject, mailItem.itfBeLongMailType == eMailType.E_Friend);
            NGUITools.SetActive(uiGrepRewardButton.gameObject, mailItem.itfBeLongMailType != eMailType.E_System && mailItem.iftReward && !mailItem.itfReaded);
            uiDeleteButton.gameObject.SetActive(mailItem.itfReaded);
            uiGrepRewardButton.isEnabled = !mailItem.itfReaded;
            // The GUID label is the link back to the data: RewardsMail, ReadedMail, DeleteMail and
            // ReplyMail receive this label and look the mail up by its text.
            uiGuidLabel.text = mailItem.itfGUID;
            UILabel uiRewarded = GuiManager.GetComponentOnParent<UILabel>(objMailItem, "LabelGetRewardEd");
            if (uiRewarded != null)
            {
                uiRewarded.gameObject.SetActive(mailItem.itfBeLongMailType!=eMailType.E_System && mailItem.itfReaded);
            }

            UILabel uiItemNameLabel = GuiManager.GetComponentOnParent<UILabel>(objMailItem, "LabelItemName");
            if (uiItemNameLabel != null)
            {
                uiItemNameLabel.text = mailItem.itfSendFromName;
            }
            // The NGUI color tag prefix draws the content in black regardless of the label's own
            // color.
            uiContextLabel.text = "[000000]" + mailItem.itfItemContext;
        }
    }

    /// <summary>
    /// 刷新界面上是否存在未读邮件提示
    /// </summary>
    private void RefreshPanelUnReadStuts()
    {
        // Both tab markers must be found, otherwise neither is updated. Each marker is visible
        // exactly while its unread GUID list is non-empty.
        GameObject objSytemUnRead = GuiManager.GetPanelObj(m_objSystemMailButton, "SpriteUnRead");
        GameObject objFriendUnRead = GuiManager.GetPanelObj(m_objFriendMailButton, "SpriteUnRead");

        if (objSytemUnRead != null && objFriendUnRead != null)
        {
            List<string> lstSystemUnRead = m_sysMail.itfSystemUnRead;
            NGUITools.SetActive(objSytemUnRead, lstSystemUnRead.Count > 0);

            List<string> lstFriendUnRead = m_sysMail.itfFriendUnRead;
            NGUITools.SetActive(objFriendUnRead, lstFriendUnRead.Count > 0);
        }
    }

    /// <summary>
    /// 刷新特定邮件列表
    /// </summary>
    /// <param name="mailType">邮件类型</param>
    private void RereshMailTypePanel(eMailType mailType)
    {
        // For an unknown type the view stays null, and RefreshMailTypeScrollView logs a warning
        // and returns.
        UIScorllViewEx curScrollView = null;
        switch (mailType)
        {
            case eMailType.E_System:
                curScrollView = m_uiSystemMailScrollView;
                break;
            case eMailType.E_Friend:
                curScrollView = m_uiFriendMailScrollView;
                break;
            default:
                break;
        }

        RefreshMailTypeScrollView(mailType, curScrollView, m_objItemMailTemplet);
    }

    /// <summary>
    /// 刷新某一类型邮件
    /// </summary>
    /// <param name="mailType">邮件类型</param>
    /// <param name="curScrollView">要刷新的滚动条</param>
    /// <param name="itemTemplet">创建模版</param>
    private void RefreshMailTypeScrollView(eMailType mailType, UIScorllViewEx curScrollView, GameObject itemTemplet)
    {
        // A null view or template aborts the rebuild with a warning, leaving the existing rows in
        // place.
        if (curScrollView == null || itemTemplet == null)
        {
            LogManager.LogWarning("RefreshMailTypeScrollView parm has null!");
            return;
        }

        //对邮件按照类型进行归类
        List<tagMailItem> lailes = m_sysMail.itfCacheMailes;
        // Counts queued rows starting at 1. CreateUpdataItem always returns true, so this ends up
        // as one plus the number of mails of this type.
        int nItemCount = 1;
        // All rows are cleared first, so the list is rebuilt in full from the cached mails, in
        // their cache order.
        curScrollView.ClearAllItem();
        foreach (tagMailItem item in lailes)
        {
            if (item.itfBeLongMailType!=mailType)
            {
                continue;
            }

            // A stale entry for the same GUID is removed before queueing, because the creation
            // callback uses Dictionary.Add, which throws on a duplicate key.
            if (m_dicPanelCacheMailItem.ContainsKey(item.itfGUID))
            {
                m_dicPanelCacheMailItem.Remove(item.itfGUID);
            }
            if (CreateUpdataItem(nItemCount, curScrollView, item, itemTemplet))
            {
                nItemCount++;
            }
        }
    }

    /// <summary>
    /// 创建或者更新特定的Item
    /// </summary>
    /// <param name="nIndex">Item所处的位置</param>
    /// <param name="curScrollView">加载到的滚动条</param>
    /// <param name="mailItem">邮件数据</param>
    /// <param name="itemTemplet">邮箱模版</param>
    private bool CreateUpdataItem(int nIndex, UIScorllViewEx curScrollView, tagMailItem mailItem, GameObject itemTemplet)
    {
        // The result is fixed at true; creation failures inside the scroll view are not reported
        // back.
        bool bRes = true;

        // The callback runs when the scroll view actually creates the row. It registers the row
        // under the mail's GUID and then fills it, so a GUID added twice before a rebuild would
        // make Add throw.
        OnItemUpdateFucAutoInit itemInitFurc = (GameObject objItem) =>
        {
            m_dicPanelCacheMailItem.Add(mailItem.itfGUID, objItem);
            UpdataMailItem(m_dicPanelCacheMailItem[mailItem.itfGUID], mailItem);
        };
        // The template is cloned under the name "DefaultItem"; the index argument is not passed
        // on.
        curScrollView.AddItemDelayEx(itemTemplet, itemInitFurc, "DefaultItem", null);

        return bRes;
    }

    /// <summary>
    /// 属性发生改变时的回调函数
    /// </summary>
    /// <param name="baseEvent">属性改变事件</param>
    private void OnMainPlayerPropertyChangedCallBack(tagBaseEvent baseEvent)
    {
        // Events of other types, events for entities other than the main player, and properties
        // other than the four shown in the header are all ignored.
        tagEntityDynPropertChange evt = baseEvent as tagEntityDynPropertChange;

        if (evt != null)
        {
            Player pMain = Global.GetSingel().itfMianPlayer;
            if (evt.entityTarget == pMain)
            {
                if (evt.eType.Equals(ePlayerDynPropert.Gold) || evt.eType.Equals(ePlayerDynPropert.Diamond) || evt.eType.Equals(ePlayerDynPropert.Love) || evt.eType.Equals(ePlayerDynPropert.Mobility))
                {
                    RefreshMainProperty();
                }
            }
        }
    }

    /// <summary>
    /// 刷新主角属性
    /// </summary>
    private void RefreshMainProperty()
    {
        // The labels are not null-checked here; Start calls this only after confirming they exist,
        // and the event subscription is made after that check.
        Player pMain = Global.GetSingel().itfMianPlayer;

        if (pMain != null)
        {
            m_uiGoldLabel.text = pMain.itfDynPropert.ToString(ePlayerDynPropert.Gold);
            m_uiDiamondLabel.text = pMain.itfDynPropert.ToString(ePlayerDynPropert.Diamond);
            // Love and mobility are shown against fixed maximums, so a love value of 35 displays
            // as "35/999" and a mobility value of 5 as "5/20".
            m_uiFrindlysLabel.text = pMain.itfDynPropert.ToString(ePlayerDynPropert.Love) + "/999";
            m_uiEnergyLabel.text = pMain.itfDynPropert.ToString(ePlayerDynPropert.Mobility) + "/20";
        }
    }

    /// <summary>
    /// 领取奖励按钮点击
    /// </summary>
    /// <param name="guidLabel">邮件GUID</param>
    public void RewardsMail(UILabel guidLabel)
    {
        // Claiming a reward is done through the read request; the server's reply updates the mail
        // and brings the change event that hides the button.
        tagMailItem mailItem = m_sysMail.FindMailItemByGuid(guidLabel.text);
        if (mailItem != null && !mailItem.itfReaded && mailItem.iftReward)
        {
            m_sysMail.ReqC2SReadMail(mailItem.itfGUID);
        }
    }

    /// <summary>
    /// 已读邮件按钮点击
    /// </summary>
    /// <param name="guidLabel">邮件GUID</param>
    public void ReadedMail(UILabel guidLabel)
    {
        // Read requests go out only for unread mails, matching the get-reward button, which is
        // enabled only while the mail is unread.
        tagMailItem mailItem = m_sysMail.FindMailItemByGuid(guidLabel.text);
        if (mailItem != null && !mailItem.itfReaded)
        {
            m_sysMail.ReqC2SReadMail(mailItem.itfGUID);
        }
    }

    /// <summary>
    /// 删除邮件按钮
    /// </summary>
    /// <param name="guidLabel">邮件GUID</param>
    public void DeleteMail(UILabel guidLabel)
    {
        // Deletion is requested only for read mails, matching the delete button, which appears
        // only after reading; the row is removed when the delete change event arrives.
        tagMailItem mailItem = m_sysMail.FindMailItemByGuid(guidLabel.text);
        if (mailItem != null && mailItem.itfReaded)
        {
            m_sysMail.ReqC2SDeleteMail(mailItem.itfGUID);
        }
    }

    /// <summary>
    /// 回复按钮
    /// </summary>
    /// <param name="guidMail">邮件GUID</param>
    public void ReplyMail(UILabel guidMail)
    {
        // The input panel is opened before the mail lookup is checked, so an unknown GUID still
        // shows the panel but with no reply target set.
        if (!string.IsNullOrEmpty(guidMail.text))
        {
            tagMailItem targerItem = m_sysMail.FindMailItemByGuid(guidMail.text);
            GameObject replyPanel = GuiManager.GetSingel().ShowPanelObj("InputMailPanel",true);
            if (replyPanel!=null && targerItem!=null)
            {
                InputMailPanel inputMail = replyPanel.GetComponent<InputMailPanel>();
                if (inputMail!=null)
                {
                    // The reply goes to the sender of the original mail, not to the mail's own
                    // GUID.
                    inputMail.itfTargetGuid = targerItem.itfSendFromGuid;
                }
            }
        }
    }

    /// <summary>
    /// 关闭按钮点击
    /// </summary>
    public void OnCloseClick()
    {
        // Hides this panel with two extra flags set to true, then returns to the main panel.
        GuiManager.GetSingel().ShowPanelObj("MailPanel", false,true,true);
        GuiManager.GetSingel().ShowPanelObj("MainPanel", true);        
    }

    /// <summary>
    /// Undoes the subscriptions made at the end of Start, so the mail system and the event server
    /// no longer call into a destroyed panel.
    /// </summary>
    private void OnDestroy()
    {
        //移除属性改变事件
        if (EventServerMgr.IsExits())
        {
            // The event server is checked first, so this works even if that singleton was torn
            // down before the panel.
            EventServerMgr.GetSingel().UnSubscribeEvent(eEventDef.E_EVENT_PLAYER_DYNPROPERT_CHANGE, OnMainPlayerPropertyChangedCallBack);
        }

        // Removing the handlers keeps the mail system from invoking row updates on destroyed UI
        // objects.
        m_sysMail.OnMailSystemChanged -= OnSystemChangedMailCacheCallBack;
        m_sysMail.OnMessageBoxShow -= OnMessageBoxShow;
    }
}
