// Stand-in for the game's login and game server: the main city's requests (class change, guide progress) and the notices it pushes (level, titles, announcements).
using System.Collections.Generic;

namespace GameServer
{
    using GameDef;
    using GameMsg;
    using MsgId;

    public sealed partial class Server
    {
        /// <summary>Class change, for the price TransferPanel asks: the role takes the class (its class list holds every
        /// class at the role's level, so the client, which keeps only the classes it was sent at login, shows it).</summary>
        [Handles(eMsgType.C2S_Player_ChangeOccu)]
        void OnChangeOccu(Session s, MsgC2S_Player_ChangeOccu msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            if (p.Db.gold < World.Setup.ClassChangeGold)
            {
                s.SendError(eGameResult.eGT_GAME_Money);
                return;
            }
            p.Db.gold -= World.Setup.ClassChangeGold;
            int occu = (int)msg.occuid;
            p.Db.occuid = occu;
            if (!p.Db.skilllist.skill.Exists(k => k.occu == occu))
                p.Db.skilllist.skill.Add(new OccuSkill.Skill { occu = occu });
            DBPlayer part = new DBPlayer { occuid = occu, gold = p.Db.gold, occulist = p.Db.occulist, skilllist = p.Db.skilllist };
            s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, part));
        }

        /// <summary>A guide root finished: the role's guide flag moves on (NewGuideRoot on the client).</summary>
        [Handles(eMsgType.C2S_Player_GuideRoot)]
        void OnGuideRoot(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            p.Db.GuideRoot += 1;
            s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { GuideRoot = p.Db.GuideRoot }));
        }

        static MsgS2C_Player_Update PlayerUpdate(PlayerState p, DBPlayer part)
        {
            return new MsgS2C_Player_Update { playerguid = p.Guid, gsplayer = new GSPlayer { dbplayer = part } };
        }

        /// <summary>Sets the role's level (every class's level too) and tells it if online.</summary>
        public bool SetLevel(PlayerState p, int level)
        {
            lock (World.Sync)
            {
                p.Db.occulv = level;
                foreach (OccuList.Occu o in p.Db.occulist.occu)
                    o.lev = level;
                bool online = Push(p, eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { occulv = level, occulist = p.Db.occulist }));
                ActivityTargetsReached(p);
                return online;
            }
        }

        /// <summary>Sets the role's class and tells it if online.</summary>
        public bool SetOccu(PlayerState p, int occu)
        {
            lock (World.Sync)
            {
                p.Db.occuid = occu;
                return Push(p, eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { occuid = occu }));
            }
        }

        /// <summary>The role gains a title (title table id) and is told its title list if online.</summary>
        public bool GiveTitle(PlayerState p, int titleId)
        {
            lock (World.Sync)
            {
                if (!p.Db.titlelist.title.Exists(t => t.id == titleId))
                    p.Db.titlelist.title.Add(new TitleList.Title { id = titleId });
                TitleList list = new TitleList();
                list.title.AddRange(p.Db.titlelist.title);
                return Push(p, eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { titlelist = list }));
            }
        }

        /// <summary>An announcement (S2C_Talk_Message) to every role online on the game server; returns how many got it.</summary>
        public int Announce(int gameId, MsgS2C_Talk_Message msg)
        {
            lock (World.Sync)
            {
                int n = 0;
                foreach (PlayerState p in new List<PlayerState>(World.AllPlayers))
                    if (p.GameId == gameId && Push(p, eMsgType.S2C_Talk_Message, msg))
                        ++n;
                return n;
            }
        }

        /// <summary>A notice on the report channel (S2C_Player_TalkText channel 4) to one role.</summary>
        public bool ReportNotice(PlayerState p, string text)
        {
            return Push(p, eMsgType.S2C_Player_TalkText, new MsgS2C_Player_TalkText { channel = (uint)eChatChanel.E_CHAT_REPORT, text = text });
        }
    }
}
