/*
 * Drives the client's sign-in sequence from the login server to entering the game, and also
 * handles platform SDK sign-in, sign-out, account binding and sharing. Network connect results and
 * SDK sign-in only record a connection state; the periodic OnTimer hands that state to
 * UpdateConnetStates, which acts on it once and resets it to None. Server replies arrive through
 * the event handlers registered in InitData: the server list, then the chosen game server's
 * address and token, then player data and the player-ready message. The ready message sets
 * m_bEnterGame, and the next OnTimer tick closes the login UI and sends the player on to the guide
 * or the main city. Destory must undo InitData's subscriptions, timer and SDK callbacks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AldaLio;
using LoginMsg;
using AnyPlay;
using AnyPlay;

/// <summary>
/// A system object whose fields carry the sign-in progress between server callbacks, SDK callbacks
/// and timer ticks, so every method reads or writes this shared state rather than passing values
/// along.
/// </summary>
public class LoginSys : BaseSystem
{
    /// <summary>
    /// Server list from the last non-empty list reply; an empty reply leaves the previous list in
    /// place.
    /// </summary>
    public List<LoginMsg.MsgL2C_LOGIN_GameServList.GameServInfo> m_lstServLst;
    /// <summary>
    /// The server the player picked; SendLoginGameSvr, SaveLastSevrPrefs and OnTimer read it, so it
    /// must be set before the game server is requested.
    /// </summary>
    public LoginMsg.MsgL2C_LOGIN_GameServList.GameServInfo m_CurSelServ;
    /// <summary>
    /// Address, port and token for the chosen game server, filled by ReqGameServCallBack; the token
    /// is sent in the enter-game message once the game server connects.
    /// </summary>
    public LoginMsg.MsgL2C_LOGIN_GameServInfo m_CurServInfo;
    /// <summary>
    /// Set when the server reports the player ready; OnTimer consumes it once and clears it.
    /// </summary>
    public bool m_bEnterGame;
    /// <summary>
    /// Sign-in method stored in PlayerPrefs under "AccountType"; AccountLogin branches on it to
    /// choose visitor, SDK or a button prompt.
    /// </summary>
    public eAccountType m_eLastAccountType;
    /// <summary>
    /// May be null, so every use is guarded; it is dropped once the game is entered.
    /// </summary>
    public LoginPanel m_LoginUI;
    /// <summary>
    /// One-shot state written by connect and login steps and read and reset on the next OnTimer
    /// tick by UpdateConnetStates.
    /// </summary>
    eConnetSrvStates m_eConnetSrvStates;
    /// <summary>
    /// Holds the chosen server's gamename, not an id, round-tripped through PlayerPrefs under
    /// "SevrName".
    /// </summary>
    public string m_sLastSevrId = string.Empty;
    /// <summary>
    /// Account id last sent to the login server; OnTimer passes it to the analytics account once
    /// the game is entered.
    /// </summary>
    public string m_szAccountId = string.Empty;

    /// <summary>
    /// SDK type of a bind in progress; it is sent as the channel name and, after a successful bind,
    /// becomes the sign-in type.
    /// </summary>
    public eAccountType m_eLastBindAccountType;
    /// <summary>
    /// Channel user id saved by SendAccountBindQuery so the later confirm box can send the bind
    /// exec with the same id.
    /// </summary>
    public string m_szAccountBindId = string.Empty;

    /// <summary>
    /// Restores saved sign-in prefs, starts the ping timer and subscribes the seven server-message
    /// handlers that Destory later removes.
    /// </summary>
    public override bool InitData(System.Enum eSysType, Entity entity)
    {
        base.InitData(eSysType, entity);
        LoadLoginPrefs();
        this.m_bEnterGame = false;

        // OnPing is registered with TimerMgr at 5.0, keeping the connection active with a bare
        // ping message.
        TimerMgr.GetSingel().SubscribeTimer(5.0f, OnPing);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK, S2C_LOGIN_PlayerOK_CallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerData, S2CLOGINPlayerDataCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.L2C_LOGIN_GameServInfo, ReqGameServCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.L2C_LOGIN_GameServList, GameServListCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_LOGIN_QueueNum, QueuingCallBack);

        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_ACCOUNT_BindQuery, BindQueryCallBack);
        EventServerMgr.GetSingel().SubscribeEvent(MsgId.eMsgType.S2C_ACCOUNT_BindExec, BindEXECallBack);

        return true;
    }

    void OnPing()
    {
        MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_PING);
    }

    /// <summary>
    /// Called by MsgManager with the login-server connect result; only the state is recorded, and
    /// the next OnTimer tick shows an error box or starts AccountLogin.
    /// </summary>
    void LoginServCallBack(bool ret)
    {
        m_eConnetSrvStates = ret ? eConnetSrvStates.LoginSrvSuccess : eConnetSrvStates.LoginSrvFailed;
    }

    /// <summary>
    /// Same as LoginServCallBack for the game server; a success leads the next tick to send the
    /// enter-game message.
    /// </summary>
    void GameServCallBack(bool ret)
    {
        m_eConnetSrvStates = ret ? eConnetSrvStates.GameSrvSuccess : eConnetSrvStates.GameSrvFiled;
    }

    /// <summary>
    /// Runs after the login server connects and picks the sign-in path from the saved account type:
    /// None shows the SDK buttons, Visitor signs in with the device id, and FaceBook or Googel
    /// start the SDK login; any other value does nothing after hiding the login button.
    /// </summary>
    void AccountLogin()
    {
        if (m_LoginUI != null)
        {
            m_LoginUI.ShowLoginBtn(false);
        }
        Debug.LogError(m_eLastAccountType.ToString());
        if (m_eLastAccountType == eAccountType.None)
        {
            if (m_LoginUI != null)
            {
                m_LoginUI.ShowFaceAndGoogleLoginBtn();
            }
        }
        else if (m_eLastAccountType == eAccountType.Visitor)
        {
          SendLoginVisitorMsg(Version.GetDeviceId());
        }
        else if (m_eLastAccountType == eAccountType.FaceBook)
        {
            Android_OverseasSdkLogin(eLoginType.FaceBook);
        }
        else if (m_eLastAccountType == eAccountType.Googel)
        {
            Android_OverseasSdkLogin(eLoginType.Googel);
        }
    }

    /// <summary>
    /// Starts an SDK login and stores a callback that finishes it; AccountAuthorize is set right
    /// away so the next tick shows the waiting box.
    /// </summary>
    public void Android_OverseasSdkLogin(eLoginType type)
    {
        if (Android_OverseasSdkMgr.GetSingel() != null)
        {
            LoginCallBack logincallback = new LoginCallBack(delegate(string userid) {
                // A non-empty user id completes the login: the type is saved, the id goes to the
                // login server and the type panel closes; an empty or null id only closes the
                // waiting box.
                if (userid != null && userid != string.Empty)
                {
                    // Only these two login types update the saved type; any other type keeps the
                    // previous value while the user id is still sent.
                    if (type == eLoginType.FaceBook)
                    {
                        m_eLastAccountType = eAccountType.FaceBook;
                    }
                    else if (type == eLoginType.Googel)
                    {
                        m_eLastAccountType = eAccountType.Googel;
                    }
                    LogManager.LogError("收到登录回调");
                    LogManager.LogError("登录" + type.ToString() + "成功收到userid" + userid);
                    SendLoginCDKeyMsg(userid, m_eLastAccountType.ToString());
                    SaveLoginPrefs();

                    if (m_LoginUI != null)
                    {
                        m_LoginUI.ShowLoginTypePanel(false);
                    }
                }
                else
                {
                    MessageBoxPanel.GetSingel().Next();
                }
            });
            Android_OverseasSdkMgr.GetSingel().loginCallBack = logincallback;
            Android_OverseasSdkMgr.GetSingel().Login(type);
            m_eConnetSrvStates = eConnetSrvStates.AccountAuthorize;
        }
    }

    /// <summary>
    /// Signs out of the SDK; the callback clears the saved type to None and restarts at login, so
    /// the next AccountLogin shows the SDK buttons again.
    /// </summary>
    public void Android_OverseasSdkLoginOut(eLoginType type)
    {
        if (Android_OverseasSdkMgr.GetSingel() != null)
        {
            LoginOutCallBack logincallback = new LoginOutCallBack(delegate(string str) {

                LogManager.LogError(type.ToString() + "收到登出");
                m_eLastAccountType = eAccountType.None;
                SaveLoginPrefs();
                GameMainObj.GetSingel().RestToLogin();
            });
            Android_OverseasSdkMgr.GetSingel().loginOutCallBack = logincallback;
            Android_OverseasSdkMgr.GetSingel().LogOut(type);

        }
    }

    /// <summary>
    /// Links the current game account to a FaceBook or Googel account; the SDK returns a session
    /// string and a non-empty one starts the bind query, while other login types do nothing.
    /// </summary>
    public void RelatedAccount(eLoginType type)
    {
        if (type == eLoginType.FaceBook)
        {
            if (Android_OverseasSdkMgr.GetSingel() != null)
            {
                LogManager.LogError("调用FaceBook绑定");
                BindAccountCallBack logincallback = new BindAccountCallBack(delegate(string strSession)
                {
                    LogManager.LogError("收到FaceBook ：" + strSession);
                    if (strSession.CompareTo(string.Empty) != 0)
                    {
                        LogManager.LogError("发送关联FaceBook：" + strSession);
                        // Set first: SendAccountBindQuery reads it for the channel name.
                        m_eLastBindAccountType = eAccountType.FaceBook;
                        SendAccountBindQuery(strSession);
                    }
                    else
                    {
                        LogManager.LogError("FaceBook strSession为null");
                   
                    }
                });
                Android_OverseasSdkMgr.GetSingel().bindAccountCallBack = logincallback;
                Android_OverseasSdkMgr.GetSingel().Relatedaccount(eLoginType.FaceBook);
            }

        }
        else if (type == eLoginType.Googel)
        {
            if (Android_OverseasSdkMgr.GetSingel() != null)
            {
                LogManager.LogError("调用Googel绑定");
                BindAccountCallBack logincallback = new BindAccountCallBack(delegate(string strSession)
                {
                    LogManager.LogError("收到Googel ：" + strSession);
                    if (strSession.CompareTo(string.Empty) != 0)
                    {
                        LogManager.LogError("发送关联Googel：" + strSession);
                        // Set before the query for the same reason as in the FaceBook branch.
                        m_eLastBindAccountType = eAccountType.Googel;
                        SendAccountBindQuery(strSession);
                    }
                    else
                    {
                        LogManager.LogError("Googel strSession为null");

                    }
                });
                Android_OverseasSdkMgr.GetSingel().bindAccountCallBack = logincallback;
                Android_OverseasSdkMgr.GetSingel().Relatedaccount(eLoginType.Googel);
            }
        }
    }

    /// <summary>
    /// Starts a share through the SDK and stores a callback for its result; only the FaceBook path
    /// reacts to the result, popping a box on "success" and logging on "error", while other
    /// non-empty strings are ignored.
    /// </summary>
    public void SDKShare(eLoginType type,string strShareText="")
    {
        if (type == eLoginType.FaceBook)
        {
            if (Android_OverseasSdkMgr.GetSingel() != null)
            {
                Android_OverseasSdkMgr.GetSingel().FaceBookShare();
                FaceBookShareCallBack logincallback = new FaceBookShareCallBack(delegate(string strSession)
                {
                    if (strSession.CompareTo(string.Empty) != 0)
                    { 
                       
                        if (strSession.CompareTo("error") == 0)
                        {
                            LogManager.LogError("分享失败");
                        }
                        else if (strSession.CompareTo("success") == 0)
                        {
                           
                            MessageBoxPanel.GetSingel().Pop(StrDictionary.GetClientDictionaryString("#{29029}"), eMessageBoxStly.YES, null, null, null, StrDictionary.GetClientDictionaryString("#{28129}"), StrDictionary.GetClientDictionaryString("#{28039}"));
                           
                        }

                    }
                    else
                    {
                        LogManager.LogError("FaceBook分享回调null");

                    }

                });
                Android_OverseasSdkMgr.GetSingel().faceBookShareCallBack = logincallback;

            }

        }
        else if (type == eLoginType.Googel)
        {
            if (Android_OverseasSdkMgr.GetSingel() != null)
            {
                Android_OverseasSdkMgr.GetSingel().GoogelShare(strShareText, "https://play.google.com/store/apps/details?id=com.ralbetor.swar2");
                GoogelShareCallBack logincallback = new GoogelShareCallBack(delegate(string strSession)
                {
                    // A non-empty Googel share result is accepted without further action; only an
                    // empty result is logged.
                    if (strSession.CompareTo(string.Empty) != 0)
                    { 
                    }
                    else
                    {
                        LogManager.LogError("google分享回调null");

                    }

                });
                Android_OverseasSdkMgr.GetSingel().shareGoogelCallBack = logincallback;
            }
        }
       
    }

    /// <summary>
    /// Shares a screenshot texture to FaceBook; the callback is stored before the share starts, and
    /// a null or empty result only logs.
    /// </summary>
    public void SDKScreenFackbookShare(Texture2D pic)
    {
        if (Android_OverseasSdkMgr.GetSingel() != null)
        {
            ScreenFaceBookShareCallBack logincallback = new ScreenFaceBookShareCallBack(delegate(string strSession)
            {
                LogManager.LogError("收到截图回调" + strSession);
                if (!string.IsNullOrEmpty(strSession))
                {
                    if (strSession.CompareTo("error") == 0)
                    {
                        LogManager.LogError("分享截图失败");
                    }
                    else if (strSession.CompareTo("success") == 0)
                    {
                        MessageBoxPanel.GetSingel().Pop(StrDictionary.GetClientDictionaryString("#{29029}"), eMessageBoxStly.YES, null, null, null, StrDictionary.GetClientDictionaryString("#{28129}"), StrDictionary.GetClientDictionaryString("#{28039}"));
                    }
                }
                else
                {
                    LogManager.LogError("FaceBook分享回调null");

                }

            });
            Android_OverseasSdkMgr.GetSingel().screenFaceBookShareCallBack = logincallback;
            Android_OverseasSdkMgr.GetSingel().ScreenFackbookShare(pic, "https://play.google.com/store/apps/details?id=com.ralbetor.swar2");
        }
    }

    /// <summary>
    /// First step of binding: asks the server whether the channel user can be bound, using
    /// m_eLastBindAccountType as the channel name, and keeps the id for the confirm step.
    /// </summary>
    public void SendAccountBindQuery(string userId)
    {
        string strChannel;
        string strPayChannel;
        string strIP;
        string strPort;
        Version.GetChannelInfo(out strChannel, out strPayChannel, out strIP, out strPort);

        GameMsg.MsgC2S_ACCOUNT_BindQuery msg = new GameMsg.MsgC2S_ACCOUNT_BindQuery();
        msg.channeluser = userId;
        msg.channelname = m_eLastBindAccountType.ToString();
        MsgManager.GetSingel().SendMessage<GameMsg.MsgC2S_ACCOUNT_BindQuery>(MsgId.eMsgType.C2S_ACCOUNT_BindQuery, msg);

        m_szAccountBindId = userId;
    }

    /// <summary>
    /// Codes 0 and 801 both lead to a yes-or-no confirm box whose callback sends the bind exec;
    /// code 800 is only logged and any other code is ignored.
    /// </summary>
    void BindQueryCallBack(tagBaseEvent baseEvent)
    {
        if (null != baseEvent)
        {
            tagProtoMsg evt = baseEvent as tagProtoMsg;
            if (null != evt)
            {
                GameMsg.MsgS2C_ACCOUNT_BindQuery msg = evt.GetMsg<GameMsg.MsgS2C_ACCOUNT_BindQuery>();
                if (null != msg)
                {
                    if (msg.code == 0 || msg.code == 801)
                    {
                        LogManager.LogError("绑定查询成功,执行绑定强制询问");
                        OnMessageBoxCallBack boxCallBack = delegate(tagBaseEvent baseEventBox)
                        {
                            // Uses the id stored by SendAccountBindQuery, not a value from the
                            // reply.
                            SendAccountBindEXE(m_szAccountBindId);
                        };
                        MessageBoxPanel.GetSingel().Pop(StrDictionary.GetClientDictionaryString("#{29030}"), eMessageBoxStly.YES_OR_NO, boxCallBack, null, null, StrDictionary.GetClientDictionaryString("#{28129}"), StrDictionary.GetClientDictionaryString("#{28039}"));
                        

                    }
                    else if (msg.code == 800)
                    {
                        LogManager.LogError("收到服务器绑定 查询 失败消息800");
                    }
                }

            }
        }
    }

    /// <summary>
    /// Second step of binding: sends the stored bind type and user id along with the pay channel
    /// from the version channel info.
    /// </summary>
    public void SendAccountBindEXE(string userId)
    {
        string strChannel;
        string strPayChannel;
        string strIP;
        string strPort;
        Version.GetChannelInfo(out strChannel, out strPayChannel, out strIP, out strPort);


        GameMsg.MsgC2S_ACCOUNT_BindExec msg = new GameMsg.MsgC2S_ACCOUNT_BindExec();
        msg.channeluser = userId;
        msg.channelname = m_eLastBindAccountType.ToString();
        msg.paychannel = strPayChannel;
        MsgManager.GetSingel().SendMessage<GameMsg.MsgC2S_ACCOUNT_BindExec>(MsgId.eMsgType.C2S_ACCOUNT_BindExec, msg);
        LogManager.LogError("发送执行绑定给服务器");
    }

    /// <summary>
    /// On code 0 the bound SDK type becomes the saved sign-in type and the client restarts at
    /// login, so the next sign-in goes through that SDK; other codes are only logged.
    /// </summary>
    void BindEXECallBack(tagBaseEvent baseEvent)
    {
        if (null != baseEvent)
        {
            tagProtoMsg evt = baseEvent as tagProtoMsg;
            if (null != evt)
            {
                GameMsg.MsgS2C_ACCOUNT_BindExec msg = evt.GetMsg<GameMsg.MsgS2C_ACCOUNT_BindExec>();
                if (null != msg)
                {
                    if (msg.code == 0)
                    {
                        m_eLastAccountType = m_eLastBindAccountType;
                        SaveLoginPrefs();
                        // Cleared after the copy above so a later bind starts from None.
                        m_eLastBindAccountType=eAccountType.None;

                        LogManager.LogError("绑定成功,登出服务器");

                        GameMainObj.GetSingel().RestToLogin();
                    }
                    else
                    {
                        LogManager.LogError("收到服务器绑定失败消息");
                    }
                }

            }
        }
    }

    /// <summary>
    /// Sends an SDK account to the login server: the account id is the channel user, the account
    /// type name the channel name and the pay channel the channel path.
    /// </summary>
    public void SendLoginCDKeyMsg(string strAccount, string strAccountType)
    {
        LogManager.LogError("发送登录消息到服务器");
        //1. 构造消息体
        string strChannel;
        string strPayChannel;
        string strIP;
        string strPort;
        Version.GetChannelInfo(out strChannel, out strPayChannel, out strIP, out strPort);

        LoginMsg.MsgC2L_LOGIN_CDKey msg = new LoginMsg.MsgC2L_LOGIN_CDKey();
        
        msg.channel_user = strAccount;
        msg.channel_name = strAccountType;
        msg.channel_path = strPayChannel;
       //  2. 发送消息
        MsgManager.GetSingel().SendMessage<LoginMsg.MsgC2L_LOGIN_CDKey>(MsgId.eMsgType.C2L_LOGIN_CDKey, msg);

        // Kept for the analytics account set in OnTimer after entering the game.
        m_szAccountId = strAccount;

        // The next tick shows a modal waiting box, which GameServListCallBack closes when the list
        // arrives.
        m_eConnetSrvStates = eConnetSrvStates.AccountLoginBegin;
    }
 
    /// <summary>
    /// Visitor sign-in with the given id (AccountLogin passes the device id); without a login panel
    /// the new-player flag is sent as false.
    /// </summary>
    public void SendLoginVisitorMsg(string strAccount)
    {
        // 1. 构造消息体
        LoginMsg.MsgC2L_LOGIN_Visitor msg = new LoginMsg.MsgC2L_LOGIN_Visitor();
        msg.said = strAccount;
        msg.is_newplayer = m_LoginUI == null ? false : m_LoginUI.IsCreateNewPlayer();

        // 2. 发送消息
        MsgManager.GetSingel().SendMessage<LoginMsg.MsgC2L_LOGIN_Visitor>(MsgId.eMsgType.C2L_LOGIN_Visitor, msg);

        m_szAccountId = strAccount;

        // Same waiting box as the SDK path.
        m_eConnetSrvStates = eConnetSrvStates.AccountLoginBegin;
    }

    /// <summary>
    /// Called on every OnTimer tick; acts once on the state recorded since the last tick, each
    /// branch first closing the current box with Next, and then resets to None so nothing repeats.
    /// For example a successful login-server connect sets LoginSrvSuccess, this tick calls
    /// AccountLogin, and the following tick sees None and does nothing.
    /// </summary>
    void UpdateConnetStates()
    {

        if (m_eConnetSrvStates == eConnetSrvStates.LoginSrvFailed)//登录服务器失败，弹出MessageBox提示玩家网络环境连接不稳定，显示 确定 按钮
        {
            MessageBoxPanel.GetSingel().Next();
            MessageBoxPanel.GetSingel().Pop(StrDictionary.GetClientDictionaryString("#{28727}"), eMessageBoxStly.YES, null, null, null, StrDictionary.GetClientDictionaryString("#{28129}"), StrDictionary.GetClientDictionaryString("#{28039}"));
            
            //弹出错误信息提示框
        }
        else if (m_eConnetSrvStates == eConnetSrvStates.LoginSrvSuccess)
        {
            MessageBoxPanel.GetSingel().Next();
            AccountLogin();
        }
        else if (m_eConnetSrvStates == eConnetSrvStates.GameSrvFiled)//游戏服务器失败，弹出MessageBox 提示玩家网络环境连接不稳定，显示 确定 按钮
        {
            MessageBoxPanel.GetSingel().Next();
            MessageBoxPanel.GetSingel().Pop(StrDictionary.GetClientDictionaryString("#{28729}"), eMessageBoxStly.YES, null, null, null, StrDictionary.GetClientDictionaryString("#{28129}"), StrDictionary.GetClientDictionaryString("#{28039}"));
            //弹出错误信息提示框
        }
        else if (m_eConnetSrvStates == eConnetSrvStates.GameSrvSuccess)
        {
            // Game server is connected: sends the token received from the login server and stores
            // the chosen server name before asking to enter the game.
            MessageBoxPanel.GetSingel().Next();
            string strChannel;
            string strPayChannel;
            string strIP;
            string strPort;
            Version.GetChannelInfo(out strChannel, out strPayChannel, out strIP, out strPort);

            GameMsg.MsgC2S_LOGIN_EnterGame msg = new GameMsg.MsgC2S_LOGIN_EnterGame();
            // Needs m_CurServInfo from ReqGameServCallBack, and SaveLastSevrPrefs below needs
            // m_CurSelServ.
            msg.token = m_CurServInfo.token;
            msg.paychannel = strPayChannel;
            SaveLastSevrPrefs();

            MsgManager.GetSingel().SendMessage<GameMsg.MsgC2S_LOGIN_EnterGame>(MsgId.eMsgType.C2S_LOGIN_EnterGame, msg);


        }
        else if (m_eConnetSrvStates == eConnetSrvStates.GameSrvNone)
        {
            MessageBoxPanel.GetSingel().Next();
            MessageBoxPanel.GetSingel().Pop(StrDictionary.GetClientDictionaryString("#{28971}"), eMessageBoxStly.YES, null, null, null, StrDictionary.GetClientDictionaryString("#{28129}"), StrDictionary.GetClientDictionaryString("#{28039}"));
        }
        else if (m_eConnetSrvStates == eConnetSrvStates.AccountLoginBegin)//账号开始登录服务器
        {
            MessageBoxPanel.GetSingel().Next();
            MessageBoxPanel.GetSingel().Pop(StrDictionary.GetClientDictionaryString("#{28973}"), eMessageBoxStly.Modl, null, null, null, StrDictionary.GetClientDictionaryString("#{28129}"), StrDictionary.GetClientDictionaryString("#{28039}"));
        }
        else if (m_eConnetSrvStates == eConnetSrvStates.AccountAuthorize)//账号重新授权登录
        {
            MessageBoxPanel.GetSingel().Next();
            MessageBoxPanel.GetSingel().Pop(StrDictionary.GetClientDictionaryString("#{28999}"), eMessageBoxStly.Modl, null, null, null, StrDictionary.GetClientDictionaryString("#{28129}"), StrDictionary.GetClientDictionaryString("#{28039}"));
        }
        // Every state, handled or not, is dropped here, so a state set between ticks is seen by
        // exactly one tick.
        m_eConnetSrvStates = eConnetSrvStates.None;
    }

    /// <summary>
    /// A reply that holds a player record creates the local player entity and resets the scene for
    /// play; a reply without one means no character exists, so the camera moves to the door and the
    /// character-creation scene follows.
    /// </summary>
    void S2CLOGINPlayerDataCallBack(tagBaseEvent baseEvent)
    {
        if (null != baseEvent)
        {
            tagProtoMsg evt = baseEvent as tagProtoMsg;
            if (null != evt)
            {
                GameMsg.MsgS2C_LOGIN_PlayerData msg = evt.GetMsg<GameMsg.MsgS2C_LOGIN_PlayerData>();
                if (null != msg.gsplayer && null != msg.gsplayer.dbplayer)
                {
                    AudioManager.GetSingel().Clear();//清理掉播放的音效
                    GuiManager.GetSingel().DestoryAllPanelObj(false);

                    if (null != Global.GetSingel().itfObj3DCrameraRoot)
                    {
                        Global.GetSingel().itfObj3DCrameraRoot.animation.Stop();
                    }

                    // Restores normal time in case earlier login effects changed it.
                    Time.timeScale = 1.0f;
                    Global.GetSingel().SetAttachCameraRootStly(eAttachStly.Ordinary);

                    Player player = EntityManager.GetSingel().CreatePlayer(msg.gsplayer.dbplayer, msg.gsplayer, true, true, false, true);

                    if (null != player)
                    {

                        // The new player's target object starts hidden.
                        player.itfObjTarget.SetActive(false);

                        player.itfDynPropert.SetVal<int>(ePlayerDynPropert.ExpMax, msg.gsplayer.max_occuexp);
                    }
                }
                else
                {
                    // No character yet: panels and the queue display are removed before the camera
                    // move, and CreatePlayer runs when the move finishes.
                    GuiManager.GetSingel().DestoryAllPanelObj(false);
                    
                    EventDelegate.Callback callback = delegate()
                    {
                        CreatePlayer();
                    };
                    QueuingPanel.Destory();

                    MoveToLoginDoor(callback);
                }
            }
        }
    }

    /// <summary>
    /// Tweens the camera root to (0, 12, -10) over 1.5 with ease-in-out and runs del when the tween
    /// finishes; without a camera root nothing moves and del is never called.
    /// </summary>
    void MoveToLoginDoor(EventDelegate.Callback del)
    {
       
        if (Global.GetSingel().itfObj3DCrameraRoot != null)
        {
            if (LoginCameraCtrl.GetSingel() != null)
            {
                LoginCameraCtrl.GetSingel().Close();
            }
            Vector3 pos1 = new Vector3(-0f, 12f, -10f);

            TweenPosition anim1 = TweenPosition.Begin(Global.GetSingel().itfObj3DCrameraRoot, 1.5f, pos1);
            if (anim1 != null)
            {
                anim1.style = UITweener.Style.Once;
                anim1.method = UITweener.Method.EaseInOut;

                EventDelegate.Callback tmpdel = delegate() {
                    del();
                    if (anim1 != null)
                    {
                        GameObject.Destroy(anim1);
                    }
                };
                anim1.SetOnFinished(del);
            }
        }
    }

    /// <summary>
    /// Frees cached assets, loads the "Select" scene and starts the creation intro as a coroutine
    /// on GameMainObj, skipping the intro if that object is missing.
    /// </summary>
    void CreatePlayer()
    {
        if (ResourceManager.IsExits())
        {
            ResourceManager.GetSingel().ClearCaacheAssest();
            ResourceManager.GC();
        }

        Application.LoadLevel("Select");
        if (null != GameMainObj.GetSingel())
        {
            GameMainObj.GetSingel().StartCoroutine(CreatePlayerPlayerAni());
        }



        
    }

    /// <summary>
    /// Waits one frame first so the level requested by Application.LoadLevel has loaded before its
    /// audio and camera are driven.
    /// </summary>
    IEnumerator CreatePlayerPlayerAni()
    {
        yield return(0);
        AudioManager.GetSingel().Clear();
        AudioManager.GetSingel().PlaySound(eAudioID.Music_Create_01, false);
        AudioManager.GetSingel().PlaySound(eAudioID.Music_Create_02, false);
        Global.GetSingel().PlayCameraRootAnimation("Cam_OpeningAnimation");

        // A 20.7-long timer on the camera root, ignoring time scale, shows the creation panel when
        // it ends and then removes itself.
        TweenTime ani1time = TweenTime.BeginAlone(Global.GetSingel().itfObj3DCrameraRoot, 20.7f, (int)eTweenGroudID.CreatePlayer_1);
        if (ani1time != null)
        {
            ani1time.ignoreTimeScale = true;
            EventDelegate.Callback del = delegate()
            {
                GuiManager.GetSingel().ShowPanelObj("CreatePlayerPanel", true);
                GameObject.Destroy(ani1time);
            };

            ani1time.SetOnFinished(del);
        }
    }
  
    
    //2. 创建角色
    public void SendCreatePlayerMsg(string strName, uint uSex, bool bHigh)
    {
        GameMsg.MsgC2S_LOGIN_CreatePlayer msg = new GameMsg.MsgC2S_LOGIN_CreatePlayer();
        msg.name = strName;
        msg.sex = uSex;
        msg.flag = bHigh ? 1 : 0;
        MsgManager.GetSingel().SendMessage<GameMsg.MsgC2S_LOGIN_CreatePlayer>(MsgId.eMsgType.C2S_LOGIN_CreatePlayer, msg);
    }

    /// <summary>
    /// The server reports the player ready; m_bEnterGame is set either after the camera door move
    /// when still in the "Login" scene or at once elsewhere, and the next OnTimer finishes
    /// entering.
    /// </summary>
    void S2C_LOGIN_PlayerOK_CallBack(AnyPlay.tagBaseEvent baseEvent)
    {
        EventDelegate.Callback tmpdel = delegate()
        {
            m_bEnterGame = true;
            Global.GetSingel().itfMianPlayer.itfNeedCalculateAllData = true;
        };
        QueuingPanel.Destory();
        if (Application.loadedLevelName.CompareTo("Login") == 0)
        {
            MoveToLoginDoor(tmpdel);
        }
        else
        {
            tmpdel();
        }  
    }

    /// <summary>
    /// Closes the waiting box and stores a non-empty server list; an empty or missing list sets
    /// GameSrvNone so the next tick shows a no-server box. The game login view is shown and prefs
    /// saved either way.
    /// </summary>
    void GameServListCallBack(AnyPlay.tagBaseEvent baseEvent)
    {
        if (null != baseEvent)
        {
            tagProtoMsg evt = baseEvent as tagProtoMsg;
            if (null != evt)
            {
                MessageBoxPanel.GetSingel().Next();
                // A list that comes before the timer has shown the sign-in box ends that wait too.
                if (m_eConnetSrvStates == eConnetSrvStates.AccountLoginBegin)
                    m_eConnetSrvStates = eConnetSrvStates.None;
                LoginMsg.MsgL2C_LOGIN_GameServList msg = evt.GetMsg<LoginMsg.MsgL2C_LOGIN_GameServList>();
                if (null != msg && msg.gslist.Count > 0)
                {
                    m_lstServLst = msg.gslist;
                }
                else 
                {
                    m_eConnetSrvStates = eConnetSrvStates.GameSrvNone;
                }

                if (m_LoginUI != null)
                {
                    m_LoginUI.ShowGameLogin(true);
                    m_LoginUI.GetSvrListRefreshSvrShowPanel();
                }
                SaveLoginPrefs();
            }

        }
    }
    /// <summary>
    /// Asks the login server for the selected server's connection details along with the client
    /// version; the reply goes to ReqGameServCallBack.
    /// </summary>
    public void SendLoginGameSvr()
    {
        LoginMsg.MsgC2L_LOGIN_ReqGameServ msg = new LoginMsg.MsgC2L_LOGIN_ReqGameServ();

        msg.gameid = m_CurSelServ.gameid;
        msg.version = GameMainObj.GetSingel().ClientVersion;
        MsgManager.GetSingel().SendMessage<LoginMsg.MsgC2L_LOGIN_ReqGameServ>(MsgId.eMsgType.C2L_LOGIN_ReqGameServ, msg);
    }

    /// <summary>
    /// Stores the reply for the later enter-game message, then connects to the game server it
    /// names; a missing IP or port stops here without a box.
    /// </summary>
    void ReqGameServCallBack(AnyPlay.tagBaseEvent baseEvent)
    {
        if (null != baseEvent)
        {
            tagProtoMsg evt = baseEvent as tagProtoMsg;
            if (null != evt)
            {
                m_CurServInfo = evt.GetMsg<LoginMsg.MsgL2C_LOGIN_GameServInfo>();

                if (null != m_CurServInfo)
                {
                    string szGameServPort = m_CurServInfo.gameport.ToString();
                    Debug.Log("开始连接游戏服务器---->");
                    if (string.IsNullOrEmpty(m_CurServInfo.gameip) || string.IsNullOrEmpty(szGameServPort))
                    {
                        Debug.Log("服务器IP 或服务器port---->null");
                        return;
                    }

                    MessageBoxPanel.GetSingel().Pop(StrDictionary.GetClientDictionaryString("#{28728}"), eMessageBoxStly.Modl, null, null, null, StrDictionary.GetClientDictionaryString("#{28129}"), StrDictionary.GetClientDictionaryString("#{28039}"));
                    // The connect result arrives in GameServCallBack and is handled on the next
                    // tick.
                    MsgManager.GetSingel().StartNetWork(m_CurServInfo.gameip, szGameServPort, GameServCallBack, NetState.Game);
                }
            }

        }
    }

    /// <summary>
    /// Shows the player's position in the login queue, cast to int.
    /// </summary>
    void QueuingCallBack(AnyPlay.tagBaseEvent baseEvent)
    {
        if (null != baseEvent)
        {
            tagProtoMsg evt = baseEvent as tagProtoMsg;
            if (null != evt)
            {
                GameMsg.MsgS2C_LOGIN_QueueNum msg = evt.GetMsg<GameMsg.MsgS2C_LOGIN_QueueNum>();
                if (null != msg)
                {
                    QueuingPanel.GetSingel().ShowNumer((int)msg.login_queuenum);
                }
            }

        }
    }

    /// <summary>
    /// Starting point of the sequence: shows a modal box and connects to the login server, with the
    /// result handled through LoginServCallBack and the next tick.
    /// </summary>
    public void ConnectLoginSrv(string ip, string port)
    {
        MessageBoxPanel.GetSingel().Pop(StrDictionary.GetClientDictionaryString("#{28726}"), eMessageBoxStly.Modl, null, null, null, StrDictionary.GetClientDictionaryString("#{28129}"), StrDictionary.GetClientDictionaryString("#{28039}"));
        MsgManager.GetSingel().StartNetWork(ip, port, LoginServCallBack, NetState.Login);
    }

    /// <summary>
    /// A missing "AccountType" key reads as 0, so the saved type becomes the enum member with value
    /// 0.
    /// </summary>
    void LoadLoginPrefs()
    {
        {
            m_eLastAccountType = (eAccountType)PlayerPrefs.GetInt("AccountType");
        }


        
        {
            // Reverses the escaping done by SaveLastSevrPrefs.
            m_sLastSevrId = WWW.UnEscapeURL(PlayerPrefs.GetString("SevrName"));
        }
    }

    public void SaveLoginPrefs()
    {
        PlayerPrefs.SetInt("AccountType", (int)m_eLastAccountType);
    }

    /// <summary>
    /// Escapes the server name before saving so LoadLoginPrefs can restore it exactly; m_CurSelServ
    /// must be set.
    /// </summary>
    void SaveLastSevrPrefs()
    {
        m_sLastSevrId = m_CurSelServ.gamename.ToString();
        PlayerPrefs.SetString("SevrName", WWW.EscapeURL(m_sLastSevrId));
    }

    /// <summary>
    /// Shows the login panel and caches it on first use; OnTimer drops the cache after entering the
    /// game, so this lookup runs again on return.
    /// </summary>
    public override void BackInit()
    {
        GuiManager.GetSingel().ShowPanelObj("LoginPanel", true);
        if (null == m_LoginUI)
        {
            m_LoginUI = GuiManager.GetSingel().GetBasePanel("LoginPanel") as LoginPanel;
        }
    }

    /// <summary>
    /// Undoes InitData: drops server data, removes every event and the ping timer it registered,
    /// and clears all six SDK callbacks so none still points at this system.
    /// </summary>
    public override void Destory()
    {
        m_LoginUI = null;
        m_CurSelServ = null;
        m_CurServInfo = null;
        if (null != m_lstServLst)
        {
            m_lstServLst.Clear();
            m_lstServLst = null;
        }

        if (AnyPlay.EventServerMgr.IsExits())
        {
            AnyPlay.EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerOK, S2C_LOGIN_PlayerOK_CallBack);
            AnyPlay.EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_PlayerData, S2CLOGINPlayerDataCallBack);
            AnyPlay.EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.L2C_LOGIN_GameServInfo, ReqGameServCallBack);
            AnyPlay.EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.L2C_LOGIN_GameServList, GameServListCallBack);
            AnyPlay.EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_LOGIN_QueueNum, QueuingCallBack);
            AnyPlay.EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_ACCOUNT_BindQuery, BindQueryCallBack);
            AnyPlay.EventServerMgr.GetSingel().UnSubscribeEvent(MsgId.eMsgType.S2C_ACCOUNT_BindExec, BindEXECallBack);
        }


        if (AnyPlay.TimerMgr.IsExits())
        {
            AnyPlay.TimerMgr.GetSingel().UnSubscribeTimer(OnPing);
        }
        

        if (null != Android_OverseasSdkMgr.GetSingel())
        {
            Android_OverseasSdkMgr.GetSingel().loginCallBack = null;
            Android_OverseasSdkMgr.GetSingel().loginOutCallBack = null;
            Android_OverseasSdkMgr.GetSingel().bindAccountCallBack = null;
            Android_OverseasSdkMgr.GetSingel().shareGoogelCallBack = null;
            Android_OverseasSdkMgr.GetSingel().faceBookShareCallBack = null;
            Android_OverseasSdkMgr.GetSingel().screenFaceBookShareCallBack = null;

        }
    }

    public override void OnReConnection()
    {

    }
    /// <summary>
    /// Runs UpdateConnetStates on every tick; the rest runs once after the player-ready message,
    /// then clears m_bEnterGame.
    /// </summary>
    public override void OnTimer()
    {
        UpdateConnetStates();
        if (m_bEnterGame)
        {
            // Registers the analytics account with the id sent at sign-in, then fills in name,
            // level and, when one was chosen, the server name.
            GameMainObj.itfTDGAAccount=  TDGAAccount.SetAccount(m_szAccountId);

            if (GameMainObj.itfTDGAAccount != null)
            {
                GameMainObj.itfTDGAAccount.SetAccountType(AccountType.REGISTERED);
                GameMainObj.itfTDGAAccount.SetAccountName(Global.GetSingel().itfMianPlayer.itfDynPropert.ToString((ePlayerDynPropert)ePlayerDynPropert.NAME));
                GameMainObj.itfTDGAAccount.SetLevel(Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt((ePlayerDynPropert)ePlayerDynPropert.Level));

                if (m_CurSelServ != null)
                {
                    GameMainObj.itfTDGAAccount.SetGameServer(m_CurSelServ.gamename);
                }
               
               
            }

            // Leaving the login flow: the login panel is hidden, its reference dropped and cached
            // assets freed before moving on.
            GuiManager.GetSingel().ShowPanelObj("LoginPanel", false, true, true);

            m_LoginUI = null;
            if (ResourceManager.IsExits())
            {
                ResourceManager.GetSingel().ClearCaacheAssest();
                ResourceManager.GC();
            }
           
            m_bEnterGame = false;

            bool bMovetoMajorCity = false;

            // The guide flag set to yes sends the player straight to the main city; any other
            // value tries the guide first. NewGuideRoot holds the server's flag plus one.
            if (Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(ePlayerDynPropert.NewGuideRoot) - 1 == (int)eYesOrNo.eYes)
            {
                bMovetoMajorCity = false;
            }
            else
            {
                bMovetoMajorCity = true;
            }

            
            if (bMovetoMajorCity)//新手引导还没有做完，去新手练级村
            {

                // When the guide system starts a guide node, this tick ends without moving the
                // player; if it exists but cannot start one, the player goes to the main city
                // instead. If the guide system is missing, neither step runs.
                GuideSys guide = Global.GetSingel().GetSys(GlobalSys.Guide) as GuideSys;
                if (null != guide)
                {
                    if (guide.Start2GuideNode())
                    {
                        return;
                    }
                    else
                    {
                        bMovetoMajorCity = false;
                    }
                }
            }

            if (!bMovetoMajorCity)//此时应该去主城
            {
                // Reached when the guide flag is set to yes or the guide could not start.
                MapSys map = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
                if (null != map)
                {
                    map.BackToMajorCity();
                }
            }
        }

    }

}
