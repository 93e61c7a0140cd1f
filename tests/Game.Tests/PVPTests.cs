using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>PVP (issue 16): the arena, the plunder and friend PK, from the main city's PVP button against the server stand-in's other roles.</summary>
    public class PVPTests
    {
        static Server S { get { return GameClient.Server; } }
        static World W { get { return S.World; } }
        static PlayerState Role { get { return GameClient.DeviceRole(); } }
        static Player Me { get { return Global.GetSingel().itfMianPlayer; } }
        static PVPSys Pvp { get { return Global.GetSingel().GetSys(GlobalSys.PVP) as PVPSys; } }
        static MapSys Maps { get { return Global.GetSingel().GetSys(GlobalSys.Map) as MapSys; } }
        const string P = "PVPPanel/";

        static PVPTests()
        {
            EngineHost.LogWriter = new System.IO.StreamWriter("/tmp/pvp-client.log") { AutoFlush = true };
        }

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

        static string Text(string path) { return GameClient.UI(path) != null ? GameClient.Label(path) : null; }
        static bool Shown(string path) { return GameClient.UI(path) != null; }
        static void Wait(Func<bool> cond, string what, double seconds = 10) { Assert.True(GameClient.WaitFor(cond, seconds), what); }

        static void Click(string panel, string method, string path = null)
        {
            string r = GameClient.Do("click " + panel + " " + method + (path != null ? " " + path : ""));
            Assert.True(r.StartsWith("ok"), panel + "." + method + ": " + r);
        }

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
            Locked(() => { W.Setup.Pvp.SportsLevel = 1; W.Setup.Pvp.PlunderLevel = 1; });
            while (Box() != null)
                Ok();
            if (Shown("SecondaryBox"))
                Click("SecondaryBox", "OnClose");
            if (Maps.IsPVP)
                Wait(() => Maps.itfMap is MajorCity, "back in the city", 20);
            if (Shown("PVPPanel"))
                Click("PVPPanel", "Close");
            Wait(() => GameClient.InCity() && !Shown("PVPPanel"), "the city");
        }

        // ---- job 1: the hub, its level locks, the friend button, close ----

        [Fact]
        public void TheHubShowsTheLevelLocksAndOpensTheFriendPanelAndCloses()
        {
            OpenHub(1, 99);
            try
            {
                Assert.True(Shown(P + "PVPSelect/SportSelect/Unlock") && !Shown(P + "PVPSelect/SportSelect/Lock"));
                Assert.True(Shown(P + "PVPSelect/PlunderSelect/Lock") && !Shown(P + "PVPSelect/PlunderSelect/Unlock"));
                Assert.Equal("99*<29016>*", Text(P + "PVPSelect/PlunderSelect/Lock/plunder_limit"));
                Assert.Equal(Locked(() => Role.Counter.sport_score).ToString(), Text(P + "PVPSelect/SportSelect/Unlock/integral"));
                Assert.Equal(Locked(() => Role.Counter.sport_rank_order).ToString(), Text(P + "PVPSelect/SportSelect/Unlock/rank"));
                Assert.False(Shown(P + "PropertyInfor"));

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

        // ---- job 2: the arena page (player block, reward tiers) and the ranking ----

        [Fact]
        public void TheArenaPageShowsThePlayerTheRewardTiersAndTheRankingAndViewsARankedPlayer()
        {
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

                S.SettleSportRewards(Role);
                OpenHub();
                Click("PVPPanel", "EnterPVPSingle");
                string[] ranked = Locked(() => W.AllPlayers.Where(o => o.GameId == 1).OrderByDescending(o => o.Counter.sport_score).Select(o => o.Name).ToArray());
                string grid = P + "Ranking/Scroll View/Grid/";
                Wait(() => Shown(P + "Sports/PlayerInfo") && Shown(grid + "item&" + (ranked.Length - 1)), "the arena page and the ranking");
                DBCounterView c = Locked(() => new DBCounterView(Role.Counter));
                Assert.Equal("Tester", Text(P + "Sports/PlayerInfo/Name"));
                Assert.Equal("*<28685>**<28093>*" + c.Rank, Text(P + "Sports/PlayerInfo/Rank"));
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
                Assert.Equal("*<28093>*1", Text(grid + "item&0/LabelRank"));

                // a ranked player viewed
                Click("Ranking", "OnItemClick", "Scroll View/Grid/item&0");
                Wait(() => Shown("PlayerInforPanel/LabelRoleNames") && GameClient.Label("PlayerInforPanel/LabelRoleNames") == ranked[0], "the ranked player's information");
                Click("PlayerInforPanel", "OnClosePlayerInfor");
                Wait(() => !Shown("PlayerInforPanel"), "information closed");
            }
            finally
            {
                CloseHub();
            }
        }

        struct DBCounterView
        {
            public int Rank, Use, Score, DayOrder;
            public DBCounterView(GameDef.DBCounter c) { Rank = c.sport_rank_order; Use = c.sport_use_tick; Score = c.sport_score; DayOrder = c.sport_reward_day_order; }
        }

        /// <summary>The hub's arena page (with the arena ranking under it).</summary>
        static void OpenArena()
        {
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
            Wait(() => Maps.itfMap is MajorCity && Shown(P + "PVPSelect"), "back at the hub", 20);
        }

        // ---- job 3: an arena fight ----

        [Fact]
        public void AnArenaFightAgainstTheRankedOpponentAndHisMercenaryIsWonAndCounted()
        {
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
                Wait(() => Maps.itfMap is PVPMap && Maps.itfMap.m_bMapIng && Foes().Count == 2, "the fight", 20);
                PlayerState foe = Locked(() => W.FindPlayer(Role.Pvp.SportTarget));
                Assert.Equal(4, Locked(() => Role.Counter.sport_use_tick));
                Assert.Contains(EntityManager.GetSingel().GetListData(eEntityType.E_ET_PLAYER), e => e != Me && ((Player)e).itfDynPropert.ToString(ePlayerDynPropert.NAME) == foe.Name);
                Assert.True(Shown("BattlePanel/CountDown"));

                WinFight();
                Wait(() => Shown(P + "Sports/PlayerInfo"), "the arena page again");
                Assert.Equal(won + 1, Locked(() => Role.Counter.sport_win_tick));
                Assert.Equal(score + 10, Locked(() => Role.Counter.sport_score));
                Assert.Null(Locked(() => Role.Pvp.SportTarget));
                Wait(() => Text(P + "Sports/PlayerInfo/WinNum") == (won + 1).ToString() && Text(P + "Sports/PlayerInfo/Score") == (score + 10).ToString(), "the win counted");
            }
            finally
            {
                CloseHub();
            }
        }

        // ---- job 4: buying arena entries ----

        [Fact]
        public void ArenaEntriesAreBoughtUpToTheDailyMaximum()
        {
            S.SettleSportRewards(Role);
            OpenArena();
            try
            {
                Click("PVPPanel", "OnSportJoinTickBuy");
                Wait(() => Box() != null && Box().EndsWith("*<28555>*"), "the daily maximum refused");
                Ok();

                SetEntries(3);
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

        // ---- job 5: arena rewards ----

        [Fact]
        public void ArenaRewardsAreClaimedOneByOneAndAllAtOnce()
        {
            S.SettleSportRewards(Role);
            OpenArena();
            try
            {
                string daily = P + "Sports/RewardInfo/Daily/";
                int gold = Locked(() => Role.Db.gold);
                Assert.True(Shown(daily + "Receive") && !Shown(daily + "HaveReceive"));
                Click("Daily", "OnClick");
                Wait(() => Shown(daily + "HaveReceive") && !Shown(daily + "Receive"), "the daily reward claimed");
                Assert.Equal("*<28258>*", Text(daily + "HaveReceive/already_desc"));
                Assert.Equal((int)GameDef.eRewardState.eRewardState_Yes, Locked(() => Role.Counter.sport_reward_day_state));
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
                Wait(() => Locked(() => Role.Counter.sport_reward_week_state == 1 && Role.Counter.sport_reward_join_state == 1), "the week and join rewards claimed");
                Wait(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.Gold) == gold + 4500, "their gold");
            }
            finally
            {
                CloseHub();
            }
        }
    }
}
