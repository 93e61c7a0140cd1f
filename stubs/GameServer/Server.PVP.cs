// Stand-in for the game's login and game server: PVP (arena hub, ranking, arena fight, entries and rewards; plunder, its targets, team and reports; friend PK).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
    using GameDef;
    using GameMsg;
    using MsgId;

    /// <summary>The PVP settings (S2C_PVP_OpenWindows, S2C_Rob_PlayerRobData carry most of them).</summary>
    public sealed class PvpSetup
    {
        /// <summary>Levels the arena and the plunder open at.</summary>
        public uint SportsLevel = 1;
        public uint PlunderLevel = 1;
        /// <summary>Arena entries a day (the daily reset fills them up to this) and the diamonds one more costs.</summary>
        public int SportMaxDayJoinTick = 5;
        public int SportJoinPrice = 10;
        /// <summary>Arena score a won fight adds.</summary>
        public int SportWinScore = 10;
        /// <summary>Gold a change of plunder targets costs, diamonds one more attempt costs.</summary>
        public int RobRefreshGold = 500;
        public int RobAddCost = 20;
        /// <summary>Share (percent) of a target's gold a won plunder takes.</summary>
        public int RobPercent = 10;
        /// <summary>Protection (seconds) a robbed role gets.</summary>
        public int ProtectSeconds = 3600;
        /// <summary>Reports a role keeps; an older one is deleted (S2C_Rob_DelReport).</summary>
        public int MaxRobReports = 10;
        /// <summary>Targets shown at once, friends in a plunder team.</summary>
        public int RobTargets = 3;
        public int MaxRobTeam = 3;
        /// <summary>Gold of a claimed arena reward, by GameDef.ePVPReward (Day, Join, Week).</summary>
        public int[] RewardGold = { 1000, 500, 3000 };
    }

    /// <summary>A role's plunder state and the fight it is in; its arena state is in its DBCounter (sport_*).</summary>
    public sealed class PvpState
    {
        /// <summary>Day (days since 1970, UTC) of the last daily reset; 0 = never.</summary>
        public int Day;
        public int LeftRobTimes;
        public int BeingRobTimes;
        public int BeingRobMoney;
        public int TodayRobTimes;
        public int TodayRobMoney;
        /// <summary>Protected from plunder until this time (seconds).</summary>
        public int ProtectUntil;
        public readonly List<RobReportToClient> Reports = new List<RobReportToClient>();
        /// <summary>Friends' guids that fight beside the role in a plunder.</summary>
        public readonly List<string> Team = new List<string>();
        /// <summary>The targets shown, and where the next change of targets starts among the candidates.</summary>
        public readonly List<string> Targets = new List<string>();
        public int TargetCursor;
        /// <summary>The opponent of the fight the role is in (arena, plunder, friend PK), else null.</summary>
        public string SportTarget;
        public string RobTarget;
        public string PkTarget;
    }

    public sealed partial class Server
    {
        /// <summary>Today as PvpState.Day counts it.</summary>
        public static int Today()
        {
            return World.Now() / 86400;
        }

        static int RowCount(string table)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Data", table + ".txt");
            return File.Exists(file) ? File.ReadAllLines(file).Skip(1).Count(l => l.Trim().Length > 0) : 0;
        }

        /// <summary>The arena ranking of a game server: by score, then in the order the roles were made.</summary>
        List<PlayerState> SportRanking(int gameId)
        {
            List<PlayerState> all = World.AllPlayers.Where(o => o.GameId == gameId).ToList();
            return all.OrderByDescending(o => o.Counter.sport_score).ThenBy(o => all.IndexOf(o)).ToList();
        }

        int SportRank(PlayerState p)
        {
            return SportRanking(p.GameId).IndexOf(p) + 1;
        }

        MsgS2C_Player_Update CounterUpdate(PlayerState p, DBPlayer part, DBCounter counter)
        {
            MsgS2C_Player_Update update = PlayerUpdate(p, part);
            update.gsplayer.dbcounter = counter;
            return update;
        }

        static DBCounter SportCounter(PlayerState p)
        {
            DBCounter c = p.Counter;
            return new DBCounter
            {
                sport_score = c.sport_score, sport_rank_order = c.sport_rank_order, sport_join_tick = c.sport_join_tick,
                sport_win_tick = c.sport_win_tick, sport_use_tick = c.sport_use_tick,
                sport_reward_day_order = c.sport_reward_day_order, sport_reward_day_state = c.sport_reward_day_state,
                sport_reward_week_order = c.sport_reward_week_order, sport_reward_week_state = c.sport_reward_week_state,
                sport_reward_join_order = c.sport_reward_join_order, sport_reward_join_state = c.sport_reward_join_state,
            };
        }

        /// <summary>
        /// The daily reset, at a role's first PVP request of a day: arena entries and plunder attempts filled,
        /// plunder counters cleared (S2C_Rob_Update), and the three arena rewards claimable at the tier of the
        /// role's rank (the reward tables' rows, the last one for any lower rank).
        /// </summary>
        void PvpDay(PlayerState p)
        {
            int today = Today();
            if (p.Pvp.Day == today)
                return;
            p.Pvp.Day = today;
            p.Pvp.LeftRobTimes = World.Setup.Global.maxRobTimes;
            p.Pvp.BeingRobTimes = p.Pvp.BeingRobMoney = p.Pvp.TodayRobTimes = p.Pvp.TodayRobMoney = 0;
            SettleSportRewards(p);
            Push(p, eMsgType.S2C_Rob_Update, new MsgS2C_Rob_Update { playerguid = p.Guid, maxrobtimes = p.Pvp.LeftRobTimes });
        }

        /// <summary>Fills the role's arena entries and makes its day, week and join rewards claimable (state 2) at the tier of its rank; tells it if online.</summary>
        public bool SettleSportRewards(PlayerState p)
        {
            lock (World.Sync)
            {
                DBCounter c = p.Counter;
                int rank = SportRank(p);
                c.sport_rank_order = rank;
                c.sport_use_tick = World.Setup.Pvp.SportMaxDayJoinTick;
                c.sport_reward_day_order = Math.Min(rank, RowCount("rewardday"));
                c.sport_reward_week_order = Math.Min(rank, RowCount("rewardweek"));
                c.sport_reward_join_order = Math.Min(rank, RowCount("rewardpartake"));
                c.sport_reward_day_state = c.sport_reward_week_state = c.sport_reward_join_state = (int)eRewardState.eRewardState_No;
                return Push(p, eMsgType.S2C_Player_Update, CounterUpdate(p, new DBPlayer(), SportCounter(p)));
            }
        }

        // ---------------- the hub and the arena ----------------

        [Handles(eMsgType.C2S_PVP_OpenWindows)]
        void OnPvpOpenWindows(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            PvpDay(p);
            PvpSetup setup = World.Setup.Pvp;
            s.Send(eMsgType.S2C_PVP_OpenWindows, new MsgS2C_PVP_OpenWindows
            {
                lvlimit_sports = setup.SportsLevel,
                lvlimit_plunder = setup.PlunderLevel,
                sport_max_day_jointick = setup.SportMaxDayJoinTick,
                sport_join_price = setup.SportJoinPrice,
                sports_scores = p.Counter.sport_score,
                sports_rank = SportRank(p),
                todayrobnum = p.Pvp.TodayRobTimes,
                todayrobmoney = p.Pvp.TodayRobMoney,
            });
        }

        /// <summary>The arena ranking (rank id 1): every role of the game server, each with its score; the activity rank ids get theirs (Server.Activity.cs).</summary>
        [Handles(eMsgType.C2S_Ranking_Update)]
        void OnRankingUpdate(Session s, MsgC2S_Ranking_Update msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            MsgS2C_Ranking_Update ans = new MsgS2C_Ranking_Update { rankid = msg.rankid, rankinfo = ActivityRanking(p, msg.rankid) };
            if (msg.rankid == (uint)eRankType.eRank_Sport)
            {
                List<PlayerState> rank = SportRanking(p.GameId);
                for (int i = 0; i < rank.Count; ++i)
                {
                    rank[i].Counter.sport_rank_order = i + 1;
                    ans.rankinfo.ranklist.Add(new RankInfo { linkman = rank[i].ToLinkman(), param1 = rank[i].Counter.sport_score });
                }
            }
            s.Send(eMsgType.S2C_Ranking_Update, ans);
        }

        /// <summary>An arena fight: an entry spent, the opponent the role ranked just above it (the next one for the first), with its battle team.</summary>
        [Handles(eMsgType.C2S_PVP_OpenSport)]
        void OnPvpOpenSport(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            PvpDay(p);
            List<PlayerState> rank = SportRanking(p.GameId);
            int at = rank.IndexOf(p);
            PlayerState t = at > 0 ? rank[at - 1] : rank.Count > 1 ? rank[1] : null;
            if (p.Db.occulv < World.Setup.Pvp.SportsLevel)
                s.SendError(eGameResult.eGT_SPORT_Lv);
            else if (p.Counter.sport_use_tick <= 0)
                s.SendError(eGameResult.eGT_SPORT_Not_Enough_Times);
            else if (t == null)
                s.SendError(eGameResult.eGT_SPORT_GetTarget_Err);
            else
            {
                --p.Counter.sport_use_tick;
                p.Pvp.SportTarget = t.Guid;
                s.Send(eMsgType.S2C_Player_Update, CounterUpdate(p, new DBPlayer(), new DBCounter { sport_use_tick = p.Counter.sport_use_tick }));
                s.Send(eMsgType.S2C_PVP_OpenSport, new MsgS2C_PVP_OpenSport { linkman = t.ToLinkman() });
            }
        }

        /// <summary>Friend PK: the friend and its battle team.</summary>
        [Handles(eMsgType.C2S_PVP_OpenPlunder)]
        void OnPvpOpenPlunder(Session s, MsgC2S_PVP_OpenPlunder msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            PlayerState t = World.FindPlayer(msg.tagetguid);
            if (t == null || t == p || !p.Friends.Exists(l => l.Guid == t.Guid))
            {
                s.SendError(eGameResult.eGT_GAME_NO_Such_Friend);
                return;
            }
            p.Pvp.PkTarget = t.Guid;
            s.Send(eMsgType.S2C_PVP_OpenPlunder, new MsgS2C_PVP_OpenPlunder { targetinfo = t.ToLinkman() });
        }

        /// <summary>
        /// The end of an arena fight or a friend PK (result 1 win, 2 lose, 3 draw): an arena fight counts as joined,
        /// a win also as won with its score (the ranking is then stale: S2C_Ranking_Reset); then S2C_Region_Exit.
        /// </summary>
        [Handles(eMsgType.C2S_PVP_Close)]
        void OnPvpClose(Session s, MsgC2S_PVP_Close msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            if (p.Pvp.SportTarget != null)
            {
                p.Pvp.SportTarget = null;
                ++p.Counter.sport_join_tick;
                if (msg.result == (uint)ePVPResult.ePVPResult_Win)
                {
                    ++p.Counter.sport_win_tick;
                    p.Counter.sport_score += World.Setup.Pvp.SportWinScore;
                }
                p.Counter.sport_rank_order = SportRank(p);
                s.Send(eMsgType.S2C_Player_Update, CounterUpdate(p, new DBPlayer(), new DBCounter
                {
                    sport_join_tick = p.Counter.sport_join_tick, sport_win_tick = p.Counter.sport_win_tick,
                    sport_score = p.Counter.sport_score, sport_rank_order = p.Counter.sport_rank_order,
                }));
                s.Send(eMsgType.S2C_Ranking_Reset, new MsgS2C_Ranking_Reset { rankid = (uint)eRankType.eRank_Sport });
            }
            p.Pvp.PkTarget = null;
            s.Send(eMsgType.S2C_Region_Exit);
        }

        /// <summary>One more arena entry for diamonds, up to the daily maximum.</summary>
        [Handles(eMsgType.C2S_PVP_SportJoinTickBuy)]
        void OnPvpSportJoinTickBuy(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            PvpDay(p);
            int price = World.Setup.Pvp.SportJoinPrice;
            if (p.Counter.sport_use_tick < World.Setup.Pvp.SportMaxDayJoinTick)
            {
                if (p.Db.diam < price)
                {
                    s.SendError(eGameResult.eGT_GAME_Diam);
                    return;
                }
                p.Db.diam -= price;
                ++p.Counter.sport_use_tick;
            }
            s.Send(eMsgType.S2C_Player_Update, CounterUpdate(p, new DBPlayer { diam = p.Db.diam }, new DBCounter { sport_use_tick = p.Counter.sport_use_tick }));
        }

        /// <summary>Claims a claimable (state 2) arena reward: state 1 and its gold; result false when it was not claimable.</summary>
        MsgS2C_PVP_SportRewardGet ClaimSportReward(PlayerState p, uint type)
        {
            DBCounter c = p.Counter;
            int state = type == (uint)ePVPReward.ePVPReward_Day ? c.sport_reward_day_state : type == (uint)ePVPReward.ePVPReward_Week ? c.sport_reward_week_state : type == (uint)ePVPReward.ePVPReward_Join ? c.sport_reward_join_state : 0;
            MsgS2C_PVP_SportRewardGet ans = new MsgS2C_PVP_SportRewardGet { type = type, result = state == (int)eRewardState.eRewardState_No };
            if (!ans.result)
                return ans;
            if (type == (uint)ePVPReward.ePVPReward_Day)
                c.sport_reward_day_state = (int)eRewardState.eRewardState_Yes;
            else if (type == (uint)ePVPReward.ePVPReward_Week)
                c.sport_reward_week_state = (int)eRewardState.eRewardState_Yes;
            else
                c.sport_reward_join_state = (int)eRewardState.eRewardState_Yes;
            p.Db.gold += World.Setup.Pvp.RewardGold[type];
            return ans;
        }

        [Handles(eMsgType.C2S_PVP_SportRewardGet)]
        void OnPvpSportRewardGet(Session s, MsgC2S_PVP_SportRewardGet msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            MsgS2C_PVP_SportRewardGet ans = ClaimSportReward(p, msg.type);
            if (ans.result)
                s.Send(eMsgType.S2C_Player_Update, CounterUpdate(p, new DBPlayer { gold = p.Db.gold }, SportCounter(p)));
            s.Send(eMsgType.S2C_PVP_SportRewardGet, ans);
        }

        [Handles(eMsgType.C2S_PVP_SportRewardGetAll)]
        void OnPvpSportRewardGetAll(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            MsgS2C_PVP_SportRewardGetAll ans = new MsgS2C_PVP_SportRewardGetAll();
            foreach (ePVPReward type in new[] { ePVPReward.ePVPReward_Day, ePVPReward.ePVPReward_Join, ePVPReward.ePVPReward_Week })
                ans.result.Add(ClaimSportReward(p, (uint)type));
            if (ans.result.Exists(r => r.result))
                s.Send(eMsgType.S2C_Player_Update, CounterUpdate(p, new DBPlayer { gold = p.Db.gold }, SportCounter(p)));
            s.Send(eMsgType.S2C_PVP_SportRewardGetAll, ans);
        }

        // ---------------- plunder ----------------

        int CanRobMoney(PlayerState t)
        {
            return t.Db.gold * World.Setup.Pvp.RobPercent / 100;
        }

        /// <summary>The next page of targets: roles of the game server, not the role, not protected, from the cursor on.</summary>
        void NextRobTargets(PlayerState p)
        {
            int now = World.Now();
            List<PlayerState> all = World.AllPlayers.Where(o => o.GameId == p.GameId && o != p && o.Pvp.ProtectUntil <= now).ToList();
            p.Pvp.Targets.Clear();
            for (int i = 0; i < all.Count && i < World.Setup.Pvp.RobTargets; ++i)
                p.Pvp.Targets.Add(all[(p.Pvp.TargetCursor + i) % all.Count].Guid);
            p.Pvp.TargetCursor = all.Count == 0 ? 0 : (p.Pvp.TargetCursor + p.Pvp.Targets.Count) % all.Count;
        }

        List<GSRobTarget> RobTargets(PlayerState p)
        {
            return p.Pvp.Targets.Select(World.FindPlayer).Where(t => t != null).Select(t => new GSRobTarget { robber = t.ToLinkman(), canrobmoney = CanRobMoney(t) }).ToList();
        }

        MsgS2C_Rob_PlayerRobData RobData(PlayerState p)
        {
            MsgS2C_Rob_PlayerRobData d = new MsgS2C_Rob_PlayerRobData
            {
                playerguid = p.Guid,
                leftprotecttime = Math.Max(0, p.Pvp.ProtectUntil - World.Now()),
                leftrobtimes = p.Pvp.LeftRobTimes,
                beingrobtimes = p.Pvp.BeingRobTimes,
                beingrobmoney = p.Pvp.BeingRobMoney,
                refleshmoney = World.Setup.Pvp.RobRefreshGold,
                addcost = World.Setup.Pvp.RobAddCost,
                robtarget = new GSRobTargetList(),
                teammer = new RobTeamerList(),
                todayrobtimes = p.Pvp.TodayRobTimes,
                todayrobmoney = p.Pvp.TodayRobMoney,
            };
            d.beingrobrecord.AddRange(p.Pvp.Reports);
            d.robtarget.target.AddRange(RobTargets(p));
            d.teammer.teamer.AddRange(p.Pvp.Team.Select(g => new RobTeamer { teamerguid = g }));
            return d;
        }

        [Handles(eMsgType.C2S_Rob_RequestData)]
        void OnRobRequestData(Session s, MsgC2S_Rob_RequestData msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            PvpDay(p);
            if (p.Pvp.Targets.Count == 0)
                NextRobTargets(p);
            s.Send(eMsgType.S2C_Rob_PlayerRobData, RobData(p));
        }

        /// <summary>Other targets for the refresh gold; none left to show is an empty list (nothing paid).</summary>
        [Handles(eMsgType.C2S_Rob_RefreshTarget)]
        void OnRobRefreshTarget(Session s, MsgC2S_Rob_RefreshTarget msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            int cost = World.Setup.Pvp.RobRefreshGold;
            if (p.Db.gold < cost)
            {
                s.Send(eMsgType.S2C_Rob_RefreshTarget, new MsgS2C_Rob_RefreshTarget { errid = (int)eGameResult.eGT_GAME_Money });
                return;
            }
            NextRobTargets(p);
            MsgS2C_Rob_RefreshTarget ans = new MsgS2C_Rob_RefreshTarget();
            ans.robtarget.AddRange(RobTargets(p));
            if (ans.robtarget.Count > 0)
            {
                p.Db.gold -= cost;
                s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { gold = p.Db.gold }));
            }
            s.Send(eMsgType.S2C_Rob_RefreshTarget, ans);
        }

        /// <summary>One more plunder attempt for diamonds, up to the global setup's maximum.</summary>
        [Handles(eMsgType.C2S_Rob_RefreshRobTimes)]
        void OnRobRefreshRobTimes(Session s, MsgC2S_Rob_RefreshRobTimes msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            int cost = World.Setup.Pvp.RobAddCost;
            MsgS2C_Rob_RefreshRobTimes ans = new MsgS2C_Rob_RefreshRobTimes { err = 0 };
            if (p.Pvp.LeftRobTimes >= World.Setup.Global.maxRobTimes)
                ans.err = (int)eGameResult.eGT_SPORT_Not_Enough_Times;
            else if (p.Db.diam < cost)
                ans.err = (int)eGameResult.eGT_GAME_Diam;
            else
            {
                p.Db.diam -= cost;
                ++p.Pvp.LeftRobTimes;
                s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { diam = p.Db.diam }));
            }
            s.Send(eMsgType.S2C_Rob_RefreshRobTimes, ans);
        }

        /// <summary>The plunder team: at most MaxRobTeam of the role's friends, else refused (errid) and kept as it was.</summary>
        [Handles(eMsgType.C2S_Rob_ChangeTeammer)]
        void OnRobChangeTeammer(Session s, MsgC2S_Rob_ChangeTeammer msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            MsgS2C_Rob_ChangeTeammer ans = new MsgS2C_Rob_ChangeTeammer { playerguid = p.Guid };
            if (msg.teammer.Count > World.Setup.Pvp.MaxRobTeam)
                ans.errid = (int)eGameResult.eGT_GAME_Max_Friend_In_Fight;
            else if (!msg.teammer.TrueForAll(g => p.Friends.Exists(l => l.Guid == g)))
                ans.errid = (int)eGameResult.eGT_GAME_NO_Such_Friend;
            else
            {
                p.Pvp.Team.Clear();
                p.Pvp.Team.AddRange(msg.teammer.Distinct());
            }
            s.Send(eMsgType.S2C_Rob_ChangeTeammer, ans);
        }

        /// <summary>A plunder starts: an attempt spent, the role's own protection ends; its team against the target and the target's team.</summary>
        [Handles(eMsgType.C2S_Rob_StartRob)]
        void OnRobStartRob(Session s, MsgC2S_Rob_StartRob msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            PvpDay(p);
            PlayerState t = World.FindPlayer(msg.targetguid);
            MsgS2C_Rob_StartGame ans = new MsgS2C_Rob_StartGame { playerguid = p.Guid };
            if (p.Pvp.LeftRobTimes <= 0)
                ans.errid = (int)eGameResult.eGT_SPORT_Not_Enough_Times;
            else if (p.Db.occulv < World.Setup.Pvp.PlunderLevel)
                ans.errid = (int)eGameResult.eGT_SPORT_Lv;
            else if (t == null || t == p || t.GameId != p.GameId || t.Pvp.ProtectUntil > World.Now())
                ans.errid = (int)eGameResult.eGT_SPORT_GetTarget_Err;
            else
            {
                --p.Pvp.LeftRobTimes;
                p.Pvp.ProtectUntil = 0;
                p.Pvp.RobTarget = t.Guid;
                ans.targetguid = t.Guid;
                ans.atkteam.AddRange(p.Pvp.Team.Select(World.FindPlayer).Where(f => f != null).Select(f => f.ToLinkman()));
                ans.defenseteam.Add(t.ToLinkman());
                ans.defenseteam.AddRange(t.Pvp.Team.Select(World.FindPlayer).Where(f => f != null && f != p).Select(f => f.ToLinkman()));
            }
            s.Send(eMsgType.S2C_Rob_StartGame, ans);
        }

        /// <summary>A plunder ends (result 1 win): a won one takes the target's gold (S2C_Plyaer_MoneyGet), the target is told; then S2C_Region_Exit.</summary>
        [Handles(eMsgType.C2S_Rob_EndRob)]
        void OnRobEndRob(Session s, MsgC2S_Rob_EndRob msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            PlayerState t = p.Pvp.RobTarget == null ? null : World.FindPlayer(p.Pvp.RobTarget);
            p.Pvp.RobTarget = null;
            if (t != null)
            {
                ++p.Pvp.TodayRobTimes;
                if (msg.result == (int)ePVPResult.ePVPResult_Win)
                {
                    int money = Robbed(p, t);
                    p.Pvp.TodayRobMoney += money;
                    s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { gold = p.Db.gold }));
                    s.Send(eMsgType.S2C_Plyaer_MoneyGet, new MsgS2C_Plyaer_MoneyGet { num = (uint)money });
                }
            }
            s.Send(eMsgType.S2C_Region_Exit);
        }

        /// <summary>
        /// The target loses a won plunder's gold to the robber: it is protected for ProtectSeconds, counts the plunder,
        /// keeps a report (the oldest beyond MaxRobReports deleted) and, when online, is told each step
        /// (S2C_Rob_BeingRob, S2C_Rob_EndGame, S2C_Rob_DelReport, its gold). Returns the gold taken.
        /// </summary>
        public int Robbed(PlayerState robber, PlayerState t)
        {
            lock (World.Sync)
            {
                int now = World.Now();
                int money = CanRobMoney(t);
                t.Db.gold -= money;
                robber.Db.gold += money;
                t.Pvp.BeingRobTimes += 1;
                t.Pvp.BeingRobMoney += money;
                t.Pvp.ProtectUntil = now + World.Setup.Pvp.ProtectSeconds;
                RobReportToClient report = new RobReportToClient { id = World.NewId("RR"), robber = robber.ToLinkman(), robmoney = money, createtime = now };
                t.Pvp.Reports.Add(report);
                Push(t, eMsgType.S2C_Player_Update, PlayerUpdate(t, new DBPlayer { gold = t.Db.gold }));
                Push(t, eMsgType.S2C_Rob_BeingRob, new MsgS2C_Rob_BeingRob { playerguid = t.Guid, protecttime = World.Setup.Pvp.ProtectSeconds });
                Push(t, eMsgType.S2C_Rob_EndGame, new MsgS2C_Rob_EndGame { errid = 0, reportguid = report.id, robber = report.robber, robmoney = money, createtime = now });
                while (t.Pvp.Reports.Count > World.Setup.Pvp.MaxRobReports)
                {
                    RobReportToClient old = t.Pvp.Reports[0];
                    t.Pvp.Reports.RemoveAt(0);
                    Push(t, eMsgType.S2C_Rob_DelReport, new MsgS2C_Rob_DelReport { playerguid = t.Guid, reportguid = old.id });
                }
                return money;
            }
        }

        /// <summary>Starts a new PVP day for the role at its next PVP request (the daily reset, S2C_Rob_Update), or now when it is online.</summary>
        public void NewPvpDay(PlayerState p)
        {
            lock (World.Sync)
            {
                p.Pvp.Day = 0;
                if (p.Online)
                    PvpDay(p);
            }
        }
    }
}
