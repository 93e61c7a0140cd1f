// Stand-in for the game's login and game server: the commands typed on its standard input (Program), one a line, each calling the stand-in's method for it.
using System;
using System.Linq;

namespace GameServer
{
    using GameDef;
    using GameMsg;

    public sealed partial class Server
    {
        public const string CommandUsage = "commands: online MAX | announce NAME TYPE LANGUAGEID [ID [PARAM]] | report NAME TEXT | title NAME TITLEID"
            + " | level NAME LEVEL | tarot NAME TIMES | mail NAME ITEMID [NUM [TEXT]] | money NAME GOLD DIAMONDS | vote GUILD";

        static readonly string[] s_PlayerCommands = { "announce", "report", "title", "level", "tarot", "mail", "money" };

        /// <summary>Runs one typed line (players and guilds named by name) and returns what to print: the outcome, or the usage for a line it can't read.</summary>
        public string Command(string line)
        {
            string[] w = (line ?? "").Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0)
                return "";
            lock (World.Sync)
            {
                try
                {
                    if (w[0] == "online")
                    {
                        SetMaxOnline(int.Parse(w[1]));
                        return "online limit " + World.Setup.MaxOnline + ", " + m_queue.Count + " waiting";
                    }
                    if (w[0] == "vote")
                    {
                        GuildState g = Guilds.Guilds.Find(x => x.Name == w[1]);
                        if (g == null)
                            return "no guild " + w[1];
                        GuildStartVote(g);
                        return "leader vote opened in " + g.Name;
                    }
                    if (Array.IndexOf(s_PlayerCommands, w[0]) < 0)
                        return CommandUsage;
                    PlayerState p = World.AllPlayers.FirstOrDefault(x => x.Name == w[1]);
                    if (p == null)
                        return "no player " + w[1];
                    string text = string.Join(" ", w.Skip(w[0] == "mail" ? 4 : 2));
                    switch (w[0])
                    {
                        case "announce":
                            MsgS2C_Talk_Message msg = new MsgS2C_Talk_Message { type = int.Parse(w[2]), playername = p.Name, languageid = int.Parse(w[3]) };
                            msg.id = w.Length > 4 ? int.Parse(w[4]) : 0;
                            msg.param1 = w.Length > 5 ? int.Parse(w[5]) : 0;
                            return "announced to " + Announce(p.GameId, msg) + " online";
                        case "report":
                            return Told(p, ReportNotice(p, text));
                        case "title":
                            return Told(p, GiveTitle(p, int.Parse(w[2])));
                        case "level":
                            return Told(p, SetLevel(p, int.Parse(w[2])));
                        case "tarot":
                            AddTarotTimes(p, int.Parse(w[2]));
                            return Told(p, p.Online);
                        case "money":
                            return Told(p, SetMoney(p, int.Parse(w[2]), int.Parse(w[3])));
                        default:
                            int item = int.Parse(w[2]), container = BagContainerOf(item);
                            if (container == 0)
                                return "no item " + w[2];
                            Goods goods = new Goods { guid = World.NewId("G"), tempid = item, num = w.Length > 3 ? int.Parse(w[3]) : 1, container = container };
                            DeliverMail(p, new DBMail { mailtype = (int)eMailType.eMailType_System, mailstate = (int)eMailState.eMailState_New, sendername = "", text = text, goods = goods });
                            return Told(p, p.Online);
                    }
                }
                catch (Exception e) when (e is FormatException || e is OverflowException || e is IndexOutOfRangeException)
                {
                    return CommandUsage;
                }
            }
        }

        static string Told(PlayerState p, bool online)
        {
            return online ? "done, " + p.Name + " told" : "done, " + p.Name + " is offline";
        }
    }
}
