/*
 * Runs the client through its login screens by sending click and type commands, waiting on UI
 * state, and then checking panels, labels, LoginSys fields and the server's World. The client
 * singleton, PlayerPrefs and the server World live on from one test to the next. So tests begin by
 * restarting, signing in or preparing the device role. Tests that change the World, such as
 * clearing the game servers or lowering the online cap, put it back in finally blocks. Direct
 * edits of World collections are made under its Sync lock.
 */
using System.Linq;
using AldaLio;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The login jobs, from the login panel into the main city, against the server stand-in.</summary>
    public class LoginTests
    {
        /// <summary>
        /// A getter runs on each use, so every access looks the login system up again instead of
        /// holding one from an earlier test or restart.
        /// </summary>
        static LoginSys Login { get { return Global.GetSingel().GetSys(GlobalSys.Login) as LoginSys; } }
        static LoginPanel Panel { get { return GameClient.UI("LoginPanel").GetComponent<LoginPanel>(); } }
        /// <summary>
        /// Returns null when no message box is open, so Assert.Null(Box()) means no box is shown;
        /// otherwise it returns the label text for an exact string match.
        /// </summary>
        static string Box() { return GameClient.UI("MessageBoxPanel") != null ? GameClient.Label("MessageBoxPanel/LabelInfo") : null; }
        /// <summary>
        /// Uses the box's OK handler so that later Box() checks start with no box open.
        /// </summary>
        static void CloseBox() { GameClient.Do("click MessageBoxPanel OnBtnOKClick"); }

        [Fact]
        public void LoginConnectsAndShowsTheSignInButtons_AnEmptyHostConnectsNot()
        {
            GameClient.Restart();
            // No text follows the path, so the host field is left empty and the login click below
            // must not connect.
            GameClient.Do("type CurSvrPanel/input_text");
            GameClient.Do("click LoginPanel Login");
            // The predicate is never true, so this just waits out the full limit of 1 and gives
            // the client time to react before absence is asserted.
            GameClient.WaitFor(() => false, 1);
            Assert.Null(GameClient.UI("LoginPanel/ChoseLoginTypePanel/Visitor"));
            Assert.Null(Box());

            // After a real connect the sign-in choices that were missing above must appear.
            GameClient.Connect();
            Assert.NotNull(GameClient.UI("LoginPanel/ChoseLoginTypePanel/FaceBook"));
            Assert.NotNull(GameClient.UI("LoginPanel/ChoseLoginTypePanel/Google"));
        }

        [Fact]
        public void VisitorSignInFillsTheLastServerAndItsNotice_NoServersShowTheBox()
        {
            // A returning player: the last server's name is saved.
            GameClient.Restart();
            // The name is saved URL-escaped, while the label check below expects the plain "Server
            // 2".
            PlayerPrefs.SetString("SevrName", WWW.EscapeURL("Server 2"));
            // Sends the client back to login so the saved preference is read afresh.
            GameMainObj.GetSingel().RestToLogin();
            Assert.True(GameClient.WaitFor(() => GameClient.UI("LoginPanel") != null));
            GameClient.Connect();
            GameClient.Do("click LoginPanel OnVisitorLoginBtnClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("LoginPanel/CurSvrPanel/Enter") != null));
            Assert.Equal("Server 2", GameClient.Label("CurSvrPanel/input/LabelCurServerName"));
            Assert.Equal("BUSY", GameClient.UI("CurSvrPanel/input/SpriteCurServerState").GetComponent<UISprite>().spriteName);
            Assert.Equal("Server 2: stand-in game server on this machine.", GameClient.Label("ReportPanel/Content/LabelReport"));
            // gameid 2 is the entry that matches the saved name.
            Assert.Equal(2, Login.m_CurSelServ.gameid);

            GameServer.World w = GameClient.Server.World;
            System.Collections.Generic.List<GameServer.GameServerEntry> servers;
            // Copies the list and then clears it under the lock, so the sign-in below finds no
            // game servers; the finally block adds the same entries back even when the wait fails.
            lock (w.Sync) { servers = w.GameServers.ToList(); w.GameServers.Clear(); }
            try
            {
                GameClient.SignIn();
                Assert.True(GameClient.WaitFor(() => Box() == "[450808]*<28971>*"));
            }
            finally { lock (w.Sync) w.GameServers.AddRange(servers); }
        }

        [Fact]
        public void FaceBookSignInSendsTheSdkUser_GoogleWithNoUserFails()
        {
            GameClient.Restart();
            GameClient.Connect();
            // No SDK user is set yet, so the Google click must leave the account type None and
            // stay on the sign-in choices.
            GameClient.Do("click LoginPanel OnGoogleLoginBtnClick");
            GameClient.WaitFor(() => false, 1);
            Assert.Null(GameClient.UI("LoginPanel/CurSvrPanel/Enter"));
            Assert.Equal(eAccountType.None, Login.m_eLastAccountType);
            Assert.NotNull(GameClient.UI("LoginPanel/ChoseLoginTypePanel/Google"));

            // Sets the user the SDK reports, so the FaceBook sign-in sends "fb-1001" and the
            // server must hold that account afterwards.
            Android_OverseasSdkMgr.SetSignInUser("fb-1001");
            GameClient.Do("click LoginPanel OnFaceBookLoginBtnClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("LoginPanel/CurSvrPanel/Enter") != null));
            Assert.Equal(eAccountType.FaceBook, Login.m_eLastAccountType);
            Assert.NotNull(GameClient.Server.World.FindAccount("FaceBook", "fb-1001"));
        }

        [Fact]
        public void ServerListRowsLastRowNoticeAndChoice()
        {
            GameClient.SignIn();
            GameClient.Do("click LoginPanel OnChangeSvrBtnClick");
            // Waits until both rows exist; child index 1 is the second row, expected to be Server
            // 2.
            Assert.True(GameClient.WaitFor(() => GameClient.UI("ChoseSvrPanel/SvrListPanel/Grid").transform.childCount == 2));
            Transform grid = GameClient.UI("ChoseSvrPanel/SvrListPanel/Grid").transform;
            GameObject second = grid.GetChild(1).gameObject;
            Assert.Equal("Server 2", second.transform.Find("LabelLastServerName").GetComponent<UILabel>().text);
            Assert.Equal("BUSY", second.transform.Find("SpriteCurServerState").GetComponent<UISprite>().spriteName);

            // Called straight on the panel with the row object instead of through a click command.
            Panel.OnItemClisk(second);
            // An active BackgroundLight marks the selected row.
            Assert.True(second.transform.Find("BackgroundLight").gameObject.activeSelf);
            Assert.Equal("Server 2: stand-in game server on this machine.", GameClient.Label("ReportPanel/Content/LabelReport"));
            GameClient.Do("click LoginPanel OnOkChoseClisk");
            Assert.Equal("Server 2", GameClient.Label("CurSvrPanel/input/LabelCurServerName"));
            Assert.Equal(2, Login.m_CurSelServ.gameid);

            // Opened again, the last-server row holds the choice.
            GameClient.Do("click LoginPanel OnChangeSvrBtnClick");
            // LabelId "2" is the gameid chosen above, now shown in the last-server row.
            Assert.Equal("2", GameClient.Label("ChoseSvrPanel/ObjLastSvrItem/LabelId"));
            GameClient.Do("click LoginPanel OnLastItemClisk ChoseSvrPanel/ObjLastSvrItem");
            Assert.NotNull(GameClient.UI("ChoseSvrPanel/ObjLastSvrItem/BackgroundLight"));
            GameClient.Do("click LoginPanel OnOkChoseClisk");
            Assert.Equal(2, Login.m_CurSelServ.gameid);
            GameClient.Do("click LoginPanel OnCloseReportPanelClick");
            // Closing the report panel removes it, so the UI lookup returns null.
            Assert.Null(GameClient.UI("LoginPanel/ReportPanel"));
        }

        [Fact]
        public void EnterWithNoServerShowsTheBox_QueuedEnterShowsTheQueueThenTheCity()
        {
            GameClient.DeviceRole();
            GameClient.SignIn();
            // Entering before any server is chosen must give a box with this exact text.
            GameClient.Do("click LoginPanel Enter");
            Assert.Equal("[450808]*<28905>*", Box());
            CloseBox();

            // With a cap of 0 the entry is queued; the finally block sets 1000 again so the queue
            // can clear and later tests enter directly.
            GameClient.Server.SetMaxOnline(0);
            try
            {
                GameClient.EnterFirstServer();
                Assert.True(GameClient.WaitFor(() => GameClient.UI("QueuingPanel") != null));
            }
            finally { GameClient.Server.SetMaxOnline(1000); }
            // Once the cap is raised, the queue panel must give way to the city within 30.
            Assert.True(GameClient.WaitFor(GameClient.InCity, 30));
            Assert.Null(GameClient.UI("QueuingPanel"));
        }

        [Fact]
        public void CreateRoleRefusesAnEmptyNameThenEntersTheCity()
        {
            GameServer.Account acc = GameClient.DeviceAccount();
            // Removing the role under key 1 leaves the account without one, so entering leads to
            // the create panel.
            lock (GameClient.Server.World.Sync) acc.Players.Remove(1);
            GameClient.SignIn();
            GameClient.EnterFirstServer();
            Assert.True(GameClient.WaitFor(() => GameClient.UI("CreatePlayerPanel") != null, 30));

            // The name is still empty here, so OK is refused with a box.
            GameClient.Do("click CreatePlayerPanel OnCreateOk");
            Assert.Equal("[450808]*<28327>*", Box());
            CloseBox();

            GameClient.Do("click CreatePlayerPanel OnProfessionToggleClick Profession/Toggle2");
            Assert.NotNull(GameClient.UI("CreatePlayerPanel/Profession/Info2"));
            Assert.NotNull(GameClient.UI("CreatePlayerPanel/ButtonCreate"));
            GameClient.Do("click CreatePlayerPanel OnSexToggleClick ToggleSex2");
            GameClient.Do("click CreatePlayerPanel OnBtnCreateClick");
            // The random-name button must fill the input, and that text is later compared with the
            // server's stored name.
            GameClient.Do("click CreatePlayerPanel OnRandNameBtnClick");
            string name = GameClient.UI("CreatePlayerPanel/CreateInfo/InputName").GetComponent<UIInput>().value;
            Assert.False(string.IsNullOrEmpty(name));
            GameClient.Do("click CreatePlayerPanel OnCreateOk");

            Assert.True(GameClient.WaitFor(GameClient.InCity, 30));
            GameServer.PlayerState p;
            // Reads the role the server created under key 1, under the same lock used for the
            // removal.
            lock (GameClient.Server.World.Sync) p = acc.Players[1];
            Assert.Equal(name, p.Name);
            // Choosing ToggleSex2 is expected to store sex as 0.
            Assert.Equal(0, p.Db.sex);
            Assert.Equal(name, GameClient.Label("MainPanel/ButtonHeadInfor/LabelName"));
        }

        [Fact]
        public void IntoTheCityShowsTheSceneChangeThenTheRolesNameLevelGoldAndDiamonds()
        {
            GameServer.PlayerState p = GameClient.DeviceRole();
            GameClient.SignIn();
            GameClient.EnterFirstServer();
            Assert.True(GameClient.WaitFor(() => GameClient.UI("SceneChangePanel") != null, 30));
            Assert.True(GameClient.WaitFor(GameClient.InCity, 30));

            MapSys map = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
            Assert.IsType<MajorCity>(map.itfMap);
            Assert.Equal(p.Name, GameClient.Label("MainPanel/ButtonHeadInfor/LabelName"));
            // Contains is used, so the label may hold other text around the level number.
            Assert.Contains(p.Db.occulv.ToString(), GameClient.Label("MainPanel/ButtonHeadInfor/LabelLv"));
            Assert.Equal(p.Db.gold.ToString(), GameClient.Label("MainPanel/ObjPropertyInfor/LabelGold"));
            Assert.Equal(p.Db.diam.ToString(), GameClient.Label("MainPanel/ObjPropertyInfor/LabelDiamond"));
        }

        [Fact]
        public void IntoTheCityDressesTheRoleWithItsClassDefaultParts_NoMissingEquipConfig()
        {
            GameClient.DeviceRole();
            // The text returned by Logged is searched after sign-in and entry, and it must not
            // contain the given failure text.
            string log = GameClient.Logged(() =>
            {
                GameClient.SignIn();
                GameClient.EnterFirstServer();
                Assert.True(GameClient.WaitFor(GameClient.InCity, 30));
            });
            Assert.DoesNotContain("换装失败", log);
        }

        [Fact]
        public void LogOutReturnsToLogin_LinkingGoogleBindsTheAccount()
        {
            GameClient.LoginToCity();
            GameClient.Do("click MainPanel OnSettingBtnClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("SettingPanel") != null));
            GameClient.Do("click SettingPanel OnBtnToLoginClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("LoginPanel") != null && GameClient.UI("MainPanel") == null));
            // Logging out must reset the last account type to None.
            Assert.Equal(eAccountType.None, Login.m_eLastAccountType);

            GameClient.LoginToCity();
            GameClient.Do("click MainPanel OnSettingBtnClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("SettingPanel") != null));
            // The SDK now reports "gg-2002" for the Google link from the settings panel.
            Android_OverseasSdkMgr.SetSignInUser("gg-2002");
            GameClient.Do("click SettingPanel RelatedGoogleAccount");
            Assert.True(GameClient.WaitFor(() => Box() == "[450808]*<29030>*"));
            CloseBox();
            // After the box is closed, the link flow must return to login.
            Assert.True(GameClient.WaitFor(() => GameClient.UI("LoginPanel") != null && GameClient.UI("MainPanel") == null));
            // Same checks object identity, so the Googel lookup must find the device account
            // itself, which proves a bind and not a new account.
            Assert.Same(GameClient.DeviceAccount(), GameClient.Server.World.FindAccount("Googel", "gg-2002"));
            Assert.Equal(eAccountType.Googel, Login.m_eLastAccountType);
        }

        [Fact]
        public void ServerErrorsShowTheMessageBox()
        {
            GameClient.LoginToCity();
            GameServer.PlayerState p = GameClient.DeviceRole();
            // An error code pushed to this role must open the box with its exact text.
            GameClient.Server.PushError(p, MsgId.eGameResult.eGT_LOGIN_NameUsed);
            Assert.True(GameClient.WaitFor(() => Box() == "[450808]*<1000009>*"));
            CloseBox();
            // A raw error string is shown after the same prefix that the coded error uses.
            GameClient.Server.PushErrorStr(p, "Stand-in error text");
            Assert.True(GameClient.WaitFor(() => Box() == "[450808]Stand-in error text"));
            CloseBox();
            // After closing, no box may remain.
            Assert.Null(Box());
        }
    }
}
