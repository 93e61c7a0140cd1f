/*
 * Drives the game client's guild screen end to end against the in-process server that GameClient
 * starts. Each test first puts the server's world into a known state, mostly under lock (W.Sync),
 * through helpers such as NoGuild, Lead and Join; these bring the client to the main city and wait
 * until the client's guild system shows the change. The test then works GuildPanel with console
 * clicks and typed text, and checks both the drawn widgets and the server's records. Money is
 * saved and put back, and each finally closes the panel back to the city. SecondClient opens more
 * TCP connections when a test needs requests from other roles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The guild jobs: GuildPanel from the main city against the server stand-in's guilds, with other roles made there.</summary>
    public class GuildTests
    {
        /// <summary>
        /// The server's world, fetched again on each use. Reads and changes of it here are mostly
        /// wrapped in lock (W.Sync), the lock GameClient also takes when it finds or makes accounts
        /// and roles.
        /// </summary>
        static World W { get { return GameClient.Server.World; } }
        static Server S { get { return GameClient.Server; } }
        /// <summary>
        /// Each use calls GameClient.DeviceRole, which takes the world lock and makes the role on
        /// Server 1 if it is missing. So the first use in a run may create it. Using Me inside lock
        /// (W.Sync) takes the same lock again, which a C# Monitor allows on the thread that already
        /// holds it.
        /// </summary>
        static PlayerState Me { get { return GameClient.DeviceRole(); } }
        /// <summary>
        /// The client's guild system, taken from the Global singleton on each use. The as-cast
        /// yields null if the registered system is not a GuildSys, and every wait that reads it
        /// would then throw.
        /// </summary>
        static GuildSys Sys { get { return Global.GetSingel().GetSys(GlobalSys.Guild) as GuildSys; } }

        /// <summary>Another role on Server 1 with its own visitor account (device id "guild-NAME").</summary>
        static PlayerState Other(string name, int level = 20, int occu = 1, int sex = 0)
        {
            // The name is looked up first, and an existing role on Server 1 is returned unchanged.
            // So level, occupation and sex only apply the first time a name is made in a run. For
            // example, a second Other("Dara", 18, 2, 1) keeps whatever Dara was first made with.
            lock (W.Sync)
            {
                PlayerState p = W.FindPlayerByName(1, name);
                if (p != null)
                    return p;
                Account acc = W.CreateAccount("Visitor", "guild-" + name);
                p = W.CreatePlayer(acc, 1, name, sex, occu);
                // The level is written both to occulv and to the first occupation entry's lev so
                // the two agree. The member list later shows it: Fenn, made at 15, reads "LV15".
                p.Db.occulv = level;
                p.Db.occulist.occu[0].lev = level;
                return p;
            }
        }

        /// <summary>
        /// The guild the server holds the role in, or null for none, read under the world lock.
        /// Tests check the server side with it after a client action, using Assert.Same or
        /// Assert.Null.
        /// </summary>
        static GuildState GuildOf(PlayerState p)
        {
            lock (W.Sync)
                return W.Guilds.Of(p);
        }

        /// <summary>
        /// Runs f under the world lock and returns its result. WaitFor conditions call it on every
        /// poll, so each check reads server state while no other holder of the lock is changing it.
        /// </summary>
        static T Locked<T>(Func<T> f)
        {
            lock (W.Sync)
                return f();
        }

        /// <summary>The role's gold and diamonds, to be put back (S.SetMoney) when a test that spends or sets them ends.</summary>
        static int[] Money()
        {
            // Gold first, then diamonds, the order S.SetMoney takes them in. The finally blocks
            // restore money[0] as gold and money[1] as diamonds.
            return Locked(() => new[] { Me.Db.gold, Me.Db.diam });
        }

        /// <summary>The client in the city with its role in no guild and with no applications.</summary>
        static void NoGuild()
        {
            // LoginToCity reuses an open city of the role, and GuildQuit then drops its membership
            // on the server. The wait checks the client's own view (no guild, no applied guilds),
            // so the change has reached the client before the test goes on. After the default ten
            // seconds the assert fails the test.
            GameClient.LoginToCity();
            S.GuildQuit(Me);
            Assert.True(GameClient.WaitFor(() => !Sys.itfSelfInfo.IsGuilder && Sys.itfSelfInfo.selfPersionInfo.appliedes.Count == 0), "no guild");
        }

        /// <summary>The client in the city with its role president of a new guild of the name, with the other roles as members.</summary>
        static GuildState Lead(string name, params PlayerState[] members)
        {
            // Every role involved leaves any guild first, so each GuildEnter starts from a role
            // with none. Any guild already named name is then removed from the world's list, so
            // each run works with one new guild of that name.
            GameClient.LoginToCity();
            S.GuildQuit(Me);
            foreach (PlayerState m in members)
                S.GuildQuit(m);
            lock (W.Sync)
                W.Guilds.Guilds.RemoveAll(g => g.Name == name);
            // The device role founds the guild and so is its president, at position level 0 as the
            // create test shows. Members are entered after it.
            GuildState guild = S.GuildFound(Me, name);
            foreach (PlayerState m in members)
                S.GuildEnter(guild, m);
            // Waits for the client's own record to carry the new guild's Guid and name. The member
            // count is not checked here; OpenGuilded waits for it.
            Assert.True(GameClient.WaitFor(() => Sys.itfSelfInfo.IsGuilder && Sys.itfSelfInfo.selfGuild.guid == guild.Guid && Sys.itfSelfInfo.selfGuild.guildName == name), "guild data");
            return guild;
        }

        /// <summary>The client in the city with its role a member (at the position level) of a new guild led by the other role.</summary>
        static GuildState Join(string name, PlayerState leader, int rightLv, params PlayerState[] members)
        {
            // Same steps as Lead, but the other role founds the guild and the device role enters
            // last, at rightLv. Members entered without a level end at position level 2 in these
            // tests; Kip stays at 2 in the position test.
            GameClient.LoginToCity();
            S.GuildQuit(Me);
            S.GuildQuit(leader);
            foreach (PlayerState m in members)
                S.GuildQuit(m);
            lock (W.Sync)
                W.Guilds.Guilds.RemoveAll(g => g.Name == name);
            GuildState guild = S.GuildFound(leader, name);
            foreach (PlayerState m in members)
                S.GuildEnter(guild, m);
            S.GuildEnter(guild, Me, rightLv);
            // Only IsGuilder and the Guid are awaited here; OpenGuilded later checks the guild's
            // name in the overview header.
            Assert.True(GameClient.WaitFor(() => Sys.itfSelfInfo.IsGuilder && Sys.itfSelfInfo.selfGuild.guid == guild.Guid), "guild data");
            return guild;
        }

        static string Click(string panel, string method, string path = null)
        {
            // Builds "click PANEL METHOD" with an optional space-separated path, for example
            // "click GuildPanel OnSubmitQueryGuild UnGuild/GuildQueryPanel/LabelKeyWord". The test
            // fails unless the console's reply starts with "ok", and the reply is returned for
            // callers that want more of it.
            string r = GameClient.Do("click " + panel + " " + method + (path != null ? " " + path : ""));
            Assert.True(r.StartsWith("ok"), panel + "." + method + ": " + r);
            return r;
        }

        /// <summary>What a wired button does when it passes objects: `click GuildPanel METHOD PATH ...`, each object's path naming rows by their place.</summary>
        static void Press(string method, params GameObject[] targets)
        {
            // GameClient.UI returns null when GuildPanel is not active, and PathUnder would then
            // throw. Each target must lie under the panel, because PathUnder climbs parents until
            // it reaches the panel's transform. The paths are joined with single spaces, so two
            // targets give "A/B#2/LabelGuid A/B#2/LabelUserName".
            GameObject panel = GameClient.UI("GuildPanel");
            Click("GuildPanel", method, string.Join(" ", targets.Select(t => GameClient.PathUnder(panel, t.transform))));
        }

        /// <summary>An object under GuildPanel (active or not) by its path.</summary>
        static GameObject At(string path)
        {
            // transform.Find walks the children whether or not they are active, so a hidden box
            // such as a confirmation panel can be read or passed. Only GuildPanel itself must be
            // active. A missing path fails with the path named in the message.
            Transform t = GameClient.UI("GuildPanel").transform.Find(path);
            Assert.True(t != null, "GuildPanel/" + path);
            return t.gameObject;
        }

        static string Text(GameObject obj, string child = null)
        {
            // With a child name, the lookup goes through GuiManager.GetPanelObj under obj. A
            // missing object or a missing UILabel gives null, so a widget that has not been drawn
            // compares unequal instead of throwing.
            GameObject o = child != null ? GuiManager.GetPanelObj(obj, child) : obj;
            return o != null && o.GetComponent<UILabel>() != null ? o.GetComponent<UILabel>().text : null;
        }

        static bool Active(string path)
        {
            // Goes through GameClient.UI, so an object counts only when active in the hierarchy,
            // meaning it and every parent are active.
            return GameClient.UI("GuildPanel/" + path) != null;
        }

        /// <summary>The rows of a grid under GuildPanel.</summary>
        static List<GameObject> Rows(string gridPath)
        {
            // Only direct children of the grid count. An inactive or missing grid gives an empty
            // list, not null. Children that are inactive themselves or named "DestoryObj" are
            // skipped, so counts such as four member rows count only rows on show.
            List<GameObject> rows = new List<GameObject>();
            GameObject grid = GameClient.UI("GuildPanel/" + gridPath);
            if (grid != null)
                foreach (Transform t in grid.transform)
                    if (t.gameObject.activeSelf && t.gameObject.name != "DestoryObj")
                        rows.Add(t.gameObject);
            return rows;
        }

        static GameObject Row(string gridPath, string label, string text)
        {
            // The first row whose named child label reads exactly text. The null result when there
            // is none lets the wait conditions treat it as not drawn yet.
            return Rows(gridPath).FirstOrDefault(r => Text(r, label) == text);
        }

        static string Box()
        {
            // The text of the message box's info label, or null when no box shows. Callers test it
            // with Contains for the text they expect.
            return GameClient.UI("MessageBoxPanel/LabelInfo") != null ? GameClient.Label("MessageBoxPanel/LabelInfo") : null;
        }

        /// <summary>Closes the message boxes and the reward pop-ups (a gain of gold or diamonds in the city pops one up).</summary>
        static void CloseBoxes()
        {
            // At most ten rounds, so a box that keeps coming back cannot hang the cleanup. Each
            // round presses OK on a message box if one shows, otherwise on the reward panel. It
            // then calls WaitFor with a condition that is never true, which runs the engine for
            // 0.1 seconds so the closed panel can go before the next check.
            for (int i = 0; i < 10 && (Box() != null || GameClient.UI("ShowRewardPanel") != null); ++i)
            {
                GameClient.Do(Box() != null ? "click MessageBoxPanel OnBtnOKClick" : "click ShowRewardPanel OnBtnOKClick");
                GameClient.WaitFor(() => false, 0.1);
            }
        }

        /// <summary>MainPanel's guild button; waits until the panel shows the view of the role's state.</summary>
        static void OpenGuild()
        {
            // The gold label is filled only once the panel has drawn the role's data, so a
            // non-empty label tells a filled panel from one that has just opened. The console's
            // "ok" reply alone does not show that.
            Click("MainPanel", "OnGuildClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("GuildPanel") != null && GameClient.Label("GuildPanel/Public/LabelGold") != ""), "guild panel");
        }

        /// <summary>Closes what is open back to the city (in a test's finally: it does not throw; a later LoginToCity mends what it leaves).</summary>
        static void CloseGuild()
        {
            // The order is boxes, panel, a wait for the city, Settle, then boxes again. No step
            // asserts and every wait result is ignored, so a failure inside the test body is still
            // the one reported.
            CloseBoxes();
            if (GameClient.UI("GuildPanel") != null)
                GameClient.Do("click GuildPanel OnClose");
            GameClient.WaitFor(() => GameClient.UI("GuildPanel") == null && GameClient.InCity());
            Settle();
            CloseBoxes();
        }

        /// <summary>Waits until the requests the client has sent so far are answered: a guild list asked after them has come.</summary>
        static void Settle()
        {
            // Outside the city there is nothing to settle, so it returns at once. Clearing the
            // client's list of other guilds first means the old list cannot end the wait. If the
            // wait runs out after ten seconds, its false result is ignored.
            if (!GameClient.InCity())
                return;
            Sys.itfSelfInfo.otheies.Clear();
            Sys.OnC2SInitGuildData();
            GameClient.WaitFor(() => Sys.itfSelfInfo.otheies.Count > 0);
        }

        /// <summary>The guilded view open on the overview, its header filled with the guild and the member list in.</summary>
        static void OpenGuilded(GuildState g)
        {
            // Besides the overview showing with the guild's name, the client's member list must
            // hold as many entries as the server's guild, read under the lock on each poll. For
            // example, Lead("Quarry", dara, evan, fenn) waits for four.
            OpenGuild();
            Assert.True(GameClient.WaitFor(() => Active("Guilded/ConclusionPanel") && Text(At("Guilded/ConclusionPanel"), "LabelGuildName") == g.Name
                && Sys.itfSelfInfo.selfGuild.membeies.Count == Locked(() => g.Members.Count)), "guilded view");
        }

        /// <summary>
        /// Grid paths relative to GuildPanel: ListGrid holds every guild while the role has none,
        /// and QueryGrid holds the keyword query's results.
        /// </summary>
        const string ListGrid = "UnGuild/GuildListPanel/GuildScrollView/Grid";
        const string QueryGrid = "UnGuild/GuildQueryPanel/GuildQueryScrollView/Grid";

        // ---- the guild list of a role with none; the query filters it ----

        [Fact]
        public void WithoutAGuildTheListShowsTheGuildsAndTheQueryFiltersThem()
        {
            // Starts with the role in no guild, so GuildPanel shows the UnGuild view and never
            // Guilded, which is asserted below.
            NoGuild();
            try
            {
                OpenGuild();
                // The expected row count is every guild on Server 1 at this moment, including any
                // other tests left. Dawnguard and Emberfall must already be in the world, since
                // this test makes neither.
                int count = Locked(() => W.Guilds.Guilds.Count(g => g.GameId == 1));
                Assert.True(GameClient.WaitFor(() => Rows(ListGrid).Count == count && Row(ListGrid, "LabelGuildName", "Dawnguard") != null && Row(ListGrid, "LabelGuildName", "Emberfall") != null), "the guild rows");
                Assert.False(Active("Guilded"));
                GameObject dawn = Row(ListGrid, "LabelGuildName", "Dawnguard");
                // These are the exact label texts the row draws. "2/30" is members over the cap of
                // a guild not yet upgraded, matching the "1/30" the create test sees for a guild
                // of one.
                Assert.Equal("*<28792>*:  Arlen", Text(dawn, "LabelPresidentName"));
                Assert.Equal("2/30", Text(dawn, "LabelMemberInfo"));
                // Dawnguard's row carries the upgraded guild's icon and Emberfall's the plain one,
                // so the sprite name tells the two guild levels apart.
                Assert.Equal("icon_AssocVIP", dawn.transform.Find("SpriteVipIcon").GetComponent<UISprite>().spriteName);
                Assert.Equal("base_AssocVIP", Row(ListGrid, "LabelGuildName", "Emberfall").transform.Find("SpriteVipIcon").GetComponent<UISprite>().spriteName);
                // The creation price label. The create test pays exactly this: 150000 gold leaves
                // 50000.
                Assert.Equal("100000*<28796>*", GameClient.Label("GuildPanel/UnGuild/GuildCreatePanel/LabelCounst"));

                // The console's type command fills the keyword box, then submit is clicked with
                // the box's path as argument. "Ember" matches only Emberfall, hence a single query
                // row and a hidden no-result label.
                GameClient.Do("type GuildPanel/UnGuild/GuildQueryPanel/LabelKeyWord Ember");
                Click("GuildPanel", "OnSubmitQueryGuild", "UnGuild/GuildQueryPanel/LabelKeyWord");
                Assert.True(GameClient.WaitFor(() => Rows(QueryGrid).Count == 1), "one guild found");
                Assert.Equal("Emberfall", Text(Rows(QueryGrid)[0], "LabelGuildName"));
                Assert.False(Active("UnGuild/GuildQueryPanel/LabelQueryUnresoult"));

                // A keyword that matches no guild shows the no-result label and leaves the grid
                // empty. The wait is on the label; the empty grid is checked after it.
                GameClient.Do("type GuildPanel/UnGuild/GuildQueryPanel/LabelKeyWord Nobody");
                Click("GuildPanel", "OnSubmitQueryGuild", "UnGuild/GuildQueryPanel/LabelKeyWord");
                Assert.True(GameClient.WaitFor(() => Active("UnGuild/GuildQueryPanel/LabelQueryUnresoult")), "nothing found");
                Assert.Empty(Rows(QueryGrid));
            }
            finally
            {
                // Only the panel is closed: the role had no guild and made no application here, so
                // there is nothing to quit.
                CloseGuild();
            }
        }

        // ---- create ----

        [Fact]
        public void CreatingAGuildNeedsTheGoldThenConfirmedItSwitchesToTheNewGuild()
        {
            NoGuild();
            // Removing a Tidewatch left by an earlier run lets the name be used again and keeps
            // GuildOf(Me) pointing at the guild made here.
            lock (W.Sync)
                W.Guilds.Guilds.RemoveAll(g => g.Name == "Tidewatch");
            int[] money = Money();
            // 5000 gold is below the 100000 price, so the first submit must bring a refusal box
            // and no guild. Diamonds are kept as they are.
            S.SetMoney(Me, 5000, Me.Db.diam);
            try
            {
                OpenGuild();
                Assert.True(GameClient.WaitFor(() => Rows(ListGrid).Count > 0), "the guild list");
                GameClient.Do("type GuildPanel/UnGuild/GuildCreatePanel/LabelName Tidewatch");
                Click("GuildPanel", "OnSubmitCreateGuild", "UnGuild/GuildCreatePanel/LabelName");
                // Waits for the refusal text. GuildOf(Me) after it shows that the server made
                // nothing.
                Assert.True(GameClient.WaitFor(() => Box() != null && Box().Contains("*<28863>*")), "not enough gold");
                CloseBoxes();
                Assert.Null(GuildOf(Me));

                // The gold is raised to 150000, and the test waits until the client's gold label
                // shows it before submitting again.
                S.SetMoney(Me, 150000, Me.Db.diam);
                Assert.True(GameClient.WaitFor(() => GameClient.Label("GuildPanel/Public/LabelGold") == "150000"), "the gold");
                Click("GuildPanel", "OnSubmitCreateGuild", "UnGuild/GuildCreatePanel/LabelName");
                // This time a confirmation box comes up; pressing its OK is what goes on to make
                // the guild.
                Assert.True(GameClient.WaitFor(() => Box() != null && Box().Contains("*<28862>*")), "the confirmation");
                Click("MessageBoxPanel", "OnBtnOKClick");
                Assert.True(GameClient.WaitFor(() => Active("Guilded/ConclusionPanel") && Text(At("Guilded/ConclusionPanel"), "LabelGuildName") == "Tidewatch"), "the new guild's view");
                Assert.False(Active("UnGuild"));
                GuildState g = GuildOf(Me);
                Assert.NotNull(g);
                Assert.Equal("Tidewatch", g.Name);
                // The founder sits at position level 0, whose overview shows the disband and
                // edit-positions buttons checked just below.
                Assert.Equal(0, Locked(() => g.Member(Me.Guid).RightLv));
                // 150000 minus the 100000 price leaves 50000 on the server, and the client's gold
                // label is then awaited at the same value.
                Assert.Equal(50000, Locked(() => Me.Db.gold));
                Assert.True(GameClient.WaitFor(() => GameClient.Label("GuildPanel/Public/LabelGold") == "50000"), "the gold paid");
                Assert.True(GameClient.WaitFor(() => Active("Guilded/ConclusionPanel/ButtonUnabelGuild") && Active("Guilded/ConclusionPanel/ButtonEditWeight")), "the president's buttons");
                // One member, the founder, out of a cap of 30.
                Assert.Equal("1/30", Text(At("Guilded/ConclusionPanel"), "LabelCurMax"));
            }
            finally
            {
                // Money is put back first, then the panel closed, then the guild left, so the next
                // test starts guildless with the role's old gold and diamonds.
                S.SetMoney(Me, money[0], money[1]);
                CloseGuild();
                S.GuildQuit(Me);
            }
        }

        /// <summary>Whether the list row of the guild shows the cancel button (applied) rather than the apply button; null while no such row.</summary>
        static bool? Applied(string guild)
        {
            // Null is returned both when the row is missing and when the two buttons are in the
            // same state, shown or hidden together; a wait reads either as not settled. Otherwise
            // the result is true exactly when the cancel button is the one shown.
            GameObject r = Row(ListGrid, "LabelGuildName", guild);
            if (r == null)
                return null;
            bool apply = r.transform.Find("ButtonToApply").gameObject.activeSelf, cancel = r.transform.Find("ButtonToCancel").gameObject.activeSelf;
            return apply == cancel ? (bool?)null : cancel;
        }

        // ---- apply to join, cancel ----

        [Fact]
        public void ApplyingMarksTheGuildAndCancellingWithdrawsTheApplication()
        {
            NoGuild();
            // Found by name with First, which throws if the world holds no such guild; both are
            // kept to check their request lists on the server.
            GuildState dawn = Locked(() => W.Guilds.Guilds.First(g => g.Name == "Dawnguard"));
            GuildState ember = Locked(() => W.Guilds.Guilds.First(g => g.Name == "Emberfall"));
            try
            {
                OpenGuild();
                Assert.True(GameClient.WaitFor(() => Row(ListGrid, "LabelGuildName", "Dawnguard") != null), "the guild list");
                // The apply button passes the row's hidden GUID label, so that label's path under
                // GuildPanel goes with the method name.
                Press("OnToApplyGuild", Row(ListGrid, "LabelGuildName", "Dawnguard").transform.Find("LabelGuildGUID").gameObject);
                Assert.True(GameClient.WaitFor(() => Applied("Dawnguard") == true), "Dawnguard applied to");
                // The application shows on both sides: in the guild's requests on the server and
                // in the client's applied list.
                Assert.True(Locked(() => dawn.Requests.Contains(Me.Guid)));
                Assert.Contains(dawn.Guid, Sys.itfSelfInfo.selfPersionInfo.appliedes);

                // the query's rows carry the same buttons (OnApplyGuid)
                GameClient.Do("type GuildPanel/UnGuild/GuildQueryPanel/LabelKeyWord Ember");
                // Query rows carry their own apply method, OnApplyGuid. The wait then checks the
                // server and the client for Emberfall together.
                Click("GuildPanel", "OnSubmitQueryGuild", "UnGuild/GuildQueryPanel/LabelKeyWord");
                Assert.True(GameClient.WaitFor(() => Rows(QueryGrid).Count == 1), "Emberfall found");
                Press("OnApplyGuid", Rows(QueryGrid)[0].transform.Find("LabelGuildGUID").gameObject);
                Assert.True(GameClient.WaitFor(() => Locked(() => ember.Requests.Contains(Me.Guid)) && Sys.itfSelfInfo.selfPersionInfo.appliedes.Contains(ember.Guid)), "Emberfall applied to");

                // Cancel is pressed on Dawnguard's list row only. The checks after it show that
                // Dawnguard's request went while Emberfall's stayed, and that the Emberfall row
                // still shows as applied.
                Press("OnCanelGuid", Row(ListGrid, "LabelGuildName", "Dawnguard").transform.Find("LabelGuildGUID").gameObject);
                Assert.True(GameClient.WaitFor(() => Applied("Dawnguard") == false), "Dawnguard's application withdrawn");
                Assert.False(Locked(() => dawn.Requests.Contains(Me.Guid)));
                Assert.True(Locked(() => ember.Requests.Contains(Me.Guid)));
                Assert.True(Applied("Emberfall"));
            }
            finally
            {
                CloseGuild();
                // The Emberfall application is still open here. NoGuild in later tests waits for
                // an empty applied list after GuildQuit, so it relies on the quit clearing it.
                S.GuildQuit(Me);
            }
        }

        const string MemberGrid = "Guilded/PersonListPanel/ScrollViewPersonList/Grid";

        static GameObject MemberRow(PlayerState p)
        {
            // Member rows are named "Persion-" plus the role's Guid, so the lookup does not depend
            // on the order rows are drawn in.
            return Rows(MemberGrid).FirstOrDefault(r => r.name == "Persion-" + p.Guid);
        }

        /// <summary>The member's row once drawn (the list is drawn anew on each guild update).</summary>
        static GameObject WaitMemberRow(PlayerState p)
        {
            // The list is drawn anew on every guild update, so a row fetched earlier may already
            // be destroyed. Tests therefore fetch the row again just before pressing it.
            Assert.True(GameClient.WaitFor(() => MemberRow(p) != null), p.Name + "'s row");
            return MemberRow(p);
        }

        // ---- members, kick, add as friend, mail ----

        [Fact]
        public void TheMemberListOffersFriendshipOrMailAndAMemberIsKicked()
        {
            // Arguments after the name are level, occupation and sex; Dara is level 18 with
            // occupation 2 and sex 1.
            PlayerState dara = Other("Dara", 18, 2, 1), evan = Other("Evan", 22, 3, 0), fenn = Other("Fenn", 15, 1, 0);
            GuildState g = Lead("Quarry", dara, evan, fenn);
            lock (W.Sync)
            {
                // Dara becomes a friend on both sides on the server and Evan goes on the role's
                // blacklist. Requests left at Fenn and Evan by an earlier run are removed, so the
                // later Contains checks start clear.
                Me.Friends.Add(new FriendLink { Guid = dara.Guid });
                dara.Friends.Add(new FriendLink { Guid = Me.Guid });
                Me.Blacklist.Add(evan.Guid);
                fenn.FriendRequests.Remove(Me.Guid);
                evan.FriendRequests.Remove(Me.Guid);
            }
            // Changing the server's lists is not seen by the client here. These pushes tell the
            // client's friend system that Dara is a friend and Evan blacklisted, and the wait
            // after them confirms both.
            S.Push(Me, MsgId.eMsgType.S2C_Friend_Add, new GameMsg.MsgS2C_Friend_Add { linkman = dara.ToLinkman() });
            S.Push(Me, MsgId.eMsgType.S2C_Friend_AddBacklist, new GameMsg.MsgS2C_Friend_AddBacklist { linkman = evan.ToLinkman() });
            FriendEntitySys friends = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
            Assert.True(GameClient.WaitFor(() => friends.IsOwnFriend(dara.Guid) != null && friends.itfListTagBlackFriendInfor.Exists(b => b.strGuid == evan.Guid)), "Dara a friend, Evan blacklisted");
            // Any pop-ups the pushes raised are closed before the panel opens.
            CloseBoxes();
            try
            {
                OpenGuilded(g);
                // The member tab's OnClick, then GuildPanel's InitPersionListPanel, which fills
                // the list.
                Click("Background1", "OnClick");
                Click("GuildPanel", "InitPersionListPanel");
                // Four rows: the device role and the three members.
                Assert.True(GameClient.WaitFor(() => Rows(MemberGrid).Count == 4 && MemberRow(fenn) != null), "the member rows");
                Assert.Equal("Fenn", Text(MemberRow(fenn), "LabelPersonName"));
                Assert.Equal("LV15", Text(MemberRow(fenn), "LabelLevel"));
                // The position label joins a fixed text with the level: Fenn, entered without a
                // level, shows 2, and the president shows 0.
                Assert.Equal("*<28788>*2", Text(MemberRow(fenn), "LabelPositionName"));
                Assert.Equal("*<28788>*0", Text(MemberRow(Me), "LabelPositionName"));
                // Online count 1: of the four, only the device role has a connection to the
                // server.
                Assert.Equal("1*<28924>*", GameClient.Label("GuildPanel/Guilded/PersonListPanel/LabelCurOnlieVal"));
                // The role's own row offers neither mail nor friendship. Dara, already a friend,
                // offers mail only, and Fenn offers the friend button.
                Assert.False(MemberRow(Me).transform.Find("ButtonEmail").gameObject.activeSelf);
                Assert.False(MemberRow(Me).transform.Find("ButtonFriend").gameObject.activeSelf);
                Assert.True(MemberRow(dara).transform.Find("ButtonEmail").gameObject.activeSelf);
                Assert.False(MemberRow(dara).transform.Find("ButtonFriend").gameObject.activeSelf);
                Assert.True(MemberRow(fenn).transform.Find("ButtonFriend").gameObject.activeSelf);

                // friendship: asked of Fenn; refused for Evan, who is on the blacklist
                Press("OnApplyToFriend", WaitMemberRow(fenn).transform.Find("LabelGuid").gameObject);
                Assert.True(GameClient.WaitFor(() => Box() != null && Box().Contains("*<28891>*")), "the request sent");
                CloseBoxes();
                // The client shows its box before the server records the request, so the request
                // at Fenn is awaited rather than read at once.
                Assert.True(GameClient.WaitFor(() => Locked(() => fenn.FriendRequests.Contains(Me.Guid))), "the request waits at Fenn");
                // Evan is on the role's blacklist, so the client shows a notice instead of
                // sending, and no request reaches him.
                Press("OnApplyToFriend", WaitMemberRow(evan).transform.Find("LabelGuid").gameObject);
                Assert.True(GameClient.WaitFor(() => Box() != null && Box().Contains("*<28942>*")), "the blacklist notice");
                CloseBoxes();
                Assert.False(Locked(() => evan.FriendRequests.Contains(Me.Guid)));

                // mail to a friend
                Press("OnBiddingMail", WaitMemberRow(dara).transform.Find("LabelGuid").gameObject);
                Assert.True(GameClient.WaitFor(() => GameClient.UI("InputMailPanel/LabelPlayerName") != null && GameClient.Label("InputMailPanel/LabelPlayerName") == "Dara"), "the mail to Dara");
                Click("InputMailPanel", "OnInputPanelCloseClick");
                Assert.True(GameClient.WaitFor(() => GameClient.UI("InputMailPanel") == null), "mail closed");

                // kick Fenn: more → the delete confirmation → delete
                Press("OnClickMoreOperat", WaitMemberRow(fenn));
                Assert.True(GameClient.WaitFor(() => Active("SetPositionPanel") && GameClient.Label("GuildPanel/SetPositionPanel/LabelName") == "Fenn"), "Fenn's panel");
                // The president's delete button is enabled for a member at level 2.
                Assert.True(At("SetPositionPanel/ButtonDelete").GetComponent<UIButton>().isEnabled);
                // Two objects go with the press, Fenn's guid label and the confirmation panel to
                // show. Nothing is sent yet; only the confirmation opens.
                Press("OnConfirmationDelete", At("SetPositionPanel/LabelGuid"), At("SetPositionPanel/ConfirmationPanel"));
                Assert.True(Active("SetPositionPanel/ConfirmationPanel"));
                Assert.Equal("Fenn", GameClient.Label("GuildPanel/SetPositionPanel/ConfirmationPanel/LabelConfirmationUsName"));
                // The delete sends the kick: Fenn's row goes, three rows stay, and the server has
                // Fenn in no guild and three members.
                Press("OnDeletePerson", At("SetPositionPanel/LabelGuid"));
                Assert.True(GameClient.WaitFor(() => MemberRow(fenn) == null && Rows(MemberGrid).Count == 3), "Fenn's row gone");
                Assert.Null(GuildOf(fenn));
                Assert.Equal(3, Locked(() => g.Members.Count));
            }
            finally
            {
                CloseGuild();
                lock (W.Sync)
                {
                    // The friend and blacklist links made above are undone on the server, and the
                    // request sent to Fenn is dropped, so the next run starts clear.
                    Me.Friends.RemoveAll(l => l.Guid == dara.Guid);
                    dara.Friends.RemoveAll(l => l.Guid == Me.Guid);
                    Me.Blacklist.Remove(evan.Guid);
                    fenn.FriendRequests.Remove(Me.Guid);
                }
                // what the friend panel's delete buttons would undo on the client
                friends.itfListTagOwnFriendInfor.RemoveAll(f => f.strGuid == dara.Guid);
                friends.itfListTagBlackFriendInfor.RemoveAll(b => b.strGuid == evan.Guid);
                S.GuildQuit(Me);
            }
        }

        const string Overview = "Guilded/ConclusionPanel";

        // ---- overview and log; a member's own rights; the notice ----

        [Fact]
        public void TheOverviewShowsAMembersButtonsAndTheLogAndTheNoticeIsSentOnlyWhenChanged()
        {
            // Gale founds Larkspur and the device role joins at position level 1, so the overview
            // shows a member's view rather than the president's.
            PlayerState gale = Other("Gale", 30, 2, 1);
            GuildState g = Join("Larkspur", gale, 1);
            try
            {
                OpenGuilded(g);
                // The log must have Gale's founding line and the role's entry line. The wait
                // covers the log arriving after the panel opens.
                Assert.True(GameClient.WaitFor(() => Text(At(Overview), "LabeGuildLogContext").Contains("Gale +guild")), "the log");
                Assert.Contains(Me.Name + " +", Text(At(Overview), "LabeGuildLogContext"));
                Assert.Equal("2/30", Text(At(Overview), "LabelCurMax"));
                // a non-president: own rights asked (PlayerRequestRight), no president buttons
                Assert.True(GameClient.WaitFor(() => Sys.itfSelfInfo.selfPersionInfo.selfPosition.wightes.Contains(eWeightInfo.E_Edit_Anno)), "the member's rights");
                Assert.True(Active(Overview + "/ButtonMyWeight") && Active(Overview + "/ButtonExitGuild") && Active(Overview + "/ButtonApplyList"));
                // None of the president's three buttons may show for a member.
                Assert.False(Active(Overview + "/ButtonEditWeight") || Active(Overview + "/ButtonUnabelGuild") || Active(Overview + "/ButtonTransferGuild"));
                Assert.True(At(Overview + "/LabelAnnoContext").GetComponent<UIButton>().isEnabled);

                // the notice: the edit box shows the current one; an unchanged text is not sent
                Click("LabelAnnoContext", "OnClick");
                // The notice label's OnClick, then OnEditAnnoInfo, which fills the edit box with
                // the current notice; a new guild has an empty one.
                Click("GuildPanel", "OnEditAnnoInfo");
                Assert.Equal("", GameClient.Label("GuildPanel/EditGuildAnnoInfo/LabelAnnoVal"));
                // The log count is taken before both submits. The first sends the unchanged empty
                // text and the second the typed one. The final count of logs + 1 shows that only
                // the second reached the server.
                int logs = Locked(() => g.Logs.Count);
                Click("GuildPanel", "OnSubmitAnnoInfo", "EditGuildAnnoInfo/LabelAnnoVal");
                GameClient.Do("type GuildPanel/EditGuildAnnoInfo/LabelAnnoVal Meet at dusk");
                Click("GuildPanel", "OnSubmitAnnoInfo", "EditGuildAnnoInfo/LabelAnnoVal");
                Assert.True(GameClient.WaitFor(() => Text(At(Overview), "LabelAnnoContext") == "Meet at dusk"), "the new notice");
                Assert.Equal("Meet at dusk", Locked(() => g.Notice));
                Assert.Equal(logs + 1, Locked(() => g.Logs.Count));
            }
            finally
            {
                CloseGuild();
                S.GuildQuit(Me);
            }
        }

        // ---- donate; upgrade ----

        [Fact]
        public void DonatingIsBoundByTheDaysAllowanceAndTheGoldAndThePresidentUpgradesForDiamonds()
        {
            // A guild with no members besides the device role as president.
            GuildState g = Lead("Moorhall");
            int[] money = Money();
            // 700 gold and 100 diamonds: below both the day's donation allowance of 1000 and the
            // upgrade price of 500.
            S.SetMoney(Me, 700, 100);
            try
            {
                OpenGuilded(g);
                Assert.True(GameClient.WaitFor(() => GameClient.Label("GuildPanel/Public/LabelGold") == "700"), "the gold");
                Click("ButtonDonations", "OnClick");
                // RefreshDonations fills the box from the panel. What is left of today's allowance
                // shows 1000, and submit stays disabled with nothing entered.
                Press("RefreshDonations", At("DonationsPanel"));
                Assert.Equal("1000", GameClient.Label("GuildPanel/DonationsPanel/LabelDonationsToday"));
                Assert.False(At("DonationsPanel/ButtonSubmit").GetComponent<UIButton>().isEnabled);
                // Max takes the smaller of the allowance left and the gold: min(1000, 700) = 700.
                // Add then cannot raise it, so the input stays 700 and the add button is disabled.
                Press("OnClickDonatonsMax", At("DonationsPanel"));
                Assert.Equal("700", GameClient.Label("GuildPanel/DonationsPanel/LabelInputVal"));
                Press("OnClickDonatonsAdd", At("DonationsPanel"), At("DonationsPanel/LabelInputVal"));
                Assert.Equal("700", GameClient.Label("GuildPanel/DonationsPanel/LabelInputVal"));
                Assert.False(At("DonationsPanel/ButtonAdd").GetComponent<UIButton>().isEnabled);
                // Giving 700 raises both the role's and the guild's honor by 700 and takes the
                // gold to 0. The server records DonatedToday as 700.
                Click("GuildPanel", "OnDonation", "DonationsPanel/LabelInputVal");
                Assert.True(GameClient.WaitFor(() => Text(At(Overview), "LabelSelfHonorVal") == "700" && Text(At(Overview), "LabelGuildHonorVal") == "700"), "the honor");
                Assert.True(GameClient.WaitFor(() => GameClient.Label("GuildPanel/Public/LabelGold") == "0"), "the gold given");
                Assert.Equal(700, Locked(() => g.Member(Me.Guid).DonatedToday));
                Assert.Equal(700, Locked(() => g.Honor));
                // What is left of the allowance is now 1000 - 700 = 300.
                Press("RefreshDonations", At("DonationsPanel"));
                Assert.Equal("300", GameClient.Label("GuildPanel/DonationsPanel/LabelDonationsToday"));
                // more than what is left of today's allowance is not sent
                S.SetMoney(Me, 1000, 100);
                GameClient.Do("type GuildPanel/DonationsPanel/LabelInputVal 400");
                Click("GuildPanel", "OnDonation", "DonationsPanel/LabelInputVal");

                // upgrade: the cost; too few diamonds; then bought
                Assert.True(Active(Overview + "/SpriteUnVip"));
                Click("SpriteUnVip", "OnClick");
                Click("GuildPanel", "RefreshToVip");
                Assert.Equal("500", GameClient.Label("GuildPanel/ConfirmVipPanel/Label2VipCost"));
                // With 100 diamonds the upgrade is refused in a box.
                Click("GuildPanel", "OnToBeVipGuild");
                Assert.True(GameClient.WaitFor(() => Box() != null && Box().Contains("*<28941>*")), "too few diamonds");
                CloseBoxes();
                // With 600 diamonds, the wait for the label makes sure the client knows them
                // before the second try.
                S.SetMoney(Me, 1000, 600);
                Assert.True(GameClient.WaitFor(() => GameClient.Label("GuildPanel/Public/LabelDiamond") == "600"), "the diamonds");
                Click("GuildPanel", "OnToBeVipGuild");
                // After the upgrade the mark is gone, the cap goes from 30 to 50, the guild is at
                // level 1, and 600 - 500 = 100 diamonds are left.
                Assert.True(GameClient.WaitFor(() => !Active(Overview + "/SpriteUnVip") && Text(At(Overview), "LabelCurMax") == "1/50"), "the upgraded guild");
                Assert.Equal(1, Locked(() => g.Lv));
                Assert.Equal(100, Locked(() => Me.Db.diam));
                Assert.Equal(700, Locked(() => g.Member(Me.Guid).DonatedToday));
            }
            finally
            {
                S.SetMoney(Me, money[0], money[1]);
                CloseGuild();
                S.GuildQuit(Me);
            }
        }

        // ---- disband and cancel; leave ----

        [Fact]
        public void ThePresidentStartsAndStopsTheDisbandAndAMemberLeaves()
        {
            PlayerState hal = Other("Hal", 25, 3, 0), ivy = Other("Ivy", 28, 2, 1);
            GuildState g = Lead("Nettlefold", hal);
            try
            {
                OpenGuilded(g);
                // For the president, the disband button shows and the cancel button is hidden.
                Assert.True(Active(Overview + "/ButtonUnabelGuild") && !Active(Overview + "/ButtonCanelGuild"));
                // Disbanding does not end the guild at once. It sets DismissAt on the server,
                // swaps in the cancel button and shows its countdown, expected right after as
                // "23:00:00".
                Click("GuildPanel", "OnSubmitDeleteGuild");
                Assert.True(GameClient.WaitFor(() => Active(Overview + "/ButtonCanelGuild") && !Active(Overview + "/ButtonUnabelGuild")), "the disband pending");
                Assert.True(Locked(() => g.DismissAt) > 0);
                Assert.True(GameClient.WaitFor(() => GameClient.Label("GuildPanel/" + Overview + "/ButtonCanelGuild/LabelDeleteSurplus") == "23:00:00"), "the countdown");
                // Cancelling clears DismissAt to 0 and keeps the role in the same guild.
                Click("GuildPanel", "OnCanelDeleteGuild");
                Assert.True(GameClient.WaitFor(() => Active(Overview + "/ButtonUnabelGuild") && !Active(Overview + "/ButtonCanelGuild")), "the disband stopped");
                Assert.Equal(0, Locked(() => g.DismissAt));
                Assert.Same(g, GuildOf(Me));
                // The panel is closed first so that Join's LoginToCity finds the city without a
                // panel open.
                CloseGuild();

                // Ivy leads Oakshade and the device role enters at level 2, so the exit button
                // shows.
                GuildState oak = Join("Oakshade", ivy, 2);
                OpenGuilded(oak);
                Assert.True(Active(Overview + "/ButtonExitGuild"));
                // The exit confirm takes effect at once: the panel goes back to UnGuild with
                // Oakshade listed, and only Ivy is left in it.
                Click("GuildPanel", "OnExitGuildConfirm");
                Assert.True(GameClient.WaitFor(() => Active("UnGuild") && !Active("Guilded") && Row(ListGrid, "LabelGuildName", "Oakshade") != null), "the guild list again");
                Assert.Null(GuildOf(Me));
                Assert.Equal(1, Locked(() => oak.Members.Count));
            }
            finally
            {
                CloseGuild();
                S.GuildQuit(Me);
            }
        }

        const string PositionGrid = "EditWeightPanel/ScrollViewEditWeight/Grid";

        static GameObject PositionRow(int lv)
        {
            // Position rows are named "Position-" plus the level, so rows are found by level, not
            // by place.
            return Rows(PositionGrid).FirstOrDefault(r => r.name == "Position-" + lv);
        }

        // ---- positions: list, create, delete, rename, appoint ----

        [Fact]
        public void ThePresidentEditsThePositionsAndAppointsAMember()
        {
            PlayerState jade = Other("Jade", 19, 1, 1), kip = Other("Kip", 21, 2, 0);
            GuildState g = Lead("Pinecrest", jade, kip);
            try
            {
                OpenGuilded(g);
                Click("ButtonEditWeight", "OnClick");
                Click("GuildPanel", "InitPositionPanel");
                // Eleven rows are expected, one named per level. Level 2 lists two holders (Jade
                // and Kip). Level 1 can be deleted and has its first right toggled on. Level 3 has
                // an empty name, meaning no position there yet.
                Assert.True(GameClient.WaitFor(() => Rows(PositionGrid).Count == 11 && PositionRow(2) != null && Text(PositionRow(2), "LabelWeightName") == "*<28788>*2"), "the position rows");
                Assert.Equal("*<28788>*0", Text(PositionRow(0), "LabelWeightName"));
                Assert.Equal("2", Text(PositionRow(2), "LabelChildCount"));
                Assert.True(PositionRow(1).transform.Find("ButtonDeleteWeight").gameObject.activeSelf);
                Assert.True(PositionRow(1).transform.Find("ToggleWeight1").GetComponent<UIToggle>().value);
                Assert.False(PositionRow(2).transform.Find("ToggleWeight1").GetComponent<UIToggle>().value);
                Assert.Equal("", Text(PositionRow(3), "LabelWeightName"));

                // a new position at level 3, then deleted
                Press("OnCreatePosition", PositionRow(3).transform.Find("LabelPositionLevel").gameObject);
                Assert.True(GameClient.WaitFor(() => PositionRow(3) != null && Text(PositionRow(3), "LabelWeightName") == "*<28788>*3"), "position 3");
                Assert.NotNull(Locked(() => g.Right(3)));
                Press("OnDeletePosition", PositionRow(3).transform.Find("LabelPositionLevel").gameObject);
                Assert.True(GameClient.WaitFor(() => PositionRow(3) != null && Text(PositionRow(3), "LabelWeightName") == ""), "position 3 gone");
                Assert.Null(Locked(() => g.Right(3)));

                // rename level 1 (the name box), then level 2 with its rights (the rights box); an unchanged name is not sent
                Click("LabelWeightName", "OnClick");
                // The name label's OnClick, then OnEditPositionName for level 1: the name box
                // shows the current name, "Warden" is typed, and submit passes the level label.
                Press("OnEditPositionName", PositionRow(1).transform.Find("LabelPositionLevel").gameObject);
                Assert.Equal("*<28788>*1", GameClient.Label("GuildPanel/EditPositonName/LabelPositionName"));
                GameClient.Do("type GuildPanel/EditPositonName/LabelPositionName Warden");
                Click("GuildPanel", "OnSubmitPositionName", "EditPositonName/LabelPositionLevel");
                Assert.True(GameClient.WaitFor(() => Locked(() => g.Right(1).name) == "Warden" && Text(PositionRow(1), "LabelWeightName") == "Warden"), "level 1 renamed");
                Click("ButtonToEidt", "OnClick");
                // The rights box for level 2. Position6 is switched on directly on its UIToggle,
                // and the name "Scout" is typed. Submit passes the level and name labels, and the
                // server's right becomes Vote | UpgradeSkill.
                Press("OnEditPosition", PositionRow(2).transform.Find("LabelPositionLevel").gameObject);
                Assert.Equal("*<28788>*2", GameClient.Label("GuildPanel/EditPositonWeight/LabelCurPosName"));
                Assert.True(At("EditPositonWeight/Position6").GetComponent<UIToggle>().value == false);
                At("EditPositonWeight/Position6").GetComponent<UIToggle>().value = true;
                GameClient.Do("type GuildPanel/EditPositonWeight/LabelCurPosName Scout");
                Press("OnSubmiteEditPosition", At("EditPositonWeight/LabelPositionLevel"), At("EditPositonWeight/LabelCurPosName"));
                Assert.True(GameClient.WaitFor(() => Locked(() => g.Right(2).name) == "Scout" && Text(PositionRow(2), "LabelWeightName") == "Scout"), "level 2 renamed");
                Assert.Equal(GuildSetup.Vote | GuildSetup.UpgradeSkill, Locked(() => g.Right(2).right));

                // appoint Jade: more → one position up → set
                Click("Background1", "OnClick");
                Click("GuildPanel", "InitPersionListPanel");
                Press("OnClickMoreOperat", WaitMemberRow(jade));
                Assert.True(GameClient.WaitFor(() => Active("SetPositionPanel") && GameClient.Label("GuildPanel/SetPositionPanel/LabelName") == "Jade"), "Jade's panel");
                // Jade starts at level 2. Up shows level 1 with its name Warden and disables
                // itself there. Down returns to 2, and Up again sets 1 before OnSettingPosition
                // sends the guid and level.
                Assert.Equal("2", GameClient.Label("GuildPanel/SetPositionPanel/LabelPositionLevel"));
                Assert.True(At("SetPositionPanel/ButtonUp").GetComponent<UIButton>().isEnabled);
                Click("GuildPanel", "OnSetPositionUp", "SetPositionPanel/LabelPositionLevel");
                Assert.Equal("1", GameClient.Label("GuildPanel/SetPositionPanel/LabelPositionLevel"));
                Assert.Equal("Warden", GameClient.Label("GuildPanel/SetPositionPanel/LabelPositionValue"));
                Assert.False(At("SetPositionPanel/ButtonUp").GetComponent<UIButton>().isEnabled);
                Click("GuildPanel", "OnSetPositionDown", "SetPositionPanel/LabelPositionLevel");
                Assert.Equal("2", GameClient.Label("GuildPanel/SetPositionPanel/LabelPositionLevel"));
                Click("GuildPanel", "OnSetPositionUp", "SetPositionPanel/LabelPositionLevel");
                Press("OnSettingPosition", At("SetPositionPanel/LabelGuid"), At("SetPositionPanel/LabelPositionLevel"));
                Assert.True(GameClient.WaitFor(() => Locked(() => g.Member(jade.Guid).RightLv) == 1 && MemberRow(jade) != null && Text(MemberRow(jade), "LabelPositionName") == "Warden"), "Jade appointed");
                // Kip keeps level 2, so the appointment touched Jade alone.
                Assert.Equal(2, Locked(() => g.Member(kip.Guid).RightLv));
            }
            finally
            {
                CloseGuild();
                S.GuildQuit(Me);
            }
        }

        /// <summary>Another role playing on a second connection (visitor sign-in, enter game), speaking the client's framing; frames it gets are read and dropped.</summary>
        sealed class SecondClient : IDisposable
        {
            /// <summary>
            /// The socket and its stream. The constructor reads from the stream during login, then
            /// the background thread reads, while Send writes from the test's thread.
            /// </summary>
            readonly System.Net.Sockets.TcpClient m_tcp;
            readonly System.Net.Sockets.NetworkStream m_stream;

            public SecondClient(PlayerState p)
            {
                // Connects to the in-process server on its port. The 5-second read timeout makes a
                // missing reply fail with an IOException instead of hanging.
                m_tcp = new System.Net.Sockets.TcpClient("127.0.0.1", S.Port);
                m_stream = m_tcp.GetStream();
                m_stream.ReadTimeout = 5000;
                // The device id is the User stored on the account's Visitor channel; First throws
                // when the account has none.
                string device = Locked(() => p.Account.Channels.First(c => c.Name == "Visitor").User);
                // Login runs in order: visitor login, then the server list; the request for game
                // 1, then a token; entering the game with the token, then PlayerOK. Each Expect
                // skips frames of other ids until the one wanted.
                Send(MsgId.eMsgType.C2L_LOGIN_Visitor, new LoginMsg.MsgC2L_LOGIN_Visitor { said = device });
                Expect<LoginMsg.MsgL2C_LOGIN_GameServList>(MsgId.eMsgType.L2C_LOGIN_GameServList);
                Send(MsgId.eMsgType.C2L_LOGIN_ReqGameServ, new LoginMsg.MsgC2L_LOGIN_ReqGameServ { gameid = 1 });
                string token = Expect<LoginMsg.MsgL2C_LOGIN_GameServInfo>(MsgId.eMsgType.L2C_LOGIN_GameServInfo).token;
                Send(MsgId.eMsgType.C2S_LOGIN_EnterGame, new GameMsg.MsgC2S_LOGIN_EnterGame { token = token });
                Expect<object>(MsgId.eMsgType.S2C_LOGIN_PlayerOK);
                // After login, a background thread reads every frame and drops it, since id -1
                // matches none. The loop ends at the first exception, such as a closed connection
                // or a timed-out read, which the catch swallows. IsBackground keeps the thread
                // from holding the process open.
                new System.Threading.Thread(() => { try { while (true) Expect<object>((MsgId.eMsgType)(-1)); } catch (Exception) { } }) { IsBackground = true }.Start();
            }

            /// <summary>
            /// A frame is the body length, then the message id, each as four bytes from
            /// BitConverter in the machine's byte order, then the protobuf body. A 12-byte body
            /// goes out as 20 bytes. NonGeneric serializes by body's runtime type.
            /// </summary>
            public void Send(MsgId.eMsgType id, object body)
            {
                System.IO.MemoryStream ms = new System.IO.MemoryStream();
                ProtoBuf.Serializer.NonGeneric.Serialize(ms, body);
                byte[] data = ms.ToArray();
                m_stream.Write(BitConverter.GetBytes(data.Length), 0, 4);
                m_stream.Write(BitConverter.GetBytes((int)id), 0, 4);
                m_stream.Write(data, 0, data.Length);
            }

            /// <summary>
            /// Reads whole frames, skipping those of other ids. Each skipped body is still read so
            /// the stream stays on a frame boundary. When T is object, the matching body is not
            /// parsed and null comes back.
            /// </summary>
            T Expect<T>(MsgId.eMsgType id) where T : class
            {
                while (true)
                {
                    byte[] head = Read(8);
                    byte[] body = Read(BitConverter.ToInt32(head, 0));
                    if (BitConverter.ToInt32(head, 4) != (int)id)
                        continue;
                    return typeof(T) == typeof(object) ? null : ProtoBuf.Serializer.Deserialize<T>(new System.IO.MemoryStream(body));
                }
            }

            /// <summary>
            /// A stream read may return fewer bytes than asked, so it loops until len bytes are in.
            /// A read of 0 means the peer closed and ends in an IOException.
            /// </summary>
            byte[] Read(int len)
            {
                byte[] buf = new byte[len];
                for (int n = 0; n < len; )
                {
                    int r = m_stream.Read(buf, n, len - n);
                    if (r <= 0)
                        throw new System.IO.IOException("connection closed");
                    n += r;
                }
                return buf;
            }

            public void Dispose()
            {
                // Closing the client ends the connection, so the background reader's next read
                // fails and its loop ends.
                m_tcp.Close();
            }
        }

        const string ApplyGrid = "ApplyList/ApplyScrollView/Grid";

        // ---- applications: the list, accept, refuse ----

        [Fact]
        public void ApplicationsArriveAndThePresidentAcceptsOneAndRefusesAnother()
        {
            // Lena and Milo leave any guild first so their join requests can go through; the guild
            // has the device role alone.
            PlayerState lena = Other("Lena", 16, 3, 1), milo = Other("Milo", 24, 1, 0);
            S.GuildQuit(lena);
            S.GuildQuit(milo);
            GuildState g = Lead("Quillmarch");
            try
            {
                OpenGuilded(g);
                // No new-application mark before any request arrives.
                Assert.False(Active(Overview + "/SpriteTipsIcon"));
                // The using blocks close both connections at the block's end, even when an assert
                // inside fails.
                using (SecondClient l = new SecondClient(lena))
                using (SecondClient m = new SecondClient(milo))
                {
                    // Each second connection sends a join request for the guild's Guid. The wait
                    // needs both on the server and the mark shown on the client.
                    l.Send(MsgId.eMsgType.C2S_Guild_RequestJoin, new GameMsg.MsgC2S_Guild_RequestJoin { guildguid = g.Guid });
                    m.Send(MsgId.eMsgType.C2S_Guild_RequestJoin, new GameMsg.MsgC2S_Guild_RequestJoin { guildguid = g.Guid });
                    Assert.True(GameClient.WaitFor(() => Active(Overview + "/SpriteTipsIcon") && Locked(() => g.Requests.Count) == 2), "the new applications' mark");

                    Click("ButtonApplyList", "OnClick");
                    // The apply-list button's OnClick, then InitApplyLsit, which fills the rows.
                    Click("GuildPanel", "InitApplyLsit");
                    Assert.True(GameClient.WaitFor(() => Rows(ApplyGrid).Count == 2 && Row(ApplyGrid, "LabelUserName", "Lena") != null && Row(ApplyGrid, "LabelUserName", "Milo") != null), "the applications");
                    Assert.Equal("LV16", Text(Row(ApplyGrid, "LabelUserName", "Lena"), "LabelLevel"));

                    GameObject lenaRow = Row(ApplyGrid, "LabelUserName", "Lena");
                    // Accepting passes the row's guid and name labels. Lena's row goes, Milo's
                    // stays, Lena is in the guild on the server, and the overview shows 2/30.
                    Press("OnApplyOtherPerson", lenaRow.transform.Find("LabelGuid").gameObject, lenaRow.transform.Find("LabelUserName").gameObject);
                    Assert.True(GameClient.WaitFor(() => Rows(ApplyGrid).Count == 1 && Row(ApplyGrid, "LabelUserName", "Milo") != null), "Lena taken in");
                    Assert.Same(g, GuildOf(lena));
                    Assert.True(GameClient.WaitFor(() => Text(At(Overview), "LabelCurMax") == "2/30"), "two members");

                    GameObject miloRow = Row(ApplyGrid, "LabelUserName", "Milo");
                    // Refusing Milo empties the list and the server's requests, leaves him in no
                    // guild, and takes the mark away.
                    Press("OnRefusedOtherPerson", miloRow.transform.Find("LabelGuid").gameObject, miloRow.transform.Find("LabelUserName").gameObject);
                    Assert.True(GameClient.WaitFor(() => Rows(ApplyGrid).Count == 0), "Milo refused");
                    Assert.Null(GuildOf(milo));
                    Assert.Empty(Locked(() => g.Requests));
                    Assert.True(GameClient.WaitFor(() => !Active(Overview + "/SpriteTipsIcon")), "no new applications");
                }
            }
            finally
            {
                CloseGuild();
                S.GuildQuit(Me);
                // Lena joined here, so she leaves too; Milo never joined.
                S.GuildQuit(lena);
            }
        }

        const string TransferGrid = "TransferPanel/ScrollViewTransfer/Grid";
        const string VoteGrid = "VotePanel/ScrollViewVote/Grid";

        // ---- leader handover and cancel; the leader vote ----

        [Fact]
        public void ThePresidentHandsOverAndTakesItBackAndAMemberVotesInTheLeaderVote()
        {
            // Orin and Pia are made for the vote part; the handover guild has Nora alone as a
            // member.
            PlayerState nora = Other("Nora", 27, 2, 1), orin = Other("Orin", 33, 3, 0), pia = Other("Pia", 26, 1, 1);
            GuildState g = Lead("Rivenhold", nora);
            try
            {
                OpenGuilded(g);
                Assert.True(Active(Overview + "/ButtonTransferGuild"));
                Click("ButtonTransferGuild", "OnClick");
                Click("GuildPanel", "OnInitTransferData");
                // The handover list holds only Nora, so the president is not listed. The row is
                // named by her Guid, checked next.
                Assert.True(GameClient.WaitFor(() => Rows(TransferGrid).Count == 1 && Text(Rows(TransferGrid)[0], "LabelUserName") == "Nora"), "the handover list");
                GameObject row = Rows(TransferGrid)[0];
                Assert.Equal(nora.Guid, row.name);
                Assert.True(row.transform.Find("ButtonTransfer").gameObject.activeSelf && !row.transform.Find("ButtonCanelTransfer").gameObject.activeSelf);
                // ConfirmTransfer opens the confirmation for the row; OnTransfer then sends the
                // target from the confirmation's target label.
                Press("ConfirmTransfer", At("TransferPanel/ConfirmTransferPanel"), row);
                Click("GuildPanel", "OnTransfer", "TransferPanel/ConfirmTransferPanel/LabelTargetId");
                // The row swaps to its cancel button and shows the time left. The server holds
                // Nora in ChangeLeaderTo and the client in setTargetPresident.
                Assert.True(GameClient.WaitFor(() => row.transform.Find("ButtonCanelTransfer").gameObject.activeSelf && !row.transform.Find("ButtonTransfer").gameObject.activeSelf), "the handover pending");
                Assert.True(row.transform.Find("LabelSurplusTime").gameObject.activeSelf);
                Assert.Equal(nora.Guid, Locked(() => g.ChangeLeaderTo));
                Assert.Equal(nora.Guid, Sys.itfSelfInfo.setTargetPresident);
                // Withdrawing empties ChangeLeaderTo on the server, and the device role stays
                // president at level 0.
                Press("OnCanelTransfer", row);
                Assert.True(GameClient.WaitFor(() => row.transform.Find("ButtonTransfer").gameObject.activeSelf && !row.transform.Find("ButtonCanelTransfer").gameObject.activeSelf), "the handover withdrawn");
                Assert.Equal("", Locked(() => g.ChangeLeaderTo));
                Assert.Equal(0, Locked(() => g.Member(Me.Guid).RightLv));
                Click("GuildPanel", "OnTransferClose");
                CloseGuild();

                // the vote: Pia stands; Tester (a voter) votes for her
                GuildState sable = Join("Sablewood", orin, 2, pia);
                // Orin leads Sablewood, with Pia and then the device role at level 2. Pia gets one
                // vote before the vote starts; she is then the one candidate listed.
                lock (W.Sync)
                    sable.Member(pia.Guid).Votes = 1;
                S.GuildStartVote(sable);
                // GuildStartVote on the server; the client's bVote flag shows the start has
                // reached it.
                Assert.True(GameClient.WaitFor(() => Sys.itfSelfInfo.selfGuild.bVote), "the vote started");
                OpenGuilded(sable);
                Assert.True(GameClient.WaitFor(() => Active(Overview + "/ButtonVoteGuild")), "the vote button");
                Click("ButtonVoteGuild", "OnClick");
                Click("GuildPanel", "InitVotePanel");
                Assert.True(GameClient.WaitFor(() => Rows(VoteGrid).Count == 1 && Text(Rows(VoteGrid)[0], "LabelUserName") == "Pia"), "the candidates");
                GameObject piaRow = Rows(VoteGrid)[0];
                Assert.True(piaRow.transform.Find("ButtonVote").GetComponent<UIButton>().isEnabled);
                Assert.True(At("VotePanel/ButtonSelfVote").GetComponent<UIButton>().isEnabled);
                // The vote path is the grid row named by Pia's Guid. After voting, both her vote
                // button and the self-vote button are disabled. Her count goes from 1 to 2, and
                // the server records the device role's vote for her.
                Click("GuildPanel", "OnVoteTarget", "VotePanel/ScrollViewVote/Grid/" + pia.Guid);
                Assert.True(GameClient.WaitFor(() => !piaRow.transform.Find("ButtonVote").GetComponent<UIButton>().isEnabled && !At("VotePanel/ButtonSelfVote").GetComponent<UIButton>().isEnabled), "voted");
                Assert.Equal(2, Sys.transferList.Find(c => c.userGuid == pia.Guid).voteCount);
                Assert.Equal(pia.Guid, Locked(() => sable.Member(Me.Guid).Voted));
                Assert.Equal(2, Locked(() => sable.Member(pia.Guid).Votes));
                Click("GuildPanel", "OnVoteClose");
            }
            finally
            {
                CloseGuild();
                S.GuildQuit(Me);
            }
        }

        const string SkillGrid = "Guilded/SkillListPanel/ScrollViewSkillList/Grid";

        static GameObject SkillRow(int skillId)
        {
            return Rows(SkillGrid).FirstOrDefault(r => r.name == "Skill-" + skillId);
        }

        // ---- skills trained with guild honor; explore ----

        [Fact]
        public void GuildHonorTrainsASkillUpToWhatThereIsAndAnExploreBringsItsReward()
        {
            // The device role alone as president; honor is set on the server right after.
            GuildState g = Lead("Thornwick");
            lock (W.Sync)
            {
                // The guild gets 50 honor and the role 20. GuildSendData pushes them so the
                // client's labels and Max button use these figures.
                g.Honor = 50;
                g.Member(Me.Guid).Honor = 20;
            }
            int[] money = Money();
            S.SetMoney(Me, 1000, 100);
            S.GuildSendData(Me);
            Assert.True(GameClient.WaitFor(() => Sys.itfSelfInfo.selfGuild.guildHonor == 50 && Sys.itfSelfInfo.selfPersionInfo.selfHonor == 20), "the honor");
            try
            {
                OpenGuilded(g);
                Click("Background5", "OnClick");
                Click("GuildPanel", "InitGuildSkill");
                // Skill rows are named "Skill-" plus a skill id. Rows 19101 and 19201 must be
                // drawn before any checks.
                Assert.True(GameClient.WaitFor(() => SkillRow(19101) != null && SkillRow(19201) != null), "the skill rows");
                // Row 19101 shows Lv.1 at 0%. Its id label reads 19102, the id its training sends,
                // not the row's own name.
                Assert.Equal("Lv.1", Text(SkillRow(19101), "LabelLevel"));
                Assert.Equal("0%", Text(SkillRow(19101), "LabelExpPerc"));
                Assert.Equal("*<19102>*", Text(SkillRow(19101), "LabelSkillName"));
                Assert.Equal("19102", Text(SkillRow(19101), "LabelSkillId"));
                Assert.True(SkillRow(19101).transform.Find("ButtonTraining").GetComponent<UIButton>().isEnabled);

                // Training opens with id 19102 and the guild's 50 honor. Max fills 50, all there
                // is, so Add cannot raise it and is disabled.
                Click("ButtonTraining", "OnClick");
                Press("InitUpLevelSkill", SkillRow(19101).transform.Find("LabelSkillId").gameObject);
                Assert.Equal("19102", GameClient.Label("GuildPanel/UpSkillLevelPanel/LabelSkillId"));
                Assert.Equal("50", GameClient.Label("GuildPanel/UpSkillLevelPanel/LabelCurGuildHonor"));
                Click("GuildPanel", "OnUpSkillMaxClick", "UpSkillLevelPanel/LabelInputVal");
                Assert.Equal("50", GameClient.Label("GuildPanel/UpSkillLevelPanel/LabelInputVal"));
                Click("GuildPanel", "OnUpSkillAddClick", "UpSkillLevelPanel/LabelInputVal");
                Assert.Equal("50", GameClient.Label("GuildPanel/UpSkillLevelPanel/LabelInputVal"));
                Assert.False(At("UpSkillLevelPanel/ButtonAdd").GetComponent<UIButton>().isEnabled);
                // Training spends the 50 honor: the row shows 50%, the guild's honor is 0, and the
                // first skill's exp is 50.
                Press("OnSubmitUpSkill", At("UpSkillLevelPanel/LabelSkillId"), At("UpSkillLevelPanel/LabelInputVal"));
                Assert.True(GameClient.WaitFor(() => SkillRow(19101) != null && Text(SkillRow(19101), "LabelExpPerc") == "50%"), "the skill trained");
                Assert.True(GameClient.WaitFor(() => Text(At("Guilded/SkillListPanel"), "LabelGuildHonorVal") == "0"), "the honor spent");
                Assert.Equal(0, Locked(() => g.Honor));
                Assert.Equal(50, Locked(() => g.Skills[0].Exp));

                // more honor fills the bar: the row shows the next level at once, and its training sends the new skill's next id
                foreach (int[] step in new[] { new[] { 19101, 60, 19102, 10 }, new[] { 19102, 10, 19102, 20 } })
                {
                    // Each step is {row's skill id, honor given, row expected after, percent}.
                    // First, 60 on 19101 at 50 makes 110, shown as row 19102 at Lv.2 and 10%. Then
                    // 10 more on 19102 gives 20%. Both show id 19103. The honor is set on the
                    // server, pushed, and awaited so Max fills it.
                    lock (W.Sync) g.Honor = step[1];
                    S.Push(Me, MsgId.eMsgType.S2C_Guild_GuildHonorChange, new GameMsg.MsgS2C_Guild_GuildHonorChange { honor = step[1] });
                    Assert.True(GameClient.WaitFor(() => Sys.itfSelfInfo.selfGuild.guildHonor == step[1]), "the honor");
                    Press("InitUpLevelSkill", SkillRow(step[0]).transform.Find("LabelSkillId").gameObject);
                    Click("GuildPanel", "OnUpSkillMaxClick", "UpSkillLevelPanel/LabelInputVal");
                    Press("OnSubmitUpSkill", At("UpSkillLevelPanel/LabelSkillId"), At("UpSkillLevelPanel/LabelInputVal"));
                    Assert.True(GameClient.WaitFor(() => SkillRow(step[2]) != null && Text(SkillRow(step[2]), "LabelExpPerc") == step[3] + "%"), "the skill trained to " + step[3] + "%");
                    Assert.Equal("Lv.2", Text(SkillRow(step[2]), "LabelLevel"));
                    Assert.Equal("19103", Text(SkillRow(step[2]), "LabelSkillId"));
                }
                // After both steps the first skill's exp on the server is 20, the 20% the row
                // shows.
                Assert.Equal(20, Locked(() => g.Skills[0].Exp));

                // explore: the own honor pays; the reward pops up
                Click("Background6", "OnClick");
                // The explore tab's OnClick, then OnInitAdvent; the explore button is enabled.
                // Boxes are closed first so that the reward pop-up after the start is the only
                // one.
                Click("GuildPanel", "OnInitAdvent");
                Assert.True(At("Guilded/AdventPanel/ButtonAdvent").GetComponent<UIButton>().isEnabled);
                CloseBoxes();
                Click("GuildPanel", "OnStartAdvent");
                Assert.True(GameClient.WaitFor(() => GameClient.UI("ShowRewardPanel/ObjRewardPanel/LabelNameAndOther") != null && GameClient.Label("ShowRewardPanel/ObjRewardPanel/LabelNameAndOther") == "*<28410>*x500"), "the reward");
                // Exploring takes the role's own honor from 20 to 10 and its gold from 1000 to
                // 1500, the x500 the reward shows.
                Assert.Equal(10, Locked(() => g.Member(Me.Guid).Honor));
                Assert.Equal(1500, Locked(() => Me.Db.gold));
                // The drawn label ends in a space, so the exact text matches "10 ".
                Assert.True(GameClient.WaitFor(() => Text(At("Guilded/AdventPanel"), "LabelSelfHonorVal") == "10 "), "the own honor spent");
                CloseBoxes();
                Assert.Null(GameClient.UI("ShowRewardPanel"));
            }
            finally
            {
                S.SetMoney(Me, money[0], money[1]);
                CloseGuild();
                S.GuildQuit(Me);
            }
        }

        const string ShopGrid = "Guilded/ActiveShopPanel/ScrollViewShop/Grid";

        static GameObject DropRow(string dropId)
        {
            // Drop rows are found by their GUID label, which holds the drop's Id.
            return Rows(ShopGrid).FirstOrDefault(r => Text(r, "LabelGUID") == dropId);
        }

        // ---- the DKP auction ----

        [Fact]
        public void TheDkpAuctionListsTheDropsAndABidAboveThePriceTakesTheLead()
        {
            PlayerState quinn = Other("Quinn", 29, 3, 1);
            GuildState g = Lead("Umberfen", quinn);
            GuildDrop free, taken;
            lock (W.Sync)
            {
                // Two drops on the guild. The free one has no bidder and a start price of 5. The
                // taken one is led by Quinn at 8 and lists him as a bidder. Both end 3600 after
                // World.Now(). The role gets 30 DKP.
                free = new GuildDrop { Id = W.NewId("D"), GoodsId = 63001, StartPrice = 5, EndAt = World.Now() + 3600 };
                taken = new GuildDrop { Id = W.NewId("D"), GoodsId = 63002, StartPrice = 5, Price = 8, Pricer = quinn.Guid, PricerName = "Quinn", EndAt = World.Now() + 3600 };
                taken.Bidders.Add(quinn.Guid);
                g.Drops.Add(free);
                g.Drops.Add(taken);
                g.Member(Me.Guid).Dkp = 30;
            }
            // GuildSendData pushes the drops and DKP, and the client's dkpVal is awaited before
            // the panel opens.
            S.GuildSendData(Me);
            Assert.True(GameClient.WaitFor(() => Sys.itfSelfInfo.dkpVal == 30), "the DKP");
            try
            {
                OpenGuilded(g);
                Click("Background4", "OnClick");
                // The activity tab, then the shop button, then OnInitActivityShop, which fills the
                // drop rows.
                Click("ButtonShop", "OnClick");
                Click("GuildPanel", "OnInitActivityShop");
                Assert.True(GameClient.WaitFor(() => DropRow(free.Id) != null && DropRow(taken.Id) != null), "the drops");
                Assert.Equal("30", GameClient.Label("GuildPanel/Guilded/ActiveShopPanel/LabelDKPVal"));
                // SpriteNew shows only on the drop nobody has bid on.
                Assert.True(DropRow(free.Id).transform.Find("SpriteNew").gameObject.activeSelf);
                Assert.False(DropRow(taken.Id).transform.Find("SpriteNew").gameObject.activeSelf);

                // Selecting the taken drop shows its leading bidder and price and enables the mail
                // button.
                Press("OnActivityShopItemClick", DropRow(taken.Id));
                Assert.Equal("Quinn", GameClient.Label("GuildPanel/Guilded/ActiveShopPanel/LabelLastName"));
                Assert.Equal("8", GameClient.Label("GuildPanel/Guilded/ActiveShopPanel/LabelPriceVal"));
                Assert.True(At("Guilded/ActiveShopPanel/ButtonMail").GetComponent<UIButton>().isEnabled);
                // Selecting the free drop puts its Id in the selection label, shows the start
                // price 5 as the minimum, enables Buy and marks the row selected.
                Press("OnActivityShopItemClick", DropRow(free.Id));
                Assert.Equal(free.Id, GameClient.Label("GuildPanel/Guilded/ActiveShopPanel/LabelCurSelectGuid"));
                Assert.Equal("5", GameClient.Label("GuildPanel/Guilded/ActiveShopPanel/LabelMinPriceVal"));
                Assert.True(At("Guilded/ActiveShopPanel/ButtonBuy").GetComponent<UIButton>().isEnabled);
                Assert.True(DropRow(free.Id).transform.Find("SpriteSelected").gameObject.activeSelf);

                // the bid: starts at the start price, raised by one, sent
                Click("GuildPanel", "OnInitShopBid");
                // The bid box starts at the start price 5 with submit disabled. One Add makes 6
                // and enables it.
                Assert.Equal("5", GameClient.Label("GuildPanel/Guilded/ActiveShopPanel/BidPanel/LabelInputVal"));
                Assert.False(At("Guilded/ActiveShopPanel/BidPanel/ButtonSubmit").GetComponent<UIButton>().isEnabled);
                Click("GuildPanel", "OnBidAddClick");
                Assert.Equal("6", GameClient.Label("GuildPanel/Guilded/ActiveShopPanel/BidPanel/LabelInputVal"));
                Assert.True(At("Guilded/ActiveShopPanel/BidPanel/ButtonSubmit").GetComponent<UIButton>().isEnabled);
                // The bid of 6 takes the lead: the row shows the lead sprite, DKP goes from 30 to
                // 24, and the server records the role as Pricer at 6.
                Click("GuildPanel", "SubmitActiviBid", "Guilded/ActiveShopPanel/BidPanel/LabelInputVal");
                Assert.True(GameClient.WaitFor(() => DropRow(free.Id) != null && DropRow(free.Id).transform.Find("SpriteLead").gameObject.activeSelf
                    && GameClient.Label("GuildPanel/Guilded/ActiveShopPanel/LabelDKPVal") == "24"), "the lead");
                Assert.Equal(Me.Guid, Locked(() => free.Pricer));
                Assert.Equal(6, Locked(() => free.Price));
                Assert.Equal(24, Locked(() => g.Member(Me.Guid).Dkp));
                Click("GuildPanel", "OnActivityClose");
            }
            finally
            {
                // A tips panel left on top is dismissed by its back button before the usual close.
                if (GameClient.UI("TipsPanel") != null)
                    GameClient.Do("click TipsPanel OnBackClick");
                CloseGuild();
                S.GuildQuit(Me);
            }
        }

        static BaseMap CurrentMap()
        {
            // Null when the Global singleton holds no MapSys; the is-checks below then read false.
            MapSys maps = Global.GetSingel().GetSys(GlobalSys.Map) as MapSys;
            return maps != null ? maps.itfMap : null;
        }

        /// <summary>The battle panel is up and its Start has filled it.</summary>
        static bool BattlePanelUp()
        {
            // Checks the name label is filled, not only present, since the label shows before
            // Start fills it.
            return GameClient.UI("BattlePanel/ButtonHeadInfor/LabelName") != null && GameClient.Label("BattlePanel/ButtonHeadInfor/LabelName") != "";
        }

        /// <summary>Player entities of the map other than the main player.</summary>
        static List<Player> OtherPlayers()
        {
            List<Player> all = new List<Player>();
            // A null list gives an empty result. The main player, dead entities and anything that
            // is not a Player are left out, so one foe or teammate on the map gives a count of 1.
            List<AnyPlay.Entity> list = EntityManager.GetSingel().GetListData(eEntityType.E_ET_PLAYER);
            if (list != null)
                foreach (AnyPlay.Entity e in list)
                    if (e != Global.GetSingel().itfMianPlayer && !e.itfDead && e is Player)
                        all.Add((Player)e);
            return all;
        }

        // ---- guild pvp: the fight page, a fight bought, a fight on the GuildPVP map and its end ----

        [Fact]
        public void AGuildFightIsBoughtFoughtOnTheGuildPvpMapAndItsEndIsReported()
        {
            // Wren, at level 1, founds Vexmoor after any old Vexmoor is removed; this is the guild
            // the fight is against.
            PlayerState wren = Other("Wren", 1, 1, 0);
            S.GuildQuit(wren);
            lock (W.Sync)
                W.Guilds.Guilds.RemoveAll(o => o.Name == "Vexmoor");
            GuildState foe = S.GuildFound(wren, "Vexmoor");
            GuildState g = Lead("Yarrowby");
            int[] money = Money();
            S.SetMoney(Me, 1000, 100);
            // No fights left, on the server and in the client through a player update, so the page
            // shows 0 and the start button is disabled.
            lock (W.Sync)
                Me.Db.guildpvplefttimes = 0;
            S.Push(Me, MsgId.eMsgType.S2C_Player_Update, new GameMsg.MsgS2C_Player_Update { playerguid = Me.Guid, gsplayer = new GameDef.GSPlayer { dbplayer = new GameDef.DBPlayer { guildpvplefttimes = 0 } } });
            // The expected rank is the number of guilds on Server 1, so the just-founded Yarrowby
            // must rank last, for example NO.5 with five guilds.
            int rank = Locked(() => W.Guilds.Guilds.Count(o => o.GameId == 1));
            try
            {
                OpenGuilded(g);
                Click("Background3", "OnClick");
                Click("GuildPanel", "InitGuildFight");
                Assert.True(GameClient.WaitFor(() => Text(At("Guilded/FightPanel"), "LabelRankVal") == "NO." + rank), "the ranking");
                Assert.Equal("0", Text(At("Guilded/FightPanel"), "LabelHasedCount"));
                Assert.False(At("Guilded/FightPanel/ButtonStartFight").GetComponent<UIButton>().isEnabled);
                Assert.Equal(Me.Name, Text(At("Guilded/FightPanel"), "LabelPlayerName"));

                // Buying a fight first asks its price in a box. Its OK buys one, enables the start
                // button, and takes the diamonds from 100 to 80.
                Click("GuildPanel", "OnAddFightCount");
                Assert.True(GameClient.WaitFor(() => Box() != null && Box().Contains("*<28888>*")), "the price asked");
                Click("MessageBoxPanel", "OnBtnOKClick");
                Assert.True(GameClient.WaitFor(() => Text(At("Guilded/FightPanel"), "LabelHasedCount") == "1" && At("Guilded/FightPanel/ButtonStartFight").GetComponent<UIButton>().isEnabled), "a fight bought");
                Assert.Equal(80, Locked(() => Me.Db.diam));

                // Starting loads the GuildPVPMap with Wren as the one other player. The server
                // sets her as the role's target, and fights left drops back to 0 as the bought one
                // is used.
                Click("GuildPanel", "OnStartFight");
                Assert.True(GameClient.WaitFor(() => CurrentMap() is GuildPVPMap && OtherPlayers().Count == 1 && BattlePanelUp(), 20), "the fight on the guild pvp map");
                Assert.Equal(wren.Guid, Locked(() => g.Member(Me.Guid).PvpTarget));
                Assert.Equal(0, Locked(() => Me.Db.guildpvplefttimes));
                Assert.Equal("Wren", OtherPlayers()[0].itfDynPropert.ToString(ePlayerDynPropert.NAME));

                // the foe falls: the result box; its OK reports the end (PvpCloseFight) and the client goes back
                EntityManager.GetSingel().DestoryEntity(OtherPlayers()[0].itfDynPropert.ToString(ePlayerDynPropert.GUID));
                Assert.True(GameClient.WaitFor(() => Box() != null), "the result");
                Click("MessageBoxPanel", "OnBtnOKClick");
                Assert.True(GameClient.WaitFor(() => CurrentMap() is MajorCity && GameClient.UI("GuildPanel") != null && GameClient.Label("GuildPanel/Public/LabelGold") != "", 20), "back at the guild panel");
                Assert.Equal("", Locked(() => g.Member(Me.Guid).PvpTarget));
                Assert.Equal(2, Locked(() => g.Member(Me.Guid).LightBadge));
                Assert.Single(Locked(() => g.Member(Me.Guid).PvpInfo.ToList()));
                Click("GuildPanel", "InitGuildFight");
                Assert.True(GameClient.WaitFor(() => Text(At("Guilded/FightPanel"), "LabelLightCount") == "2" && Text(At("Guilded/FightPanel"), "LabelHistory").Contains("Wren 1")), "the fight's outcome");
            }
            finally
            {
                S.SetMoney(Me, money[0], money[1]);
                CloseGuild();
                S.GuildQuit(Me);
                S.GuildQuit(wren);
            }
        }

        const string TeamGrid = "Guilded/JoinTeamPanel/Scroll View/Grid";

        // ---- the guild activity: the cell, a move, a team fight on the Guild map and its end ----

        [Fact]
        public void TheActivityMovesToTheNextCellAndATeamFightsItsMonsterOnTheGuildMap()
        {
            PlayerState xan = Other("Xan", 20, 2, 0);
            GuildState g = Lead("Wolfden", xan);
            lock (W.Sync)
            {
                // W.Guilds.Cell(g) is called on the guild first. Setting CellLeft[0, 0] to 0 then
                // makes the start cell count as cleared, as the open moves show.
                W.Guilds.Cell(g);
                g.CellLeft[0, 0] = 0;
            }
            try
            {
                OpenGuilded(g);
                Click("Background4", "OnClick");
                Click("GuildPanel", "OnInitActivityData");
                // The cell's name, type and count are expected as drawn, with the current monster
                // shown.
                Assert.True(GameClient.WaitFor(() => Text(At("Guilded/ActivePanel"), "LabelNameVal") == "*<31301>*"), "the cell");
                Assert.Equal("*<28885>*", Text(At("Guilded/ActivePanel"), "LabelTypeVal"));
                Assert.Equal("0", Text(At("Guilded/ActivePanel"), "LabelNumVal"));
                Assert.True(Active("Guilded/ActivePanel/AninationRoot/CurMonster"));

                // the cell is cleared: down and right are open; move right
                Click("GuildPanel", "OnInitActivityMove");
                // A move button counts as open when its UIButton is enabled.
                Func<string, bool> open = b => At("Guilded/ActivePanel/MoveGroup/" + b).GetComponent<UIButton>().isEnabled;
                // From the cleared corner cell only right and down are open.
                Assert.True(GameClient.WaitFor(() => open("ButtonRight") && open("ButtonDown") && !open("ButtonUp") && !open("ButtonLeft")), "the ways on");
                // Moving right sets CellX to 1 and shows a count of 3. The end of the test checks
                // that count as CellLeft[0, 1], so the second index follows CellX.
                Press("OnActivityMove", At("Guilded/ActivePanel/MoveGroup/ButtonRight"));
                Assert.True(GameClient.WaitFor(() => Text(At("Guilded/ActivePanel"), "LabelNumVal") == "3"), "the next cell");
                Assert.Equal(1, Locked(() => g.CellX));

                // a team: Xan picked, then the group start
                Click("ButtonFight", "OnClick");
                // The fight button, then the group start, then InitGroupActivity. Battle stays
                // disabled until a member is picked.
                Click("ButtonGroupStart", "OnClick");
                Click("GuildPanel", "InitGroupActivity");
                Assert.True(GameClient.WaitFor(() => Row(TeamGrid, "LabelItemName", "Xan") != null), "the team list");
                Assert.False(At("Guilded/JoinTeamPanel/ButtonBattle").GetComponent<UIButton>().isEnabled);
                // Picking Xan enables Battle, and the team label shows one of three.
                Press("OnSelectGroup", Row(TeamGrid, "LabelItemName", "Xan").transform.Find("LabelGuid").gameObject);
                Assert.True(GameClient.WaitFor(() => At("Guilded/JoinTeamPanel/ButtonBattle").GetComponent<UIButton>().isEnabled), "Xan in the team");
                Assert.Equal("*<28944>*：1/3", GameClient.Label("GuildPanel/Guilded/JoinTeamPanel/join_war_num"));
                // The group start loads the GuildMap with the activity battle panel and Xan as the
                // one other player. The server lists the role in InActivity.
                Click("GuildPanel", "OnActivityGroupStart");
                Assert.True(GameClient.WaitFor(() => CurrentMap() is GuildMap && GameClient.UI("ActivityBattlePanel") != null && OtherPlayers().Count == 1 && BattlePanelUp(), 20), "the fight on the guild map");
                Assert.Equal("Xan", OtherPlayers()[0].itfDynPropert.ToString(ePlayerDynPropert.NAME));
                Assert.True(Locked(() => g.InActivity.Contains(Me.Guid)));

                // leaving the fight (the battle menu's home): the end message, the countdown, back at the guild panel
                Click("BattlePanel", "OnOutBtnClick");
                // The battle menu's out, then its home button, leads back to the city and the
                // guild panel. The server clears InActivity and Region and leaves the cell's count
                // at 3.
                Click("BattlePanel", "OnGoHomeBtnClick");
                Assert.True(GameClient.WaitFor(() => CurrentMap() is MajorCity && GameClient.UI("GuildPanel") != null && GameClient.Label("GuildPanel/Public/LabelGold") != "", 20), "back at the guild panel");
                Assert.False(Locked(() => g.InActivity.Contains(Me.Guid)));
                Assert.Null(Locked(() => Me.Region));
                Assert.Equal(3, Locked(() => g.CellLeft[0, 1]));
                // The activity data is opened again and the activity exited before the usual
                // cleanup.
                Click("GuildPanel", "OnInitActivityData");
                Click("GuildPanel", "OnExiteGuildActivity");
            }
            finally
            {
                CloseGuild();
                S.GuildQuit(Me);
            }
        }
    }
}
