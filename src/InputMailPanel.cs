/*
 * Runs the compose-mail panel for sending a message to one friend. Start resolves the mail system
 * and the three widgets, subscribes to the send result and fills the header from the friend list.
 * SendMailAgin is a second way in that fills the header from values passed in directly. SendMail
 * checks the text and asks the mail system to send it. The result comes back through
 * OnMailSystemSendMailCallBack, which closes the panel on success. OnDestroy removes the
 * subscription again.
 */
using UnityEngine;
using AnyPlay;

public class InputMailPanel : BasePanel
{
    private MailEntitySys m_sysMail;
    private string m_strTargetGUID;
    private UISprite m_uiHeadIcon;
    private UILabel m_uiTargetName;
    private UILabel m_uiMailContext;

    public string itfTargetGuid
    {
        set
        {
            m_strTargetGUID = value;
        }
    }

    public override void OnInit()
    {
        base.OnInit();
        itfNeedInitEff = false;
    }

    private void Start()
    {
        if (m_sysMail == null)
        {
            m_sysMail = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_Mail) as MailEntitySys;
        }
        if (m_uiHeadIcon == null)
        {
            m_uiHeadIcon = GuiManager.GetComponentOnParent<UISprite>(this.gameObject, "SpriteHeadIcon");
        }
        if (m_uiTargetName == null)
        {
            m_uiTargetName = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelPlayerName");
        }
        if (m_uiMailContext == null)
        {
            m_uiMailContext = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelSendContext");
        }
        // If any reference is missing, the panel logs a warning and neither subscribes nor fills
        // the header.
        if (m_sysMail == null || m_uiHeadIcon == null || m_uiTargetName == null || m_uiMailContext == null)
        {
            LogManager.LogWarning("InputMailPanel widget is missing!");
            return;
        }
        m_sysMail.OnMailSystemSendMail += new OnMailSystemSendMailEvent(OnMailSystemSendMailCallBack);
        InitInputPanl(m_strTargetGUID);
    }

    private void OnMailSystemSendMailCallBack(bool bSucces)
    {
        // The panel closes only on success; on failure it stays open with the typed text so the
        // player can retry.
        if (bSucces)
        {
            OnInputPanelCloseClick();
        }
        else
        {
            MessageBoxPanel.GetSingel().Pop(FormulaHelper.GetStr(28663), eMessageBoxStly.YES);
        }
    }

    private void InitInputPanl(string targetGUID)
    {
        // When no target was set, the stored target falls back to the player's own GUID.
        if (string.IsNullOrEmpty(targetGUID))
        {
            m_strTargetGUID = Global.GetSingel().itfMianPlayer.itfDynPropert.ToString(ePlayerDynPropert.GUID);
        }
        FriendEntitySys sysFriend = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
        if (sysFriend != null)
        {
            // Takes the first friend whose GUID compares equal to the argument; when none matches,
            // a message pops up and the panel closes.
            tagOwnFriendInfor friend = sysFriend.itfListTagOwnFriendInfor.Find((friend1 => { return friend1.strGuid.CompareTo(targetGUID) == 0; }));
            if (friend != null)
            {
                m_uiHeadIcon.spriteName = GuiManager.GetSingel().GetHeadPic(friend.nRoleType, friend.nSex);
                m_uiTargetName.text = friend.strName;
                m_uiMailContext.text = string.Empty;
            }
            else
            {
                MessageBoxPanel.GetSingel().Pop(FormulaHelper.GetStr(28724), eMessageBoxStly.YES);
                OnInputPanelCloseClick();
            }
        }
    }

    /// <summary>
    /// Resolves the same references lazily, so it works whether or not Start has run; it does not
    /// subscribe to the send result and takes the header data from its arguments instead of the
    /// friend list.
    /// </summary>
    public void SendMailAgin(string targetId, int profession, int sex, string name, int level)
    {
        if (m_sysMail == null)
        {
            m_sysMail = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_Mail) as MailEntitySys;
        }
        if (m_uiHeadIcon == null)
        {
            m_uiHeadIcon = GuiManager.GetComponentOnParent<UISprite>(this.gameObject, "SpriteHeadIcon");
        }
        if (m_uiTargetName == null)
        {
            m_uiTargetName = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelPlayerName");
        }
        if (m_uiMailContext == null)
        {
            m_uiMailContext = GuiManager.GetComponentOnParent<UILabel>(this.gameObject, "LabelSendContext");
        }
        if (m_sysMail == null || m_uiHeadIcon == null || m_uiTargetName == null || m_uiMailContext == null)
        {
            LogManager.LogWarning("InputMailPanel widget is missing!");
            return;
        }
        m_strTargetGUID = targetId;
        m_uiHeadIcon.spriteName = GuiManager.GetSingel().GetHeadPic(profession, sex);
        m_uiTargetName.text = name;
        m_uiMailContext.text = string.Empty;
    }

    public void SendMail(UILabel contextLabel)
    {
        string context = contextLabel.text;
        // Trimming only decides whether the text is blank; the untrimmed label text is what gets
        // sent.
        context = context.Trim();
        if (!string.IsNullOrEmpty(context))
        {
            m_sysMail.ReqC2SendMail(m_strTargetGUID, contextLabel.text);
        }
        else
        {
            MessageBoxPanel.GetSingel().Pop(FormulaHelper.GetStr(28656), eMessageBoxStly.YES);//发送的信息不能为空
            OnInputPanelCloseClick();
        }
    }

    public void OnInputPanelCloseClick()
    {
        GuiManager.GetSingel().ShowPanelObj("InputMailPanel", false, true, true);
    }

    void OnDestroy()
    {
        if (m_sysMail != null)
        {
            // Removing a new delegate instance works because C# delegates compare equal by target
            // and method.
            m_sysMail.OnMailSystemSendMail -= new OnMailSystemSendMailEvent(OnMailSystemSendMailCallBack);
        }
    }
}
