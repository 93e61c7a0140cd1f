/*
 * Runs the real client against the server through GameClient and checks the server's records under
 * World.Sync. The tests cover the sign-in user taken from an environment variable, a server
 * console mail command, dungeon energy and an activity's level gate. Tests that change the role's
 * energy, level or the environment restore them in finally blocks, so later tests start from
 * normal values.
 */
using System;
using AldaLio;
using Xunit;

namespace Game.Tests
{
    /// <summary>The server stand-in's typed commands and rules, and the sign-in user setting, against the real client.</summary>
    public class ServerTests
    {
        static GameServer.Server Server { get { return GameClient.Server; } }
        /// <summary>
        /// The server record of the role this device logs in as.
        /// </summary>
        static GameServer.PlayerState Role { get { return GameClient.DeviceRole(); } }
        static Player Me { get { return Global.GetSingel().itfMianPlayer; } }
        static MapSys Maps { get { return Global.GetSingel().GetSys(GlobalSys.Map) as MapSys; } }
        static string Box() { return GameClient.UI("MessageBoxPanel") != null ? GameClient.Label("MessageBoxPanel/LabelInfo") : null; }
        /// <summary>
        /// Ten seconds by default; `what` names the failed condition in the assertion message.
        /// </summary>
        static void Wait(Func<bool> cond, string what, double seconds = 10) { Assert.True(GameClient.WaitFor(cond, seconds), what); }

        [Fact]
        public void TheSignInSettingNamesTheSdkUser()
        {
            // Set before Restart and Connect, so the new sign-in picks it up. It is cleared in
            // finally even if the test fails.
            Environment.SetEnvironmentVariable("UNITY_SIGNIN_USER", "gg-3003");
            try
            {
                GameClient.Restart();
                GameClient.Connect();
                GameClient.Do("click LoginPanel OnGoogleLoginBtnClick");
                Wait(() => GameClient.UI("LoginPanel/CurSvrPanel/Enter") != null, "server list");
                // The server must now hold an account for that user under the "Googel" kind.
                Assert.NotNull(Server.World.FindAccount("Googel", "gg-3003"));
            }
            finally { Environment.SetEnvironmentVariable("UNITY_SIGNIN_USER", null); }
        }

        [Fact]
        public void AMailCommandSendsAnItemTheRoleClaims_ACommandNamingNoPlayerDoesNothing()
        {
            GameClient.LoginToCity();
            MailEntitySys mail = Me.itfSysMgr.GetSystem(eEntitySys.E_ES_Mail) as MailEntitySys;
            int had;
            lock (Server.World.Sync)
                had = Role.Mail.Count;
            // A name with no player gets this reply and adds no mail. The count check below
            // expects only one new mail, from the second command.
            Assert.Equal("no player Nobody", Server.Command("mail Nobody 63002 2"));
            Assert.Equal("done, " + Role.Name + " told", Server.Command("mail " + Role.Name + " 63002 2 a gift"));
            string guid;
            lock (Server.World.Sync)
            {
                Assert.Equal(had + 1, Role.Mail.Count);
                // The new mail is appended, so it sits at the old count's index.
                guid = Role.Mail[had].mailguid;
            }
            Wait(() => mail.FindMailItemByGuid(guid) != null, "the mail");
            Assert.True(mail.FindMailItemByGuid(guid).iftReward);
            int count;
            lock (Server.World.Sync)
                count = Role.Goods.Count;
            // Reading the mail claims it: one new goods entry with template 63002, count 2, in
            // container 4.
            mail.ReqC2SReadMail(guid);
            Wait(() => mail.FindMailItemByGuid(guid).itfReaded, "the mail claimed");
            lock (Server.World.Sync)
            {
                Assert.Equal(count + 1, Role.Goods.Count);
                GameDef.Goods got = Role.Goods[count];
                Assert.True(got.tempid == 63002 && got.num == 2 && got.container == 4);
            }
        }

        [Fact]
        public void ASoloDungeonSpendsItsEnergy_TooLittleShowsTheEnergyBox()
        {
            GameClient.LoginToCity();
            // Energy is set to 20 and the client waits to see it before entering.
            Server.SetMobility(Role, 20);
            Server.SetGates(Role);
            Wait(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.Mobility) == 20, "full energy");
            try
            {
                GameClient.Do("click MainPanel OnBattleBtnClick");
                Wait(() => GameClient.UI("SelectChapterPanel/LeftSelectPanel/Grid/Level0") != null, "the chapters");
                GameClient.Do("click SelectChapterPanel OnBattleBtnClick");
                // Entering costs 5 energy, 20 to 15, on the client and on the server alike.
                Wait(() => Maps.IsDungeon && Me.itfDynPropert.ToInt(ePlayerDynPropert.Mobility) == 15, "the dungeon, 5 energy spent (mapsettings 17001)", 15);
                lock (Server.World.Sync)
                    Assert.Equal(15, Role.Db.mobility);
                // The exit request is sent directly to return to the city.
                MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Region_Exit);
                Wait(() => GameClient.InCity() && !Maps.IsDungeon, "the city", 15);

                // 3 energy is less than the 5 entry costs, so the box appears and no dungeon is
                // entered.
                Server.SetMobility(Role, 3);
                GameClient.Do("click MainPanel OnBattleBtnClick");
                Wait(() => GameClient.UI("SelectChapterPanel/LeftSelectPanel/Grid/Level0") != null, "the chapters");
                GameClient.Do("click SelectChapterPanel OnBattleBtnClick");
                Wait(() => Box() != null && Box().EndsWith("*<1000025>*"), "the energy box");
                GameClient.Do("click MessageBoxPanel OnBtnOKClick");
                Assert.False(Maps.IsDungeon);
            }
            finally
            {
                // Closes a chapter panel left open and restores 20 energy, so a failure here does
                // not leave the next test short.
                if (GameClient.UI("SelectChapterPanel") != null)
                    GameClient.Do("click SelectChapterPanel OnCloseLvBtnClick");
                Server.SetMobility(Role, 20);
            }
        }

        [Fact]
        public void AnActivityFightBelowItsLevelIsRefused()
        {
            GameClient.LoginToCity();
            ActivityDungeonSys sys = Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys;
            int level;
            // The current level is saved so finally can restore it.
            lock (Server.World.Sync)
                level = Role.Db.occulv;
            // Level 12 is below the boss's limit of 25.
            Server.SetLevel(Role, 12);
            Wait(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.Level) == 12, "level 12");
            try
            {
                // The world boss (lvLimitForWorldBoss 25): its page's greyed arrow still leads there, Challenge asks to fight.
                GameClient.Do("click MainPanel OnActivityDungeonClick");
                Wait(() => GameClient.UI("ActivityDungeonPanel") != null && sys.m_UI != null && sys.m_UI.CurPage >= 0, "the hub");
                // Presses RightMove until the hub reaches page index 1, the boss page.
                while (sys.m_iActivityPageIdx < 1)
                    GameClient.Do("click ActivityDungeonPanel RightMove");
                GameClient.Do("click ActivityDungeonPanel Challenge");
                Wait(() => Box() != null && Box().EndsWith("*<1000026>*"), "the refusal");
                GameClient.Do("click MessageBoxPanel OnBtnOKClick");
                // After the refusal no boss map is loaded and the server gives the role no region.
                Assert.False(Maps.itfMap is BossMap);
                lock (Server.World.Sync)
                    Assert.Null(Role.Region);
            }
            finally
            {
                if (GameClient.UI("ActivityDungeonPanel") != null)
                    GameClient.Do("click ActivityDungeonPanel Close");
                Server.SetLevel(Role, level);
            }
        }
    }
}
