// Stand-in for the game's login and game server: guilds (list, create, join, members, positions, notice, donations, skills, explore, disband, leader change and vote, guild pvp, the guild activity and its DKP auction).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    using GameDef;
    using GameMsg;
    using MsgId;

    public sealed partial class Server
    {
        GuildBook Guilds { get { return World.Guilds; } }

        // ---------------- what the client gets of a guild ----------------

        BaseGuildData GuildBase(GuildState g)
        {
            GuildBook b = Guilds;
            BaseGuildData d = new BaseGuildData();
            d.guildguid = g.Guid;
            d.guildname = g.Name;
            PlayerState leader = World.FindPlayer(g.Leader != null ? g.Leader.Guid : "");
            d.leadername = leader != null ? leader.Name : "";
            d.notice = g.Notice;
            d.guildhonor = g.Honor;
            d.guildlv = g.Lv;
            d.membernum = g.Members.Count;
            d.maxmembernum = b.MaxMembers(g);
            d.onlinenum = g.Members.Count(m => { PlayerState p = World.FindPlayer(m.Guid); return p != null && p.Online; });
            d.dismisslefttime = g.DismissAt > 0 ? Math.Max(0, g.DismissAt - World.Now()) : 0;
            d.vote = g.VoteEndAt > 0 ? 1 : 0;
            d.lvupcost = b.LvupCost(g);
            d.skill = new GuildSkillForClient();
            d.skill.skillid.AddRange(g.Skills.Select(s => b.SkillData(s).skillid));
            d.right = new GuildRightList();
            d.right.list.AddRange(g.Rights.OrderBy(r => r.lv));
            d.leaderrightname = g.LeaderRightName;
            d.lastpvprank = PvpRank(g);
            return d;
        }

        /// <summary>The role's own guild record: its guild (the empty guid when none), place, honor, donations, DKP, badges, fights and open applications.</summary>
        PlayerGuildDataForClient GuildPlayerData(PlayerState p)
        {
            GuildState g = Guilds.Of(p);
            PlayerGuildDataForClient d = new PlayerGuildDataForClient();
            d.guildguid = g != null ? g.Guid : GuildBook.EmptyGuid;
            d.pvpinfo = new PlayerGuildPvpInfoList();
            d.requestlist = new PlayerRequestGuildList();
            foreach (GuildState other in Guilds.Guilds.Where(o => o.Requests.Contains(p.Guid)))
                d.requestlist.list.Add(new PlayerRequestGuild { guildguid = other.Guid });
            GuildMember m = g != null ? g.Member(p.Guid) : null;
            if (m != null)
            {
                d.rightlv = m.RightLv;
                d.playerhonor = m.Honor;
                d.todaydonatemoney = Guilds.DonatedToday(m);
                d.dkp = m.Dkp;
                d.lightbadge = m.LightBadge;
                d.darkbadge = m.DarkBadge;
                d.pvpinfo.list.AddRange(m.PvpInfo);
            }
            return d;
        }

        GuildMemberForClient GuildMemberData(GuildState g, string guid, int rightLv, int votes)
        {
            PlayerState p = World.FindPlayer(guid);
            return new GuildMemberForClient
            {
                member = p != null ? p.ToLinkman() : null,
                online = p != null && p.Online ? 1 : 0,
                rightlv = rightLv,
                rightname = Guilds.RightName(g, rightLv),
                curvotes = votes,
            };
        }

        /// <summary>The guild's place in the guild pvp ranking (by badges, then age).</summary>
        int PvpRank(GuildState g)
        {
            return PvpRanking(g.GameId).IndexOf(g) + 1;
        }

        List<GuildState> PvpRanking(int gameId)
        {
            List<GuildState> all = Guilds.Guilds.Where(o => o.GameId == gameId).ToList();
            return all.OrderByDescending(o => o.PvpBadge + o.LightBadge).ThenBy(o => all.IndexOf(o)).ToList();
        }

        /// <summary>Sends the role its guild record (the guild's data first when it has one).</summary>
        void SendGuildData(PlayerState p)
        {
            GuildState g = Guilds.Of(p);
            if (g != null)
                Push(p, eMsgType.S2C_Guild_BaseGuildData, new MsgS2C_Guild_BaseGuildData { data = GuildBase(g) });
            Push(p, eMsgType.S2C_Guild_PlayerGuildData, new MsgS2C_Guild_PlayerGuildData { data = GuildPlayerData(p) });
        }

        /// <summary>At login: the role's guild record.</summary>
        void GuildSendLoginData(Session s, PlayerState p)
        {
            GuildState g = Guilds.Of(p);
            if (g != null)
            {
                GuildExpire(g);
                g = Guilds.Of(p);
            }
            if (g != null)
                s.Send(eMsgType.S2C_Guild_BaseGuildData, new MsgS2C_Guild_BaseGuildData { data = GuildBase(g) });
            s.Send(eMsgType.S2C_Guild_PlayerGuildData, new MsgS2C_Guild_PlayerGuildData { data = GuildPlayerData(p) });
        }

        /// <summary>A message to every online member of the guild.</summary>
        void ToMembers(GuildState g, eMsgType id, object msg)
        {
            foreach (GuildMember m in g.Members.ToList())
                Push(World.FindPlayer(m.Guid), id, msg);
        }

        void SendMoney(PlayerState p)
        {
            Push(p, eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { gold = p.Db.gold, diam = p.Db.diam }));
        }

        /// <summary>The sender's guild and place; a role in none gets eGT_Guild_No_Guild and null.</summary>
        GuildState MyGuild(Session s, out GuildMember me)
        {
            me = null;
            if (s.Player == null)
                return null;
            GuildState g = Guilds.Of(s.Player);
            if (g != null)
            {
                GuildExpire(g);
                g = Guilds.Of(s.Player);
            }
            if (g == null)
            {
                s.SendError(eGameResult.eGT_Guild_No_Guild);
                return null;
            }
            me = g.Member(s.Player.Guid);
            return g;
        }

        /// <summary>Ends what has run out: a disband, a leader handover, a leader vote.</summary>
        void GuildExpire(GuildState g)
        {
            int now = World.Now();
            if (g.DismissAt > 0 && now >= g.DismissAt)
            {
                ToMembers(g, eMsgType.S2C_Guild_Dismiss_End, new MsgS2C_Guild_Dismiss_End());
                Guilds.Guilds.Remove(g);
                return;
            }
            if (g.ChangeLeaderTo != "" && now >= g.ChangeLeaderAt)
            {
                string to = g.ChangeLeaderTo;
                g.ChangeLeaderTo = "";
                GuildSetLeader(g, g.Member(to));
            }
            if (g.VoteEndAt > 0 && now >= g.VoteEndAt)
                GuildEndVote(g);
        }

        /// <summary>The member becomes president; the president takes the member's old position.</summary>
        void GuildSetLeader(GuildState g, GuildMember to)
        {
            GuildMember old = g.Leader;
            if (to == null || old == null || to == old)
                return;
            old.RightLv = to.RightLv;
            to.RightLv = 0;
            PlayerState np = World.FindPlayer(to.Guid), op = World.FindPlayer(old.Guid);
            string name = np != null ? np.Name : "";
            Guilds.Log(g, Guilds.Setup.LogLeader, name);
            ToMembers(g, eMsgType.S2C_Guild_ChangeLeader_End, new MsgS2C_Guild_ChangeLeader_End { newleadername = name });
            Push(op, eMsgType.S2C_Guild_PlayerRightChange, new MsgS2C_Guild_PlayerRightChange { rightlv = old.RightLv });
            Push(np, eMsgType.S2C_Guild_PlayerRightChange, new MsgS2C_Guild_PlayerRightChange { rightlv = 0 });
        }

        void GuildEndVote(GuildState g)
        {
            GuildMember best = g.Members.Where(m => m.Votes > 0).OrderByDescending(m => m.Votes).FirstOrDefault();
            g.VoteEndAt = 0;
            foreach (GuildMember m in g.Members)
            {
                m.Votes = 0;
                m.Voted = "";
            }
            ToMembers(g, eMsgType.S2C_Guild_Vote_Stop, new MsgS2C_Guild_Vote_Stop());
            GuildSetLeader(g, best);
        }

        /// <summary>A role leaves the guild's lists (and its votes); the vote's candidates lose the votes it gave.</summary>
        void GuildRemove(GuildState g, GuildMember m)
        {
            GuildMember voted = g.Member(m.Voted);
            if (voted != null && voted != m)
                voted.Votes = Math.Max(0, voted.Votes - 1);
            g.Members.Remove(m);
            if (g.ChangeLeaderTo == m.Guid)
                g.ChangeLeaderTo = "";
        }

        // ---------------- world events (the stand-in's own and other players' doings) ----------------

        /// <summary>The role founds a guild (as Guild_Create does, without the cost) and is told.</summary>
        public GuildState GuildFound(PlayerState p, string name)
        {
            lock (World.Sync)
            {
                if (Guilds.Of(p) != null)
                    GuildQuit(p);
                GuildState g = Guilds.Create(p, name);
                SendGuildData(p);
                return g;
            }
        }

        /// <summary>The role joins the guild at its lowest position (as an accepted application does); it and the members are told.</summary>
        public GuildMember GuildEnter(GuildState g, PlayerState p, int rightLv = -1)
        {
            lock (World.Sync)
            {
                if (Guilds.Of(p) != null)
                    GuildQuit(p);
                GuildMember m = Guilds.Join(g, p);
                if (rightLv >= 0)
                    m.RightLv = rightLv;
                ToMembers(g, eMsgType.S2C_Guild_AddMember, new MsgS2C_Guild_AddMember { addername = p.Name });
                SendGuildData(p);
                return m;
            }
        }

        /// <summary>The role leaves its guild (a president's guild goes with it) and its applications end; it and the members are told.</summary>
        public void GuildQuit(PlayerState p)
        {
            lock (World.Sync)
            {
                foreach (GuildState o in Guilds.Guilds)
                    o.Requests.Remove(p.Guid);
                GuildState g = Guilds.Of(p);
                GuildMember m = g != null ? g.Member(p.Guid) : null;
                if (m != null && m.RightLv == 0)
                {
                    ToMembers(g, eMsgType.S2C_Guild_Dismiss_End, new MsgS2C_Guild_Dismiss_End());
                    Guilds.Guilds.Remove(g);
                }
                else if (m != null)
                {
                    ToMembers(g, eMsgType.S2C_Guild_ExitGuild, new MsgS2C_Guild_ExitGuild { exitername = p.Name });
                    GuildRemove(g, m);
                }
                SendGuildData(p);
            }
        }

        /// <summary>Sends the role its guild record again (after the stand-in's state was set from outside).</summary>
        public void GuildSendData(PlayerState p)
        {
            lock (World.Sync)
                SendGuildData(p);
        }

        /// <summary>A leader vote opens in the guild (as when its president is long away); online members are told.</summary>
        public void GuildStartVote(GuildState g)
        {
            lock (World.Sync)
            {
                g.VoteEndAt = World.Now() + Guilds.Setup.VoteSeconds;
                ToMembers(g, eMsgType.S2C_Guild_Vote_Start, new MsgS2C_Guild_Vote_Start());
            }
        }

        /// <summary>Sets the role's gold and diamonds and tells it.</summary>
        public bool SetMoney(PlayerState p, int gold, int diamonds)
        {
            lock (World.Sync)
            {
                p.Db.gold = gold;
                p.Db.diam = diamonds;
                return Push(p, eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { gold = gold, diam = diamonds }));
            }
        }

        // ---------------- list, create, join ----------------

        [Handles(eMsgType.C2S_Guild_RequestGuildData)]
        void OnGuildRequestGuildData(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            foreach (GuildState g in Guilds.Guilds.ToList())
                GuildExpire(g);
            MsgS2C_Guild_AnswerGuildData ans = new MsgS2C_Guild_AnswerGuildData();
            ans.guildlist.AddRange(Guilds.Guilds.Where(g => g.GameId == p.GameId).Select(g => GuildBase(g)));
            s.Send(eMsgType.S2C_Guild_AnswerGuildData, ans);
        }

        [Handles(eMsgType.C2S_Guild_Create)]
        void OnGuildCreate(Session s, MsgC2S_Guild_Create msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            string name = (msg.guildname ?? "").Trim();
            int cost = World.Setup.Global.createGuildMoney;
            if (Guilds.Of(p) != null)
                s.SendError(eGameResult.eGT_Guild_StillInGuild);
            else if (name == "")
                s.SendError(eGameResult.eGT_Guild_NameErr);
            else if (Guilds.Guilds.Exists(g => g.GameId == p.GameId && g.Name == name))
                s.SendError(eGameResult.eGT_Guild_Have_Such_Name);
            else if (p.Db.gold < cost)
                s.SendError(eGameResult.eGT_GAME_Money);
            else
            {
                p.Db.gold -= cost;
                SendMoney(p);
                Guilds.Create(p, name);
                SendGuildData(p);
            }
        }

        [Handles(eMsgType.C2S_Guild_RequestJoin)]
        void OnGuildRequestJoin(Session s, MsgC2S_Guild_RequestJoin msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            GuildState g = Guilds.Find(msg.guildguid);
            if (g != null)
                GuildExpire(g);
            g = Guilds.Find(msg.guildguid);
            if (Guilds.Of(p) != null)
                s.SendError(eGameResult.eGT_Guild_StillInGuild);
            else if (g == null || g.GameId != p.GameId)
                s.SendError(eGameResult.eGT_Guild_GuildNotExist);
            else if (g.Members.Count >= Guilds.MaxMembers(g))
                s.SendError(eGameResult.eGT_Guild_GuildFull);
            else if (g.Requests.Contains(p.Guid))
                s.SendError(eGameResult.eGT_Guild_RequestJoinAlready);
            else if (Guilds.Guilds.Count(o => o.Requests.Contains(p.Guid)) >= Guilds.Setup.MaxRequests)
                s.SendError(eGameResult.eGT_Guild_PlayerRequest_Too_Much);
            else
            {
                g.Requests.Add(p.Guid);
                s.Send(eMsgType.S2C_Guild_AnswerJoin, new MsgS2C_Guild_AnswerJoin { guildguid = g.Guid });
                foreach (GuildMember m in g.Members.Where(m => Guilds.Can(g, m, GuildSetup.AgreeApply)))
                    Push(World.FindPlayer(m.Guid), eMsgType.S2C_Guild_AnswerJoin, new MsgS2C_Guild_AnswerJoin());
            }
        }

        [Handles(eMsgType.C2S_Guild_PlayerCancelJoin)]
        void OnGuildCancelJoin(Session s, MsgC2S_Guild_PlayerCancelJoin msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            GuildState g = Guilds.Find(msg.guildguid);
            if (g == null || !g.Requests.Remove(p.Guid))
                s.SendError(eGameResult.eGT_Guild_Not_RequestJoin);
            else
                s.Send(eMsgType.S2C_Guild_PlayerCancelJoin, new MsgS2C_Guild_PlayerCancelJoin { guildguid = g.Guid });
        }

        // ---------------- members, applications ----------------

        [Handles(eMsgType.C2S_Guild_RequestMemberList)]
        void OnGuildMemberList(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            MsgS2C_Guild_AnswerMemberList ans = new MsgS2C_Guild_AnswerMemberList();
            ans.memberlist.AddRange(g.Members.Select(m => GuildMemberData(g, m.Guid, m.RightLv, m.Votes)));
            s.Send(eMsgType.S2C_Guild_AnswerMemberList, ans);
        }

        [Handles(eMsgType.C2S_Guild_RequestList)]
        void OnGuildRequestList(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            if (!Guilds.Can(g, me, GuildSetup.AgreeApply))
            {
                s.SendError(eGameResult.eGT_Guild_No_Right);
                return;
            }
            s.Send(eMsgType.S2C_Guild_AnswerRequestList, GuildRequestList(g));
        }

        MsgS2C_Guild_AnswerRequestList GuildRequestList(GuildState g)
        {
            MsgS2C_Guild_AnswerRequestList ans = new MsgS2C_Guild_AnswerRequestList();
            ans.list.AddRange(g.Requests.Where(r => World.FindPlayer(r) != null).Select(r => GuildMemberData(g, r, Guilds.LowestRightLv(g), 0)));
            return ans;
        }

        [Handles(eMsgType.C2S_Guild_AddMember)]
        void OnGuildAddMember(Session s, MsgC2S_Guild_AddMember msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            PlayerState r = World.FindPlayer(msg.requester);
            if (!Guilds.Can(g, me, GuildSetup.AgreeApply))
                s.SendError(eGameResult.eGT_Guild_No_Right);
            else if (r == null || !g.Requests.Contains(r.Guid))
                s.SendError(eGameResult.eGT_Guild_Not_RequestJoinGuild);
            else if (msg.agree != 1)
            {
                g.Requests.Remove(r.Guid);
                Push(r, eMsgType.S2C_Guild_PlayerCancelJoin, new MsgS2C_Guild_PlayerCancelJoin { guildguid = g.Guid });
                s.Send(eMsgType.S2C_Guild_AnswerRequestList, GuildRequestList(g));
            }
            else if (Guilds.Of(r) != null)
            {
                g.Requests.Remove(r.Guid);
                s.SendError(eGameResult.eGT_Guild_Already_Join);
            }
            else if (g.Members.Count >= Guilds.MaxMembers(g))
                s.SendError(eGameResult.eGT_Guild_GuildFull);
            else
            {
                Guilds.Join(g, r);
                ToMembers(g, eMsgType.S2C_Guild_AddMember, new MsgS2C_Guild_AddMember { addername = r.Name });
                SendGuildData(r);
            }
        }

        [Handles(eMsgType.C2S_Guild_KickMember)]
        void OnGuildKick(Session s, MsgC2S_Guild_KickMember msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildMember t = g.Member(msg.kickguid);
            if (!Guilds.Can(g, me, GuildSetup.Kick))
                s.SendError(eGameResult.eGT_Guild_No_Right);
            else if (t == null)
                s.SendError(eGameResult.eGT_Guild_Kicker_Not_In_Same_Guild);
            else if (me.RightLv >= t.RightLv)
                s.SendError(eGameResult.eGT_Guild_Kicker_Lv_High);
            else
            {
                PlayerState tp = World.FindPlayer(t.Guid);
                Guilds.Log(g, Guilds.Setup.LogKick, s.Player.Name, tp != null ? tp.Name : "");
                ToMembers(g, eMsgType.S2C_Guild_KickMember, new MsgS2C_Guild_KickMember { kickguid = t.Guid });
                GuildRemove(g, t);
            }
        }

        [Handles(eMsgType.C2S_Guild_ExitGuild)]
        void OnGuildExit(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            if (me.RightLv == 0)
            {
                s.SendError(eGameResult.eGT_Guild_Leader_Cannot_Exit);
                return;
            }
            Guilds.Log(g, Guilds.Setup.LogLeave, s.Player.Name);
            ToMembers(g, eMsgType.S2C_Guild_ExitGuild, new MsgS2C_Guild_ExitGuild { exitername = s.Player.Name });
            GuildRemove(g, me);
        }

        // ---------------- overview: log, rights, notice, donations, level, disband ----------------

        [Handles(eMsgType.C2S_Guild_RequestLog)]
        void OnGuildLog(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildLogList list = new GuildLogList();
            list.loglist.AddRange(g.Logs);
            s.Send(eMsgType.S2C_Guild_AnswerLog, new MsgS2C_Guild_AnswerLog { log = list });
        }

        [Handles(eMsgType.C2S_Guild_PlayerRequestRight)]
        void OnGuildPlayerRight(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            s.Send(eMsgType.S2C_Guild_AnswerPlayerRight, new MsgS2C_Guild_AnswerPlayerRight { right = Guilds.RightsOf(g, me) });
        }

        [Handles(eMsgType.C2S_Guild_Notice)]
        void OnGuildNotice(Session s, MsgC2S_Guild_Notice msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            if (!Guilds.Can(g, me, GuildSetup.EditNotice))
            {
                s.SendError(eGameResult.eGT_Guild_No_Right);
                return;
            }
            g.Notice = msg.notice ?? "";
            Guilds.Log(g, Guilds.Setup.LogNotice, s.Player.Name);
            ToMembers(g, eMsgType.S2C_Guild_Notice, new MsgS2C_Guild_Notice { notice = g.Notice });
        }

        [Handles(eMsgType.C2S_Guild_Donate)]
        void OnGuildDonate(Session s, MsgC2S_Guild_Donate msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            PlayerState p = s.Player;
            int money = msg.money;
            if (money <= 0 || Guilds.DonatedToday(me) + money > World.Setup.Global.guildDonateMoney)
                s.SendError(eGameResult.eGT_Guild_Max_Donate);
            else if (p.Db.gold < money)
                s.SendError(eGameResult.eGT_GAME_Money);
            else
            {
                int honor = money * Guilds.Setup.HonorPerGold;
                p.Db.gold -= money;
                me.DonatedToday += money;
                me.Honor += honor;
                g.Honor += honor;
                Guilds.Log(g, Guilds.Setup.LogDonate, p.Name, money);
                SendMoney(p);
                s.Send(eMsgType.S2C_Guild_Donate, new MsgS2C_Guild_Donate { money = money });
                s.Send(eMsgType.S2C_Guild_PlayerHonorChange, new MsgS2C_Guild_PlayerHonorChange { honor = honor });
                ToMembers(g, eMsgType.S2C_Guild_GuildHonorChange, new MsgS2C_Guild_GuildHonorChange { honor = honor });
            }
        }

        [Handles(eMsgType.C2S_Guild_Lvup)]
        void OnGuildLvup(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            PlayerState p = s.Player;
            int cost = Guilds.LvupCost(g);
            if (me.RightLv != 0)
                s.SendError(eGameResult.eGT_Guild_Not_Leader);
            else if (cost <= 0)
                s.SendError(eGameResult.eGT_Guild_Lv_Setup_Err);
            else if (p.Db.diam < cost)
                s.SendError(eGameResult.eGT_GAME_Diam);
            else
            {
                p.Db.diam -= cost;
                g.Lv += 1;
                Guilds.Log(g, Guilds.Setup.LogLvup, p.Name, g.Lv);
                SendMoney(p);
                ToMembers(g, eMsgType.S2C_Guild_Lvup, new MsgS2C_Guild_Lvup { lv = g.Lv, maxmember = Guilds.MaxMembers(g), lvupcost = Guilds.LvupCost(g) });
            }
        }

        [Handles(eMsgType.C2S_Guild_Dismiss)]
        void OnGuildDismiss(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            if (me.RightLv != 0)
            {
                s.SendError(eGameResult.eGT_Guild_Not_Leader);
                return;
            }
            if (g.DismissAt == 0)
                g.DismissAt = World.Now() + Guilds.Setup.DismissSeconds;
            ToMembers(g, eMsgType.S2C_Guild_Dismiss_Start, new MsgS2C_Guild_Dismiss_Start { dismisslefttime = g.DismissAt - World.Now() });
        }

        [Handles(eMsgType.C2S_Guild_CancelDismiss)]
        void OnGuildCancelDismiss(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            if (me.RightLv != 0)
                s.SendError(eGameResult.eGT_Guild_Not_Leader);
            else if (g.DismissAt == 0)
                s.SendError(eGameResult.eGT_Guild_Not_In_Dismiss);
            else
            {
                g.DismissAt = 0;
                ToMembers(g, eMsgType.S2C_Guild_Dismiss_Stop, new MsgS2C_Guild_Dismiss_Stop());
            }
        }

        // ---------------- positions ----------------

        [Handles(eMsgType.C2S_Guild_RequestRightSetup)]
        void OnGuildRightSetup(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildRightList list = new GuildRightList();
            list.list.AddRange(g.Rights.OrderBy(r => r.lv));
            s.Send(eMsgType.S2C_Guild_AnswerRightSetup, new MsgS2C_Guild_AnswerRightSetup { list = list });
        }

        [Handles(eMsgType.C2S_Guild_AddRight)]
        void OnGuildAddRight(Session s, MsgC2S_Guild_AddRight msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildRight r = msg.right;
            if (!Guilds.Can(g, me, GuildSetup.SetPosition))
                s.SendError(eGameResult.eGT_Guild_No_Right);
            else if (r == null || r.lv < 1 || r.lv > Guilds.Setup.MaxRightLv)
                s.SendError(eGameResult.eGT_Guild_Max_RightNum);
            else if (g.Right(r.lv) != null)
                s.SendError(eGameResult.eGT_Guild_Have_RightLv);
            else
            {
                GuildRight add = new GuildRight { lv = r.lv, name = r.name, right = r.right & GuildSetup.All };
                g.Rights.Add(add);
                ToMembers(g, eMsgType.S2C_Guild_AddRight, new MsgS2C_Guild_AddRight { right = add });
            }
        }

        [Handles(eMsgType.C2S_Guild_DelRight)]
        void OnGuildDelRight(Session s, MsgC2S_Guild_DelRight msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildRight r = g.Right(msg.rightlv);
            if (!Guilds.Can(g, me, GuildSetup.SetPosition))
                s.SendError(eGameResult.eGT_Guild_No_Right);
            else if (r == null)
                s.SendError(eGameResult.eGT_Guild_Have_No_RightLv);
            else if (g.Members.Exists(m => m.RightLv == r.lv))
                s.SendError(eGameResult.eGT_Guild_Cannot_Del_Such_RightLv);
            else
            {
                g.Rights.Remove(r);
                ToMembers(g, eMsgType.S2C_Guild_DelRight, new MsgS2C_Guild_DelRight { rightlv = r.lv });
            }
        }

        [Handles(eMsgType.C2S_Guild_ChangeRight)]
        void OnGuildChangeRight(Session s, MsgC2S_Guild_ChangeRight msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildRight r = msg.right != null ? g.Right(msg.right.lv) : null;
            if (!Guilds.Can(g, me, GuildSetup.SetPosition))
                s.SendError(eGameResult.eGT_Guild_No_Right);
            else if (r == null)
                s.SendError(eGameResult.eGT_Guild_Have_No_RightLv);
            else if (g.Rights.Exists(o => o != r && o.name == msg.right.name) || g.LeaderRightName == msg.right.name)
                s.SendError(eGameResult.eGT_Guild_Have_RightName);
            else
            {
                r.name = msg.right.name;
                r.right = msg.right.right & GuildSetup.All;
                ToMembers(g, eMsgType.S2C_Guild_ChangeRight, new MsgS2C_Guild_ChangeRight { right = r });
                foreach (GuildMember m in g.Members.Where(m => m.RightLv == r.lv))
                    Push(World.FindPlayer(m.Guid), eMsgType.S2C_Guild_AnswerPlayerRight, new MsgS2C_Guild_AnswerPlayerRight { right = r.right });
            }
        }

        [Handles(eMsgType.C2S_Guild_ChangeLeaderRightName)]
        void OnGuildLeaderRightName(Session s, MsgC2S_Guild_ChangeLeaderRightName msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            if (me.RightLv != 0)
                s.SendError(eGameResult.eGT_Guild_Not_Leader);
            else if (string.IsNullOrEmpty(msg.name) || g.Rights.Exists(o => o.name == msg.name))
                s.SendError(eGameResult.eGT_Guild_Have_RightName);
            else
            {
                g.LeaderRightName = msg.name;
                ToMembers(g, eMsgType.S2C_Guild_ChangeLeaderRightName, new MsgS2C_Guild_ChangeLeaderRightName { name = g.LeaderRightName });
            }
        }

        [Handles(eMsgType.C2S_Guild_Appoint)]
        void OnGuildAppoint(Session s, MsgC2S_Guild_Appoint msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildMember t = g.Member(msg.appointer);
            if (!Guilds.Can(g, me, GuildSetup.SetPosition))
                s.SendError(eGameResult.eGT_Guild_No_Right);
            else if (t == null)
                s.SendError(eGameResult.eGT_Guild_Not_Member);
            else if (msg.rightlv == 0 || g.Right(msg.rightlv) == null)
                s.SendError(eGameResult.eGT_Guild_Have_No_RightLv);
            else if (me.RightLv >= t.RightLv)
                s.SendError(eGameResult.eGT_Guild_Appointer_low_Lv);
            else if (me.RightLv >= msg.rightlv)
                s.SendError(eGameResult.eGT_Guild_Being_Appointer_High_Lv);
            else
            {
                t.RightLv = msg.rightlv;
                PlayerState tp = World.FindPlayer(t.Guid);
                Guilds.Log(g, Guilds.Setup.LogAppoint, tp != null ? tp.Name : "", Guilds.RightName(g, t.RightLv));
                ToMembers(g, eMsgType.S2C_Guild_Appoint, new MsgS2C_Guild_Appoint { appointer = t.Guid, rightlv = t.RightLv });
                Push(tp, eMsgType.S2C_Guild_PlayerRightChange, new MsgS2C_Guild_PlayerRightChange { rightlv = t.RightLv });
            }
        }

        // ---------------- leader handover and vote ----------------

        MsgS2C_Guild_AnswerChangeLeader GuildChangeLeaderData(GuildState g)
        {
            MsgS2C_Guild_AnswerChangeLeader ans = new MsgS2C_Guild_AnswerChangeLeader();
            ans.changeleader = g.ChangeLeaderTo;
            ans.changelefttime = g.ChangeLeaderTo != "" ? Math.Max(0, g.ChangeLeaderAt - World.Now()) : 0;
            ans.memberlist.AddRange(g.Members.Select(m => GuildMemberData(g, m.Guid, m.RightLv, m.Votes)));
            return ans;
        }

        [Handles(eMsgType.C2S_Guild_RequestChangeLeaderData)]
        void OnGuildChangeLeaderData(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            s.Send(eMsgType.S2C_Guild_AnswerChangeLeader, GuildChangeLeaderData(g));
        }

        [Handles(eMsgType.C2S_Guild_ChangeLeader)]
        void OnGuildChangeLeader(Session s, MsgC2S_Guild_ChangeLeader msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildMember t = g.Member(msg.changeleader);
            if (me.RightLv != 0)
                s.SendError(eGameResult.eGT_Guild_Not_Leader);
            else if (t == null)
                s.SendError(eGameResult.eGT_Guild_Not_Member);
            else if (t == me)
                s.SendError(eGameResult.eGT_Guild_Cannot_ChangeLeader_To_Myself);
            else if (g.ChangeLeaderTo != "")
                s.SendError(eGameResult.eGT_Guild_In_ChangeLeader);
            else if (g.VoteEndAt > 0)
                s.SendError(eGameResult.eGT_Guild_In_Vote);
            else
            {
                g.ChangeLeaderTo = t.Guid;
                g.ChangeLeaderAt = World.Now() + Guilds.Setup.ChangeLeaderSeconds;
                s.Send(eMsgType.S2C_Guild_AnswerChangeLeader, GuildChangeLeaderData(g));
            }
        }

        [Handles(eMsgType.C2S_Guild_ChangeLeader_Stop)]
        void OnGuildChangeLeaderStop(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            if (me.RightLv != 0)
                s.SendError(eGameResult.eGT_Guild_Not_Leader);
            else if (g.ChangeLeaderTo == "")
                s.SendError(eGameResult.eGT_Guild_Not_In_ChangeLeader);
            else
            {
                g.ChangeLeaderTo = "";
                s.Send(eMsgType.S2C_Guild_ChangeLeader_Stop, new MsgS2C_Guild_ChangeLeader_Stop());
            }
        }

        [Handles(eMsgType.C2S_Guild_RequestVoteData)]
        void OnGuildVoteData(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            MsgS2C_Guild_AnswerVoteData ans = new MsgS2C_Guild_AnswerVoteData();
            ans.votelefttime = g.VoteEndAt > 0 ? Math.Max(0, g.VoteEndAt - World.Now()) : 0;
            ans.vote = me.Voted;
            ans.list.AddRange(g.Members.Where(m => m.Votes > 0).Select(m => GuildMemberData(g, m.Guid, m.RightLv, m.Votes)));
            s.Send(eMsgType.S2C_Guild_AnswerVoteData, ans);
        }

        /// <summary>A vote: for oneself (standing as candidate) or for a candidate; once a vote.</summary>
        [Handles(eMsgType.C2S_Guild_Vote)]
        void OnGuildVote(Session s, MsgC2S_Guild_Vote msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildMember t = g.Member(msg.voteguid);
            if (g.VoteEndAt == 0)
                s.SendError(eGameResult.eGT_Guild_Not_In_Vote);
            else if (!Guilds.Can(g, me, GuildSetup.Vote))
                s.SendError(eGameResult.eGT_Guild_No_Right);
            else if (me.Voted != "")
                s.SendError(eGameResult.eGT_Guild_Only_One_Votes);
            else if (t == null || t.RightLv == 0 || (t != me && t.Votes == 0))
                s.SendError(eGameResult.eGT_Guild_Can_Only_Vote_Voter);
            else
            {
                me.Voted = t.Guid;
                t.Votes += 1;
                s.Send(eMsgType.S2C_Guild_Vote, new MsgS2C_Guild_Vote { voteguid = t.Guid });
            }
        }

        // ---------------- skills, explore ----------------

        [Handles(eMsgType.C2S_Guild_RequestSkillData)]
        void OnGuildSkillData(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildSkillList list = new GuildSkillList();
            list.list.AddRange(g.Skills.Select(k => Guilds.SkillData(k)));
            s.Send(eMsgType.S2C_Guild_AnswerSkillData, new MsgS2C_Guild_AnswerSkillData { skill = list });
        }

        /// <summary>Guild honor into a skill's exp (skillid names the level being trained toward); a full bar moves the skill up.</summary>
        [Handles(eMsgType.C2S_Guild_Skillup)]
        void OnGuildSkillup(Session s, MsgC2S_Guild_Skillup msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildSkillLevel k = g.Skills.Find(x => Guilds.SkillData(x).nextskillid == msg.skillid && msg.skillid != 0);
            if (!Guilds.Can(g, me, GuildSetup.UpgradeSkill))
                s.SendError(eGameResult.eGT_Guild_No_Right);
            else if (k == null)
                s.SendError(eGameResult.eGT_Guild_No_GuildSkill);
            else if (msg.exp <= 0)
                s.SendError(eGameResult.eGT_Guild_Skill_Cannot_Lvup);
            else if (msg.exp > g.Honor)
                s.SendError(eGameResult.eGT_Guild_Not_Enough_Honor);
            else
            {
                g.Honor -= msg.exp;
                k.Exp += msg.exp;
                bool lvup = false;
                int[] chain = Guilds.Setup.SkillChains[k.Group - 1];
                while (k.Level + 1 < chain.Length && k.Exp >= Guilds.Setup.SkillMaxExp)
                {
                    k.Exp -= Guilds.Setup.SkillMaxExp;
                    k.Level += 1;
                    lvup = true;
                }
                ToMembers(g, eMsgType.S2C_Guild_Skillup, new MsgS2C_Guild_Skillup { groupid = k.Group, lvup = lvup, skill = Guilds.SkillData(k) });
                ToMembers(g, eMsgType.S2C_Guild_GuildHonorChange, new MsgS2C_Guild_GuildHonorChange { honor = -msg.exp });
            }
        }

        /// <summary>An explore spends the role's guild honor for the next of the setup's rewards.</summary>
        [Handles(eMsgType.C2S_Guild_Explore)]
        void OnGuildExplore(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            PlayerState p = s.Player;
            int cost = World.Setup.Global.guildExploreCost;
            if (me.Honor < cost)
            {
                s.SendError(eGameResult.eGT_Guild_Not_Enough_PlayerHonor);
                return;
            }
            int[] reward = Guilds.Setup.ExploreRewards[me.Explores++ % Guilds.Setup.ExploreRewards.Length];
            me.Honor -= cost;
            if (reward[0] == (int)eGiftPondType.E_Gold)
                p.Db.gold += reward[2];
            else if (reward[0] == (int)eGiftPondType.E_Diamond)
                p.Db.diam += reward[2];
            SendMoney(p);
            s.Send(eMsgType.S2C_Guild_PlayerHonorChange, new MsgS2C_Guild_PlayerHonorChange { honor = -cost });
            s.Send(eMsgType.S2C_Guild_Explore, new MsgS2C_Guild_Explore { data = new PublicRewardData { type = reward[0], id = reward[1], num = reward[2] } });
        }

        // ---------------- guild pvp ----------------

        [Handles(eMsgType.C2S_Guild_RequestPvpData)]
        void OnGuildPvpData(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildPvpRankInfoForClientList list = new GuildPvpRankInfoForClientList();
            List<GuildState> rank = PvpRanking(g.GameId);
            for (int i = 0; i < rank.Count; ++i)
                list.list.Add(new GuildPvpRankInfoForClient { rank = i + 1, guildname = rank[i].Name, ldbadge = rank[i].PvpBadge, lightbadge = rank[i].LightBadge, darkbadge = rank[i].DarkBadge });
            s.Send(eMsgType.S2C_Guild_AnswerPvpData, new MsgS2C_Guild_AnswerPvpData { list = list });
        }

        /// <summary>A fight against the guild ranked just above (the one below for the first): its members in turn; the role fights alone.</summary>
        [Handles(eMsgType.C2S_Guild_PvpOpenFight)]
        void OnGuildPvpOpen(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            PlayerState p = s.Player;
            List<GuildState> rank = PvpRanking(g.GameId);
            int at = rank.IndexOf(g);
            GuildState foe = at > 0 ? rank[at - 1] : rank.Count > 1 ? rank[1] : null;
            List<string> targets = foe == null ? new List<string>() : foe.Members.Select(m => m.Guid).Where(t => World.FindPlayer(t) != null).ToList();
            if (p.Db.guildpvplefttimes <= 0)
                s.SendError(eGameResult.eGT_GuildPvp_Not_Enough_Times);
            else if (me.PvpTarget != "")
                s.SendError(eGameResult.eGT_GuildPvp_In_Service);
            else if (targets.Count == 0)
                s.SendError(eGameResult.eGT_GuildPvp_Get_Target_Err);
            else
            {
                PlayerState t = World.FindPlayer(targets[me.PvpInfo.Count % targets.Count]);
                me.PvpTarget = t.Guid;
                p.Db.guildpvplefttimes -= 1;
                s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { guildpvplefttimes = p.Db.guildpvplefttimes }));
                MsgS2C_Guild_PvpOpenFight ans = new MsgS2C_Guild_PvpOpenFight { regionID = Guilds.Setup.PvpRegion };
                ans.defenseteam.Add(t.ToLinkman());
                s.Send(eMsgType.S2C_Guild_PvpOpenFight, ans);
            }
        }

        /// <summary>The fight's end (win 1, lose 0, draw 2): badges for the role and its guild, a line in its history.</summary>
        [Handles(eMsgType.C2S_Guild_PvpCloseFight)]
        void OnGuildPvpClose(Session s, MsgC2S_Guild_PvpCloseFight msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            if (me.PvpTarget == "")
            {
                s.SendError(eGameResult.eGT_GuildPvp_Not_In_Pvp);
                return;
            }
            PlayerState t = World.FindPlayer(me.PvpTarget);
            me.PvpTarget = "";
            if (msg.win == 1)
            {
                me.LightBadge += Guilds.Setup.PvpWinLight;
                g.LightBadge += Guilds.Setup.PvpWinLight;
            }
            else if (msg.win == 0)
            {
                me.DarkBadge += Guilds.Setup.PvpLoseDark;
                g.DarkBadge += Guilds.Setup.PvpLoseDark;
            }
            PlayerGuildPvpInfo info = new PlayerGuildPvpInfo { fighttime = World.Now(), info = (t != null ? t.Name : "") + " " + msg.win };
            me.PvpInfo.Add(info);
            s.Send(eMsgType.S2C_Guild_PlayerBadgeChange, new MsgS2C_Guild_PlayerBadgeChange { lightbadge = me.LightBadge, darkbadge = me.DarkBadge });
            s.Send(eMsgType.S2C_Guild_AddPvpFightInfo, new MsgS2C_Guild_AddPvpFightInfo { info = info });
            s.Send(eMsgType.S2C_Guild_PvpCloseFight, new MsgS2C_Guild_PvpCloseFight());
        }

        [Handles(eMsgType.C2S_Guild_PvpBuyTimes)]
        void OnGuildPvpBuyTimes(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            int cost = World.Setup.Global.guildPvpBuyTimesCost;
            if (p.Db.diam < cost)
            {
                s.SendError(eGameResult.eGT_GAME_Diam);
                return;
            }
            p.Db.diam -= cost;
            p.Db.guildpvplefttimes += 1;
            s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { diam = p.Db.diam, guildpvplefttimes = p.Db.guildpvplefttimes }));
            s.Send(eMsgType.S2C_Guild_PvpBuyTimes, new MsgS2C_Guild_PvpBuyTimes());
        }

        // ---------------- guild activity and its DKP auction ----------------

        [Handles(eMsgType.C2S_Guild_RequestActivityData)]
        void OnGuildActivityData(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            s.Send(eMsgType.S2C_Guild_AnswerActivityData, new MsgS2C_Guild_AnswerActivityData { data = Guilds.CellData(g) });
        }

        [Handles(eMsgType.C2S_Guild_RequestMoveData)]
        void OnGuildMoveData(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            s.Send(eMsgType.S2C_Guild_AnswerMoveData, new MsgS2C_Guild_AnswerMoveData { canmovedir = Guilds.MoveDirs(g) });
        }

        [Handles(eMsgType.C2S_Guild_MoveInActivity)]
        void OnGuildMove(Session s, MsgC2S_Guild_MoveInActivity msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            int dir = msg.dir;
            if (dir != (int)eGuildMoveDir.eGMD_Befor && dir != (int)eGuildMoveDir.eGMD_Back && dir != (int)eGuildMoveDir.eGMD_Left && dir != (int)eGuildMoveDir.eGMD_Right || (Guilds.MoveDirs(g) & dir) == 0)
            {
                s.SendError(eGameResult.eGT_GuildActivity_Cannot_Move_Dir);
                return;
            }
            if (dir == (int)eGuildMoveDir.eGMD_Befor) g.CellY -= 1;
            else if (dir == (int)eGuildMoveDir.eGMD_Back) g.CellY += 1;
            else if (dir == (int)eGuildMoveDir.eGMD_Left) g.CellX -= 1;
            else g.CellX += 1;
            ToMembers(g, eMsgType.S2C_Guild_MoveInActivity, new MsgS2C_Guild_MoveInActivity { data = Guilds.CellData(g) });
        }

        /// <summary>A fight against the cell's monsters on the activity map, alone (solo 1) or with chosen members of the guild.</summary>
        [Handles(eMsgType.C2S_Guild_EnterActivityBattle)]
        void OnGuildEnterActivityBattle(Session s, MsgC2S_Guild_EnterActivityBattle msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            PlayerState p = s.Player;
            GuildActivityCell c = Guilds.Cell(g);
            List<string> team = msg.solo == 0 ? msg.termlist.ToList() : new List<string>();
            if (c == null || Guilds.Setup.ActivityRegion == 0)
                s.SendError(eGameResult.eGT_GuildActivity_Not_Open);
            else if (g.CellLeft[g.CellY, g.CellX] <= 0)
                s.SendError(eGameResult.eGT_GuildActivity_Not_Enough_Monster);
            else if (team.Contains(p.Guid))
                s.SendError(eGameResult.eGT_GuildActivity_Teamer_Not_Myself);
            else if (team.Exists(t => g.Member(t) == null || World.FindPlayer(t) == null))
                s.SendError(eGameResult.eGT_GuildActivity_Teamer_Not_In_MyGuild);
            else if (team.Exists(t => g.InActivity.Contains(t)) || g.InActivity.Contains(p.Guid))
                s.SendError(eGameResult.eGT_GuildActivity_Teamer_In_Fight);
            else
            {
                g.InActivity.Add(p.Guid);
                // the fight runs as a dungeon of one wave, the cell's monster (Server.Region.cs serves its refresh and kills)
                RegionSetup map = new RegionSetup { Id = Guilds.Setup.ActivityRegion };
                map.Waves.Add(new List<RegionSpawn> { new RegionSpawn { Id = c.MonsterId, X = 0, Z = -6 } });
                p.Region = new RegionState { Map = map };
                MsgS2C_Guild_EnterActivityBattle ans = new MsgS2C_Guild_EnterActivityBattle { regionid = Guilds.Setup.ActivityRegion, solo = msg.solo };
                ans.termer.AddRange(team.Select(t => World.FindPlayer(t).ToLinkman()));
                s.Send(eMsgType.S2C_Guild_EnterActivityBattle, ans);
            }
        }

        /// <summary>The fight's end: a win takes a monster off the cell, brings DKP and puts the setup's drops up for auction.</summary>
        [Handles(eMsgType.C2S_Guild_ExitActivityBattle)]
        void OnGuildExitActivityBattle(Session s, MsgC2S_Guild_ExitActivityBattle msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            PlayerState p = s.Player;
            bool fought = g.InActivity.Remove(p.Guid);
            p.Region = null;
            GuildActivityCell c = Guilds.Cell(g);
            if (fought && msg.win == 1 && c != null && g.CellLeft[g.CellY, g.CellX] > 0)
            {
                g.CellLeft[g.CellY, g.CellX] -= 1;
                me.Dkp += Guilds.Setup.ActivityWinDkp;
                foreach (int goods in Guilds.Setup.ActivityDrops)
                    g.Drops.Add(new GuildDrop { Id = World.NewId("D"), GoodsId = goods, StartPrice = Guilds.Setup.DropStartPrice, EndAt = World.Now() + Guilds.Setup.DropSeconds });
                string ev = p.Name + " " + c.Info;
                g.ActivityEvents.Add(ev);
                s.Send(eMsgType.S2C_Guild_DkpChange, new MsgS2C_Guild_DkpChange { dkp = Guilds.Setup.ActivityWinDkp });
                ToMembers(g, eMsgType.S2C_Guild_AddEvent, new MsgS2C_Guild_AddEvent { @event = ev });
                ToMembers(g, eMsgType.S2C_Guild_ActivityDataChange, new MsgS2C_Guild_ActivityDataChange { data = Guilds.CellData(g) });
            }
            s.Send(eMsgType.S2C_Guild_ExitActivityBattle);
        }

        /// <summary>The role leaves the activity page (no answer: the client does not wait for one).</summary>
        [Handles(eMsgType.C2S_Guild_ExitActivity)]
        void OnGuildExitActivity(Session s)
        {
            GuildState g = Guilds.Of(s.Player);
            if (g != null)
                g.InActivity.Remove(s.Player.Guid);
        }

        [Handles(eMsgType.C2S_Guild_RequestDropData)]
        void OnGuildDropData(Session s)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            if (World.Now() >= g.DkpResetAt)
                g.DkpResetAt = World.Now() + Guilds.Setup.DkpResetSeconds;
            MsgS2C_Guild_AnswerActivityDrop ans = new MsgS2C_Guild_AnswerActivityDrop { dkpresetlefttime = g.DkpResetAt - World.Now() };
            ans.droplist.AddRange(g.Drops.Select(d => Guilds.DropData(d, s.Player.Guid)));
            s.Send(eMsgType.S2C_Guild_AnswerActivityDrop, ans);
        }

        /// <summary>A bid: above the price (and at least the start price), paid in DKP held until outbid.</summary>
        [Handles(eMsgType.C2S_Guild_BuyDrop)]
        void OnGuildBuyDrop(Session s, MsgC2S_Guild_BuyDrop msg)
        {
            GuildMember me;
            GuildState g = MyGuild(s, out me);
            if (g == null)
                return;
            GuildDrop d = g.Drops.Find(x => x.Id == msg.dropid);
            int held = d != null && d.Pricer == me.Guid ? d.Price : 0;
            if (d == null)
                s.SendError(eGameResult.eGT_GuildActivity_No_Such_Drop);
            else if (World.Now() >= d.EndAt)
                s.SendError(eGameResult.eGT_GuildActivity_Drop_Out_Date);
            else if (msg.price <= d.Price || msg.price < d.StartPrice)
                s.SendError(eGameResult.eGT_GuildActivity_Price_Low);
            else if (me.Dkp + held < msg.price)
                s.SendError(eGameResult.eGT_GuildActivity_Not_Enough_DKP);
            else
            {
                GuildMember before = g.Member(d.Pricer);
                if (before != null)
                {
                    before.Dkp += d.Price;
                    Push(World.FindPlayer(before.Guid), eMsgType.S2C_Guild_DkpChange, new MsgS2C_Guild_DkpChange { dkp = d.Price });
                }
                me.Dkp -= msg.price;
                d.Price = msg.price;
                d.Pricer = me.Guid;
                d.PricerName = s.Player.Name;
                if (!d.Bidders.Contains(me.Guid))
                    d.Bidders.Add(me.Guid);
                s.Send(eMsgType.S2C_Guild_DkpChange, new MsgS2C_Guild_DkpChange { dkp = -msg.price });
                s.Send(eMsgType.S2C_Guild_BuyDrop, new MsgS2C_Guild_BuyDrop());
            }
        }
    }
}
