// Stand-in for the game's login and game server: the activity dungeons (demon tower, defense, hero trial, world boss), their rankings, and the activity rewards.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace GameServer
{
    using GameDef;
    using GameMsg;
    using MsgId;

    /// <summary>What the activity dungeons offer: attempts, prices, maps (mapsettings ids) and their monster waves, the world boss.</summary>
    public sealed class ActivitySetup
    {
        /// <summary>Attempts a role has (and may buy back up to), and the diamonds one more attempt costs.</summary>
        public int DemonTimes = 3, DefenseTimes = 3, HeroTimes = 3;
        public int DemonAddCost = 20, DefenseAddCost = 20, HeroAddCost = 20;
        /// <summary>The demon tower's floors, one map a floor; a floor's boss comes out after DemonBossSeconds unless its waves are cleared first.</summary>
        public readonly List<int> DemonFloors = new List<int> { 18001, 18002, 18003 };
        public double DemonBossSeconds = 48;
        public RegionSpawn DemonBoss = new RegionSpawn { Id = 1801, X = 0, Z = -6 };
        public int DefenseRegion = 18011, HeroRegion = 18021, BossRegion = 18031;
        /// <summary>The world boss: its state (WorldBossState), lives left and in all, its name; the waves of the normal and the weakened fight.</summary>
        public int BossState = (int)WorldBossState.WBS_Opening;
        public int BossLife = 100, BossMaxLife = 100;
        public string BossInfo = "*<31504>*";
        public readonly RegionSetup WeakBoss = new RegionSetup { Id = 18031 };
        /// <summary>Rows a ranking shows.</summary>
        public int RankSize = 10;
        public readonly Dictionary<int, RegionSetup> Regions = new Dictionary<int, RegionSetup>();

        public ActivitySetup()
        {
            foreach (int floor in DemonFloors)
            {
                RegionSetup r = new RegionSetup { Id = floor };
                r.Waves.Add(new List<RegionSpawn> { new RegionSpawn { Id = 1701, X = -2, Z = -5 }, new RegionSpawn { Id = 1701, X = 2, Z = -5 } });
                r.Waves.Add(new List<RegionSpawn> { new RegionSpawn { Id = 1701, X = 0, Z = -7 } });
                Regions[floor] = r;
            }
            RegionSetup defense = new RegionSetup { Id = DefenseRegion };
            for (int i = 0; i < 10; ++i)
                defense.Waves.Add(new List<RegionSpawn> { new RegionSpawn { Id = 1701, X = -2, Z = -12, Dir = 180 }, new RegionSpawn { Id = 1701, X = 2, Z = -12, Dir = 180 } });
            Regions[DefenseRegion] = defense;
            RegionSetup hero = new RegionSetup { Id = HeroRegion };
            hero.Waves.Add(new List<RegionSpawn> { new RegionSpawn { Id = 1803, X = 0, Z = -3 } });
            Regions[HeroRegion] = hero;
            RegionSetup boss = new RegionSetup { Id = BossRegion };
            boss.Waves.Add(new List<RegionSpawn> { new RegionSpawn { Id = 1804, X = 0, Z = -6 } });
            Regions[BossRegion] = boss;
            WeakBoss.Waves.Add(new List<RegionSpawn> { new RegionSpawn { Id = 1805, X = 0, Z = -6 } });
        }

        /// <summary>
        /// The activity reward pages pushed at login: daily check-in (login days), growth plan (level),
        /// the daily hunt (monsters killed today). Step ids are ActData ids; rewards are rewardid.txt rows.
        /// </summary>
        public static List<ActPage> Pages()
        {
            ActPage daily = new ActPage { type = (int)eActivityType.E_Daily_Check };
            for (int day = 1; day <= 7; ++day)
                daily.act.Add(Step(18100 + day, (int)eActType.eActType_Login, day, 0, 18100 + day, 0, (int)eActCycle.eActCycle_Day));
            ActPage level = new ActPage { type = (int)eActivityType.E_Level };
            level.act.Add(Step(18301, (int)eActType.eActType_Uplv, 1, 0, 18301, 1, (int)eActCycle.eActCycle_Once));
            level.act.Add(Step(18302, (int)eActType.eActType_Uplv, 10, 0, 18302, 1, (int)eActCycle.eActCycle_Once));
            level.act.Add(Step(18303, (int)eActType.eActType_Uplv, 40, 0, 18303, 1, (int)eActCycle.eActCycle_Once));
            ActPage hunter = new ActPage { type = (int)eActivityType.E_Hunter };
            hunter.act.Add(Step(18401, (int)eActType.eActType_DayQuert, 10, 31601, 18401, 2, (int)eActCycle.eActCycle_Day));
            hunter.act.Add(Step(18402, (int)eActType.eActType_DayQuert, 50, 31602, 18402, 2, (int)eActCycle.eActCycle_Day));
            return new List<ActPage> { daily, level, hunter };
        }

        static ActData Step(int id, int target, int param1, int param2, int reward, int display, int cycle)
        {
            return new ActData
            {
                id = id, reward = reward, display = display,
                target = new ActData.Target { type = target, param1 = param1, param2 = param2 },
                time = new ActData.Time { type = (int)eAcivityTime.eActTime_Sys, cycle = cycle },
            };
        }
    }

    /// <summary>A role's activity dungeons: attempts left, what its last run reached (bests are kept in its DBCounter), the run it is in.</summary>
    public sealed class ActivityState
    {
        public bool Started;
        public int DemonLeft, DefenseLeft, HeroLeft;
        public int DemonLast, DefenseLast, HeroLast;
        public int DefenseCombo;
        public int BossKills, BossOffline;
        /// <summary>The run: which activity (ActivityIn order: 0 demon, 1 defense, 2 hero, 3 boss; -1 none), its floor, its kills, the demon floor's boss.</summary>
        public int Kind = (int)ActivityDungeonSys.ActivityIn.None;
        public int Floor;
        public int RunKills;
        public string DemonBossGuid;
        public Timer DemonTimer;
        /// <summary>Login days (one a day) for the daily check-in, and the day of the last login.</summary>
        public int LoginDays;
        public long LastLoginDay = -1;
    }

    public sealed partial class Server
    {
        ActivityState Act(PlayerState p)
        {
            ActivityState a = p.Activity;
            if (!a.Started)
            {
                ActivitySetup set = World.Setup.Activity;
                a.Started = true;
                a.DemonLeft = set.DemonTimes;
                a.DefenseLeft = set.DefenseTimes;
                a.HeroLeft = set.HeroTimes;
            }
            return a;
        }

        /// <summary>The roles of p's game server with a score above 0, best first (RankInfo.param1 = score); rank = p's place, 0 when not listed.</summary>
        RankList Ranking(PlayerState p, Func<PlayerState, int> score, out int rank)
        {
            RankList list = new RankList();
            List<PlayerState> all = World.AllPlayers.Where(o => o.GameId == p.GameId && score(o) > 0).OrderByDescending(score).Take(World.Setup.Activity.RankSize).ToList();
            foreach (PlayerState o in all)
                list.ranklist.Add(new RankInfo { linkman = o.ToLinkman(), param1 = score(o) });
            rank = all.IndexOf(p) + 1;
            return list;
        }

        static int DemonScore(PlayerState o) { return o.Counter.babel_passnum; }
        static int DefenseScore(PlayerState o) { return o.Counter.unlmtdef_passnum; }
        static int HeroScore(PlayerState o) { return o.Counter.hero30s_dmg_max; }
        static int BossScore(PlayerState o) { return o.Activity.BossKills; }

        RankList Ranking(PlayerState p, eRankType type, out int rank)
        {
            switch (type)
            {
                case eRankType.eRank_Demon48: return Ranking(p, DemonScore, out rank);
                case eRankType.eRank_Defense: return Ranking(p, DefenseScore, out rank);
                case eRankType.eRank_Hero30s: return Ranking(p, HeroScore, out rank);
                default: return Ranking(p, BossScore, out rank);
            }
        }

        /// <summary>An activity's ranking for C2S_Ranking_Update (answered in Server.PVP.cs); an empty list for other rank ids.</summary>
        RankList ActivityRanking(PlayerState p, uint rankid)
        {
            int rank;
            return rankid >= (uint)eRankType.eRank_Demon48 && rankid <= (uint)eRankType.eRank_WorldBoss ? Ranking(p, (eRankType)rankid, out rank) : new RankList();
        }

        /// <summary>A run ended: the rankings of its kind changed for everyone online (S2C_Ranking_Reset).</summary>
        void RankingChanged(PlayerState p, eRankType type)
        {
            foreach (PlayerState o in World.AllPlayers.Where(o => o.GameId == p.GameId && o.Online).ToList())
                o.Session.Send(eMsgType.S2C_Ranking_Reset, new MsgS2C_Ranking_Reset { rankid = (uint)type });
        }

        /// <summary>Pays diamonds (and tells the role); false and eGT_GAME_Diam when it has too few.</summary>
        bool PayDiamonds(Session s, PlayerState p, int cost)
        {
            if (p.Db.diam < cost)
            {
                s.SendError(eGameResult.eGT_GAME_Diam);
                return false;
            }
            p.Db.diam -= cost;
            s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { diam = p.Db.diam }));
            return true;
        }

        /// <summary>Refuses (eGR_Map_RoleOccuLv) a role below an activity's level (the global setup's lvLimitFor*).</summary>
        bool BelowLevel(Session s, PlayerState p, int limit)
        {
            if (p.Db.occulv >= limit)
                return false;
            s.SendError(eGameResult.eGR_Map_RoleOccuLv);
            return true;
        }

        /// <summary>Starts a run in an activity map: the region the dungeon handlers (Server.Region.cs) serve waves and kills of.</summary>
        RegionState StartRun(PlayerState p, int kind, RegionSetup map)
        {
            ActivityState a = Act(p);
            EndRun(p);
            a.Kind = kind;
            a.Floor = 0;
            a.RunKills = 0;
            p.Region = new RegionState { Map = map };
            return p.Region;
        }

        void EndRun(PlayerState p)
        {
            ActivityState a = p.Activity;
            if (a.DemonTimer != null)
                a.DemonTimer.Dispose();
            a.DemonTimer = null;
            a.DemonBossGuid = null;
            a.Kind = (int)ActivityDungeonSys.ActivityIn.None;
            p.Region = null;
        }

        /// <summary>A monster of the role's region was reported killed (Server.Region.cs): today's kill count, the run's kills, a demon floor passed by its boss.</summary>
        void ActivityKilled(Session s, RegionState r, int monsterId)
        {
            PlayerState p = s.Player;
            ActivityState a = Act(p);
            ++p.Counter.day_killmonster_num;
            ActivityTargetsReached(p);
            if (a.Kind < 0 || p.Region != r)
                return;
            ++a.RunKills;
            if (a.Kind == (int)ActivityDungeonSys.ActivityIn.Demon && a.DemonBossGuid != null && !r.Monsters.ContainsKey(a.DemonBossGuid) && !r.Portal)
            {
                r.Portal = true;
                s.Send(eMsgType.S2C_Region_Change);
            }
        }

        // ---- demon tower ----

        MsgS2C_Demon_AnswerData DemonData(PlayerState p)
        {
            ActivityState a = Act(p);
            ActivitySetup set = World.Setup.Activity;
            int rank;
            RankList list = Ranking(p, DemonScore, out rank);
            return new MsgS2C_Demon_AnswerData
            {
                lefttimes = a.DemonLeft, maxlefttimes = set.DemonTimes, maxfloors = DemonScore(p), curfloors = a.DemonLast,
                currank = rank, rankid = (int)eRankType.eRank_Demon48, maxgamefloors = set.DemonFloors.Count,
                addtimescost = set.DemonAddCost, rankinfo = list,
            };
        }

        [Handles(eMsgType.C2S_Demon_RequestData)]
        void OnDemonRequestData(Session s)
        {
            if (s.Player != null)
                s.Send(eMsgType.S2C_Demon_AnswerData, DemonData(s.Player));
        }

        [Handles(eMsgType.C2S_Demon_OpenFight)]
        void OnDemonOpenFight(Session s)
        {
            PlayerState p = s.Player;
            if (p == null || BelowLevel(s, p, World.Setup.Global.lvLimitForDemon48))
                return;
            ActivityState a = Act(p);
            if (a.DemonLeft <= 0)
            {
                s.SendError(eGameResult.eGT_Demon_Not_Enough_Times);
                return;
            }
            --a.DemonLeft;
            StartRun(p, (int)ActivityDungeonSys.ActivityIn.Demon, null);
            DemonFloor(s, p, 0);
        }

        /// <summary>Opens floor i: its map, and the timer that brings its boss (S2C_Demon_48sOut) if the floor is still on then.</summary>
        void DemonFloor(Session s, PlayerState p, int i)
        {
            ActivityState a = p.Activity;
            ActivitySetup set = World.Setup.Activity;
            RegionSetup map = set.Regions[set.DemonFloors[i]];
            RegionState r = new RegionState { Gate = i, Map = map };
            p.Region = r;
            a.Floor = i;
            a.DemonBossGuid = null;
            if (a.DemonTimer != null)
                a.DemonTimer.Dispose();
            a.DemonTimer = new Timer(_ =>
            {
                lock (World.Sync)
                {
                    if (p.Region != r || r.Portal || a.DemonBossGuid != null || p.Session == null)
                        return;
                    RegionSpawn b = set.DemonBoss;
                    a.DemonBossGuid = World.NewId("R");
                    r.Monsters[a.DemonBossGuid] = b.Id;
                    MsgS2C_Demon_48sOut boss = new MsgS2C_Demon_48sOut();
                    boss.monster.Add(new Monster { id = b.Id, guid = a.DemonBossGuid, posx = b.X, posz = b.Z, dir = b.Dir });
                    p.Session.Send(eMsgType.S2C_Demon_48sOut, boss);
                }
            }, null, TimeSpan.FromSeconds(set.DemonBossSeconds), Timeout.InfiniteTimeSpan);
            Info(p.Name + " entered demon floor " + (i + 1) + " (map " + map.Id + ")");
            s.Send(eMsgType.S2C_Demon_OpenFight, new MsgS2C_Demon_OpenFight { floorindex = i, regionid = map.Id });
        }

        /// <summary>A floor finished: on to the next floor, or (no next floor, or nextfloor false) the run ends with the floors passed.</summary>
        [Handles(eMsgType.C2S_Demon_FinishFloor)]
        void OnDemonFinishFloor(Session s, MsgC2S_Demon_FinishFloor msg)
        {
            PlayerState p = s.Player;
            if (p == null || Act(p).Kind != (int)ActivityDungeonSys.ActivityIn.Demon || p.Region == null)
                return;
            int passed = p.Activity.Floor + 1;
            if (msg.nextfloor && passed < World.Setup.Activity.DemonFloors.Count)
                DemonFloor(s, p, passed);
            else
                DemonEnd(s, p, passed);
        }

        /// <summary>Leaving the tower (the player fell, or left): the floors passed before this one count.</summary>
        [Handles(eMsgType.C2S_Demon_Exit)]
        void OnDemonExit(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            DemonEnd(s, p, Act(p).Kind == (int)ActivityDungeonSys.ActivityIn.Demon ? p.Activity.Floor : 0);
        }

        void DemonEnd(Session s, PlayerState p, int passed)
        {
            EndRun(p);
            p.Activity.DemonLast = passed;
            if (passed > p.Counter.babel_passnum)
            {
                p.Counter.babel_passnum = passed;
                RankingChanged(p, eRankType.eRank_Demon48);
            }
            s.Send(eMsgType.S2C_Demon_Exit, new MsgS2C_Demon_Exit { curfloors = passed });
        }

        [Handles(eMsgType.C2S_Demon_AddTimes)]
        void OnDemonAddTimes(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ActivityState a = Act(p);
            if (a.DemonLeft >= World.Setup.Activity.DemonTimes)
                s.SendError(eGameResult.eGT_Demon_Max_Times);
            else if (PayDiamonds(s, p, World.Setup.Activity.DemonAddCost))
            {
                ++a.DemonLeft;
                s.Send(eMsgType.S2C_Demon_AddTimes);
            }
        }

        // ---- defense ----

        MsgS2C_Defense_AnswerData DefenseData(PlayerState p)
        {
            ActivityState a = Act(p);
            ActivitySetup set = World.Setup.Activity;
            int rank;
            RankList list = Ranking(p, DefenseScore, out rank);
            return new MsgS2C_Defense_AnswerData
            {
                lefttimes = a.DefenseLeft, maxlefttimes = set.DefenseTimes, curfloors = a.DefenseLast,
                maxmonsterfloors = set.Regions[set.DefenseRegion].Waves.Count, currank = rank,
                curcombokills = a.DefenseCombo, maxcombokills = p.Counter.unlmtdef_keep_kill, addtimescost = set.DefenseAddCost, rankinfo = list,
            };
        }

        [Handles(eMsgType.C2S_Defense_RequestData)]
        void OnDefenseRequestData(Session s)
        {
            if (s.Player != null)
                s.Send(eMsgType.S2C_Defense_AnswerData, DefenseData(s.Player));
        }

        [Handles(eMsgType.C2S_Defense_OpenFight)]
        void OnDefenseOpenFight(Session s)
        {
            PlayerState p = s.Player;
            if (p == null || BelowLevel(s, p, World.Setup.Global.lvLimitForDefense))
                return;
            ActivityState a = Act(p);
            if (a.DefenseLeft <= 0)
            {
                s.SendError(eGameResult.eGT_Defense_Not_Enough_Times);
                return;
            }
            --a.DefenseLeft;
            ActivitySetup set = World.Setup.Activity;
            StartRun(p, (int)ActivityDungeonSys.ActivityIn.Defense, set.Regions[set.DefenseRegion]);
            Info(p.Name + " entered the defense (map " + set.DefenseRegion + ")");
            s.Send(eMsgType.S2C_Defense_OpenFight, new MsgS2C_Defense_OpenFight { floorindex = 0, regionid = set.DefenseRegion });
        }

        /// <summary>The break between waves: go on (S2C_Defense_FinishFloor lets the client ask for the next wave) or stop with the waves cleared.</summary>
        [Handles(eMsgType.C2S_Defense_FinishFloor)]
        void OnDefenseFinishFloor(Session s, MsgC2S_Defense_FinishFloor msg)
        {
            PlayerState p = s.Player;
            if (p == null || Act(p).Kind != (int)ActivityDungeonSys.ActivityIn.Defense || p.Region == null)
                return;
            if (msg.nextfloor)
                s.Send(eMsgType.S2C_Defense_FinishFloor);
            else
                DefenseEnd(s, p, true);
        }

        /// <summary>Leaving the defense (the door fell, or the player left): the waves wholly killed count.</summary>
        [Handles(eMsgType.C2S_Defense_Exit)]
        void OnDefenseExit(Session s)
        {
            PlayerState p = s.Player;
            if (p != null)
                DefenseEnd(s, p, false);
        }

        void DefenseEnd(Session s, PlayerState p, bool success)
        {
            ActivityState a = Act(p);
            RegionState r = a.Kind == (int)ActivityDungeonSys.ActivityIn.Defense ? p.Region : null;
            int waves = r == null ? 0 : r.Wave - (r.Monsters.Count > 0 ? 1 : 0);
            a.DefenseCombo = success ? a.RunKills : 0;
            if (a.RunKills > p.Counter.unlmtdef_keep_kill)
                p.Counter.unlmtdef_keep_kill = a.RunKills;
            EndRun(p);
            a.DefenseLast = waves;
            if (waves > p.Counter.unlmtdef_passnum)
            {
                p.Counter.unlmtdef_passnum = waves;
                RankingChanged(p, eRankType.eRank_Defense);
            }
            s.Send(eMsgType.S2C_Defense_Exit, new MsgS2C_Defense_Exit { curfloors = waves });
        }

        [Handles(eMsgType.C2S_Defense_AddTimes)]
        void OnDefenseAddTimes(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ActivityState a = Act(p);
            if (a.DefenseLeft >= World.Setup.Activity.DefenseTimes)
                s.SendError(eGameResult.eGT_Defense_Max_Times);
            else if (PayDiamonds(s, p, World.Setup.Activity.DefenseAddCost))
            {
                ++a.DefenseLeft;
                s.Send(eMsgType.S2C_Defense_AddTimes);
            }
        }

        // ---- hero trial ----

        MsgS2C_Hero30s_AnswerData HeroData(PlayerState p)
        {
            ActivityState a = Act(p);
            ActivitySetup set = World.Setup.Activity;
            int rank;
            RankList list = Ranking(p, HeroScore, out rank);
            return new MsgS2C_Hero30s_AnswerData
            {
                lefttimes = a.HeroLeft, maxlefttimes = set.HeroTimes, curdam = a.HeroLast, maxdam = HeroScore(p),
                currank = rank, addtimescost = set.HeroAddCost, rankinfo = list,
            };
        }

        [Handles(eMsgType.C2S_Hero30s_RequestData)]
        void OnHeroRequestData(Session s)
        {
            if (s.Player != null)
                s.Send(eMsgType.S2C_Hero30s_AnswerData, HeroData(s.Player));
        }

        [Handles(eMsgType.C2S_Hero30s_OpenFight)]
        void OnHeroOpenFight(Session s)
        {
            PlayerState p = s.Player;
            if (p == null || BelowLevel(s, p, World.Setup.Global.lvLimitForhero30))
                return;
            ActivityState a = Act(p);
            if (a.HeroLeft <= 0)
            {
                s.SendError(eGameResult.eGT_Hero30s_Not_Enough_Times);
                return;
            }
            --a.HeroLeft;
            ActivitySetup set = World.Setup.Activity;
            StartRun(p, (int)ActivityDungeonSys.ActivityIn.Hero, set.Regions[set.HeroRegion]);
            Info(p.Name + " entered the hero trial (map " + set.HeroRegion + ")");
            s.Send(eMsgType.S2C_Hero30s_OpenFight, new MsgS2C_Hero30s_OpenFight { regionid = set.HeroRegion });
        }

        /// <summary>The trial's end with the damage the client summed.</summary>
        [Handles(eMsgType.C2S_Hero30s_Exit)]
        void OnHeroExit(Session s, MsgC2S_Hero30s_Exit msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ActivityState a = Act(p);
            EndRun(p);
            a.HeroLast = msg.dam;
            if (msg.dam > p.Counter.hero30s_dmg_max)
            {
                p.Counter.hero30s_dmg_max = msg.dam;
                RankingChanged(p, eRankType.eRank_Hero30s);
            }
            s.Send(eMsgType.S2C_Hero30s_Exit);
        }

        [Handles(eMsgType.C2S_Hero30s_AddTimes)]
        void OnHeroAddTimes(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ActivityState a = Act(p);
            if (a.HeroLeft >= World.Setup.Activity.HeroTimes)
                s.SendError(eGameResult.eGT_Hero30s_Max_Times);
            else if (PayDiamonds(s, p, World.Setup.Activity.HeroAddCost))
            {
                ++a.HeroLeft;
                s.Send(eMsgType.S2C_Hero30s_AddTimes);
            }
        }

        // ---- world boss ----

        WorldBossDataForClient BossData(PlayerState p)
        {
            ActivityState a = Act(p);
            ActivitySetup set = World.Setup.Activity;
            int rank;
            RankList list = Ranking(p, BossScore, out rank);
            return new WorldBossDataForClient
            {
                state = set.BossState, inoffline = a.BossOffline, curlife = set.BossLife, maxlife = set.BossMaxLife,
                todaykills = a.BossKills, rank = rank, bossinfo = set.BossInfo, rankinfo = list,
            };
        }

        [Handles(eMsgType.C2S_WorldBoss_RequestData)]
        void OnBossRequestData(Session s)
        {
            if (s.Player != null)
                s.Send(eMsgType.S2C_WorldBoss_AnswerData, new MsgS2C_WorldBoss_AnswerData { data = BossData(s.Player) });
        }

        /// <summary>The fight, while the boss is up; weakin 1 buys the weakened boss for the global setup's worldBossWeakCost.</summary>
        [Handles(eMsgType.C2S_WorldBoss_OpenFight)]
        void OnBossOpenFight(Session s, MsgC2S_WorldBoss_OpenFight msg)
        {
            PlayerState p = s.Player;
            if (p == null || BelowLevel(s, p, World.Setup.Global.lvLimitForWorldBoss))
                return;
            ActivitySetup set = World.Setup.Activity;
            if (set.BossState != (int)WorldBossState.WBS_Opening)
            {
                s.SendError(eGameResult.eGT_WorldBoss_Not_Open);
                return;
            }
            if (msg.weakin == 1 && !PayDiamonds(s, p, World.Setup.Global.worldBossWeakCost))
                return;
            StartRun(p, (int)ActivityDungeonSys.ActivityIn.Boss, msg.weakin == 1 ? set.WeakBoss : set.Regions[set.BossRegion]);
            Info(p.Name + " entered the world boss fight" + (msg.weakin == 1 ? " (weakened)" : ""));
            s.Send(eMsgType.S2C_WorldBoss_OpenFight, new MsgS2C_WorldBoss_OpenFight { regionid = set.BossRegion });
        }

        /// <summary>The fight's end as the client decided it: a win takes one of the boss's lives and counts for the role.</summary>
        [Handles(eMsgType.C2S_WorldBoss_Exit)]
        void OnBossExit(Session s, MsgC2S_WorldBoss_Exit msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ActivityState a = Act(p);
            ActivitySetup set = World.Setup.Activity;
            EndRun(p);
            if (msg.win == 1)
            {
                ++a.BossKills;
                set.BossLife = Math.Max(0, set.BossLife - 1);
                if (set.BossLife == 0)
                    set.BossState = (int)WorldBossState.WBS_BossDead;
                RankingChanged(p, eRankType.eRank_WorldBoss);
            }
            s.Send(eMsgType.S2C_WorldBoss_Exit, new MsgS2C_WorldBoss_Exit { data = BossData(p) });
        }

        /// <summary>Joining the boss fights while offline, for the global setup's worldBossOfflineCost.</summary>
        [Handles(eMsgType.C2S_WorldBoss_JoinOffline)]
        void OnBossJoinOffline(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ActivityState a = Act(p);
            if (a.BossOffline == 1)
                s.SendError(eGameResult.eGT_WorldBoss_Already_join);
            else if (PayDiamonds(s, p, World.Setup.Global.worldBossOfflineCost))
            {
                a.BossOffline = 1;
                s.Send(eMsgType.S2C_WorldBoss_JoinOffline);
            }
        }

        // ---- activity rewards ----

        /// <summary>
        /// At login: a new day counts one more login day and starts the day's hunt afresh (kills and its steps);
        /// the steps reached get their records (sent as S2C_LOGIN_PlayerActRecord).
        /// </summary>
        void ActivityLogin(PlayerState p)
        {
            ActivityState a = Act(p);
            long day = World.Now() / 86400;
            if (day != a.LastLoginDay)
            {
                if (a.LastLoginDay >= 0)
                {
                    p.Counter.day_killmonster_num = 0;
                    p.ActRecords.act.RemoveAll(r => StepOf(r.id) != null && StepOf(r.id).target.type == (int)eActType.eActType_DayQuert);
                }
                a.LastLoginDay = day;
                ++a.LoginDays;
            }
            foreach (ActData step in World.Setup.ActivityPages.SelectMany(pg => pg.act))
                if (Reached(p, step) && !p.ActRecords.act.Exists(r => r.id == step.id))
                    p.ActRecords.act.Add(Record(p, step));
        }

        /// <summary>Steps reached since the last look get their records and are told to the role (S2C_GameAct_Add); true when any was.</summary>
        public bool ActivityTargetsReached(PlayerState p)
        {
            lock (World.Sync)
            {
                bool any = false;
                foreach (ActData step in World.Setup.ActivityPages.SelectMany(pg => pg.act))
                {
                    if (!Reached(p, step) || p.ActRecords.act.Exists(r => r.id == step.id))
                        continue;
                    DBActRecord rec = Record(p, step);
                    p.ActRecords.act.Add(rec);
                    Push(p, eMsgType.S2C_GameAct_Add, new MsgS2C_GameAct_Add { record = rec });
                    any = true;
                }
                return any;
            }
        }

        ActData StepOf(int id)
        {
            return World.Setup.ActivityPages.SelectMany(pg => pg.act).FirstOrDefault(st => st.id == id);
        }

        bool Reached(PlayerState p, ActData step)
        {
            switch ((eActType)step.target.type)
            {
                case eActType.eActType_Login: return Act(p).LoginDays >= step.target.param1;
                case eActType.eActType_Uplv: return p.Db.occulv >= step.target.param1;
                case eActType.eActType_DayQuert: return p.Counter.day_killmonster_num >= step.target.param1;
                default: return p.Counter.coin_amount >= step.target.param1 && step.target.param1 > 0;
            }
        }

        /// <summary>A step's record: claimable (reward_state 0) until the end of the day for a daily step, else with no end.</summary>
        DBActRecord Record(PlayerState p, ActData step)
        {
            long day = World.Now() / 86400;
            bool daily = step.time.cycle == (int)eActCycle.eActCycle_Day;
            return new DBActRecord
            {
                playerguid = p.Guid, id = step.id, reward_state = 0,
                reset_time = daily ? (int)(day * 86400) : 0,
                reward_timeout = daily ? (int)(day * 86400 + 86399) : int.MaxValue,
            };
        }

        /// <summary>Claims a reached step's reward (rewardid.txt: gold, diamonds, love, then items by the table they are in); a step not reached or taken is refused.</summary>
        [Handles(eMsgType.C2S_GameAct_Reward)]
        void OnGameActReward(Session s, MsgC2S_GameAct_Reward msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            DBActRecord rec = p.ActRecords.act.Find(r => r.id == (int)msg.activityid);
            ActData step = StepOf((int)msg.activityid);
            if (rec == null || step == null || rec.reward_state != 0 || World.Now() > rec.reward_timeout)
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            rec.reward_state = 1;
            DataTable rewards = DataTable.Get("rewardid");
            int gold = rewards.Int(step.reward, "Gold_NUM"), diam = rewards.Int(step.reward, "Diamond_NUM"), love = rewards.Int(step.reward, "love_NUM");
            if (gold > 0 || diam > 0 || love > 0)
            {
                p.Db.gold += gold;
                p.Db.diam += diam;
                p.Db.love += love;
                DBPlayer part = new DBPlayer();
                if (gold > 0) part.gold = p.Db.gold;
                if (diam > 0) part.diam = p.Db.diam;
                if (love > 0) part.love = p.Db.love;
                s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, part));
            }
            MsgS2C_Goods_Add add = new MsgS2C_Goods_Add();
            for (int k = 1; k <= 5; ++k)
            {
                int id = rewards.Int(step.reward, "Item" + k + "Id"), num = rewards.Int(step.reward, k == 5 ? "Item5IdNum" : "Item" + k + "Id_Num");
                if (id <= 0 || num <= 0)
                    continue;
                // containers: 2 bag equipment, 3 gems, 4 goods
                int container = DataTable.Get("equip").Has(id) ? (int)eGoodsContainer.eGoodsContai_PackEquip : DataTable.Get("gem").Has(id) ? (int)eGoodsContainer.eGoodsContai_PackGem : (int)eGoodsContainer.eGoodsContai_PackItem;
                add.goods.Add(World.AddGoods(p, container, id, num));
            }
            if (add.goods.Count > 0)
                s.Send(eMsgType.S2C_Goods_Add, add);
            s.Send(eMsgType.S2C_GameAct_Reward, new MsgS2C_GameAct_Reward { activityid = msg.activityid });
        }
    }
}
