// Stand-in for the game's login and game server: the requests the client sends on entering the main city (shop tabs, mail box, friend list).

namespace GameServer
{
    using GameDef;
    using GameMsg;
    using MsgId;

    public sealed partial class Server
    {
        [Handles(eMsgType.C2S_Shop_RequestFlag)]
        void OnShopRequestFlag(Session s, MsgC2S_Shop_RequestFlag msg)
        {
            MsgS2C_Shop_AnswerFlag ans = new MsgS2C_Shop_AnswerFlag();
            ans.data.AddRange(World.Setup.ShopFlags);
            s.Send(eMsgType.S2C_Shop_AnswerFlag, ans);
        }

        [Handles(eMsgType.C2S_Mail_ReqMailBox)]
        void OnMailBox(Session s)
        {
            if (s.Player == null)
                return;
            DBMailBox box = new DBMailBox();
            box.mail.AddRange(s.Player.Mail);
            s.Send(eMsgType.S2C_Mail_AnsMailBox, new MsgS2C_Mail_AnsMailBox { mailbox = box });
        }

        [Handles(eMsgType.C2S_Friend_ReqFriendList)]
        void OnFriendList(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            MsgS2C_Friend_AnsFriendList ans = new MsgS2C_Friend_AnsFriendList();
            ans.friendlist = new GSFriendList();
            foreach (FriendLink link in p.Friends)
            {
                PlayerState f = World.FindPlayer(link.Guid);
                if (f == null)
                    continue;
                ans.friendlist.friend.Add(new GSFriendList.Friend
                {
                    linkman = f.ToLinkman(),
                    isonline = f.Online,
                    sendlovetime = link.SendLoveTime,
                    recvlovetime = link.RecvLoveTime,
                    lastfighttime = link.LastFightTime,
                });
            }
            ans.requestlist = new LinkmanList();
            foreach (string guid in p.FriendRequests)
            {
                PlayerState r = World.FindPlayer(guid);
                if (r != null)
                    ans.requestlist.linkman.Add(r.ToLinkman());
            }
            ans.backlist = new LinkmanList();
            foreach (string guid in p.Blacklist)
            {
                PlayerState b = World.FindPlayer(guid);
                if (b != null)
                    ans.backlist.linkman.Add(b.ToLinkman());
            }
            s.Send(eMsgType.S2C_Friend_AnsFriendList, ans);
        }
    }
}
