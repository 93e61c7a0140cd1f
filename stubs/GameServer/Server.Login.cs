// Stand-in for the game's login and game server: sign-in, server list, entering the game, role creation, account binding.
using System;

namespace GameServer
{
    using GameDef;
    using GameMsg;
    using LoginMsg;
    using MsgId;

    public sealed partial class Server
    {
        [Handles(eMsgType.C2S_PING)]
        void OnPing(Session s)
        {
            s.Send(eMsgType.S2C_PING);
        }

        // ---- login server ----

        [Handles(eMsgType.C2L_LOGIN_Visitor)]
        void OnVisitor(Session s, MsgC2L_LOGIN_Visitor msg)
        {
            if (string.IsNullOrEmpty(msg.said))
            {
                s.SendError(eGameResult.eGR_LOGIN_UserIDErr);
                return;
            }
            Account acc = World.FindAccount("Visitor", msg.said);
            // A new player on this device starts a fresh account; the old one keeps its other bindings.
            if (acc == null || msg.is_newplayer)
                acc = World.CreateAccount("Visitor", msg.said);
            SignedIn(s, acc);
        }

        [Handles(eMsgType.C2L_LOGIN_CDKey)]
        void OnCDKey(Session s, MsgC2L_LOGIN_CDKey msg)
        {
            if (string.IsNullOrEmpty(msg.channel_user))
            {
                s.SendError(eGameResult.eGR_LOGIN_UserIDErr);
                return;
            }
            if (string.IsNullOrEmpty(msg.channel_name))
            {
                s.SendError(eGameResult.eGR_LOGIN_UserChannelErr);
                return;
            }
            Account acc = World.FindAccount(msg.channel_name, msg.channel_user);
            if (acc == null)
                acc = World.CreateAccount(msg.channel_name, msg.channel_user);
            SignedIn(s, acc);
        }

        void SignedIn(Session s, Account acc)
        {
            s.Account = acc;
            Info("account " + acc.Id + " signed in");
            MsgL2C_LOGIN_GameServList list = new MsgL2C_LOGIN_GameServList();
            foreach (GameServerEntry e in World.GameServers)
                list.gslist.Add(new MsgL2C_LOGIN_GameServList.GameServInfo { gameid = e.Id, gamename = e.Name, state = e.State, game_report = e.Notice });
            s.Send(eMsgType.L2C_LOGIN_GameServList, list);
        }

        [Handles(eMsgType.C2L_LOGIN_ReqGameServ)]
        void OnReqGameServ(Session s, MsgC2L_LOGIN_ReqGameServ msg)
        {
            if (s.Account == null)
            {
                s.SendError(eGameResult.eGR_LOGIN_AccID);
                return;
            }
            GameServerEntry gs = World.FindGameServer(msg.gameid);
            if (gs == null || gs.State == 3)
            {
                s.SendErrorStr("Game server " + msg.gameid + " is not open.");
                return;
            }
            string token = Guid.NewGuid().ToString("N");
            World.Tickets[token] = new System.Collections.Generic.KeyValuePair<Account, int>(s.Account, gs.Id);
            s.Send(eMsgType.L2C_LOGIN_GameServInfo, new MsgL2C_LOGIN_GameServInfo { gameip = World.Setup.GameHost, gameport = Port, token = token });
        }

        // ---- game server ----

        [Handles(eMsgType.C2S_LOGIN_EnterGame)]
        void OnEnterGame(Session s, MsgC2S_LOGIN_EnterGame msg)
        {
            System.Collections.Generic.KeyValuePair<Account, int> ticket;
            if (msg.token == null || !World.Tickets.TryGetValue(msg.token, out ticket))
            {
                s.SendError(eGameResult.eGR_LOGIN_CDKeyErr);
                return;
            }
            s.Account = ticket.Key;
            s.GameId = ticket.Value;
            if (s.Admitted || m_queue.Contains(s))
                return;
            if (AdmittedCount() >= World.Setup.MaxOnline)
            {
                m_queue.Add(s);
                s.Send(eMsgType.S2C_LOGIN_QueueNum, new MsgS2C_LOGIN_QueueNum { login_queuenum = (uint)m_queue.Count });
                return;
            }
            Admit(s);
        }

        /// <summary>Into the game: the role's data, or the empty answer that sends the client to role creation.</summary>
        void Admit(Session s)
        {
            s.Admitted = true;
            PlayerState p;
            if (s.Account.Players.TryGetValue(s.GameId, out p))
            {
                EnterWorld(s, p);
            }
            else
            {
                s.Send(eMsgType.S2C_LOGIN_PlayerData, new MsgS2C_LOGIN_PlayerData { gsplayer = new GSPlayer() });
            }
        }

        void EnterWorld(Session s, PlayerState p)
        {
            // One connection per role: an older one is dropped.
            if (p.Session != null && p.Session != s)
                p.Session.Close();
            p.Session = s;
            s.Player = p;
            TellFriendsOnline(p, true);
            p.Db.logintime = World.Now();
            Info("player " + p.Name + " (" + p.Guid + ") entered game server " + p.GameId);

            GSPlayer gs = new GSPlayer();
            gs.dbplayer = p.Db;
            gs.dbcounter = p.Counter;
            gs.max_occuexp = World.Setup.ExpToNext(p.Db.occulv);
            s.Send(eMsgType.S2C_LOGIN_PlayerData, new MsgS2C_LOGIN_PlayerData { gsplayer = gs });

            GoodsList goods = new GoodsList();
            goods.goods.AddRange(p.Goods);
            s.Send(eMsgType.S2C_LOGIN_PlayerGoods, new MsgS2C_LOGIN_PlayerGoods { goodslist = goods });

            MsgS2C_Mercenary_AnswerData mercs = new MsgS2C_Mercenary_AnswerData();
            mercs.data.AddRange(p.Mercenaries);
            s.Send(eMsgType.S2C_Mercenary_AnswerData, mercs);

            s.Send(eMsgType.S2C_LOGIN_AnswerGlobalSetup, new MsgS2C_LOGIN_AnswerGlobalSetup { setup = World.Setup.Global });

            MsgS2C_LOGIN_Activity act = new MsgS2C_LOGIN_Activity();
            act.actpage.AddRange(World.Setup.ActivityPages);
            s.Send(eMsgType.S2C_LOGIN_Activity, act);
            ActivityLogin(p);
            s.Send(eMsgType.S2C_LOGIN_PlayerActRecord, new MsgS2C_LOGIN_PlayerActRecord { record = p.ActRecords });
            ShopSendTradingOrders(s, p);
            GuildSendLoginData(s, p);

            s.Send(eMsgType.S2C_LOGIN_PlayerOK);
        }

        [Handles(eMsgType.C2S_LOGIN_CreatePlayer)]
        void OnCreatePlayer(Session s, MsgC2S_LOGIN_CreatePlayer msg)
        {
            if (!s.Admitted || s.Account == null)
            {
                s.SendError(eGameResult.eGR_LOGIN_AccID);
                return;
            }
            if (s.Account.Players.ContainsKey(s.GameId))
            {
                s.SendError(eGameResult.eGT_LOGIN_CreateMore);
                return;
            }
            string name = msg.name == null ? string.Empty : msg.name.Trim();
            if (name.Length == 0)
            {
                s.SendError(eGameResult.eGR_LOGIN_Err_Name);
                return;
            }
            if (World.FindPlayerByName(s.GameId, name) != null)
            {
                s.SendError(eGameResult.eGT_LOGIN_NameUsed);
                return;
            }
            if (msg.sex > 1)
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            PlayerState p = World.CreatePlayer(s.Account, s.GameId, name, (int)msg.sex, World.Setup.NewRoleOccu);
            Info("role " + name + " created for account " + s.Account.Id);
            EnterWorld(s, p);
        }

        [Handles(eMsgType.C2S_LOGIN_RequestGlobalSetup)]
        void OnRequestGlobalSetup(Session s)
        {
            s.Send(eMsgType.S2C_LOGIN_AnswerGlobalSetup, new MsgS2C_LOGIN_AnswerGlobalSetup { setup = World.Setup.Global });
        }

        // ---- account binding (sent on the game connection) ----

        [Handles(eMsgType.C2S_ACCOUNT_BindQuery)]
        void OnBindQuery(Session s, MsgC2S_ACCOUNT_BindQuery msg)
        {
            MsgS2C_ACCOUNT_BindQuery ans = new MsgS2C_ACCOUNT_BindQuery();
            if (s.Account == null)
                ans.code = (int)eGameResult.eGR_Account_BindNotOnline;
            else if (string.IsNullOrEmpty(msg.channeluser))
                ans.code = (int)eGameResult.eGR_Account_BindUnknow;
            else
            {
                Account owner = World.FindAccountBySocialUser(msg.channeluser);
                if (owner == null)
                    ans.code = (int)eGameResult.eGR_OK;
                else if (owner == s.Account)
                    ans.code = (int)eGameResult.eGR_Account_SameAccountBind;
                else
                    ans.code = (int)eGameResult.eGR_Account_AlreadyBind;
            }
            s.Send(eMsgType.S2C_ACCOUNT_BindQuery, ans);
        }

        [Handles(eMsgType.C2S_ACCOUNT_BindExec)]
        void OnBindExec(Session s, MsgC2S_ACCOUNT_BindExec msg)
        {
            MsgS2C_ACCOUNT_BindExec ans = new MsgS2C_ACCOUNT_BindExec();
            if (s.Account == null)
                ans.code = (int)eGameResult.eGR_Account_BindNotOnline;
            else if (string.IsNullOrEmpty(msg.channeluser) || string.IsNullOrEmpty(msg.channelname) || msg.channelname == "Visitor" || msg.channelname == "None")
                ans.code = (int)eGameResult.eGR_Account_BindUnknow;
            else
            {
                World.Bind(s.Account, msg.channelname, msg.channeluser);
                ans.code = (int)eGameResult.eGR_OK;
                Info("account " + s.Account.Id + " bound to " + msg.channelname + " user " + msg.channeluser);
            }
            s.Send(eMsgType.S2C_ACCOUNT_BindExec, ans);
        }
    }
}
