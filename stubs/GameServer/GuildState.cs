// Stand-in for the game server's guild records: guilds, members, positions, applications, logs, skills, pvp and activity state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    using GameDef;

    /// <summary>A role's place in its guild.</summary>
    public sealed class GuildMember
    {
        public string Guid;
        /// <summary>0 the president; otherwise the lv of one of the guild's positions.</summary>
        public int RightLv;
        /// <summary>The role's own guild honor (earned by donating, spent on explores).</summary>
        public int Honor;
        public int DonatedToday;
        /// <summary>The day (days since 1970, UTC) DonatedToday counts.</summary>
        public int DonateDay;
        public int Dkp;
        public int LightBadge;
        public int DarkBadge;
        /// <summary>Whom the role voted for in the running vote ("" none).</summary>
        public string Voted = "";
        /// <summary>Votes the role has in the running vote (a candidate has at least its own).</summary>
        public int Votes;
        public readonly List<PlayerGuildPvpInfo> PvpInfo = new List<PlayerGuildPvpInfo>();
        /// <summary>The role the member fights in guild pvp now ("" none).</summary>
        public string PvpTarget = "";
        /// <summary>Explores made (the next reward is the setup's next one).</summary>
        public int Explores;
    }

    /// <summary>A level of one of the guild's skills, as the guild has it now.</summary>
    public sealed class GuildSkillLevel
    {
        public int Group;
        /// <summary>Index into the group's chain of skill ids (0 = the first level).</summary>
        public int Level;
        public int Exp;
    }

    /// <summary>One guild of a game server.</summary>
    public sealed class GuildState
    {
        public string Guid;
        public int GameId;
        public string Name;
        public string Notice = "";
        public string LeaderRightName;
        public int Honor;
        /// <summary>0 plain; each upgrade adds one (GuildSetup.Levels).</summary>
        public int Lv;
        /// <summary>Unix time the guild ends at; 0 while no disband is pending.</summary>
        public int DismissAt;
        /// <summary>The member the president hands over to, and when; "" while none.</summary>
        public string ChangeLeaderTo = "";
        public int ChangeLeaderAt;
        /// <summary>Unix time the running leader vote ends; 0 while none runs.</summary>
        public int VoteEndAt;
        public int LastPvpRank;
        public int PvpBadge;
        public int LightBadge;
        public int DarkBadge;
        public readonly List<GuildMember> Members = new List<GuildMember>();
        /// <summary>The positions below the president (lv 1 and up).</summary>
        public readonly List<GuildRight> Rights = new List<GuildRight>();
        /// <summary>Guids of the roles asking to join, oldest first.</summary>
        public readonly List<string> Requests = new List<string>();
        public readonly List<GuildLog> Logs = new List<GuildLog>();
        public readonly List<GuildSkillLevel> Skills = new List<GuildSkillLevel>();
        /// <summary>Where the guild stands on the activity board (GuildSetup.ActivityBoard), and the monsters left on each cell.</summary>
        public int CellX;
        public int CellY;
        public int[,] CellLeft;
        /// <summary>Members fighting in the activity now.</summary>
        public readonly List<string> InActivity = new List<string>();
        public readonly List<string> ActivityEvents = new List<string>();
        /// <summary>The activity's drops up for a DKP auction; pricer is the highest bidder, Bidders everyone who bid.</summary>
        public readonly List<GuildDrop> Drops = new List<GuildDrop>();
        public int DkpResetAt;

        public GuildMember Leader { get { return Members.Find(m => m.RightLv == 0); } }
        public GuildMember Member(string guid) { return Members.Find(m => m.Guid == guid); }
        public GuildRight Right(int lv) { return Rights.Find(r => r.lv == lv); }
    }

    /// <summary>A drop of the guild activity up for auction.</summary>
    public sealed class GuildDrop
    {
        public string Id;
        public int GoodsId;
        public int StartPrice;
        public int Price;
        public string Pricer = "";
        public string PricerName = "";
        public int EndAt;
        public readonly List<string> Bidders = new List<string>();
    }

    /// <summary>A cell of the guild activity board: its monster (monster table id), kind (1..3), the monster's name (its language marker) and count.</summary>
    public sealed class GuildActivityCell
    {
        public int Type;
        public int MonsterId;
        public string Info = "";
        public int Count;
    }

    /// <summary>The guild rules the stand-in keeps (costs, sizes, time spans, the activity board).</summary>
    public sealed class GuildSetup
    {
        /// <summary>Rights mask bits (GuildSys.Weight2ServRight).</summary>
        public const int AgreeApply = 1, Kick = 2, EditNotice = 4, Vote = 8, SetPosition = 16, UpgradeSkill = 32, All = 63;
        /// <summary>Position levels are 1..MaxRightLv (the client draws levels 0..10).</summary>
        public int MaxRightLv = 10;
        /// <summary>Members a guild of each level holds, and the diamonds that buy the next level (0 at the top).</summary>
        public int[] MaxMembers = { 30, 50 };
        public int[] LvupCost = { 500, 0 };
        /// <summary>Default position name: the client's own naming of a new position (GuildPanel.OnCreatePosition), with the level.</summary>
        public string PositionName = "*<28788>*";
        /// <summary>The positions a new guild starts with (lv, rights); new members take the last one.</summary>
        public int[][] NewGuildRights = { new[] { 1, AgreeApply | Kick | EditNotice | Vote }, new[] { 2, Vote } };
        /// <summary>Guild and player honor a donated gold coin brings.</summary>
        public int HonorPerGold = 1;
        public int DismissSeconds = 24 * 3600;
        public int ChangeLeaderSeconds = 24 * 3600;
        public int VoteSeconds = 24 * 3600;
        /// <summary>Applications a role may have open at once.</summary>
        public int MaxRequests = 5;
        /// <summary>Skill groups: the chain of skill table ids a group levels through, and the exp each level needs.</summary>
        public int[][] SkillChains = { new[] { 19101, 19102, 19103 }, new[] { 19201, 19202, 19203 } };
        public int SkillMaxExp = 100;
        /// <summary>What an explore gives (eGiftPondType 1 gold or 2 diamonds, id, count), in turn.</summary>
        public int[][] ExploreRewards = { new[] { 1, 0, 500 }, new[] { 2, 0, 5 } };
        /// <summary>The guild pvp map (mapsettings id) and what a fight's end gives the attacker's side.</summary>
        public int PvpRegion = 14002;
        public int PvpWinLight = 2, PvpLoseDark = 1;
        /// <summary>The activity board (rows of cells), the map its fights run on, and what a win brings.</summary>
        public GuildActivityCell[][] ActivityBoard =
        {
            new[] { new GuildActivityCell { Type = 1, MonsterId = 1701, Info = "*<31301>*", Count = 2 }, new GuildActivityCell { Type = 1, MonsterId = 1701, Info = "*<31301>*", Count = 3 } },
            new[] { new GuildActivityCell { Type = 2, MonsterId = 1702, Info = "*<31302>*", Count = 1 }, new GuildActivityCell { Type = 1, MonsterId = 1701, Info = "*<31301>*", Count = 2 } },
        };
        public int ActivityRegion = 14001;
        public int ActivityWinDkp = 10;
        /// <summary>What a won activity fight puts up for auction (goods table id), its start price and how long the auction runs.</summary>
        public int[] ActivityDrops = { 63001 };
        public int DropStartPrice = 5;
        public int DropSeconds = 24 * 3600;
        public int DkpResetSeconds = 7 * 24 * 3600;
        /// <summary>Log texts: {0} the role's name, {1} a value.</summary>
        public string LogCreate = "{0} +guild", LogJoin = "{0} +", LogLeave = "{0} -", LogKick = "{0} x {1}", LogDonate = "{0} +{1}",
            LogNotice = "{0} ~", LogAppoint = "{0} > {1}", LogLvup = "{0} Lv{1}", LogLeader = "{0} *";
    }

    /// <summary>Every guild the stand-in keeps (World.Guilds), with its setup.</summary>
    public sealed class GuildBook
    {
        public readonly GuildSetup Setup = new GuildSetup();
        public readonly List<GuildState> Guilds = new List<GuildState>();

        public static string EmptyGuid { get { return "{" + System.Guid.Empty.ToString() + "}"; } }

        public GuildState Find(string guid)
        {
            return Guilds.Find(g => g.Guid == guid);
        }

        /// <summary>The guild the role is a member of, else null.</summary>
        public GuildState Of(PlayerState p)
        {
            return p == null ? null : Guilds.Find(g => g.Members.Exists(m => m.Guid == p.Guid));
        }

        public static int Today()
        {
            return World.Now() / 86400;
        }

        /// <summary>A new guild with the role as president and the setup's starting positions and skills.</summary>
        public GuildState Create(PlayerState leader, string name)
        {
            GuildState g = new GuildState();
            g.Guid = "{" + System.Guid.NewGuid().ToString().ToUpper() + "}";
            g.GameId = leader.GameId;
            g.Name = name;
            g.LeaderRightName = Setup.PositionName + 0;
            foreach (int[] r in Setup.NewGuildRights)
                g.Rights.Add(new GuildRight { lv = r[0], name = Setup.PositionName + r[0], right = r[1] });
            for (int i = 0; i < Setup.SkillChains.Length; ++i)
                g.Skills.Add(new GuildSkillLevel { Group = i + 1 });
            g.DkpResetAt = World.Now() + Setup.DkpResetSeconds;
            foreach (GuildState other in Guilds)
                other.Requests.Remove(leader.Guid);
            g.Members.Add(new GuildMember { Guid = leader.Guid, RightLv = 0 });
            Guilds.Add(g);
            Log(g, Setup.LogCreate, leader.Name);
            return g;
        }

        /// <summary>Adds the role as a member at the lowest position; its applications elsewhere end.</summary>
        public GuildMember Join(GuildState g, PlayerState p)
        {
            foreach (GuildState other in Guilds)
                other.Requests.Remove(p.Guid);
            GuildMember m = new GuildMember { Guid = p.Guid, RightLv = LowestRightLv(g) };
            g.Members.Add(m);
            Log(g, Setup.LogJoin, p.Name);
            return m;
        }

        public int LowestRightLv(GuildState g)
        {
            return g.Rights.Count > 0 ? g.Rights.Max(r => r.lv) : 0;
        }

        public int RightsOf(GuildState g, GuildMember m)
        {
            if (m == null)
                return 0;
            if (m.RightLv == 0)
                return GuildSetup.All;
            GuildRight r = g.Right(m.RightLv);
            return r != null ? r.right : 0;
        }

        public bool Can(GuildState g, GuildMember m, int right)
        {
            return (RightsOf(g, m) & right) == right;
        }

        public string RightName(GuildState g, int lv)
        {
            if (lv == 0)
                return g.LeaderRightName;
            GuildRight r = g.Right(lv);
            return r != null ? r.name : "";
        }

        public int MaxMembers(GuildState g)
        {
            return Setup.MaxMembers[Math.Min(g.Lv, Setup.MaxMembers.Length - 1)];
        }

        public int LvupCost(GuildState g)
        {
            return g.Lv < Setup.LvupCost.Length ? Setup.LvupCost[g.Lv] : 0;
        }

        public void Log(GuildState g, string format, string name, object value = null)
        {
            g.Logs.Add(new GuildLog { logid = "L" + (g.Logs.Count + 1), log = string.Format(format, name, value), createtime = World.Now() });
        }

        /// <summary>The member's donations of today (DonatedToday of an earlier day counts as none).</summary>
        public int DonatedToday(GuildMember m)
        {
            if (m.DonateDay != Today())
            {
                m.DonateDay = Today();
                m.DonatedToday = 0;
            }
            return m.DonatedToday;
        }

        /// <summary>The skill of a group as the client gets it: its id, the next level's id (0 at the top), exp.</summary>
        public GuildSkill SkillData(GuildSkillLevel s)
        {
            int[] chain = Setup.SkillChains[s.Group - 1];
            bool top = s.Level + 1 >= chain.Length;
            return new GuildSkill
            {
                groupid = s.Group,
                skillid = chain[s.Level],
                nextskillid = top ? 0 : chain[s.Level + 1],
                curexp = s.Exp,
                maxexp = top ? 0 : Setup.SkillMaxExp,
                lv = s.Level + 1,
            };
        }

        /// <summary>The activity cell the guild stands on (null when the board is empty).</summary>
        public GuildActivityCell Cell(GuildState g)
        {
            GuildActivityCell[][] board = Setup.ActivityBoard;
            if (g.CellY >= board.Length || g.CellX >= board[g.CellY].Length)
                return null;
            if (g.CellLeft == null)
            {
                int w = board.Max(r => r.Length);
                g.CellLeft = new int[board.Length, w];
                for (int y = 0; y < board.Length; ++y)
                    for (int x = 0; x < board[y].Length; ++x)
                        g.CellLeft[y, x] = board[y][x].Count;
            }
            return board[g.CellY][g.CellX];
        }

        public CellDataForClient CellData(GuildState g)
        {
            GuildActivityCell c = Cell(g);
            if (c == null)
                return new CellDataForClient();
            return new CellDataForClient { curtype = c.Type, monsterid = c.MonsterId, info = c.Info, leftnums = g.CellLeft[g.CellY, g.CellX] };
        }

        /// <summary>The ways off the cell (1 forward = row up, 2 back = row down, 4 left, 8 right), only once its monsters are gone.</summary>
        public int MoveDirs(GuildState g)
        {
            GuildActivityCell c = Cell(g);
            if (c == null || g.CellLeft[g.CellY, g.CellX] > 0)
                return 0;
            GuildActivityCell[][] board = Setup.ActivityBoard;
            int dirs = 0;
            if (g.CellY > 0 && g.CellX < board[g.CellY - 1].Length) dirs |= (int)eGuildMoveDir.eGMD_Befor;
            if (g.CellY + 1 < board.Length && g.CellX < board[g.CellY + 1].Length) dirs |= (int)eGuildMoveDir.eGMD_Back;
            if (g.CellX > 0) dirs |= (int)eGuildMoveDir.eGMD_Left;
            if (g.CellX + 1 < board[g.CellY].Length) dirs |= (int)eGuildMoveDir.eGMD_Right;
            return dirs;
        }

        /// <summary>The drop as one role sees it: state 1 new, 2 outbid, 3 leading, 4 gone to another, 5 won, 6 bid on by others.</summary>
        public GuildActivityDropDataForClient DropData(GuildDrop d, string viewer)
        {
            int left = Math.Max(0, d.EndAt - World.Now());
            int state;
            if (left == 0)
                state = d.Pricer == viewer ? 5 : 4;
            else if (d.Pricer == viewer)
                state = 3;
            else if (d.Bidders.Contains(viewer))
                state = 2;
            else
                state = d.Pricer == "" ? 1 : 6;
            return new GuildActivityDropDataForClient
            {
                dropid = d.Id, goodsid = d.GoodsId, price = d.Price, startprice = d.StartPrice,
                pricer = d.Pricer, pricername = d.PricerName, endpricetime = left, state = state,
            };
        }

        /// <summary>Two guilds on the first game server, so the guild list has rows: Arlen's with Brisa, and Corin's.</summary>
        public void Seed(World w)
        {
            PlayerState arlen = w.FindPlayerByName(1, "Arlen"), brisa = w.FindPlayerByName(1, "Brisa"), corin = w.FindPlayerByName(1, "Corin");
            if (arlen == null || brisa == null || corin == null)
                return;
            GuildState dawn = Create(arlen, "Dawnguard");
            dawn.Notice = "Dawnguard";
            dawn.Honor = 1200;
            Join(dawn, brisa);
            GuildState ember = Create(corin, "Emberfall");
            ember.Lv = 1;
            ember.Honor = 3400;
        }
    }
}
