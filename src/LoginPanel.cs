/*
 * Drives the login screen: it finds its UI widgets by child name, shows either the login-type
 * buttons (visitor, Facebook, Google) or the current-server panel, and lets the player open a
 * server list, pick a row and confirm it. Each handler fetches LoginSys from Global at call time
 * and hands it the actual work: visitor or SDK login, connecting to the login server, or entering
 * the chosen game server. Login and Enter set a pending m_eOperate and call Command, which acts on
 * it and then resets it. The chosen server is shared with LoginSys through m_CurSelServ, and the
 * highlighted list row is kept in m_objLastChoseSvrListItem.
 */
using AnyPlay;
using LoginMsg;
using UnityEngine;

public class LoginPanel : BasePanel
{
	public LoginPanel()
	{
	}

	public override void OnInit()
	{
		base.OnInit();
		this.itfNeedInitEff = false;
	}

	private void Awake()
	{
		// The version label shows the client version plus the channel name from
		// Version.GetChannelInfo; the pay channel, IP and port it also returns are not used here.
		UILabel uILabel = GuiManager.GetComponentOnParent<UILabel>(base.gameObject, "LabelVersion");
		if (uILabel != null)
		{
			string strChannel;
			string strPayChannel;
			string strIP;
			string strPort;
			Version.GetChannelInfo(out strChannel, out strPayChannel, out strIP, out strPort);
			uILabel.text = "Version : " + GameMainObj.GetSingel().ClientVersion + " [" + strChannel + "] ";
		}
		if (LoginCameraCtrl.GetSingel() != null)
		{
			LoginCameraCtrl.GetSingel().Open();
		}
		// Every lookup runs only when the field is still null, so a reference assigned in the
		// inspector wins over the name search. The parent panels (cur, chose, login type) are
		// resolved before the children looked up under them.
		if (this.m_uiTexLogo == null)
		{
			this.m_uiTexLogo = GuiManager.GetComponentOnParent<UITexture>(base.gameObject, "Logo");
			if (this.m_uiTexLogo != null)
			{
				this.m_uiTexLogo.mainTexture = ResourceManager.LoadResources<Texture>(ResourceManager.STR_PATH_SINGLE_LOGO, "SwarLogo(English)");
			}
		}
		if (this.m_objCurSvrPanel == null)
		{
			this.m_objCurSvrPanel = GuiManager.GetPanelObj(base.gameObject, "CurSvrPanel");
		}
		if (this.m_objChoseSvrPanel == null)
		{
			this.m_objChoseSvrPanel = GuiManager.GetPanelObj(base.gameObject, "ChoseSvrPanel");
		}
		if (this.m_uiSvrListScorllView == null)
		{
			this.m_uiSvrListScorllView = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.m_objChoseSvrPanel, "SvrListPanel");
		}
		if (this.m_objSvrListItemTemp == null)
		{
			this.m_objSvrListItemTemp = GuiManager.GetPanelObj(this.m_objChoseSvrPanel, "ObjSvrItem");
		}
		if (this.m_objNowSvrInfor == null)
		{
			this.m_objNowSvrInfor = GuiManager.GetPanelObj(this.m_objCurSvrPanel, "input");
		}
		if (this.m_objLastSvrInfor == null)
		{
			this.m_objLastSvrInfor = GuiManager.GetPanelObj(this.m_objChoseSvrPanel, "ObjLastSvrItem");
		}
		if (this.m_objButtonChangeServer == null)
		{
			this.m_objButtonChangeServer = GuiManager.GetPanelObj(this.m_objCurSvrPanel, "ButtonChangeServer");
		}
		if (this.m_objReportPanel == null)
		{
			this.m_objReportPanel = GuiManager.GetPanelObj(base.gameObject, "ReportPanel");
		}
		if (this.m_objLoginTypePanel == null)
		{
			this.m_objLoginTypePanel = GuiManager.GetPanelObj(base.gameObject, "ChoseLoginTypePanel");
		}
		if (this.m_objVisitorLoginBtn == null)
		{
			this.m_objVisitorLoginBtn = GuiManager.GetPanelObj(this.m_objLoginTypePanel, "Visitor");
		}
		if (this.m_objFaceBookLoginBtn == null)
		{
			this.m_objFaceBookLoginBtn = GuiManager.GetPanelObj(this.m_objLoginTypePanel, "FaceBook");
		}
		if (this.m_objGoogleLoginBtn == null)
		{
			this.m_objGoogleLoginBtn = GuiManager.GetPanelObj(this.m_objLoginTypePanel, "Google");
		}
	}

	/// <summary>
	/// Pairs with the Open call in Awake so the login camera is closed when the panel is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		if (LoginCameraCtrl.GetSingel() != null)
		{
			LoginCameraCtrl.GetSingel().Close();
		}
	}

	/// <summary>
	/// The host label is refilled from GameMainObj on every enable, so an edited address does not
	/// survive a disable. The panel then starts in login-type mode (Enter hidden, Login shown) and
	/// runs Command once for any pending operation; with m_eOperate at none this only resets it.
	/// </summary>
	private void OnEnable()
	{
		if (this.m_InputTex == null)
		{
			this.m_InputTex = GuiManager.GetComponentOnParent<UILabel>(base.gameObject, "input_text");
		}
		if (this.m_InputTex != null)
		{
			this.m_InputTex.text = GameMainObj.GetSingel().m_szHostIP;
		}
		this.m_EnterBtn = GuiManager.GetComponentOnParent<UIButton>(base.gameObject, "Enter");
		this.ShowGameLogin(false);
		this.m_LoginBtn = GuiManager.GetComponentOnParent<UIButton>(base.gameObject, "Login");
		this.ShowLoginBtn(true);
		this.Command();
	}

	public void ShowLoginBtn(bool ret)
	{
		if (this.m_LoginBtn != null)
		{
			this.m_LoginBtn.gameObject.SetActive(ret);
		}
		if (this.m_uiToggleCreateNew != null)
		{
			this.m_uiToggleCreateNew.gameObject.SetActive(ret);
		}
	}

	/// <summary>
	/// The login-type panel always gets the opposite of ret. The current-server panel is only
	/// changed while it is inactive, so ShowGameLogin(false) leaves it visible if it is already
	/// showing.
	/// </summary>
	public void ShowGameLogin(bool ret)
	{
		if (!this.m_objCurSvrPanel.activeInHierarchy)
		{
			this.m_objCurSvrPanel.SetActive(ret);
		}
		if (this.m_EnterBtn != null)
		{
			this.m_EnterBtn.gameObject.SetActive(ret);
		}
		if (this.m_objNowSvrInfor != null)
		{
			this.m_objNowSvrInfor.gameObject.SetActive(ret);
		}
		if (this.m_objButtonChangeServer != null)
		{
			this.m_objButtonChangeServer.gameObject.SetActive(ret);
		}
		this.ShowLoginTypePanel(!ret);
	}

	/// <summary>
	/// False when no create-new toggle is bound.
	/// </summary>
	public bool IsCreateNewPlayer()
	{
		return this.m_uiToggleCreateNew != null && this.m_uiToggleCreateNew.value;
	}

	/// <summary>
	/// Nothing here hides the Facebook or Google buttons, so ones shown earlier stay visible.
	/// </summary>
	public void ShowVisitorLoginBtn()
	{
		this.m_objCurSvrPanel.SetActive(false);
		this.ShowLoginTypePanel(true);
		this.m_objVisitorLoginBtn.SetActive(true);
	}

	/// <summary>
	/// Turns on all three login buttons, the visitor one included.
	/// </summary>
	public void ShowFaceAndGoogleLoginBtn()
	{
		this.m_objCurSvrPanel.SetActive(false);
		this.ShowLoginTypePanel(true);
		this.m_objVisitorLoginBtn.SetActive(true);
		this.m_objFaceBookLoginBtn.SetActive(true);
		this.m_objGoogleLoginBtn.SetActive(true);
	}

	public void ShowLoginTypePanel(bool flag)
	{
		this.m_objLoginTypePanel.SetActive(flag);
	}

	public void OnVisitorLoginBtnClick()
	{
		// The account type is stored on LoginSys before the visitor message is sent, keyed by this
		// device's id.
		LoginSys loginSys = Global.GetSingel().GetSys(GlobalSys.Login) as LoginSys;
		if (loginSys != null)
		{
			loginSys.m_eLastAccountType = eAccountType.Visitor;
			loginSys.SendLoginVisitorMsg(Version.GetDeviceId());
		}
	}

	public void OnFaceBookLoginBtnClick()
	{
		LoginSys loginSys = Global.GetSingel().GetSys(GlobalSys.Login) as LoginSys;
		if (loginSys != null)
		{
			loginSys.Android_OverseasSdkLogin(AldaLio.eLoginType.FaceBook);
		}
	}

	public void OnGoogleLoginBtnClick()
	{
		LoginSys loginSys = Global.GetSingel().GetSys(GlobalSys.Login) as LoginSys;
		if (loginSys != null)
		{
			loginSys.Android_OverseasSdkLogin(AldaLio.eLoginType.Googel);
		}
	}

	/// <summary>
	/// Runs the pending operation on LoginSys. m_eOperate goes back to none when LoginSys is
	/// missing or the operation finishes, but the early return when the system is not a LoginSys
	/// leaves it set, so the next OnEnable would run it again.
	/// </summary>
	private void Command()
	{
		BaseSystem sys = Global.GetSingel().GetSys(GlobalSys.Login);
		if (sys != null)
		{
			LoginSys loginSys = sys as LoginSys;
			if (loginSys == null)
			{
				return;
			}
			switch (this.m_eOperate)
			{
			case LoginPanel.OpCode.enter:
				loginSys.SendLoginGameSvr();
				break;
			case LoginPanel.OpCode.login:
				if (this.m_InputTex != null && !string.IsNullOrEmpty(this.m_InputTex.text))
				{
					LogManager.Log("开始连接login服务器");
					this.m_InputTex.text = this.m_InputTex.text.Replace("\r", string.Empty).Replace("\n", string.Empty);
					loginSys.ConnectLoginSrv(this.m_InputTex.text, GameMainObj.GetSingel().m_szHostPort);
				}
				break;
			}
		}
		else
		{
			LogManager.Log("login sys没有找到");
		}
		this.m_eOperate = LoginPanel.OpCode.none;
	}

	public void Enter()
	{
		LogManager.Log("Enter Game");
		BaseSystem sys = Global.GetSingel().GetSys(GlobalSys.Login);
		if (sys == null)
		{
			return;
		}
		LoginSys loginSys = sys as LoginSys;
		if (loginSys == null)
		{
			return;
		}
		// Without a selected server a message box is shown and no operation is queued.
		if (loginSys.m_CurSelServ == null)
		{
			MessageBoxPanel.GetSingel().Pop("*<28905>*", eMessageBoxStly.YES, null, null, null, "*<28129>*", "*<28039>*");
			return;
		}
		this.m_eOperate = LoginPanel.OpCode.enter;
		this.Command();
	}

	public void Login()
	{
		LogManager.Log("Login");
		this.m_eOperate = LoginPanel.OpCode.login;
		this.Command();
	}

	public void OnChangeSvrBtnClick()
	{
		this.UpdateSvrListPanel();
	}

	/// <summary>
	/// Finds the server whose gamename equals m_sLastSevrId, shows it in the current-server row
	/// with its state icon, makes it LoginSys's selected server and opens its report. It returns
	/// quietly if LoginSys, either widget, the list or the last id is missing, or if no name
	/// matches.
	/// </summary>
	public void GetSvrListRefreshSvrShowPanel()
	{
		LoginSys loginSys = Global.GetSingel().GetSys(GlobalSys.Login) as LoginSys;
		if (loginSys == null)
		{
			return;
		}
		UILabel componentOnParent = GuiManager.GetComponentOnParent<UILabel>(this.m_objNowSvrInfor, "LabelCurServerName");
		if (componentOnParent == null)
		{
			return;
		}
		UISprite componentOnParent2 = GuiManager.GetComponentOnParent<UISprite>(this.m_objNowSvrInfor, "SpriteCurServerState");
		if (componentOnParent2 == null)
		{
			return;
		}
		if (loginSys.m_lstServLst != null && loginSys.m_lstServLst.Count > 0 && !string.IsNullOrEmpty(loginSys.m_sLastSevrId))
		{
			MsgL2C_LOGIN_GameServList.GameServInfo gameServInfo = loginSys.m_lstServLst.Find((MsgL2C_LOGIN_GameServList.GameServInfo child) => child.gamename == loginSys.m_sLastSevrId);
			if (gameServInfo != null)
			{
				componentOnParent.text = gameServInfo.gamename;
				componentOnParent2.gameObject.SetActive(true);
				this.UpdateSevrState(ref componentOnParent2, gameServInfo.state);
				componentOnParent.gameObject.SetActive(true);
				componentOnParent2.gameObject.SetActive(true);
				loginSys.m_CurSelServ = gameServInfo;
				this.ShowReport(loginSys.m_CurSelServ.gameid);
			}
		}
	}

	/// <summary>
	/// Switches from the current-server panel to the server-list panel before any check, so the
	/// list panel opens even if a widget is missing and the method returns early.
	/// </summary>
	public void UpdateSvrListPanel()
	{
		this.m_objCurSvrPanel.SetActive(false);
		this.m_objChoseSvrPanel.SetActive(true);
		BaseSystem sys = Global.GetSingel().GetSys(GlobalSys.Login);
		if (sys != null)
		{
			LoginSys loginSys = sys as LoginSys;
			if (loginSys == null)
			{
				return;
			}
			UILabel componentOnParent = GuiManager.GetComponentOnParent<UILabel>(this.m_objLastSvrInfor, "LabelLastServerName");
			if (componentOnParent == null)
			{
				return;
			}
			UILabel componentOnParent2 = GuiManager.GetComponentOnParent<UILabel>(this.m_objLastSvrInfor, "LabelId");
			if (componentOnParent2 == null)
			{
				return;
			}
			UISprite componentOnParent3 = GuiManager.GetComponentOnParent<UISprite>(this.m_objLastSvrInfor, "SpriteCurServerState");
			if (componentOnParent3 == null)
			{
				return;
			}
			// With a last server id, the "last server" row is filled from the server found by the
			// lookup by name once it succeeds. Without one, the row is filled from m_CurSelServ only when
			// it exists.
			if (!string.IsNullOrEmpty(loginSys.m_sLastSevrId))
			{
				if (loginSys.m_lstServLst != null && loginSys.m_lstServLst.Count > 0)
				{
					MsgL2C_LOGIN_GameServList.GameServInfo gameServInfo = loginSys.m_lstServLst.Find((MsgL2C_LOGIN_GameServList.GameServInfo child) => child.gamename == loginSys.m_sLastSevrId);
					if (gameServInfo != null)
					{
						this.UpdateSevrState(ref componentOnParent3, gameServInfo.state);
						componentOnParent.text = gameServInfo.gamename;
						componentOnParent2.text = gameServInfo.gameid.ToString();
						this.m_objLastSvrInfor.SetActive(true);
					}
				}
			}
			else if (loginSys.m_CurSelServ != null)
			{
				componentOnParent3.gameObject.SetActive(true);
				this.UpdateSevrState(ref componentOnParent3, loginSys.m_CurSelServ.state);
				componentOnParent.text = loginSys.m_CurSelServ.gamename;
				componentOnParent2.text = loginSys.m_CurSelServ.gameid.ToString();
				this.m_objLastSvrInfor.SetActive(true);
			}
			// The scroll view is cleared and rebuilt in list order, one row per server.
			this.m_uiSvrListScorllView.ClearAllItem();
			if (loginSys.m_lstServLst != null && loginSys.m_lstServLst.Count > 0)
			{
				int num = 1;
				for (int i = 0; i != loginSys.m_lstServLst.Count; i++)
				{
					this.AddListItem(num, this.m_objSvrListItemTemp, loginSys.m_lstServLst[i], this.m_uiSvrListScorllView);
				}
			}
		}
	}

	/// <summary>
	/// Returns without adding anything if the template, the server info or the scroll view is null.
	/// The delegate captures tagItem and fills the row object it is given with that server's state
	/// icon, id and name; it stops at the first missing child widget.
	/// </summary>
	private void AddListItem(int nIndex, GameObject objListItem, MsgL2C_LOGIN_GameServList.GameServInfo tagItem, UIScorllViewEx uiUIScorllViewTemp)
	{
		if (objListItem == null || tagItem == null || uiUIScorllViewTemp == null)
		{
			return;
		}
		OnItemUpdateFucAutoInit fuc = delegate(GameObject objItem)
		{
			UILabel componentOnParent = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelLastServerName");
			if (componentOnParent == null)
			{
				return;
			}
			UILabel componentOnParent2 = GuiManager.GetComponentOnParent<UILabel>(objItem, "LabelId");
			if (componentOnParent2 == null)
			{
				return;
			}
			UISprite componentOnParent3 = GuiManager.GetComponentOnParent<UISprite>(objItem, "SpriteCurServerState");
			if (componentOnParent3 == null)
			{
				return;
			}
			componentOnParent3.gameObject.SetActive(true);
			this.UpdateSevrState(ref componentOnParent3, tagItem.state);
			componentOnParent2.text = tagItem.gameid.ToString();
			componentOnParent.text = tagItem.gamename;
		};
		uiUIScorllViewTemp.AddItemDelayEx(objListItem, fuc, "Item", null);
	}

	/// <summary>
	/// Clicking the row that is already selected does nothing. Otherwise the highlight moves from
	/// the previous row to this one, the row's id label text is parsed as an int to show that
	/// server's report, and only then is the row stored as the selection; if the id label is
	/// missing, the highlight moves but the stored selection does not.
	/// </summary>
	public void OnItemClisk(GameObject obj)
	{
		if (this.m_objLastChoseSvrListItem != null && this.m_objLastChoseSvrListItem == obj)
		{
			return;
		}
		GameObject panelObj = GuiManager.GetPanelObj(this.m_objLastChoseSvrListItem, "BackgroundLight");
		if (panelObj != null)
		{
			panelObj.SetActive(false);
		}
		GameObject panelObj2 = GuiManager.GetPanelObj(obj, "BackgroundLight");
		if (panelObj2 != null)
		{
			panelObj2.SetActive(true);
		}
		UILabel componentOnParent = GuiManager.GetComponentOnParent<UILabel>(obj, "LabelId");
		if (componentOnParent == null)
		{
			return;
		}
		this.ShowReport(int.Parse(componentOnParent.text));
		this.m_objLastChoseSvrListItem = obj;
	}

	/// <summary>
	/// The report panel is activated before any lookup, so it appears even when no server with this
	/// id is found and its text stays as before. On a match, the report text is set and the content
	/// scroll is reset to its start.
	/// </summary>
	public void ShowReport(int sevrId)
	{
		this.m_objReportPanel.SetActive(true);
		UILabel componentOnParent = GuiManager.GetComponentOnParent<UILabel>(this.m_objReportPanel, "LabelReport");
		if (componentOnParent == null)
		{
			return;
		}
		BaseSystem sys = Global.GetSingel().GetSys(GlobalSys.Login);
		if (sys == null)
		{
			return;
		}
		LoginSys loginSys = sys as LoginSys;
		if (loginSys == null)
		{
			return;
		}
		MsgL2C_LOGIN_GameServList.GameServInfo gameServInfo = loginSys.m_lstServLst.Find((MsgL2C_LOGIN_GameServList.GameServInfo child) => child.gameid == sevrId);
		if (gameServInfo != null)
		{
			componentOnParent.text = gameServInfo.game_report;
			UIScorllViewEx componentOnParent2 = GuiManager.GetComponentOnParent<UIScorllViewEx>(this.m_objReportPanel, "Content");
			if (componentOnParent2 != null)
			{
				componentOnParent2.ResetPosition();
			}
		}
	}

	public void OnCloseReportPanelClick()
	{
		this.m_objReportPanel.SetActive(false);
	}

	/// <summary>
	/// Same highlight switch as OnItemClisk but without showing a report; the id label is not
	/// needed here.
	/// </summary>
	public void OnLastItemClisk(GameObject obj)
	{
		if (this.m_objLastChoseSvrListItem != null && this.m_objLastChoseSvrListItem == obj)
		{
			return;
		}
		GameObject panelObj = GuiManager.GetPanelObj(this.m_objLastChoseSvrListItem, "BackgroundLight");
		if (panelObj != null)
		{
			panelObj.SetActive(false);
		}
		GameObject panelObj2 = GuiManager.GetPanelObj(obj, "BackgroundLight");
		if (panelObj2 != null)
		{
			panelObj2.SetActive(true);
		}
		this.m_objLastChoseSvrListItem = obj;
	}

	/// <summary>
	/// Confirms the highlighted row: it swaps back to the current-server panel, takes the id from
	/// the stored row's id label, finds the server by gameid and writes its name to the
	/// current-server label, making it LoginSys's selected server. The state sprite is only
	/// switched on, not refreshed.
	/// </summary>
	public void OnOkChoseClisk()
	{
		this.m_objCurSvrPanel.SetActive(true);
		this.m_objChoseSvrPanel.SetActive(false);
		UILabel componentOnParent = GuiManager.GetComponentOnParent<UILabel>(this.m_objNowSvrInfor, "LabelCurServerName");
		if (componentOnParent == null)
		{
			return;
		}
		UILabel uiId = GuiManager.GetComponentOnParent<UILabel>(this.m_objLastChoseSvrListItem, "LabelId");
		if (uiId == null)
		{
			return;
		}
		UISprite componentOnParent2 = GuiManager.GetComponentOnParent<UISprite>(this.m_objNowSvrInfor, "SpriteCurServerState");
		if (componentOnParent2 == null)
		{
			return;
		}
		MsgL2C_LOGIN_GameServList.GameServInfo gameServInfo = null;
		BaseSystem sys = Global.GetSingel().GetSys(GlobalSys.Login);
		if (sys != null)
		{
			LoginSys loginSys = sys as LoginSys;
			if (loginSys == null)
			{
				return;
			}
			gameServInfo = loginSys.m_lstServLst.Find((MsgL2C_LOGIN_GameServList.GameServInfo child) => child.gameid == int.Parse(uiId.text));
			if (gameServInfo != null)
			{
				componentOnParent.text = gameServInfo.gamename;
				componentOnParent.gameObject.SetActive(true);
				componentOnParent2.gameObject.SetActive(true);
				loginSys.m_CurSelServ = gameServInfo;
			}
		}
	}

	/// <summary>
	/// Maps the server state code to a sprite: 0 to FULL, 1 to BUSY, 2 to OPEN, 3 to CLOSE. Any
	/// other value leaves the current sprite unchanged.
	/// </summary>
	public void UpdateSevrState(ref UISprite uiPic, int state)
	{
		if (state == 0)
		{
			uiPic.spriteName = "FULL";
		}
		else if (state == 1)
		{
			uiPic.spriteName = "BUSY";
		}
		else if (state == 2)
		{
			uiPic.spriteName = "OPEN";
		}
		else if (state == 3)
		{
			uiPic.spriteName = "CLOSE";
		}
	}

	/// <summary>
	/// Pending action for Command; set by Enter or Login and put back to none after a run.
	/// </summary>
	private LoginPanel.OpCode m_eOperate;

	private UILabel m_InputTex;

	private UIButton m_EnterBtn;

	private UIButton m_LoginBtn;

	private UIToggle m_uiToggleCreateNew;

	[SerializeField]
	private GameObject m_objCurSvrPanel;

	[SerializeField]
	private GameObject m_objChoseSvrPanel;

	[SerializeField]
	private UIScorllViewEx m_uiSvrListScorllView;

	[SerializeField]
	private GameObject m_objSvrListItemTemp;

	/// <summary>
	/// The highlighted server-list row, compared by reference so a repeat click on it is ignored.
	/// </summary>
	[SerializeField]
	private GameObject m_objLastChoseSvrListItem;

	[SerializeField]
	private GameObject m_objNowSvrInfor;

	[SerializeField]
	private GameObject m_objLastSvrInfor;

	[SerializeField]
	private GameObject m_objButtonChangeServer;

	[SerializeField]
	private GameObject m_objReportPanel;

	[SerializeField]
	private GameObject m_objLoginTypePanel;

	[SerializeField]
	private GameObject m_objVisitorLoginBtn;

	[SerializeField]
	private GameObject m_objFaceBookLoginBtn;

	[SerializeField]
	private GameObject m_objGoogleLoginBtn;

	[SerializeField]
	private UITexture m_uiTexLogo;

	/// <summary>
	/// none is the default value, so a fresh panel has no pending operation.
	/// </summary>
	private enum OpCode : byte
	{
		none,
		enter,
		login
	}
}
