/*
 * Drives the PVP hub end to end through the running client's console commands while reading and
 * changing the in-process server's world directly. Each test reaches the main city through
 * GameClient.LoginToCity, arranges server state under the world's lock, opens the hub or one of
 * its pages with the helpers below, acts through Click, and then waits for the UI or server state
 * it expects. Server changes reach the client either through its own requests or through pushed
 * messages, so checks are polled with Wait rather than read at once. Each test ends in a finally
 * block that calls CloseHub, which returns to the city and resets the hub's level settings for the
 * next test.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>PVP: the arena, the plunder and friend PK, from the main city's PVP button against the server stand-in's other roles.</summary>
    public class PVPTests
    {
        /// <summary>
        /// Each accessor is read again on every use, so it follows the current world, role, map and
        /// systems. Role goes through GameClient.DeviceRole, which takes the world's lock itself
        /// and creates the role on Server 1 if the device account has none.
        /// </summary>
        static Server S { get { return GameClient.Server; } }
        static World W { get { return S.World; } }
        static PlayerState Role { get { return GameClient.DeviceRole(); } }
        /// <summary>
        /// The client's own main player, whose dynamic properties are what the client shows, as
        /// opposed to the server's PlayerState in Role.
        /// </summary>
        static Player Me { get { return Global.GetSingel().itfMianPlayer; } }
        static PVPSys Pvp { get { return Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys; } }
        static MapSys Maps { get { return Global.GetSingel().GetSys(GlobalSys.Map) as MapSys; } }
        /// <summary>
        /// Prefix of every path under the hub's panel, as GameClient.UI resolves it from the UI
        /// root.
        /// </summary>
        const string P = "PVPPanel/";

        /// <summary>
        /// Runs f while holding the world's Sync lock, the same lock GameClient takes around
        /// account and role lookups, and returns its value. Reads of server counters are wrapped in
        /// this so that each value is taken whole.
        /// </summary>
        static T Locked<T>(Func<T> f)
        {
            lock (W.Sync)
                return f();
        }

        static void Locked(Action f)
        {
            lock (W.Sync)
                f();
        }

        /// <summary>
        /// Unlike GameClient.Label, which dereferences the found object and throws when nothing is
        /// shown, this yields null for a hidden or missing label. That lets it be used inside Wait
        /// conditions and in Assert.Equal against an expected text.
        /// </summary>
        static string Text(string path) { return GameClient.UI(path) != null ? GameClient.Label(path) : null; }
        static bool Shown(string path) { return GameClient.UI(path) != null; }
        static void Wait(Func<bool> cond, string what, double seconds = 10) { Assert.True(GameClient.WaitFor(cond, seconds), what); }

        /// <summary>
        /// Builds the console command "click PANEL METHOD" with an optional target path, for
        /// example "click PVPPanel Close". The reply must start with "ok", and any other reply is
        /// put into the failure message.
        /// </summary>
        static void Click(string panel, string method, string path = null)
        {
            string r = GameClient.Do("click " + panel + " " + method + (path != null ? " " + path : ""));
            Assert.True(r.StartsWith("ok"), panel + "." + method + ": " + r);
        }

        /// <summary>
        /// The message box's text, or null when no box is shown, so one call serves both as a test
        /// for the box and as its content.
        /// </summary>
        static string Box() { return Shown("MessageBoxPanel") ? Text("MessageBoxPanel/LabelInfo") : null; }

        /// <summary>Presses the box's OK (its callback runs) and waits for it to go.</summary>
        static void Ok()
        {
            Click("MessageBoxPanel", "OnBtnOKClick");
            Wait(() => Box() == null, "the box closed");
        }

        /// <summary>The city, the hub's settings as given (levels), then MainPanel's PVP button: the hub's select page.</summary>
        static void OpenHub(uint sportsLevel = 1, uint plunderLevel = 1)
        {
            GameClient.LoginToCity();
            Locked(() => { W.Setup.Pvp.SportsLevel = sportsLevel; W.Setup.Pvp.PlunderLevel = plunderLevel; });
            Click("MainPanel", "OnPVPBtnClick");
            Wait(() => Shown(P + "PVPSelect/SportSelect") && !Shown(P + "Plunder") && !Shown("MainPanel"), "the PVP hub");
        }

        /// <summary>Back to the city with the hub closed and the default settings.</summary>
        static void CloseHub()
        {
            // Resets the level requirements first, so they are back to 1 even if one of the waits
            // below fails.
            Locked(() => { W.Setup.Pvp.SportsLevel = 1; W.Setup.Pvp.PlunderLevel = 1; });
            // A fight still running is ended by destroying the other side. The wait for the
            // resulting box is not asserted: after 5 s the loop below simply finds no box.
            if (Maps.itfMap is PVPMap && Box() == null)
            {
                foreach (string guid in Foes())
                    EntityManager.GetSingel().DestoryEntity(guid);
                GameClient.WaitFor(() => Box() != null, 5);
            }
            // The box OKs drive the fight's end, so they are pressed before waiting for the city
            // map.
            while (Box() != null)
                Ok();
            if (Maps.itfMap is PVPMap)
            {
                // The PVP type has to be read while the PVPMap is still current. A PK fight
                // returns straight to the city, while the others return to the hub's select page.
                bool pk = ((PVPMap)Maps.itfMap).m_eType == PVPType.PK;
                Wait(() => Maps.itfMap is MajorCity && (pk ? GameClient.InCity() : Shown(P + "PVPSelect") && !Shown(P + "Plunder")), "back from the fight", 20);
            }
            // Boxes may appear again once the client is back on the city map, so they are
            // dismissed a second time before the panels are closed.
            while (Box() != null)
                Ok();
            if (Shown("SecondaryBox"))
                Click("SecondaryBox", "OnClose");
            if (Shown("PVPPanel"))
                Click("PVPPanel", "Close");
            Wait(() => GameClient.InCity() && !Shown("PVPPanel"), "the city");
        }

        // ---- the hub, its level locks, the friend button, close ----

        [Fact]
        public void TheHubShowsTheLevelLocksAndOpensTheFriendPanelAndCloses()
        {
            // The arena needs level 1 and the plunder needs level 99, so with the role below level
            // 99 the arena block shows unlocked and the plunder block shows locked with its level
            // limit.
            OpenHub(1, 99);
            try
            {
                Assert.True(Shown(P + "PVPSelect/SportSelect/Unlock") && !Shown(P + "PVPSelect/SportSelect/Lock"));
                Assert.True(Shown(P + "PVPSelect/PlunderSelect/Lock") && !Shown(P + "PVPSelect/PlunderSelect/Unlock"));
                // The limit label is compared literally: the level from the setup, followed by a
                // text entry.
                Assert.Equal("99*<29016>*", Text(P + "PVPSelect/PlunderSelect/Lock/plunder_limit"));
                Assert.Equal(Locked(() => Role.Counter.sport_score).ToString(), Text(P + "PVPSelect/SportSelect/Unlock/integral"));
                Assert.Equal(Locked(() => Role.Counter.sport_rank_order).ToString(), Text(P + "PVPSelect/SportSelect/Unlock/rank"));
                // The currency block is not part of the select page; it shows only on the arena
                // page, as the next test checks.
                Assert.False(Shown(P + "PropertyInfor"));

                // The friend button replaces the hub with the friend panel, and closing that panel
                // leads back to the city rather than to the hub. The hub is therefore opened once
                // more here before it is closed.
                Click("PVPPanel", "AddFreidnBtn");
                Wait(() => Shown("FriendPanel") && !Shown("PVPPanel"), "the friend panel");
                Click("FriendPanel", "OnCloseFriendPanelBtnClick");
                Wait(() => GameClient.InCity(), "the city after the friend panel");

                Click("MainPanel", "OnPVPBtnClick");
                Wait(() => Shown(P + "PVPSelect") && !Shown(P + "Plunder"), "the hub again");
                Click("PVPPanel", "Close");
                Wait(() => GameClient.InCity() && !Shown("PVPPanel"), "closed");
            }
            finally
            {
                CloseHub();
            }
        }

        // ---- the arena page (player block, reward tiers) and the ranking ----

        [Fact]
        public void TheArenaPageShowsThePlayerTheRewardTiersAndTheRankingAndViewsARankedPlayer()
        {
            // The arena requires level 99 here, so entering it must be refused with a box and the
            // arena page must stay hidden.
            OpenHub(99, 1);
            try
            {
                // below the arena's level: refused
                Click("PVPPanel", "EnterPVPSingle");
                Wait(() => Box() == "[450808]*<28547>*", "the level refused");
                Assert.False(Shown(P + "Sports"));
                Ok();
                Click("PVPPanel", "Close");
                Wait(() => GameClient.InCity(), "the city");

                // Settles the arena rewards on the server and pushes a ranking reset, so the arena
                // page asks for its rewards and ranking again when it is reopened with the default
                // levels.
                S.SettleSportRewards(Role);
                S.Push(Role, MsgId.eMsgType.S2C_Ranking_Reset, new GameMsg.MsgS2C_Ranking_Reset { rankid = (uint)GameDef.eRankType.eRank_Sport });
                OpenHub();
                Click("PVPPanel", "EnterPVPSingle");
                // The expected ranking is every role of game 1 ordered by arena score, highest
                // first. The page is counted as loaded once the row with the last index is shown;
                // for 6 roles that is item&5.
                string[] ranked = Locked(() => W.AllPlayers.Where(o => o.GameId == 1).OrderByDescending(o => o.Counter.sport_score).Select(o => o.Name).ToArray());
                string grid = P + "Ranking/Scroll View/Grid/";
                Wait(() => Shown(P + "Sports/PlayerInfo") && Shown(grid + "item&" + (ranked.Length - 1)), "the arena page and the ranking");
                // Takes the counters once under the lock, so the assertions below compare against
                // one consistent set of values.
                DBCounterView c = Locked(() => new DBCounterView(Role.Counter));
                Assert.Equal(Locked(() => Role.Name), Text(P + "Sports/PlayerInfo/Name"));
                Assert.Equal("*<28685>**<28093>*" + c.Rank, Text(P + "Sports/PlayerInfo/Rank"));
                // sport_use_tick is the number of arena entries left, shown out of 5. With 3
                // entries left the label reads "3/5".
                Assert.Equal(c.Use + "/5", Text(P + "Sports/PlayerInfo/reaminNum"));
                Assert.Equal(c.Score.ToString(), Text(P + "Sports/PlayerInfo/Score"));
                Assert.Equal(Locked(() => Role.Db.gold).ToString(), Text(P + "PropertyInfor/LabelGold"));
                // each reward claimable at the tier of the rank: its dan and its text
                Assert.Equal("*<" + (31599 + c.DayOrder) + ">*", Text(P + "Sports/RewardInfo/Daily/Receive/current_dan"));
                Assert.Equal("*<" + (31609 + c.DayOrder) + ">*", Text(P + "Sports/RewardInfo/Daily/Receive/reward_desc"));
                Assert.Equal("*<" + (31629 + c.DayOrder) + ">*", Text(P + "Sports/RewardInfo/Join/Receive/reward_desc"));
                Assert.Equal("*<28696>*", Text(P + "Sports/RewardInfo/Week/title"));
                for (int i = 0; i < ranked.Length; ++i)
                    Assert.Equal(ranked[i], Text(grid + "item&" + i + "/LabelItemName"));
                // The first ranking row carries rank 1 after its rank text.
                Assert.Equal("*<28093>*1", Text(grid + "item&0/LabelRank"));

                // a ranked player viewed
                Click("Ranking", "OnItemClick", "Scroll View/Grid/item&0");
                // The ranked player's panel has to show the name of the top row, which is
                // ranked[0].
                Wait(() => Shown("PlayerInforPanel/LabelRoleNames") && GameClient.Label("PlayerInforPanel/LabelRoleNames") == ranked[0], "the ranked player's information");
                Click("PlayerInforPanel", "OnClosePlayerInfor");
                Wait(() => !Shown("PlayerInforPanel"), "information closed");
            }
            finally
            {
                CloseHub();
            }
        }

        /// <summary>
        /// A copy of four arena counters taken out of GameDef.DBCounter, so they can be used after
        /// the lock is released.
        /// </summary>
        struct DBCounterView
        {
            public int Rank, Use, Score, DayOrder;
            public DBCounterView(GameDef.DBCounter c) { Rank = c.sport_rank_order; Use = c.sport_use_tick; Score = c.sport_score; DayOrder = c.sport_reward_day_order; }
        }

        /// <summary>The hub's arena page (with the arena ranking under it).</summary>
        static void OpenArena()
        {
            // The arena page is counted as open once both the player block and the first ranking
            // row are shown.
            OpenHub();
            Click("PVPPanel", "EnterPVPSingle");
            Wait(() => Shown(P + "Sports/PlayerInfo") && Shown(P + "Ranking/Scroll View/Grid/item&0"), "the arena page");
        }

        /// <summary>Sets the role's arena entries left and tells the client (as the server's update does).</summary>
        static void SetEntries(int n)
        {
            lock (W.Sync)
            {
                Role.Counter.sport_use_tick = n;
                S.Push(Role, MsgId.eMsgType.S2C_Player_Update, new GameMsg.MsgS2C_Player_Update { playerguid = Role.Guid, gsplayer = new GameDef.GSPlayer { dbplayer = new GameDef.DBPlayer(), dbcounter = new GameDef.DBCounter { sport_use_tick = n } } });
            }
            Wait(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.SportUseTick) == n, "the entries");
        }

        /// <summary>The fight's other side (PVPMap's green list) as entities still in the map.</summary>
        static System.Collections.Generic.List<string> Foes()
        {
            PVPMap map = Maps.itfMap as PVPMap;
            if (map == null)
                return new System.Collections.Generic.List<string>();
            var green = (System.Collections.Generic.List<string>)typeof(PVPMap).GetField("m_lstGreen", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(map);
            return green.ToList();
        }

        /// <summary>The other side falls: the win box, its OK ends the fight (C2S_PVP_Close / C2S_Rob_EndRob) and the client leaves on S2C_Region_Exit.</summary>
        static void WinFight()
        {
            foreach (string guid in Foes())
                EntityManager.GetSingel().DestoryEntity(guid);
            Wait(() => Box() != null && Box().Contains("pvp_win"), "the win box");
            Click("MessageBoxPanel", "OnBtnOKClick");
            Wait(() => Maps.itfMap is MajorCity && Shown(P + "PVPSelect") && !Shown(P + "Plunder"), "back at the hub", 20);
        }

        // ---- an arena fight ----

        [Fact]
        public void AnArenaFightAgainstTheRankedOpponentAndHisMercenaryIsWonAndCounted()
        {
            // With no entries left, the challenge is refused and no fight starts. The entries are
            // then set to 5 and the win count and score are noted before the fight.
            S.SettleSportRewards(Role);
            OpenArena();
            try
            {
                SetEntries(0);
                Click("PVPPanel", "Challenge");
                Wait(() => Box() != null && Box().EndsWith("*<28472>*"), "no entries left");
                Ok();
                SetEntries(5);
                int won = Locked(() => Role.Counter.sport_win_tick), score = Locked(() => Role.Counter.sport_score);

                Click("PVPPanel", "Challenge");
                // The fight is up once the PVP map runs and its other side has entities. The side
                // then has to grow to the opponent plus each of his mercenaries with flag 1; with
                // two such mercenaries, for example, that is 3 entities.
                Wait(() => Maps.itfMap is PVPMap && Maps.itfMap.m_bMapIng && Foes().Count > 0, "the fight", 20);
                PlayerState foe = Locked(() => W.FindPlayer(Role.Pvp.SportTarget));
                int team = Locked(() => foe.Mercenaries.Count(m => m.flag == 1));
                Wait(() => Foes().Count == 1 + team, "the opponent and his battle team");
                // Starting the fight spends one entry, so 5 becomes 4.
                Assert.Equal(4, Locked(() => Role.Counter.sport_use_tick));
                Assert.Contains(EntityManager.GetSingel().GetListData(eEntityType.E_ET_PLAYER), e => e != Me && ((Player)e).itfDynPropert.ToString(ePlayerDynPropert.NAME) == foe.Name);
                Assert.True(Shown("BattlePanel/CountDown"));
                // The player is fought by its AI system, which has to be enabled on the client.
                Assert.True(((PlayerAISys)Me.itfSysMgr.GetSystem(eEntitySys.E_ES_PLAYER_AI)).itfEnable, "the player fights by its AI");

                WinFight();
                // A win counts one more win and 10 more score points, and clears the challenged
                // target. The select page shows the new score before the arena page is entered
                // again.
                Assert.Equal(won + 1, Locked(() => Role.Counter.sport_win_tick));
                Assert.Equal(score + 10, Locked(() => Role.Counter.sport_score));
                Assert.Null(Locked(() => Role.Pvp.SportTarget));
                Assert.Equal((score + 10).ToString(), Text(P + "PVPSelect/SportSelect/Unlock/integral"));
                Click("PVPPanel", "EnterPVPSingle");
                Wait(() => Text(P + "Sports/PlayerInfo/WinNum") == (won + 1).ToString() && Text(P + "Sports/PlayerInfo/reaminNum") == "4/5", "the win counted");
            }
            finally
            {
                CloseHub();
            }
        }

        // ---- buying arena entries ----

        [Fact]
        public void ArenaEntriesAreBoughtUpToTheDailyMaximum()
        {
            S.SettleSportRewards(Role);
            OpenArena();
            try
            {
                // Before any entries are set, a buy is refused with the daily-maximum box, so the
                // test expects the settled entries to start at the maximum.
                Click("PVPPanel", "OnSportJoinTickBuy");
                Wait(() => Box() != null && Box().EndsWith("*<28555>*"), "the daily maximum refused");
                Ok();

                // With 3 entries left and money set on the server, one buy, confirmed through the
                // price box, raises the entries to 4 and costs 10 diamonds.
                SetEntries(3);
                S.SetMoney(Role, 10000, 100);
                Wait(() => Text(P + "Sports/PlayerInfo/reaminNum") == "3/5", "3 entries shown");
                int diam = Locked(() => Role.Db.diam);
                Click("PVPPanel", "OnSportJoinTickBuy");
                Wait(() => Box() != null && Box().EndsWith("*<28572>*"), "the price asked");
                Ok();
                Wait(() => Text(P + "Sports/PlayerInfo/reaminNum") == "4/5", "an entry bought");
                Assert.Equal(4, Locked(() => Role.Counter.sport_use_tick));
                Assert.Equal(diam - 10, Locked(() => Role.Db.diam));
            }
            finally
            {
                CloseHub();
            }
        }

        // ---- arena rewards ----

        [Fact]
        public void ArenaRewardsAreClaimedOneByOneAndAllAtOnce()
        {
            S.SettleSportRewards(Role);
            OpenArena();
            try
            {
                string daily = P + "Sports/RewardInfo/Daily/";
                int gold = Locked(() => Role.Db.gold);
                // An unclaimed tier shows Receive; a claimed one shows HaveReceive instead.
                Assert.True(Shown(daily + "Receive") && !Shown(daily + "HaveReceive"));
                Click("Daily", "OnClick");
                Wait(() => Shown(daily + "HaveReceive") && !Shown(daily + "Receive"), "the daily reward claimed");
                Assert.Equal("*<28258>*", Text(daily + "HaveReceive/already_desc"));
                Assert.Equal((int)GameDef.eRewardState.eRewardState_Yes, Locked(() => Role.Counter.sport_reward_day_state));
                // The daily tier pays 1000 gold on the server.
                Assert.Equal(gold + 1000, Locked(() => Role.Db.gold));

                // a claimed tier shows its rules
                Click("Daily", "OnClick");
                Wait(() => Shown("SecondaryBox/showtext"), "the rules");
                Assert.Equal("*<28690>*", Text("SecondaryBox/title"));
                Assert.Equal("*<48007>*", Text("SecondaryBox/showtext"));
                Click("SecondaryBox", "OnClose");
                Wait(() => !Shown("SecondaryBox"), "rules closed");

                // the rest all at once
                Click("PVPPanel", "ReceiveAllReward");
                Wait(() => Locked(() => Role.Counter.sport_reward_week_state == (int)GameDef.eRewardState.eRewardState_Yes && Role.Counter.sport_reward_join_state == (int)GameDef.eRewardState.eRewardState_Yes), "the week and join rewards claimed");
                Wait(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.Gold) == gold + 4500, "their gold");
                foreach (string tier in new[] { "Week", "Join" })
                    Wait(() => Shown(P + "Sports/RewardInfo/" + tier + "/HaveReceive") && !Shown(P + "Sports/RewardInfo/" + tier + "/Receive"), tier + " shown claimed");
            }
            finally
            {
                CloseHub();
            }
        }

        /// <summary>
        /// Path of the plunder target list's rows, each named item&amp;N from item&amp;0.
        /// </summary>
        const string Targets = P + "TobePredatory/Scroll View/Grid/";

        /// <summary>Another role on Server 1 with its own visitor account (device id "pvp-NAME").</summary>
        static PlayerState Other(string name, int level)
        {
            lock (W.Sync)
            {
                PlayerState p = W.FindPlayerByName(1, name);
                if (p != null)
                    return p;
                p = W.CreatePlayer(W.CreateAccount("Visitor", "pvp-" + name), 1, name, 0, 1);
                p.Db.occulv = p.Db.occulist.occu[0].lev = level;
                return p;
            }
        }

        /// <summary>The hub's plunder page, its data asked for (as after a login) and its targets listed; at least five roles to plunder.</summary>
        static void OpenPlunder()
        {
            // The two extra roles make sure at least five roles can be plundered.
            Other("Pax", 5);
            Other("Quill", 6);
            OpenHub();
            // Clearing the client's plunder data and cursors makes entering the page ask the
            // server again, as it does after a login. The wait for m_bInit confirms that the
            // answer has arrived and the rows are filled.
            Pvp.m_RobberData.m_bInit = false;
            Pvp.m_RobberData.m_iBeginCursor = Pvp.m_RobberData.m_iEndCursor = 0;
            Click("PVPPanel", "EnterPVPPlunder");
            Wait(() => Pvp.m_RobberData.m_bInit && Shown(P + "Plunder/DynText/remain") && Shown(Targets + "item&0/LabelItemName"), "the plunder page");
        }

        static string[] TargetNames()
        {
            // The server's current target guids turned into role names, in the server's order.
            return Locked(() => Role.Pvp.Targets.Select(g => W.FindPlayer(g).Name).ToArray());
        }

        /// <summary>
        /// Only the first names.Length rows are compared by index; rows beyond them are not
        /// checked.
        /// </summary>
        static bool ListsTargets(string[] names)
        {
            for (int i = 0; i < names.Length; ++i)
                if (Text(Targets + "item&" + i + "/LabelItemName") != names[i])
                    return false;
            return true;
        }

        // ---- the plunder page ----

        [Fact]
        public void ThePlunderPageShowsTheProtectionTheCountersAndThreeTargets()
        {
            GameClient.LoginToCity();
            Locked(() =>
            {
                // Protection until now plus 3725 s is 1 h 2 min 5 s, so the countdown starts at
                // 01:02:05. The prefix "01:02:0" allows for up to five seconds to pass before the
                // check. The target list is cleared, so the server picks new targets when the page
                // opens.
                Role.Pvp.Day = Server.Today();
                Role.Pvp.ProtectUntil = World.Now() + 3725;
                Role.Pvp.LeftRobTimes = 4;
                Role.Pvp.Targets.Clear();
            });
            OpenPlunder();
            try
            {
                Wait(() => Text(P + "Plunder/DynText/leftProtectTime").StartsWith("01:02:0"), "the protection counting down");
                Assert.Equal("4/5", Text(P + "Plunder/DynText/remain"));
                Assert.Equal("500", Text(P + "Plunder/DynText/cost"));
                Assert.Equal("*<28289>*", Text(P + "Plunder/FixedText/title"));
                string[] names = TargetNames();
                Assert.Equal(3, names.Length);
                Assert.True(ListsTargets(names));
                PlayerState first = Locked(() => W.FindPlayer(Role.Pvp.Targets[0]));
                // A target's shown loot is a tenth of its gold with integer division, so 2345 gold
                // shows "234". The job text entry is offset by the target's occuid.
                Assert.Equal(Locked(() => first.Db.gold / 10).ToString(), Text(Targets + "item&0/money"));
                Assert.Equal("*<" + (28231 + Locked(() => first.Db.occuid)) + ">*", Text(Targets + "item&0/LabelJob"));
                // The first row shows as selected.
                Assert.True(Shown(Targets + "item&0/GameObject/Select") && !Shown(Targets + "item&0/GameObject/unSelect"));

                Click("Plunder", "OnRule");
                Wait(() => Shown("SecondaryBox/showtext"), "the rules");
                Assert.Equal("*<48009>*", Text("SecondaryBox/showtext"));
                Click("SecondaryBox", "OnClose");
                Wait(() => !Shown("SecondaryBox"), "rules closed");
                Click("Plunder", "Battlefield");
                Wait(() => Shown("SecondaryBox/title") && Text("SecondaryBox/title") == "*<28708>*", "the reports");
                Click("SecondaryBox", "OnClose");
                Wait(() => !Shown("SecondaryBox"), "reports closed");
            }
            finally
            {
                // Removes the protection and refills the attempts here, since the protection set
                // above would otherwise outlast the test.
                Locked(() => { Role.Pvp.ProtectUntil = 0; Role.Pvp.LeftRobTimes = 5; });
                CloseHub();
            }
        }

        // ---- other targets, more attempts ----

        [Fact]
        public void TargetsAreChangedForGoldAndAnAttemptIsBoughtForDiamonds()
        {
            GameClient.LoginToCity();
            Locked(() => { Role.Pvp.Day = Server.Today(); Role.Pvp.LeftRobTimes = 4; });
            S.SetMoney(Role, 10000, 100);
            OpenPlunder();
            // Declared before the try, so the finally block can still remove the protection it
            // adds if an assertion fails in between.
            System.Collections.Generic.List<PlayerState> guarded = new System.Collections.Generic.List<PlayerState>();
            try
            {
                string[] before = TargetNames();
                int gold = Locked(() => Role.Db.gold);
                Click("Plunder", "OnRefreshTarget");
                // Each change of targets costs 500 gold on the server, and afterwards the list
                // must differ and be shown in the new order.
                Wait(() => Locked(() => Role.Db.gold) == gold - 500, "the change paid");
                string[] after = TargetNames();
                Assert.NotEqual(before, after);
                Wait(() => ListsTargets(after), "the other targets listed");

                // nobody left to plunder: the code's box, the list kept
                Locked(() =>
                {
                    // Protects for 600 s every other role that had no protection, so no target is
                    // left to pick. The refused change must leave the listed targets as they were,
                    // and the protection is removed again right away.
                    guarded.AddRange(W.AllPlayers.Where(o => o != Role && o.Pvp.ProtectUntil == 0));
                    guarded.ForEach(o => o.Pvp.ProtectUntil = World.Now() + 600);
                });
                Click("Plunder", "OnRefreshTarget");
                Wait(() => Box() != null && Box().EndsWith("*<28720>*"), "no targets");
                Ok();
                Assert.True(ListsTargets(after));
                Locked(() => guarded.ForEach(o => o.Pvp.ProtectUntil = 0));

                // one more attempt
                int diam = Locked(() => Role.Db.diam);
                // With 4 attempts left, buying one costs 20 diamonds and fills the attempts to
                // 5/5. A second buy is then refused at the maximum.
                Click("PVPPanel", "OnAddRobberTimes");
                Wait(() => Box() != null && Box().EndsWith("*<28572>*"), "the price asked");
                Ok();
                Wait(() => Text(P + "Plunder/DynText/remain") == "5/5", "an attempt bought");
                Assert.Equal(5, Locked(() => Role.Pvp.LeftRobTimes));
                Assert.Equal(diam - 20, Locked(() => Role.Db.diam));
                Click("PVPPanel", "OnAddRobberTimes");
                Wait(() => Box() != null && Box().EndsWith("*<28555>*"), "the maximum refused");
                Ok();
            }
            finally
            {
                Locked(() => guarded.ForEach(o => o.Pvp.ProtectUntil = 0));
                CloseHub();
            }
        }

        // ---- a plunder fight ----

        [Fact]
        public void APlunderFightIsWonAndTakesTheTargetsGold()
        {
            GameClient.LoginToCity();
            // the role's own protection counting down when the plunder starts, which ends it
            Locked(() => { Role.Pvp.Day = Server.Today(); Role.Pvp.LeftRobTimes = 5; Role.Pvp.ProtectUntil = World.Now() + 600; });
            OpenPlunder();
            try
            {
                Wait(() => Text(P + "Plunder/DynText/leftProtectTime").StartsWith("00:09:"), "the protection counting down");
                PlayerState target = Locked(() => W.FindPlayer(Role.Pvp.Targets[0]));
                int gold = Locked(() => Role.Db.gold), theirs = Locked(() => target.Db.gold), reports = Locked(() => target.Pvp.Reports.Count);
                Click("TobePredatory", "OnItemClick", "Scroll View/Grid/item&0");
                Wait(() => Maps.itfMap is PVPMap && Maps.itfMap.m_bMapIng && Foes().Count >= 1, "the plunder fight", 20);
                Assert.Equal(target.Guid, Locked(() => Role.Pvp.RobTarget));
                // The plunder spends one attempt, 5 becoming 4. Its map uses the Friend type, not
                // PK, which tells CloseHub to expect the hub rather than the city.
                Assert.Equal(4, Locked(() => Role.Pvp.LeftRobTimes));
                Assert.Equal(PVPType.Friend, ((PVPMap)Maps.itfMap).m_eType);

                WinFight();
                // The loot is a tenth of the target's gold with integer division; from 3000 gold,
                // 300 move from the target to the role. The target also gains one report and a
                // protection that has not yet run out.
                int money = theirs / 10;
                Assert.Equal(gold + money, Locked(() => Role.Db.gold));
                Assert.Equal(theirs - money, Locked(() => target.Db.gold));
                Assert.Equal(reports + 1, Locked(() => target.Pvp.Reports.Count));
                Assert.True(Locked(() => target.Pvp.ProtectUntil) > World.Now());
                Assert.Equal("[450808]*<28664>*" + money, Box());
                Ok();
                // A wait on a condition that is never true simply lets the client run for the
                // given time. The shown protection time is sampled and then must stay the same 2.5
                // s later, because the plunder has ended the role's own protection.
                GameClient.WaitFor(() => false, 1.5);
                int left = Pvp.itfUpdateLeftProtectTime;
                GameClient.WaitFor(() => false, 2.5);
                Assert.Equal(left, Pvp.itfUpdateLeftProtectTime);
                // Removes the target's new protection, so later plunder tests can still pick it.
                Locked(() => target.Pvp.ProtectUntil = 0);
            }
            finally
            {
                CloseHub();
            }
        }

        /// <summary>
        /// The client's friend system of the main player, read again on each use.
        /// </summary>
        static FriendEntitySys Friends { get { return Me.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys; } }

        /// <summary>The role and the other one friends (through the client's answer to a request), if not yet.</summary>
        static void Befriend(PlayerState o)
        {
            // Does nothing when the client already lists the role as a friend. Otherwise a request
            // from that role is added on the server, and the client accepts it as a player would.
            if (Friends.itfListTagOwnFriendInfor.Exists(f => f.strGuid == o.Guid))
                return;
            Locked(() => Role.FriendRequests.Add(o.Guid));
            Friends.SendAddFriendAnsMsg(o.Guid, true);
            Wait(() => Friends.itfListTagOwnFriendInfor.Exists(f => f.strGuid == o.Guid), "friends with " + o.Name);
        }

        const string Team = P + "TeamSetting/";

        /// <summary>The team page's row (under its friend list's grid) that shows the name.</summary>
        static string FriendRow(string name)
        {
            foreach (Transform t in GameClient.UI(Team + "FriendLst/Scroll View/Grid").transform)
                if (t.Find("LabelItemName").GetComponent<UILabel>().text == name)
                    return "FriendLst/Scroll View/Grid/" + GameClient.Step(t);
            return null;
        }

        // ---- the plunder team ----

        [Fact]
        public void ThePlunderTeamTakesUpToThreeFriendsAndARefusedChangeIsRolledBack()
        {
            // Befriends the three named roles of Server 1 and the extra role, and empties the
            // server's team so each run starts with only the player's own place.
            GameClient.LoginToCity();
            PlayerState pax = Other("Pax", 5);
            string[] names = { "Arlen", "Brisa", "Corin" };
            foreach (string n in names)
                Befriend(W.FindPlayerByName(1, n));
            Befriend(pax);
            Locked(() => Role.Pvp.Team.Clear());
            OpenPlunder();
            try
            {
                Click("PVPPanel", "TeamSet");
                Wait(() => Shown(Team + "FriendLst") && !Shown(P + "TobePredatory") && FriendRow("Pax") != null, "the team page");
                // Place item&0 is the player's own and shows its level; place item&1 stays empty
                // while the team has no friend.
                Assert.Equal("LV" + Me.itfDynPropert.ToInt(ePlayerDynPropert.Level), Text(Team + "BattleLst/item&0/role_info/level"));
                Assert.False(Shown(Team + "BattleLst/item&1/role_info"));

                foreach (string n in names)
                    Click("TeamSetting", "OnItemClick", FriendRow(n));
                string[] guids = names.Select(n => W.FindPlayerByName(1, n).Guid).ToArray();
                // Friends join the team in the order they were pressed. The first one's level
                // shows in place item&1, and its row in the friend list is masked.
                Wait(() => Locked(() => Role.Pvp.Team.SequenceEqual(guids)), "three friends in the team");
                Assert.Equal("LV12", Text(Team + "BattleLst/item&1/role_info/level"));
                Assert.True(Shown(Team + FriendRow("Arlen") + "/GameObject/mask"));
                // The team holds at most three friends, so a fourth is refused with a box.
                Click("TeamSetting", "OnItemClick", FriendRow("Pax"));
                Wait(() => Box() != null && Box().EndsWith("*<28350>*"), "a fourth refused");
                Ok();

                // Arlen taken off his place
                Click("TeamSetting", "Remove", "BattleLst/item&1");
                Wait(() => Locked(() => Role.Pvp.Team.SequenceEqual(guids.Skip(1))), "Arlen out");
                Assert.False(Shown(Team + "BattleLst/item&1/role_info"));
                Assert.False(Shown(Team + FriendRow("Arlen") + "/GameObject/mask"));
                // the player's own place: a press there changes nothing
                Click("TeamSetting", "Remove", "BattleLst/item&0");
                // Lets the client run half a second, so that any change caused by pressing the
                // player's own place would have appeared.
                GameClient.WaitFor(() => false, 0.5);
                Assert.Equal("LV" + Me.itfDynPropert.ToInt(ePlayerDynPropert.Level), Text(Team + "BattleLst/item&0/role_info/level"));
                Assert.True(Locked(() => Role.Pvp.Team.SequenceEqual(guids.Skip(1))));

                // Pax is no friend on the server any more: refused, and the page rolls back
                FriendLink link = Locked(() => Role.Friends.Find(l => l.Guid == pax.Guid));
                Locked(() => Role.Friends.Remove(link));
                Click("TeamSetting", "OnItemClick", FriendRow("Pax"));
                Wait(() => !Shown(Team + FriendRow("Pax") + "/GameObject/mask") && !Shown(Team + "BattleLst/item&1/role_info"), "the change rolled back");
                Assert.True(Locked(() => Role.Pvp.Team.SequenceEqual(guids.Skip(1))));
                Locked(() => Role.Friends.Add(link));

                // a friend's details asked for again
                Locked(() => pax.Db.occulv = 7);
                Click("TeamSetting", "UpdateFriendInfo", FriendRow("Pax"));
                Wait(() => Text(Team + FriendRow("Pax") + "/LabelRank") == "LV7", "Pax refreshed");
                Wait(() => Text(Team + FriendRow("Pax") + "/GameObject/coutdown") == "*<28620>*", "its refresh countdown");
            }
            finally
            {
                // Empties the team and restores the extra role's level, so the next tests find the
                // same state.
                Locked(() => { Role.Pvp.Team.Clear(); pax.Db.occulv = 5; });
                CloseHub();
            }
        }

        // ---- friend PK ----

        [Fact]
        public void AFriendIsChallengedFromTheFriendPanelAndTheFightEndsInTheCity()
        {
            GameClient.LoginToCity();
            PlayerState arlen = W.FindPlayerByName(1, "Arlen");
            Befriend(arlen);
            Click("MainPanel", "OnFriendBtnClick");
            string grid = "FriendPanel/FriendListPanel/FriendListScrollview/Grid";
            // Rows are matched by their guid label, because a name could appear twice. Step gives
            // the row's path piece, with #N where rows share a name.
            Wait(() => Shown(grid) && GameClient.UI(grid).transform.Cast<Transform>().Any(t => t.Find("LabelGuid").GetComponent<UILabel>().text == arlen.Guid), "the friend list");
            string row = GameClient.Step(GameClient.UI(grid).transform.Cast<Transform>().First(t => t.Find("LabelGuid").GetComponent<UILabel>().text == arlen.Guid));
            try
            {
                Click("FriendPanel", "OnBattleBtnClick", "FriendListPanel/FriendListScrollview/Grid/" + row + "/ButtonBattle");
                // The other side is the friend plus one mercenary, two entities. The fight is a PK
                // and the server records the friend as its PK target.
                Wait(() => Maps.itfMap is PVPMap && Maps.itfMap.m_bMapIng && Foes().Count == 2, "the fight with Arlen and his mercenary", 20);
                Assert.Equal(PVPType.PK, ((PVPMap)Maps.itfMap).m_eType);
                Assert.Equal(arlen.Guid, Locked(() => Role.Pvp.PkTarget));
                foreach (string guid in Foes())
                    EntityManager.GetSingel().DestoryEntity(guid);
                Wait(() => Box() != null && Box().Contains("pvp_win"), "the win box");
                // After the win box's OK, a PK fight returns straight to the city, and the server
                // clears the PK target.
                Click("MessageBoxPanel", "OnBtnOKClick");
                Wait(() => Maps.itfMap is MajorCity && GameClient.InCity(), "back in the city", 20);
                Assert.Null(Locked(() => Role.Pvp.PkTarget));
            }
            finally
            {
                CloseHub();
            }
        }

        // ---- notices while robbed ----

        [Fact]
        public void BeingRobbedUpdatesThePlunderPage()
        {
            GameClient.LoginToCity();
            // No protection, 3 attempts left and no reports, so the page shows the no-protection
            // text and an empty robbery record.
            Locked(() => { Role.Pvp.Day = Server.Today(); Role.Pvp.ProtectUntil = 0; Role.Pvp.LeftRobTimes = 3; Role.Pvp.Reports.Clear(); });
            OpenPlunder();
            PlayerState arlen = W.FindPlayerByName(1, "Arlen"), brisa = W.FindPlayerByName(1, "Brisa");
            try
            {
                Assert.Equal("*<28403>*", Text(P + "Plunder/DynText/leftProtectTime"));
                Assert.Empty(Pvp.itfUpdateBeingRobRecord);
                int gold = Locked(() => Role.Db.gold);

                // robbed by Arlen: protection counting down, the report and the gold
                int money = S.Robbed(arlen, Role);
                Wait(() => Text(P + "Plunder/DynText/leftProtectTime").StartsWith("00:59:5"), "the protection");
                Wait(() => Pvp.itfUpdateBeingRobRecord.Count == 1 && Pvp.itfUpdateBeingRobRecord[0].robber.player.name == "Arlen", "the report");
                Assert.Equal(1, Pvp.itfUpdateBeingRobTimes);
                Assert.Equal(money, Pvp.itfUpdateBeingRobMoney);
                Wait(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.Gold) == gold - money, "the gold taken");

                // robbed again with room for one report: the old one deleted
                Locked(() => W.Setup.Pvp.MaxRobReports = 1);
                S.Robbed(brisa, Role);
                Wait(() => Pvp.itfUpdateBeingRobRecord.Count == 1 && Pvp.itfUpdateBeingRobRecord[0].robber.player.name == "Brisa", "the old report deleted");
                Assert.Equal(2, Pvp.itfUpdateBeingRobTimes);

                // a new day: the attempts filled, the counters cleared
                S.NewPvpDay(Role);
                Wait(() => Text(P + "Plunder/DynText/remain") == "5", "the attempts filled");
                Assert.Equal(0, Pvp.itfUpdateBeingRobTimes);
            }
            finally
            {
                // Restores the report limit and removes the protection the robberies gave the
                // role.
                Locked(() => { W.Setup.Pvp.MaxRobReports = 10; Role.Pvp.ProtectUntil = 0; });
                CloseHub();
            }
        }
    }
}
