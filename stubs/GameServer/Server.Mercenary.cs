// Stand-in for the game's login and game server: the mercenary requests (battle team, dismiss, sell, strengthen, compose).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
    using GameDef;
    using GameMsg;
    using MsgId;

    /// <summary>One row of the npc table (Resources/Data/npc.txt beside the server): what the server reads of a mercenary.</summary>
    public sealed class NpcRow
    {
        public int Id;
        public int Star;
        public int SaleCoin;
        public int StrengGiveExp;
        public int StrengNeedMoney;
        public int StrengMaxLv;
    }

    /// <summary>The npc table, read once by column name.</summary>
    public static class NpcTable
    {
        static Dictionary<int, NpcRow> s_Rows;

        public static Dictionary<int, NpcRow> Rows
        {
            get
            {
                if (s_Rows == null)
                    s_Rows = Load();
                return s_Rows;
            }
        }

        public static NpcRow Get(int id)
        {
            NpcRow row;
            return Rows.TryGetValue(id, out row) ? row : null;
        }

        /// <summary>npc ids of the given star, in table order.</summary>
        public static List<int> IdsOfStar(int star)
        {
            return Rows.Values.Where(r => r.Star == star).Select(r => r.Id).ToList();
        }

        static Dictionary<int, NpcRow> Load()
        {
            DataTable t = DataTable.Get("npc");
            Dictionary<int, NpcRow> rows = new Dictionary<int, NpcRow>();
            foreach (int id in t.Keys)
                rows[id] = new NpcRow
                {
                    Id = id,
                    Star = t.Int(id, "StarLv"),
                    SaleCoin = t.Int(id, "DelMoney"),
                    StrengGiveExp = t.Int(id, "StrengGiveExp"),
                    StrengNeedMoney = t.Int(id, "StrengNeedMoney"),
                    StrengMaxLv = t.Int(id, "StrengMaxLv"),
                };
            return rows;
        }
    }

    /// <summary>The strengthen levels sent in the global setup (itemDataList): per quality 1..5, levels 1..5.</summary>
    public static class MercenaryStrengthSetup
    {
        /// <summary>Level lv costs 100*lv experience; at level lv a mercenary brings 1000*lv (10%*lv) to a compose.</summary>
        public static ItemDataList Costs()
        {
            ItemDataList data = new ItemDataList();
            for (int qual = 1; qual <= 5; ++qual)
            {
                StrenthSwallowList list = new StrenthSwallowList { qual = qual };
                for (int lv = 1; lv <= 5; ++lv)
                    list.setup.Add(new StrenthSwallowSetup { lv = lv, lvupexp = 100 * lv, evorate = 1000 * lv });
                data.list.Add(list);
            }
            return data;
        }
    }

    public sealed partial class Server
    {
        /// <summary>Mercenaries on the battle team at most (the client's "/3").</summary>
        public const int MaxFightMercenaries = 3;

        readonly Random m_mercRandom = new Random();

        static MercenaryInfoForClient FindMercenary(PlayerState p, string guid)
        {
            return p.Mercenaries.Find(m => m.guid == guid);
        }

        /// <summary>The gold update the client reads (S2C_Player_Update with only gold set).</summary>
        static void SendMercGold(Session s, PlayerState p)
        {
            MsgS2C_Player_Update up = new MsgS2C_Player_Update { playerguid = p.Guid, gsplayer = new GSPlayer() };
            up.gsplayer.dbplayer = new DBPlayer { gold = p.Db.gold };
            s.Send(eMsgType.S2C_Player_Update, up);
        }

        /// <summary>Removes a mercenary and tells the client (S2C_Mercenary_Del).</summary>
        void RemoveMercenary(Session s, PlayerState p, MercenaryInfoForClient m)
        {
            p.Mercenaries.Remove(m);
            s.Send(eMsgType.S2C_Mercenary_Del, new MsgS2C_Mercenary_Del { err = 0, merguid = m.guid });
        }

        /// <summary>The strengthen level costs of a quality, in level order (GlobalSetup.itemDataList).</summary>
        List<StrenthSwallowSetup> StrengthCosts(int quality)
        {
            StrenthSwallowList list = World.Setup.Global.itemDataList == null ? null
                : World.Setup.Global.itemDataList.list.Find(l => l.qual == quality);
            return list == null ? new List<StrenthSwallowSetup>() : list.setup.OrderBy(c => c.lv).ToList();
        }

        /// <summary>All the strengthen experience a mercenary holds: the costs of its levels plus its progress.</summary>
        int HeldStrengthExp(MercenaryInfoForClient m, NpcRow row)
        {
            return StrengthCosts(row.Star).Where(c => c.lv <= m.strenthlv).Sum(c => c.lvupexp) + m.strenthexp;
        }

        /// <summary>The odds (in 1/10000) a mercenary brings to a compose: its quality's rate at its strengthen level.</summary>
        int ComposeRate(MercenaryInfoForClient m, NpcRow row)
        {
            if (m.strenthlv <= 0)
                return 0;
            StrenthSwallowSetup c = StrengthCosts(row.Star).Find(x => x.lv == m.strenthlv);
            return c == null ? 0 : c.evorate;
        }

        [Handles(eMsgType.C2S_Mercenary_ChangeFightTeam)]
        void OnMercenaryChangeFightTeam(Session s, MsgC2S_Mercenary_ChangeFightTeam msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            MsgS2C_Mercenary_ChangeFightTeam ans = new MsgS2C_Mercenary_ChangeFightTeam { merguid = msg.merguid, on = msg.on };
            MercenaryInfoForClient m = FindMercenary(p, msg.merguid);
            if (m == null)
                ans.err = (int)eGameResult.eGT_Mercenary_No_Such_Mer;
            else if (msg.on && m.flag == 1)
                ans.err = (int)eGameResult.eGT_Mercenary_Fighting;
            else if (!msg.on && m.flag != 1)
                ans.err = (int)eGameResult.eGT_Mercenary_Not_Fighting;
            else if (msg.on && p.Mercenaries.Count(x => x.flag == 1) >= MaxFightMercenaries)
                ans.err = (int)eGameResult.eGT_Mercenary_Max_FightNum;
            else
                m.flag = msg.on ? 1 : 0;
            s.Send(eMsgType.S2C_Mercenary_ChangeFightTeam, ans);
        }

        [Handles(eMsgType.C2S_Mercenary_Del)]
        void OnMercenaryDel(Session s, MsgC2S_Mercenary_Del msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            MercenaryInfoForClient m = FindMercenary(p, msg.merguid);
            int err = 0;
            if (m == null)
                err = (int)eGameResult.eGT_Mercenary_No_Such_Mer;
            else if (m.flag == 1)
                err = (int)eGameResult.eGT_Mercenary_Fighting;
            if (err != 0)
            {
                s.Send(eMsgType.S2C_Mercenary_Del, new MsgS2C_Mercenary_Del { err = err, merguid = msg.merguid });
                return;
            }
            NpcRow row = NpcTable.Get(m.id);
            p.Db.gold += row == null ? 0 : row.SaleCoin;
            RemoveMercenary(s, p, m);
            SendMercGold(s, p);
        }

        /// <summary>Sells every mercenary the client's one-key sale counts: star 3 or less, level 1, off the team.</summary>
        [Handles(eMsgType.C2S_Mercenary_Del_All)]
        void OnMercenaryDelAll(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            List<MercenaryInfoForClient> sold = p.Mercenaries.Where(m =>
            {
                NpcRow row = NpcTable.Get(m.id);
                return row != null && row.Star <= 3 && m.lv <= 1 && m.flag != 1;
            }).ToList();
            foreach (MercenaryInfoForClient m in sold)
            {
                p.Db.gold += NpcTable.Get(m.id).SaleCoin;
                RemoveMercenary(s, p, m);
            }
            SendMercGold(s, p);
        }

        /// <summary>
        /// Strengthen: the materials' experience (table exp + what they hold) goes to the mercenary, whose
        /// strengthen level rises through its quality's costs up to the table's maximum; the materials go
        /// and their strengthen money is paid.
        /// </summary>
        [Handles(eMsgType.C2S_Mercenary_Swallow)]
        void OnMercenarySwallow(Session s, MsgC2S_Mercenary_Swallow msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            MercenaryInfoForClient target = FindMercenary(p, msg.merguid);
            NpcRow targetRow = target == null ? null : NpcTable.Get(target.id);
            List<MercenaryInfoForClient> materials = msg.beingswalllist.Distinct().Select(g => FindMercenary(p, g)).ToList();
            eGameResult err = eGameResult.eGR_OK;
            if (targetRow == null || materials.Count == 0 || materials.Any(m => m == null || NpcTable.Get(m.id) == null))
                err = eGameResult.eGT_Mercenary_No_Such_Mer;
            else if (materials.Contains(target))
                err = eGameResult.eGT_Mercenary_Cannot_Swallow_Myself;
            else if (materials.Any(m => m.flag == 1))
                err = eGameResult.eGT_Mercenary_Fighting;
            else if (target.strenthlv >= targetRow.StrengMaxLv)
                err = eGameResult.eGT_Mercenary_Strenth_Full;
            else if (materials.Sum(m => NpcTable.Get(m.id).StrengNeedMoney) > p.Db.gold)
                err = eGameResult.eGT_GAME_Money;
            if (err != eGameResult.eGR_OK)
            {
                s.SendError(err);
                return;
            }

            int exp = HeldStrengthExp(target, targetRow);
            foreach (MercenaryInfoForClient m in materials)
            {
                NpcRow row = NpcTable.Get(m.id);
                exp += row.StrengGiveExp + HeldStrengthExp(m, row);
                p.Db.gold -= row.StrengNeedMoney;
                RemoveMercenary(s, p, m);
            }
            int lv = 0;
            foreach (StrenthSwallowSetup c in StrengthCosts(targetRow.Star))
            {
                if (lv >= targetRow.StrengMaxLv || exp < c.lvupexp)
                    break;
                exp -= c.lvupexp;
                ++lv;
            }
            target.strenthlv = lv;
            target.strenthexp = lv >= targetRow.StrengMaxLv ? 0 : exp;
            SendMercGold(s, p);
            s.Send(eMsgType.S2C_Mercenary_Swallow, new MsgS2C_Mercenary_Swallow { data = target });
        }

        /// <summary>
        /// Compose two mercenaries of one star (below 5): the compose money is paid and the material goes;
        /// with the odds of both (their strengthen levels' rates) the kept one is replaced by a new
        /// mercenary one star higher (ret 1), else ret is the failure code.
        /// </summary>
        [Handles(eMsgType.C2S_Mercenary_Compose)]
        void OnMercenaryCompose(Session s, MsgC2S_Mercenary_Compose msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            MercenaryInfoForClient kept = FindMercenary(p, msg.composemerguid);
            MercenaryInfoForClient material = FindMercenary(p, msg.exmerguid);
            NpcRow keptRow = kept == null ? null : NpcTable.Get(kept.id);
            NpcRow materialRow = material == null ? null : NpcTable.Get(material.id);
            eGameResult err = eGameResult.eGR_OK;
            if (keptRow == null || materialRow == null || kept == material)
                err = eGameResult.eGT_Mercenary_No_Such_Mer;
            else if (kept.flag == 1 || material.flag == 1)
                err = eGameResult.eGT_Mercenary_Fighting;
            else if (keptRow.Star != materialRow.Star || keptRow.Star >= 5 || NpcTable.IdsOfStar(keptRow.Star + 1).Count == 0)
                err = eGameResult.eGT_Mercenary_Compose_Failded;
            else if (p.Db.gold < World.Setup.Global.mercenaryComposeMoney)
                err = eGameResult.eGT_GAME_Money;
            if (err != eGameResult.eGR_OK)
            {
                s.Send(eMsgType.S2C_Mercenary_Compose, new MsgS2C_Mercenary_Compose { ret = (int)err });
                return;
            }

            bool success = m_mercRandom.Next(10000) < ComposeRate(kept, keptRow) + ComposeRate(material, materialRow);
            p.Db.gold -= World.Setup.Global.mercenaryComposeMoney;
            RemoveMercenary(s, p, material);
            MercenaryInfoForClient made = null;
            if (success)
            {
                RemoveMercenary(s, p, kept);
                List<int> ids = NpcTable.IdsOfStar(keptRow.Star + 1);
                made = World.AddMercenary(p, ids[m_mercRandom.Next(ids.Count)]);
            }
            SendMercGold(s, p);
            s.Send(eMsgType.S2C_Mercenary_Compose, new MsgS2C_Mercenary_Compose { ret = success ? 1 : (int)eGameResult.eGT_Mercenary_Compose_Failded });
            if (made != null)
                s.Send(eMsgType.S2C_Mercenary_Add, new MsgS2C_Mercenary_Add { data = made });
        }
    }
}
