/*
 * Drives a logged-in client through the city: the main screen, settings, the new-role guide, the
 * steward's dialog, class change, announcements, plots and switching major cities. Each test acts
 * through GameClient commands such as "click Panel Method" or "key Escape", polls the UI with
 * WaitFor, and checks the result against the server's PlayerState and the client's own player.
 * Every test starts with LoginToCity. Tests that change the role's level, class or platform put
 * them back in a finally block, so the next test finds the role as it was. SetLevel and BackToMain
 * hold the steps shared by several tests.
 */
using System.Linq;
using AnyPlay;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The main screen and the city jobs.</summary>
    public class CityTests
    {
        /// <summary>
        /// Srv and Role are read again on each access, so they always follow whatever GameClient
        /// holds at that moment.
        /// </summary>
        static GameServer.Server Srv { get { return GameClient.Server; } }
        static GameServer.PlayerState Role { get { return GameClient.DeviceRole(); } }
        /// <summary>
        /// Me is the client's main player; MyInt reads its dynamic properties, which is the
        /// client's view that the tests compare against the server's Db values.
        /// </summary>
        static Player Me { get { return Global.GetSingel().itfMianPlayer; } }
        static int MyInt(ePlayerDynPropert key) { return Me.itfDynPropert.ToInt(key); }
        /// <summary>
        /// Returns null while no message box is open, so WaitFor(() =&gt; Box() == text) keeps
        /// polling until a box with exactly that text shows.
        /// </summary>
        static string Box() { return GameClient.UI("MessageBoxPanel") != null ? GameClient.Label("MessageBoxPanel/LabelInfo") : null; }
        /// <summary>
        /// Presses OK on the open box; tests call it once for each box they expect, in the order
        /// the boxes appear.
        /// </summary>
        static void CloseBox() { GameClient.Do("click MessageBoxPanel OnBtnOKClick"); }
        /// <summary>A label's text, shown or not (the path from the UI root).</summary>
        static string Text(string path) { return EngineHost.FindUI(path).GetComponent<UILabel>().text; }

        /// <summary>The stand-in sets the role's level; waits until the client has it.</summary>
        static void SetLevel(int level)
        {
            // The level changes on the server first; the assert then fails if the client never
            // reports the new level within WaitFor's limit.
            Srv.SetLevel(Role, level);
            Assert.True(GameClient.WaitFor(() => MyInt(ePlayerDynPropert.Level) == level));
        }

        /// <summary>What a panel's own close does: the panel goes and the main screen comes back.</summary>
        static void BackToMain(string panel)
        {
            // Hides the panel and shows MainPanel again; waiting for InCity makes sure the main
            // screen is back before the next click.
            GuiManager.GetSingel().ShowPanelObj(panel, false, true);
            GuiManager.GetSingel().ShowPanelObj("MainPanel", true);
            Assert.True(GameClient.WaitFor(GameClient.InCity));
        }

        /// <summary>
        /// The quit tip must open on Escape, close on No, and open again on the next Escape.
        /// </summary>
        [Fact]
        public void TheAndroidBackKeyAsksToQuit_NoClosesTheTipAndBackOpensItAgain()
        {
            GameClient.LoginToCity();
            // The platform variable makes the key handling take the Android path; the finally
            // clears it so the other tests run with it unset.
            System.Environment.SetEnvironmentVariable("UNITY_PLATFORM", "Android");
            try
            {
                Assert.Equal("ok", GameClient.Do("key Escape"));
                Assert.True(GameClient.WaitFor(() => GameClient.UI("QuitTipPanel") != null));
                // itfShowQuit follows the tip: true while it is open, false after No.
                Assert.True(GameMainObj.GetSingel().itfShowQuit);
                // A second Escape while the tip is open; its result is not checked, and the test
                // then closes the tip with No.
                GameClient.Do("key Escape");
                Assert.Equal("ok", GameClient.Do("click QuitTipPanel OnNotQuitClick"));
                Assert.True(GameClient.WaitFor(() => GameClient.UI("QuitTipPanel") == null));
                Assert.False(GameMainObj.GetSingel().itfShowQuit);
                // Pressing Escape once more shows that closing the tip with No does not stop it
                // from opening again.
                GameClient.Do("key Escape");
                Assert.True(GameClient.WaitFor(() => GameClient.UI("QuitTipPanel") != null));
                // Closed again so the test ends in the city with no tip open.
                GameClient.Do("click QuitTipPanel OnNotQuitClick");
                Assert.True(GameClient.WaitFor(() => GameClient.UI("QuitTipPanel") == null));
            }
            finally { System.Environment.SetEnvironmentVariable("UNITY_PLATFORM", null); }
        }

        /// <summary>
        /// Checks the header labels, the level gates of two buttons, and that each button in the
        /// table opens its panel.
        /// </summary>
        [Fact]
        public void MainScreenShowsTheRoleAndMoney_ButtonsUnlockByLevelAndOpenTheirPanels()
        {
            GameClient.LoginToCity();
            GameServer.PlayerState p = Role;
            // The starting level is saved so the finally block can put it back.
            int level0 = p.Db.occulv;
            try
            {
                SetLevel(1);
                // A main screen made at level 1 (the settings' close makes a new one).
                GameClient.Do("click MainPanel OnSettingBtnClick");
                // Waiting for MainPanel to be gone as well makes sure the settings close builds a
                // fresh main screen at level 1.
                Assert.True(GameClient.WaitFor(() => GameClient.UI("SettingPanel") != null && GameClient.UI("MainPanel") == null));
                GameClient.Do("click SettingPanel OnBtnClose");
                Assert.True(GameClient.WaitFor(GameClient.InCity));

                Assert.Equal(p.Name, GameClient.Label("MainPanel/ButtonHeadInfor/LabelName"));
                Assert.Equal("1", GameClient.Label("MainPanel/ButtonHeadInfor/LabelLv"));
                Assert.Equal(Me.itfDynPropert.ToString(ePlayerDynPropert.Combat), GameClient.Label("MainPanel/ButtonHeadInfor/LabelBattleValue"));
                Assert.Equal(GuiManager.GetSingel().GetHeadPic(p.Db.occuid, p.Db.sex),
                    GameClient.UI("MainPanel/ButtonHeadInfor/SpriteHeadPic").GetComponent<UISprite>().spriteName);
                // A title of 0 is taken to mean no title, so the title label is checked only when
                // the role has one.
                if (p.Db.title != 0)
                    Assert.Equal("*<28016>* [ *<" + DataManager.GetSingel().itfTitleDataPropert.GetProperty(p.Db.title).ToString(eTitleDataPropert.Title_NameId) + ">* ]",
                        GameClient.Label("MainPanel/ButtonHeadInfor/LabelTitle"));
                Assert.Equal(p.Db.gold.ToString(), GameClient.Label("MainPanel/ObjPropertyInfor/LabelGold"));
                Assert.Equal(p.Db.diam.ToString(), GameClient.Label("MainPanel/ObjPropertyInfor/LabelDiamond"));
                // Love and mobility are shown over the fixed maximums 999 and 20.
                Assert.Equal(p.Db.love + "/999", GameClient.Label("MainPanel/ObjPropertyInfor/LabelAiXin"));
                Assert.Equal(p.Db.mobility + "/20", GameClient.Label("MainPanel/ObjPropertyInfor/LabelActivity"));

                // Level 1 opens the first row of buttons; the bag waits for level 2, the skills for 3.
                Assert.NotNull(GameClient.UI("MainPanel/ButtonSetting"));
                Assert.NotNull(GameClient.UI("MainPanel/ButtonMail"));
                Assert.Null(GameClient.UI("MainPanel/ButtonBag"));
                Assert.Null(GameClient.UI("MainPanel/ButtonSkill"));
                // At level 2 the bag button appears, but the skill button stays hidden until level
                // 3.
                SetLevel(2);
                Assert.True(GameClient.WaitFor(() => GameClient.UI("MainPanel/ButtonBag") != null));
                Assert.Null(GameClient.UI("MainPanel/ButtonSkill"));

                // Each row holds a MainPanel click method and the panel it should open; the
                // activity, daily check and task buttons all open ActivityPanel, and the tavern
                // and same-shop buttons both open ShopPanel.
                string[,] buttons =
                {
                    { "OnBagBtnClick", "BagPanel" }, { "OnBattleBtnClick", "SelectChapterPanel" }, { "OnSkillBtnClick", "SkillPanel" },
                    { "OnEmailBtnClick", "MailPanel" }, { "OnChatBtnClick", "ChatPanel" }, { "OnFriendBtnClick", "FriendPanel" },
                    { "OnActivityBtnClick", "ActivityPanel" }, { "OnDailyCheckBtnClick", "ActivityPanel" }, { "OnTaskBtnClick", "ActivityPanel" },
                    { "OnGuildClick", "GuildPanel" }, { "OnMercenaryBtnClick", "MercenaryPanel" }, { "OnAcHouseBtnClick", "ActionHousePanel" },
                    { "OnRecActClick", "RechargeActPanel" }, { "OnTavernClick", "ShopPanel" }, { "OnSameShopClick", "ShopPanel" },
                    { "OnLuckCardsClick", "LuckCardsPanel" },
                };
                // GetLength(0) counts the rows, 16 here, so each button is clicked once.
                for (int i = 0; i < buttons.GetLength(0); ++i)
                {
                    // A fresh local on each pass, so the lambda below reads this row's panel and
                    // not a shared loop variable.
                    string panel = buttons[i, 1];
                    // StartsWith rather than Equal, because the reply may carry more text after
                    // "ok".
                    Assert.StartsWith("ok", GameClient.Do("click MainPanel " + buttons[i, 0]));
                    // The panel name is the assert's message, so a failure names the button that
                    // did not open.
                    Assert.True(GameClient.WaitFor(() => GameClient.UI(panel) != null && GameClient.UI("MainPanel") == null), panel);
                    BackToMain(panel);
                }
            }
            finally
            {
                // Not asserted, so an exception from the try block is not replaced by one thrown
                // during cleanup.
                Srv.SetLevel(p, level0);
                GameClient.WaitFor(() => MyInt(ePlayerDynPropert.Level) == level0);
            }
        }

        /// <summary>
        /// Walks the setting pages, changes grade, sound and language and checks what is saved,
        /// then restores grade and language.
        /// </summary>
        [Fact]
        public void SettingsSwitchPagesGradeSoundAndLanguage_NoticeBindShareAndStore()
        {
            GameClient.LoginToCity();
            GameServer.PlayerState p = Role;
            GameClient.Do("click MainPanel OnSettingBtnClick");
            // The gold label is filled only once the panel has its data, so waiting for it to be
            // non-empty avoids reading an empty panel.
            Assert.True(GameClient.WaitFor(() => GameClient.UI("SettingPanel") != null && GameClient.Label("SettingPanel/ObjPropertyInfor/LabelGold") != ""));
            SettingSys sys = Global.GetSingel().GetSys(GlobalSys.Setting) as SettingSys;
            // The starting grade and language are kept so the end of the test can select them
            // again.
            eSettingScreenGrade grade0 = sys.itfScreenGrade;
            eSettingLanguageType language0 = sys.itfLanguageType;

            Assert.Equal(p.Db.gold.ToString(), GameClient.Label("SettingPanel/ObjPropertyInfor/LabelGold"));
            // At the start, page 3 is not shown.
            Assert.Null(GameClient.UI("SettingPanel/PageTitel3"));

            // Pages: the second title page shows, its button lights up.
            GameClient.Do("click SettingPanel OnBtnPageTitelClick BtnPageTitel2");
            Assert.NotNull(GameClient.UI("SettingPanel/PageTitel2"));
            Assert.Null(GameClient.UI("SettingPanel/PageTitel1"));
            Assert.NotNull(GameClient.UI("SettingPanel/BtnPageTitel2/BackgroundLight"));
            Assert.Null(GameClient.UI("SettingPanel/BtnPageTitel2/Background"));
            Assert.NotNull(GameClient.UI("SettingPanel/BtnPageTitel1/Background"));
            GameClient.Do("click SettingPanel OnBtnPageTitelClick BtnPageTitel4");
            // Page 4 holds the account label.
            Assert.Equal("*<28948>*", GameClient.Label("SettingPanel/PageTitel4/LabelAcount"));

            // Picture grade "Self" (toggle 4), then its first switch off and on again; each step is saved.
            GameClient.Do("click SettingPanel OnBtnPageTitelClick BtnPageTitel1");
            // Toggle 4 on page 1 selects the Self grade, which the next lines check in the system,
            // in PlayerPrefs and on the toggle.
            GameClient.Do("click SettingPanel OnScreenGradeClick PageTitel1/Toggle4Page1");
            Assert.Equal(eSettingScreenGrade.Self, sys.itfScreenGrade);
            Assert.Equal((int)eSettingScreenGrade.Self, PlayerPrefs.GetInt("SettingScreenGrade"));
            Assert.True(GameClient.UI("SettingPanel/PageTitel1/Toggle4Page1").GetComponent<UIToggle>().value);
            // The switch's starting state is read first, so the checks hold whichever way it
            // starts.
            bool floodlight = sys.itfScreenTypeEnable[(int)eSettingScreenGrade.Self, (int)eSettingScreenType.Floodlight];
            GameClient.Do("click SettingPanel OnScreenTypeSliderChangeVal PageTitel1/Slider1Page1");
            Assert.Equal(!floodlight, sys.itfScreenTypeEnable[(int)eSettingScreenGrade.Self, (int)eSettingScreenType.Floodlight]);
            // Saved as 1 for on and 0 for off; if floodlight starts true, one click turns it off
            // and the pref reads 0.
            Assert.Equal(floodlight ? 0 : 1, PlayerPrefs.GetInt("SettingScreenType0"));
            // The slider's Foreground child is present only while the switch is on.
            Assert.Equal(!floodlight, GameClient.UI("SettingPanel/PageTitel1/Slider1Page1/Foreground") != null);
            // A second click brings the switch back to where it started.
            GameClient.Do("click SettingPanel OnScreenTypeSliderChangeVal PageTitel1/Slider1Page1");
            Assert.Equal(floodlight, sys.itfScreenTypeEnable[(int)eSettingScreenGrade.Self, (int)eSettingScreenType.Floodlight]);

            // Music off, then on again.
            GameClient.Do("click SettingPanel OnBtnPageTitelClick BtnPageTitel2");
            // The music slider turns music off and saves 0; a second click turns it back on and
            // saves 1.
            GameClient.Do("click SettingPanel OnMusicTypeSliderChangeVal PageTitel2/Slider1Page2");
            Assert.False(AudioManager.GetSingel().itfEnableMusic);
            Assert.Equal(0, PlayerPrefs.GetInt("SettingMusicType0"));
            GameClient.Do("click SettingPanel OnMusicTypeSliderChangeVal PageTitel2/Slider1Page2");
            Assert.True(AudioManager.GetSingel().itfEnableMusic);
            Assert.Equal(1, PlayerPrefs.GetInt("SettingMusicType0"));

            // Language: the third toggle is the table's ENGISH column; it turns the saved one off.
            GameClient.Do("click SettingPanel OnBtnPageTitelClick BtnPageTitel3");
            GameClient.Do("click SettingPanel OnLanguageTypeClick PageTitel3/Toggle3Page3");
            // Exactly one language toggle stays on after the click.
            Assert.Single(GameClient.UI("SettingPanel/PageTitel3").GetComponentsInChildren<UIToggle>(), t => t.value);
            Assert.Equal(eLanguageDataPropert.ENGISH, GameMainObj.GetSingel().LanguageType);
            Assert.Equal((int)eSettingLanguageType.ENGISH, PlayerPrefs.GetInt("SettingLanguage"));

            // The notice of the server played on.
            GameClient.Do("click SettingPanel OnBtnNoticeClick");
            Assert.NotNull(GameClient.UI("SettingPanel/ReportPanel"));
            // The report shows the notice text of game server 1.
            Assert.Equal(Srv.World.FindGameServer(1).Notice, GameClient.Label("SettingPanel/ReportPanel/Content/LabelReport"));
            GameClient.Do("click SettingPanel CloseReportClick");
            Assert.Null(GameClient.UI("SettingPanel/ReportPanel"));

            GameClient.Do("click SettingPanel OnBtnBindAccClick");
            // Binding an account only shows a message box.
            Assert.True(GameClient.WaitFor(() => Box() == "[450808]Yet open."));
            CloseBox();
            // A visitor has nothing to share from: the box says so.
            GameClient.Do("click SettingPanel OnShareBtnClick");
            Assert.True(GameClient.WaitFor(() => Box() == "[450808]*<29031>*"));
            CloseBox();
            // Logged collects what the action writes to the log; the store click must log its
            // store page line.
            Assert.Contains("SDK store page: https://play.google.com/store/apps/details?id=", GameClient.Logged(() => GameClient.Do("click SettingPanel GoStoreBtnClick")));

            // Back as it was: grade and language, then the main screen.
            GameClient.Do("click SettingPanel OnLanguageTypeClick PageTitel3/Toggle" + ((int)language0 + 1) + "Page3");
            GameClient.Do("click SettingPanel OnBtnPageTitelClick BtnPageTitel1");
            GameClient.Do("click SettingPanel OnScreenGradeClick PageTitel1/Toggle" + ((int)grade0 + 1) + "Page1");
            Assert.Equal(grade0, sys.itfScreenGrade);
            Assert.Equal(language0, sys.itfLanguageType);
            GameClient.Do("click SettingPanel OnBtnClose");
            // Closing the settings brings back the city with SettingPanel gone.
            Assert.True(GameClient.WaitFor(() => GameClient.InCity() && GameClient.UI("SettingPanel") == null));
        }

        /// <summary>
        /// Resets the role's guide flag, checks the guide runs and saves it, then raises the level
        /// and walks the level 3 guide.
        /// </summary>
        [Fact]
        public void ANewRolesGuideTakesItToTheCityAndSavesTheFlag_ALevelUpRunsItsLevelGuide()
        {
            GameClient.LoginToCity();
            GameServer.PlayerState p = Role;
            // The role as new: guide flag unset, then in again from the login panel.
            lock (Srv.World.Sync)
                p.Db.GuideRoot = 0;
            // Signing in again and entering the first server makes the client load the role with
            // the flag unset.
            GameClient.SignIn();
            GameClient.EnterFirstServer();
            // A longer limit than usual, because this wait covers signing in and the guide.
            Assert.True(GameClient.WaitFor(GameClient.InCity, 30));
            // When the guide is done the server's flag reads 1 and the client's NewGuideRoot
            // property reads 2.
            Assert.True(GameClient.WaitFor(() => p.Db.GuideRoot == 1 && MyInt(ePlayerDynPropert.NewGuideRoot) == 2));

            int level0 = p.Db.occulv;
            try
            {
                // Level 3's guide: a talk, then the mask over the skill button it unlocks.
                SetLevel(3);
                Assert.True(GameClient.WaitFor(() => GameClient.UI("GuideTalkPanel/NoModel/LabelTalkContext") != null
                    && GameClient.Label("GuideTalkPanel/NoModel/LabelTalkContext") == "*<90201>*"));
                GameClient.Do("click GuideTalkPanel OnTargetClick");
                Assert.True(GameClient.WaitFor(() => GameClient.UI("GuideMaskPanel") != null && GameClient.UI("GuideTalkPanel") == null));
                // The condition is never true, so this call is just a pause of the given length
                // that lets the mask settle before its text is read.
                GameClient.WaitFor(() => false, 0.3);
                // Text finds the label by its full path from the UI root and reads it even when
                // the label is not shown.
                Assert.Equal("*<90202>*", Text("Camera/StrechWidth/GuideMaskPanel/MaskEffect/ArrowContext/LabelContext"));
                // The text and the step's one arrow (up) show.
                Assert.NotNull(GameClient.UI("GuideMaskPanel/MaskEffect/ArrowContext/LabelContext"));
                Assert.NotNull(GameClient.UI("GuideMaskPanel/MaskEffect/ArrowContext/SpriteUp"));
                Assert.Null(GameClient.UI("GuideMaskPanel/MaskEffect/ArrowContext/SpriteDown"));
                // The skill button that level 3 unlocks is in place under the mask.
                Assert.NotNull(GameClient.UI("MainPanel/ButtonSkill"));
                GameClient.Do("click GuideMaskPanel OnTargetClick");
                Assert.True(GameClient.WaitFor(() => GameClient.UI("GuideMaskPanel") == null));
                // After another pause the mask is still gone, so no further guide step follows.
                GameClient.WaitFor(() => false, 0.3);
                Assert.Null(GameClient.UI("GuideMaskPanel"));
            }
            finally
            {
                Srv.SetLevel(p, level0);
                GameClient.WaitFor(() => MyInt(ePlayerDynPropert.Level) == level0);
            }
        }

        /// <summary>
        /// Opens the steward's dialog at level 5, checks which services are locked, and goes in and
        /// out of two of them.
        /// </summary>
        [Fact]
        public void TouchingTheStewardOpensItsDialog_ItsServicesShowTheirLocksAndOpenTheirPanels()
        {
            GameClient.LoginToCity();
            int level0 = Role.Db.occulv;
            try
            {
                SetLevel(5);
                // 901 is the steward's NPC id; touching it opens NPCDialogPanel.
                GameClient.TouchNPC(901);
                // The name's language text is split at its first "<" into name and title.
                Assert.Equal("*", GameClient.Label("NPCDialogPanel/NameGroup/LabelName"));
                Assert.Equal("<90101>*", GameClient.Label("NPCDialogPanel/NameGroup/LabelTitle"));
                Assert.Equal("*<90102>*", GameClient.Label("NPCDialogPanel/NameGroup/LabelTalk"));
                Assert.NotNull(GameClient.UI("NPCDialogPanel/ButtonContinue"));
                // The first page shows only Continue: the service group and the close button come
                // after it.
                Assert.Null(GameClient.UI("NPCDialogPanel/Group"));
                Assert.Null(GameClient.UI("NPCDialogPanel/ButtonClose"));

                // Continue replaces the name group with the four services and a close button.
                GameClient.Do("click NPCDialogPanel OnContinue");
                Assert.Null(GameClient.UI("NPCDialogPanel/NameGroup"));
                Assert.NotNull(GameClient.UI("NPCDialogPanel/ButtonClose"));
                Assert.Equal("*<28137>*", GameClient.Label("NPCDialogPanel/ButtonClose/Label"));
                // Four service slots are filled and there is no fifth.
                for (int i = 1; i <= 4; ++i)
                    Assert.NotNull(GameClient.UI("NPCDialogPanel/Group/Function" + i));
                Assert.Null(GameClient.UI("NPCDialogPanel/Group/Function5"));
                Assert.Equal("*<90111>*", GameClient.Label("NPCDialogPanel/Group/Function1/desc"));
                Assert.Equal("Func_Depot", GameClient.UI("NPCDialogPanel/Group/Function1/sprite").GetComponent<UISprite>().spriteName);
                // At level 5 the first and fourth services have no lock.
                Assert.Null(GameClient.UI("NPCDialogPanel/Group/Function1/lock"));
                Assert.Null(GameClient.UI("NPCDialogPanel/Group/Function4/lock"));
                // The gem shop opens at level 11: its level and lock show, and a press only says so.
                Assert.Equal("11*<29016>*", GameClient.Label("NPCDialogPanel/Group/Function3/condition"));
                Assert.NotNull(GameClient.UI("NPCDialogPanel/Group/Function3/lock"));
                GameClient.Do("click NPCDialogPanel FunctionThree");
                Assert.True(GameClient.WaitFor(() => Box() == "[450808]*<28564>*"));
                CloseBox();
                // After the refusal the dialog and the locked service are still there.
                Assert.NotNull(GameClient.UI("NPCDialogPanel/Group/Function3"));

                // The class-change service: the dialog steps aside and comes back when the panel closes.
                GameClient.Do("click NPCDialogPanel FunctionTwo");
                Assert.True(GameClient.WaitFor(() => GameClient.UI("TransferPanel") != null && GameClient.UI("NPCDialogPanel") == null));
                GameClient.Do("click TransferPanel OnBtnCloseClick");
                Assert.True(GameClient.WaitFor(() => GameClient.UI("NPCDialogPanel/Group") != null && GameClient.UI("TransferPanel") == null));
                // The skills service (level 3) likewise.
                GameClient.Do("click NPCDialogPanel FunctionFour");
                // The skill panel is ready once its gold label is filled, and the dialog is hidden
                // while it is open.
                Assert.True(GameClient.WaitFor(() => GameClient.UI("SkillPanel/ObjPropertyInfor/LabelGold") != null && GameClient.Label("SkillPanel/ObjPropertyInfor/LabelGold") != ""
                    && GameClient.UI("NPCDialogPanel") == null));
                Assert.Equal("ok", GameClient.Do("click SkillPanel OnCloseBtnClick"));
                Assert.True(GameClient.WaitFor(() => GameClient.UI("NPCDialogPanel/Group") != null && GameClient.UI("SkillPanel") == null));

                // Closed, the camera flies back.
                GameClient.Do("click NPCDialogPanel OnClose");
                // m_bRuning false means the camera has finished flying back.
                Assert.True(GameClient.WaitFor(() => GameClient.InCity() && GameClient.UI("NPCDialogPanel") == null
                    && !Global.GetSingel().itfObj3DCrameraRoot.GetComponent<NPCCameraCallBack>().m_bRuning));
            }
            finally
            {
                // Role is read again here to restore the level saved at the start.
                Srv.SetLevel(Role, level0);
                GameClient.WaitFor(() => MyInt(ePlayerDynPropert.Level) == level0);
            }
        }

        /// <summary>
        /// Tries a class change short of gold, then with enough, and checks the new class on both
        /// sides and in the panel.
        /// </summary>
        [Fact]
        public void ChangeClassAsksThenSendsTheChoiceAndTheUpdateChangesThePanel()
        {
            GameClient.LoginToCity();
            GameServer.PlayerState p = Role;
            // The starting level and class are kept for the finally block.
            int level0 = p.Db.occulv, occu0 = p.Db.occuid;
            try
            {
                SetLevel(23);
                // 4000 gold is too little for the 5000 this change costs.
                Srv.SetMoney(p, 4000, p.Db.diam);
                GameClient.TouchNPC(901);
                GameClient.Do("click NPCDialogPanel OnContinue");
                GameClient.Do("click NPCDialogPanel FunctionTwo");
                // Opening chooses the first class, at the role's level.
                Assert.True(GameClient.WaitFor(() => GameClient.UI("TransferPanel/LabelJobName") != null && GameClient.Label("TransferPanel/LabelJobName") == "*<28232>*"));
                Assert.Equal("Lv23", GameClient.Label("TransferPanel/LabelCurLevel"));
                Assert.Equal("4000", GameClient.Label("TransferPanel/ObjPropertyInfor/LabelGold"));
                Assert.NotNull(GameClient.UI("TransferPanel/ButtonOK"));
                // LabelCurJob stays hidden while the chosen class differs from the role's own.
                Assert.Null(GameClient.UI("TransferPanel/LabelCurJob"));

                // Short of the 5000 gold: refused after the question.
                GameClient.Do("click TransferPanel OnProfessionToggleClick Profession/Toggle2");
                Assert.Equal("*<28233>*", GameClient.Label("TransferPanel/LabelJobName"));
                // The first CloseBox answers the question box with OK; only then does the refusal
                // box appear.
                GameClient.Do("click TransferPanel OnBtnOkClick");
                CloseBox();
                Assert.True(GameClient.WaitFor(() => Box() == "[450808]*<28586>*"));
                CloseBox();

                // 9000 gold is enough; the panel must show the new amount before the next try.
                Srv.SetMoney(p, 9000, p.Db.diam);
                Assert.True(GameClient.WaitFor(() => GameClient.Label("TransferPanel/ObjPropertyInfor/LabelGold") == "9000"));
                GameClient.Do("click TransferPanel OnBtnOkClick");
                Assert.True(GameClient.WaitFor(() => Box() == "[450808]*<28584>**<28233>*?"));
                CloseBox();
                // The new class is 2 both in the server's data and in the client's Profession
                // property.
                Assert.True(GameClient.WaitFor(() => p.Db.occuid == 2 && MyInt(ePlayerDynPropert.Profession) == 2));
                // Now that the chosen class is the role's own, the current-class label shows and
                // OK is gone.
                Assert.True(GameClient.WaitFor(() => GameClient.UI("TransferPanel/LabelCurJob") != null && GameClient.UI("TransferPanel/ButtonOK") == null));
                Assert.Equal("Lv23", GameClient.Label("TransferPanel/LabelCurLevel"));
                // 9000 less the 5000 cost leaves the 4000 shown.
                Assert.Equal("4000", GameClient.Label("TransferPanel/ObjPropertyInfor/LabelGold"));

                GameClient.Do("click TransferPanel OnBtnCloseClick");
                Assert.True(GameClient.WaitFor(() => GameClient.UI("NPCDialogPanel/Group") != null && GameClient.UI("TransferPanel") == null));
                GameClient.Do("click NPCDialogPanel OnClose");
                Assert.True(GameClient.WaitFor(() => GameClient.InCity() && GameClient.UI("NPCDialogPanel") == null));
            }
            finally
            {
                // The class is put back before the level, each waiting for the client to catch up.
                Srv.SetOccu(p, occu0);
                GameClient.WaitFor(() => MyInt(ePlayerDynPropert.Profession) == occu0);
                Srv.SetLevel(p, level0);
                GameClient.WaitFor(() => MyInt(ePlayerDynPropert.Level) == level0);
            }
        }

        /// <summary>
        /// Checks that a new title pops up a toast, and that a guild message and a report notice
        /// scroll through the banner in turn.
        /// </summary>
        [Fact]
        public void AnnouncementsScrollInTheBanner_ANewTitleShowsItsToast()
        {
            GameClient.LoginToCity();
            GameServer.PlayerState p = Role;
            // The first title id in the table that the role does not own yet; First throws if the
            // role already owns them all.
            int title = DataManager.GetSingel().itfTitleDataPropert.GetDictionary().Keys.First(id => !p.Db.titlelist.title.Exists(t => t.id == id));

            Assert.True(Srv.GiveTitle(p, title));
            Assert.True(GameClient.WaitFor(() => GameClient.UI("TitleInfoPanel") != null));
            Assert.Equal("*<" + DataManager.GetSingel().itfTitleDataPropert.GetProperty(title).ToString(eTitleDataPropert.Title_NameId) + ">*",
                GameClient.Label("TitleInfoPanel/SpriteBg/LabelName"));

            // Sends a guild-type message to server 1 and asserts the call returns 1.
            Assert.Equal(1, Srv.Announce(1, new GameMsg.MsgS2C_Talk_Message { type = (int)GameDef.eTalkMessageType.ETMT_GUILD, playername = "Arlen", languageid = 90203 }));
            Assert.True(Srv.ReportNotice(p, "Report handled."));
            Assert.True(GameClient.WaitFor(() => GameClient.UI("AnnoInfoPanel/LabelText") != null));
            // The banner line is the sender's name in brackets and then the message text, each in
            // its own colour tags.
            Assert.Equal("[b3f4f2][ Arlen ][-][d865f5]*<90203>*[-]", GameClient.Label("AnnoInfoPanel/LabelText"));
            // The report waits for the first line to scroll by.
            Assert.True(GameClient.WaitFor(() => GameClient.UI("AnnoInfoPanel/LabelText") != null
                && GameClient.Label("AnnoInfoPanel/LabelText").EndsWith("[d865f5]Report handled.[-]"), 15));
        }

        /// <summary>
        /// Runs the plot before level 10002, checks the level is entered, then goes home and waits
        /// for the city.
        /// </summary>
        [Fact]
        public void APlotPlaysBeforeItsLevelThenEntersIt_GoingHomeFromTheLevelBringsTheMainScreenBack()
        {
            GameClient.LoginToCity();
            // Mobility is set to 20 before the level is entered.
            Srv.SetMobility(Role, 20);
            MapSys map = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
            PoltSys plots = Global.GetSingel().GetSys(GlobalSys.Polt) as PoltSys;
            // What the chapter choice asks before it enters a level: level 10002 (difficulty 0) has a plot.
            Assert.False(plots.IsShouldPolt(10002, 1));
            Assert.True(plots.IsShouldPolt(10002, 0));
            Assert.True(GameClient.WaitFor(() => GameClient.UI("GuideTalkPanel/NoModel/LabelTalkContext") != null
                && GameClient.Label("GuideTalkPanel/NoModel/LabelTalkContext") == "*<90204>*"));
            // Still in the city while the plot talk is showing.
            Assert.False(map.IsDungeon);
            // Clicking through the talk ends the plot; the level then loads as map 17003 with
            // BattlePanel.
            GameClient.Do("click GuideTalkPanel OnTargetClick");
            try
            {
                Assert.True(GameClient.WaitFor(() => map.IsDungeon && map.itfMap.m_uMapID == 17003 && GameClient.UI("BattlePanel") != null, 20));
            }
            finally
            {
                // Out of the level: S2C_Region_Exit, then the city with the main screen (exit type home).
                GameClient.Do("click BattlePanel OnOutBtnClick");
                // Going home from the battle panel takes the role back to city map 0 with the main
                // screen.
                GameClient.Do("click BattlePanel OnGoHomeBtnClick");
                Assert.True(GameClient.WaitFor(() => !map.IsDungeon && map.itfMap != null && map.itfMap.m_uMapID == 0 && GameClient.InCity(), 20));
            }
        }

        /// <summary>
        /// Requests city 1, checks the client and the server both switch, then returns to city 0.
        /// </summary>
        [Fact]
        public void AnotherMajorCityIsEnteredThroughTheSceneChangeAndLeftTheSameWay()
        {
            GameClient.LoginToCity();
            MapSys map = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
            // The test starts in city 0.
            Assert.Equal(0u, map.itfMap.m_uMapID);
            try
            {
                map.C2SMajorCityID(1);
                // The scene change panel shows while the city loads.
                Assert.True(GameClient.WaitFor(() => GameClient.UI("SceneChangePanel") != null));
                // m_bMapIng must be set before the new city counts as loaded.
                Assert.True(GameClient.WaitFor(() => map.itfMap != null && map.itfMap.m_uMapID == 1 && map.itfMap.m_bMapIng && GameClient.InCity()));
                Assert.IsType<MajorCity>(map.itfMap);
                // The server also records city 1 for the role.
                Assert.Equal(1, Role.Db.cityid);
            }
            finally
            {
                // Back to city 0, so the next test finds the role where it began.
                map.C2SMajorCityID(0);
                Assert.True(GameClient.WaitFor(() => map.itfMap != null && map.itfMap.m_uMapID == 0 && map.itfMap.m_bMapIng && GameClient.InCity()));
            }
        }
    }
}
