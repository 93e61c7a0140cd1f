// Stand-in for the game's login and game server: friends, player search and view, chat and mail.
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    using GameDef;
    using GameMsg;
    using MsgId;

    public sealed partial class Server
    {
        /// <summary>Diamonds a world line costs once the free times are used (ChatPanel.OnSubmitClick, TipsPanel.OnShowBtnClick).</summary>
        public const int WorldTalkDiamonds = 5;

        static FriendLink FindFriendLink(PlayerState p, string guid)
        {
            return p.Friends.Find(l => l.Guid == guid);
        }

        /// <summary>The other role on the same game server, or null.</summary>
        PlayerState FindOther(PlayerState p, string guid)
        {
            PlayerState o = World.FindPlayer(guid);
            return o != null && o != p && o.GameId == p.GameId ? o : null;
        }

        IEnumerable<PlayerState> OnlineOn(int gameId)
        {
            return World.AllPlayers.Where(o => o.GameId == gameId && o.Online).ToList();
        }

        /// <summary>S2C_Player_Update with only the given parts.</summary>
        static void SendSocialPlayer(Session s, PlayerState p, DBPlayer part, DBCounter counter = null)
        {
            s.Send(eMsgType.S2C_Player_Update, new MsgS2C_Player_Update { playerguid = p.Guid, gsplayer = new GSPlayer { dbplayer = part, dbcounter = counter } });
        }

        // ---- friends ----

        /// <summary>Tells a role's online friends that it came online or went offline (S2C_Friend_Onoffline).</summary>
        void TellFriendsOnline(PlayerState p, bool online)
        {
            foreach (FriendLink link in p.Friends)
                Push(World.FindPlayer(link.Guid), eMsgType.S2C_Friend_Onoffline, new MsgS2C_Friend_Onoffline { friendguid = p.Guid, is_online = online });
        }

        [Handles(eMsgType.C2S_Linkman_Search)]
        void OnLinkmanSearch(Session s, MsgC2S_Linkman_Search msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            MsgS2C_Linkman_Search ans = new MsgS2C_Linkman_Search { linkmanlist = new LinkmanList() };
            if (!string.IsNullOrEmpty(msg.name))
                foreach (PlayerState o in World.AllPlayers)
                    if (o.GameId == p.GameId && o.Name.Contains(msg.name))
                        ans.linkmanlist.linkman.Add(o.ToLinkman());
            s.Send(eMsgType.S2C_Linkman_Search, ans);
        }

        /// <summary>Recommends the roles on the server that are not the player, a friend or blacklisted.</summary>
        [Handles(eMsgType.C2S_Friend_ElectList)]
        void OnFriendElectList(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            MsgS2C_Friend_ElectList ans = new MsgS2C_Friend_ElectList();
            foreach (PlayerState o in World.AllPlayers)
                if (o != p && o.GameId == p.GameId && FindFriendLink(p, o.Guid) == null && !p.Blacklist.Contains(o.Guid))
                    ans.linkman.Add(o.ToLinkman());
            s.Send(eMsgType.S2C_Friend_ElectList, ans);
        }

        /// <summary>A friend request waits in the target's list (sent to it when online); the client waits for no reply.</summary>
        [Handles(eMsgType.C2S_Friend_Req)]
        void OnFriendReq(Session s, MsgC2S_Friend_Req msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            PlayerState t = FindOther(p, msg.playerguid);
            if (t == null)
            {
                s.SendError(eGameResult.eGT_GAME_NO_Such_Friend);
                return;
            }
            if (FindFriendLink(p, t.Guid) != null || t.FriendRequests.Contains(p.Guid))
                return;
            t.FriendRequests.Add(p.Guid);
            Push(t, eMsgType.S2C_Friend_Req, new MsgS2C_Friend_Req { linkman = p.ToLinkman() });
        }

        [Handles(eMsgType.C2S_Friend_Ans)]
        void OnFriendAns(Session s, MsgC2S_Friend_Ans msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            bool asked = p.FriendRequests.Remove(msg.friendguid);
            s.Send(eMsgType.S2C_Friend_Ans, new MsgS2C_Friend_Ans { friendguid = msg.friendguid });
            PlayerState f = FindOther(p, msg.friendguid);
            if (!msg.agree || !asked || f == null || FindFriendLink(p, f.Guid) != null)
                return;
            f.FriendRequests.Remove(p.Guid);
            p.Friends.Add(new FriendLink { Guid = f.Guid });
            f.Friends.Add(new FriendLink { Guid = p.Guid });
            s.Send(eMsgType.S2C_Friend_Add, new MsgS2C_Friend_Add { linkman = f.ToLinkman() });
            Push(f, eMsgType.S2C_Friend_Add, new MsgS2C_Friend_Add { linkman = p.ToLinkman() });
        }

        [Handles(eMsgType.C2S_Friend_Del)]
        void OnFriendDel(Session s, MsgC2S_Friend_Del msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            FriendLink link = FindFriendLink(p, msg.friendguid);
            if (link == null)
            {
                s.SendError(eGameResult.eGT_GAME_NO_Such_Friend);
                return;
            }
            p.Friends.Remove(link);
            PlayerState f = World.FindPlayer(msg.friendguid);
            if (f != null)
            {
                f.Friends.RemoveAll(l => l.Guid == p.Guid);
                Push(f, eMsgType.S2C_Friend_Del, new MsgS2C_Friend_Del { friendguid = p.Guid });
            }
            s.Send(eMsgType.S2C_Friend_Del, new MsgS2C_Friend_Del { friendguid = msg.friendguid });
        }

        [Handles(eMsgType.C2S_Friend_AddBacklist)]
        void OnFriendAddBacklist(Session s, MsgC2S_Friend_AddBacklist msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            PlayerState o = FindOther(p, msg.friendguid);
            if (o == null || p.Blacklist.Contains(o.Guid))
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            p.Blacklist.Add(o.Guid);
            s.Send(eMsgType.S2C_Friend_AddBacklist, new MsgS2C_Friend_AddBacklist { linkman = o.ToLinkman() });
        }

        [Handles(eMsgType.C2S_Friend_DelBacklist)]
        void OnFriendDelBacklist(Session s, MsgC2S_Friend_DelBacklist msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            if (!p.Blacklist.Remove(msg.friendguid))
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            s.Send(eMsgType.S2C_Friend_DelBacklist, new MsgS2C_Friend_DelBacklist { friendguid = msg.friendguid });
        }

        /// <summary>The one-key gift: every friend link gets this time as sent, each friend as received.</summary>
        [Handles(eMsgType.C2S_Friend_SendLove)]
        void OnFriendSendLove(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            int now = World.Now();
            foreach (FriendLink link in p.Friends)
            {
                link.SendLoveTime = now;
                PlayerState f = World.FindPlayer(link.Guid);
                FriendLink back = f != null ? FindFriendLink(f, p.Guid) : null;
                if (back == null)
                    continue;
                back.RecvLoveTime = now;
                Push(f, eMsgType.S2C_Friend_RecvLove, new MsgS2C_Friend_RecvLove { friendguid = p.Guid, recvtime = now });
            }
            s.Send(eMsgType.S2C_Friend_SendLove, new MsgS2C_Friend_SendLove { sendtime = now });
        }

        [Handles(eMsgType.C2S_Friend_Update)]
        void OnFriendUpdate(Session s, MsgC2S_Friend_Update msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            PlayerState f = FindFriendLink(p, msg.friendguid) != null ? World.FindPlayer(msg.friendguid) : null;
            if (f == null)
            {
                s.SendError(eGameResult.eGT_GAME_NO_Such_Friend);
                return;
            }
            s.Send(eMsgType.S2C_Friend_Update, new MsgS2C_Friend_Update { linkman = f.ToLinkman() });
        }

        /// <summary>Any role on the server (the player's own too) as others see it.</summary>
        [Handles(eMsgType.C2S_Friend_View)]
        void OnFriendView(Session s, MsgC2S_Friend_View msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            PlayerState o = World.FindPlayer(msg.friendguid);
            if (o == null || o.GameId != p.GameId)
            {
                s.SendError(eGameResult.eGT_GAME_NO_Such_Friend);
                return;
            }
            s.Send(eMsgType.S2C_Friend_View, new MsgS2C_Friend_View { linkman = o.ToLinkman() });
        }

        // ---- chat ----

        /// <summary>A world line uses a free time, else costs WorldTalkDiamonds; false (and the error) when neither is left.</summary>
        bool PayWorldTalk(Session s, PlayerState p)
        {
            if (p.Counter.talkfreenum > 0)
            {
                --p.Counter.talkfreenum;
                SendSocialPlayer(s, p, new DBPlayer(), new DBCounter { talkfreenum = p.Counter.talkfreenum });
                return true;
            }
            if (p.Db.diam < WorldTalkDiamonds)
            {
                s.SendError(eGameResult.eGT_GAME_Diam);
                return false;
            }
            p.Db.diam -= WorldTalkDiamonds;
            SendSocialPlayer(s, p, new DBPlayer { diam = p.Db.diam });
            return true;
        }

        /// <summary>Channel 1 (world) goes to every online role on the server, channel 2 to the online members of the speaker's guild.</summary>
        void Talk(Session s, PlayerState p, uint channel, eMsgType id, object line)
        {
            if (channel == (uint)eChatChanel.E_CHAT_WORLD)
            {
                if (!PayWorldTalk(s, p))
                    return;
                foreach (PlayerState o in OnlineOn(p.GameId))
                    Push(o, id, line);
                return;
            }
            GuildState g = channel == (uint)eChatChanel.E_CHAT_GUILD ? World.Guilds.Of(p) : null;
            if (g == null)
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            foreach (GuildMember m in g.Members)
                Push(World.FindPlayer(m.Guid), id, line);
        }

        [Handles(eMsgType.C2S_Player_TalkText)]
        void OnTalkText(Session s, MsgC2S_Player_TalkText msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            if (string.IsNullOrEmpty(msg.text))
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            Talk(s, p, msg.channel, eMsgType.S2C_Player_TalkText, new MsgS2C_Player_TalkText { channel = msg.channel, text = msg.text, linkman = p.ToLinkman() });
        }

        [Handles(eMsgType.C2S_Player_TalkLink)]
        void OnTalkLink(Session s, MsgC2S_Player_TalkLink msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            Goods g = p.Goods.Find(x => x.guid == msg.goodsguid);
            if (g == null)
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            Talk(s, p, msg.channel, eMsgType.S2C_Player_TalkLink, new MsgS2C_Player_TalkLink { channel = msg.channel, goods = g, linkman = p.ToLinkman() });
        }

        // ---- mail ----

        /// <summary>Puts a mail in a role's box and sends it (S2C_Mail_Recv) when the role is online.</summary>
        public DBMail DeliverMail(PlayerState to, DBMail mail)
        {
            lock (World.Sync)
            {
                if (string.IsNullOrEmpty(mail.mailguid))
                    mail.mailguid = World.NewId("L");
                to.Mail.Add(mail);
                Push(to, eMsgType.S2C_Mail_Recv, new MsgS2C_Mail_Recv { mail = mail });
                return mail;
            }
        }

        /// <summary>A friend mail (type 0) to a friend; result 0 when sent, else the error code.</summary>
        [Handles(eMsgType.C2S_Mail_Send)]
        void OnMailSend(Session s, MsgC2S_Mail_Send msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            PlayerState t = FindOther(p, msg.targetguid);
            eGameResult result = eGameResult.eGR_OK;
            if (t == null)
                result = eGameResult.eGT_Mail_NoTarget;
            else if (FindFriendLink(p, t.Guid) == null)
                result = eGameResult.eGT_GAME_NO_Such_Friend;
            else if (string.IsNullOrEmpty(msg.text) || msg.text.Trim().Length == 0)
                result = eGameResult.eGR_Failed;
            else
                DeliverMail(t, new DBMail { mailtype = (int)eMailType.eMailType_Player, mailstate = (int)eMailState.eMailState_New, senderguid = p.Guid, sendername = p.Name, text = msg.text });
            s.Send(eMsgType.S2C_Mail_Send, new MsgS2C_Mail_Send { result = (int)result });
        }

        /// <summary>Reading an unread mail marks it read and gives its money, diamonds, love, experience and goods.</summary>
        [Handles(eMsgType.C2S_Mail_Read)]
        void OnMailRead(Session s, MsgC2S_Mail_Read msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            DBMail m = p.Mail.Find(x => x.mailguid == msg.mailguid);
            if (m == null)
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            if (m.mailstate == (int)eMailState.eMailState_New)
            {
                m.mailstate = (int)eMailState.eMailState_Read;
                DBPlayer part = new DBPlayer();
                if (m.money != 0)
                    part.gold = p.Db.gold += m.money;
                if (m.diamond != 0)
                    part.diam = p.Db.diam += m.diamond;
                if (m.love != 0)
                    part.love = p.Db.love += m.love;
                if (m.occuexp != 0)
                    part.occuexp = p.Db.occuexp += m.occuexp;
                SendSocialPlayer(s, p, part);
                if (m.goods != null && m.goods.guid != null)
                {
                    Goods g = World.AddGoods(p, m.goods.container, m.goods.tempid, m.goods.num);
                    MsgS2C_Goods_Add add = new MsgS2C_Goods_Add();
                    add.goods.Add(g);
                    s.Send(eMsgType.S2C_Goods_Add, add);
                }
            }
            s.Send(eMsgType.S2C_Mail_Read, new MsgS2C_Mail_Read { mailguid = m.mailguid });
        }

        [Handles(eMsgType.C2S_Mail_Del)]
        void OnMailDel(Session s, MsgC2S_Mail_Del msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            if (p.Mail.RemoveAll(x => x.mailguid == msg.mailguid) == 0)
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            s.Send(eMsgType.S2C_Mail_Del, new MsgS2C_Mail_Del { mailguid = msg.mailguid });
        }
    }
}
