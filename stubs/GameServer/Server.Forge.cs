// Stand-in for the game's login and game server: the forge requests (cast, recast, gem mix and inlay, body parts, skills).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace GameServer
{
    using GameDef;
    using GameMsg;
    using MsgId;

    /// <summary>One of the game's data tables (Resources/Data/NAME.txt beside the program): rows by their first column.</summary>
    public sealed class DataTable
    {
        static readonly Dictionary<string, DataTable> s_Loaded = new Dictionary<string, DataTable>();
        readonly Dictionary<string, int> m_columns = new Dictionary<string, int>();
        readonly Dictionary<int, string[]> m_rows = new Dictionary<int, string[]>();

        public static DataTable Get(string name)
        {
            lock (s_Loaded)
            {
                DataTable t;
                if (!s_Loaded.TryGetValue(name, out t))
                {
                    t = new DataTable(Path.Combine(AppContext.BaseDirectory, "Resources", "Data", name + ".txt"));
                    s_Loaded[name] = t;
                }
                return t;
            }
        }

        DataTable(string file)
        {
            if (!File.Exists(file))
                return;
            string[] lines = File.ReadAllLines(file);
            if (lines.Length == 0)
                return;
            string[] head = lines[0].TrimStart('\uFEFF').Split('\t');
            for (int i = 0; i < head.Length; ++i)
                m_columns[head[i].Trim()] = i;
            for (int n = 1; n < lines.Length; ++n)
            {
                string[] cells = lines[n].Split('\t');
                int key;
                if (cells.Length > 0 && int.TryParse(cells[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out key))
                    m_rows[key] = cells;
            }
        }

        public IEnumerable<string> Columns { get { return m_columns.Keys; } }
        public bool Has(int key) { return m_rows.ContainsKey(key); }
        /// <summary>The rows' keys, in table order.</summary>
        public IEnumerable<int> Keys { get { return m_rows.Keys; } }

        public string Text(int key, string column)
        {
            string[] row;
            int col;
            if (!m_rows.TryGetValue(key, out row) || !m_columns.TryGetValue(column, out col) || col >= row.Length)
                return string.Empty;
            return row[col].Trim();
        }

        public float Float(int key, string column)
        {
            float f;
            float.TryParse(Text(key, column), NumberStyles.Float, CultureInfo.InvariantCulture, out f);
            return f;
        }

        public int Int(int key, string column) { return (int)Float(key, column); }
    }

    public sealed partial class Server
    {
        /// <summary>Decides a body-part blessing from its success chance in hundredths of a percent (position table); a test may set it.</summary>
        public Func<int, bool> BlessSucceeds = chance => s_Random.Next(10000) < chance;

        static readonly Random s_Random = new Random();
        /// <summary>The attribute ids of the server's attribute lists (ItemManager.GetEquipAddPptOnSrvData): Strengt 1007 .. AllResistance 1036.</summary>
        static readonly string[] s_AttrNames =
        {
            "Strengt", "Dexterity", "Intellect", "Constitution", "HP_MAX", "PhysicalAttacks", "MagicAttack", "PhysicalDefense",
            "MagicDefense", "Evade", "Critical", "CritDamage", "Restore", "PhysicalImmunity", "MagicImmunity", "HitRate", "Break",
            "Resilience", "BlockRate", "BlockValue", "FireDamage", "IceDamage", "LightningDamage", "FireResistance", "IceResistance",
            "LightningResistance", "CoolDown", "AttackSpeed", "MovingSpeed", "AllResistance",
        };
        /// <summary>The body-part levels' top, as the client's panel has it (BodyPartStrengthNewPanel.POS_MAX_LV).</summary>
        const int BodyPartMaxLevel = 12;
        /// <summary>The gem bag's room, as the client counts it (GemMixAndMosaicPanel: 80 stacks).</summary>
        const int GemBagRoom = 80;

        /// <summary>A new attribute for one line of a piece's random attributes: one of the attributes its equipRandom row offers, up to the row's value.</summary>
        public static Attr RollAttr(int tempId)
        {
            DataTable t = DataTable.Get("equipRandom");
            List<int> offered = new List<int>();
            for (int i = 0; i < s_AttrNames.Length; ++i)
                if (t.Float(tempId, s_AttrNames[i]) > 0)
                    offered.Add(i);
            if (offered.Count == 0)
                return null;
            int pick;
            lock (s_Random)
                pick = offered[s_Random.Next(offered.Count)];
            string max = t.Text(tempId, s_AttrNames[pick]);
            float top = t.Float(tempId, s_AttrNames[pick]);
            float value;
            lock (s_Random)
                value = max.Contains(".") ? (float)Math.Round(top * (0.2 + 0.8 * s_Random.NextDouble()), 3) : 1 + s_Random.Next((int)top);
            return new Attr { index = 1007 + pick, calflag = 0, value = value };
        }

        /// <summary>The random attributes of a new piece: RandBase lines from its equipRandom row (none when it has no row).</summary>
        public static AttrList RollAttrs(int tempId)
        {
            int lines = DataTable.Get("equipRandom").Int(tempId, "RandBase");
            if (lines <= 0)
                return null;
            AttrList list = new AttrList();
            for (int i = 0; i < lines; ++i)
            {
                Attr a = RollAttr(tempId);
                if (a != null)
                    list.attrs.Add(a);
            }
            return list;
        }

        static Goods FindGoods(PlayerState p, string guid, params int[] containers)
        {
            return p.Goods.Find(g => g.guid == guid && containers.Contains(g.container));
        }

        /// <summary>The cast experience of one level for a piece of this quality, as the cast panel reads equipexp
        /// (White, Green, Blue, Yellow = purple, Gold = unique).</summary>
        static int CastLevelExp(int level, int quality)
        {
            string[] cols = { "WhiteExp", "GreenExp", "BlueExp", "YellowExp", "GoldExp" };
            return quality >= 0 && quality < cols.Length ? DataTable.Get("equipexp").Int(level, cols[quality]) : 0;
        }

        /// <summary>What a piece gives when cast into another: its base cast experience, the levels it holds and its experience.</summary>
        static int CastExpOf(Goods g)
        {
            DataTable equip = DataTable.Get("equip");
            int exp = equip.Int(g.tempid, "CastBaseExp");
            int lev = g.equip != null ? g.equip.forgelev : 0;
            for (int i = 1; i <= lev; ++i)
                exp += CastLevelExp(i, equip.Int(g.tempid, "Quality"));
            return exp + (g.equip != null ? g.equip.forgeexp : 0);
        }

        void SendForgePlayer(Session s, DBPlayer part)
        {
            s.Send(eMsgType.S2C_Player_Update, new MsgS2C_Player_Update { playerguid = s.Player.Guid, gsplayer = new GSPlayer { dbplayer = part } });
        }

        void SendEquipUpdate(Session s, Goods g, GoodsProperty part)
        {
            s.Send(eMsgType.S2C_Goods_Update, new MsgS2C_Goods_Update { goods = new Goods { guid = g.guid, equip = part } });
        }

        /// <summary>Takes NUM gems of this table id from the gem stacks (Update or Del for each stack touched).</summary>
        void TakeGems(Session s, int tempId, int num)
        {
            foreach (Goods g in s.Player.Goods.Where(x => x.container == (int)eGoodsContainer.eGoodsContai_PackGem && x.tempid == tempId).ToList())
            {
                if (num <= 0)
                    break;
                int used = Math.Min(num, g.num);
                num -= used;
                g.num -= used;
                if (g.num > 0)
                    s.Send(eMsgType.S2C_Goods_Update, new MsgS2C_Goods_Update { goods = new Goods { guid = g.guid, num = g.num } });
                else
                {
                    s.Player.Goods.Remove(g);
                    s.Send(eMsgType.S2C_Goods_Del, new MsgS2C_Goods_Del { goodsguid = g.guid });
                }
            }
        }

        /// <summary>Puts one gem of this table id in the gem bag: onto its stack (Update), else a new stack (Add).</summary>
        void GiveGem(Session s, int tempId)
        {
            Goods stack = s.Player.Goods.Find(x => x.container == (int)eGoodsContainer.eGoodsContai_PackGem && x.tempid == tempId);
            if (stack != null)
            {
                stack.num += 1;
                s.Send(eMsgType.S2C_Goods_Update, new MsgS2C_Goods_Update { goods = new Goods { guid = stack.guid, num = stack.num } });
                return;
            }
            Goods g = World.AddGoods(s.Player, (int)eGoodsContainer.eGoodsContai_PackGem, tempId, 1);
            MsgS2C_Goods_Add add = new MsgS2C_Goods_Add();
            add.goods.Add(g);
            s.Send(eMsgType.S2C_Goods_Add, add);
        }

        // ---- cast ----

        [Handles(eMsgType.C2S_Equip_Forge)]
        void OnEquipForge(Session s, MsgC2S_Equip_Forge msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            Goods target = FindGoods(p, msg.equipguid, (int)eGoodsContainer.eGoodsContai_Equip, (int)eGoodsContainer.eGoodsContai_PackEquip);
            List<Goods> materials = msg.cast_equipguid.Distinct().Select(guid => FindGoods(p, guid, (int)eGoodsContainer.eGoodsContai_PackEquip)).ToList();
            if (target == null || materials.Count == 0 || materials.Any(m => m == null || m == target
                || (m.equip != null && m.equip.gemlist != null && m.equip.gemlist.gem.Count > 0)))
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            DataTable equip = DataTable.Get("equip");
            int gold = materials.Sum(m => equip.Int(m.tempid, "CastNeedMoney"));
            if (p.Db.gold < gold)
            {
                s.SendError(eGameResult.eGT_GAME_Money);
                return;
            }
            int quality = equip.Int(target.tempid, "Quality");
            int maxLev = equip.Int(target.tempid, "CastLvMax");
            int lev = target.equip.forgelev;
            int exp = target.equip.forgeexp + materials.Sum(m => CastExpOf(m));
            while (lev < maxLev && CastLevelExp(lev + 1, quality) > 0 && exp >= CastLevelExp(lev + 1, quality))
                exp -= CastLevelExp(++lev, quality);
            if (lev >= maxLev)
                exp = 0;

            foreach (Goods m in materials)
            {
                p.Goods.Remove(m);
                s.Send(eMsgType.S2C_Goods_Del, new MsgS2C_Goods_Del { goodsguid = m.guid });
            }
            p.Db.gold -= gold;
            SendForgePlayer(s, new DBPlayer { gold = p.Db.gold });
            target.equip.forgelev = lev;
            target.equip.forgeexp = exp;
            SendEquipUpdate(s, target, new GoodsProperty { forgelev = lev, forgeexp = exp });
        }

        // ---- recast ----

        [Handles(eMsgType.C2S_Equip_ReliveOpen)]
        void OnEquipReliveOpen(Session s)
        {
            s.Send(eMsgType.S2C_Equip_ReliveOpen, new MsgS2C_Equip_ReliveOpen
            {
                reliveone_diam = (uint)World.Setup.ReliveOneDiamonds,
                reliveall_glod = (uint)World.Setup.ReliveAllGold,
            });
        }

        /// <summary>The piece a recast names, when it has random attributes to recast; else the refusal is sent.</summary>
        Goods RecastTarget(Session s, string guid)
        {
            Goods g = s.Player == null ? null : FindGoods(s.Player, guid, (int)eGoodsContainer.eGoodsContai_Equip, (int)eGoodsContainer.eGoodsContai_PackEquip);
            if (g == null || g.equip == null || g.equip.attrlist == null || g.equip.attrlist.attrs.Count == 0
                || !DataTable.Get("equipRandom").Has(g.tempid))
            {
                s.SendError(eGameResult.eGR_Failed);
                return null;
            }
            return g;
        }

        [Handles(eMsgType.C2S_Equip_ReliveOne)]
        void OnEquipReliveOne(Session s, MsgC2S_Equip_ReliveOne msg)
        {
            Goods g = RecastTarget(s, msg.equipguid);
            if (g == null)
                return;
            PlayerState p = s.Player;
            if (msg.attrindex >= g.equip.attrlist.attrs.Count)
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            if (p.Db.diam < World.Setup.ReliveOneDiamonds)
            {
                s.SendError(eGameResult.eGT_GAME_Diam);
                return;
            }
            p.Db.diam -= World.Setup.ReliveOneDiamonds;
            g.equip.attrlist.attrs[(int)msg.attrindex] = RollAttr(g.tempid);
            SendForgePlayer(s, new DBPlayer { diam = p.Db.diam });
            SendEquipUpdate(s, g, new GoodsProperty { attrlist = g.equip.attrlist });
        }

        [Handles(eMsgType.C2S_Equip_ReliveAll)]
        void OnEquipReliveAll(Session s, MsgC2S_Equip_ReliveAll msg)
        {
            Goods g = RecastTarget(s, msg.equipguid);
            if (g == null)
                return;
            PlayerState p = s.Player;
            if (p.Db.gold < World.Setup.ReliveAllGold)
            {
                s.SendError(eGameResult.eGT_GAME_Money);
                return;
            }
            p.Db.gold -= World.Setup.ReliveAllGold;
            for (int i = 0; i < g.equip.attrlist.attrs.Count; ++i)
                g.equip.attrlist.attrs[i] = RollAttr(g.tempid);
            SendForgePlayer(s, new DBPlayer { gold = p.Db.gold });
            SendEquipUpdate(s, g, new GoodsProperty { attrlist = g.equip.attrlist });
        }

        // ---- gem mix ----

        [Handles(eMsgType.C2S_GEM_SyntOpen)]
        void OnGemSyntOpen(Session s)
        {
            s.Send(eMsgType.S2C_GEM_SyntOpen, new MsgS2C_GEM_SyntOpen { costdiam = (uint)World.Setup.GemSyntDiamonds });
        }

        /// <summary>Mixes NUM gems of this table id into one of the next level (the gem table's UpLvSid); false (refusal sent) when it can't.</summary>
        bool MixGems(Session s, int tempId, int num, int diamonds)
        {
            PlayerState p = s.Player;
            int upId = DataTable.Get("gem").Int(tempId, "UpLvSid");
            int own = p == null ? 0 : p.Goods.Where(g => g.container == (int)eGoodsContainer.eGoodsContai_PackGem && g.tempid == tempId).Sum(g => g.num);
            if (p == null || upId <= 0 || !DataTable.Get("gem").Has(upId) || num <= 0 || num > 3 || own < num)
            {
                s.SendError(eGameResult.eGR_Failed);
                return false;
            }
            if (p.Db.diam < diamonds)
            {
                s.SendError(eGameResult.eGT_GAME_Diam);
                return false;
            }
            TakeGems(s, tempId, num);
            GiveGem(s, upId);
            if (diamonds > 0)
            {
                p.Db.diam -= diamonds;
                SendForgePlayer(s, new DBPlayer { diam = p.Db.diam });
            }
            return true;
        }

        [Handles(eMsgType.C2S_GEM_SyntByGold)]
        void OnGemSyntByGold(Session s, MsgC2S_GEM_SyntByGold msg)
        {
            MixGems(s, (int)msg.gemid, 3, 0);
        }

        [Handles(eMsgType.C2S_GEM_SyntByDiam)]
        void OnGemSyntByDiam(Session s, MsgC2S_GEM_SyntByDiam msg)
        {
            // The price the client shows (GemMixAndMosaicPanel.OnFastMixBtnClick): 3^(level-1) x the base x the gems missing.
            int level = DataTable.Get("gem").Int((int)msg.gemid, "Level");
            int missing = 3 - (int)Math.Min(msg.gemnum, 3u);
            MixGems(s, (int)msg.gemid, (int)msg.gemnum, (int)Math.Pow(3, level - 1) * World.Setup.GemSyntDiamonds * missing);
        }

        // ---- gem inlay and removal ----

        [Handles(eMsgType.C2S_Equip_GemAdd)]
        void OnEquipGemAdd(Session s, MsgC2S_Equip_GemAdd msg)
        {
            PlayerState p = s.Player;
            Goods equip = p == null ? null : FindGoods(p, msg.equipguid, (int)eGoodsContainer.eGoodsContai_Equip, (int)eGoodsContainer.eGoodsContai_PackEquip);
            Goods gem = p == null ? null : FindGoods(p, msg.gemguid, (int)eGoodsContainer.eGoodsContai_PackGem);
            if (equip == null || gem == null || gem.num <= 0)
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            if (equip.equip.gemlist == null)
                equip.equip.gemlist = new GemEmbed();
            if (equip.equip.gemlist.gem.Count >= DataTable.Get("equip").Int(equip.tempid, "MosaicHoleNum"))
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            TakeGems(s, gem.tempid, 1);
            equip.equip.gemlist.gem.Add((uint)gem.tempid);
            SendEquipUpdate(s, equip, new GoodsProperty { gemlist = equip.equip.gemlist });
        }

        [Handles(eMsgType.C2S_Equip_GemDel)]
        void OnEquipGemDel(Session s, MsgC2S_Equip_GemDel msg)
        {
            PlayerState p = s.Player;
            Goods equip = p == null ? null : FindGoods(p, msg.equipguid, (int)eGoodsContainer.eGoodsContai_Equip, (int)eGoodsContainer.eGoodsContai_PackEquip);
            if (equip == null || equip.equip.gemlist == null || !equip.equip.gemlist.gem.Contains(msg.gemid))
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            if (p.Goods.Count(g => g.container == (int)eGoodsContainer.eGoodsContai_PackGem) >= GemBagRoom)
            {
                s.SendError(eGameResult.eGT_GOODS_No_Enough_Free_Grid);
                return;
            }
            equip.equip.gemlist.gem.Remove(msg.gemid);
            GiveGem(s, (int)msg.gemid);
            SendEquipUpdate(s, equip, new GoodsProperty { gemlist = equip.equip.gemlist });
        }

        // ---- body parts ----

        [Handles(eMsgType.C2S_EquipPart_Bless)]
        void OnEquipPartBless(Session s, MsgC2S_EquipPart_Bless msg)
        {
            PlayerState p = s.Player;
            if (p == null || msg.equippos >= p.Db.partlist.lev.Count || msg.costtype > 1)
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            int pos = (int)msg.equippos;
            int next = p.Db.partlist.lev[pos] + 1;
            DataTable t = DataTable.Get("position");
            if (next > BodyPartMaxLevel || !t.Has(next))
            {
                s.SendError(eGameResult.eGT_GAME_EquipPos_Bless);
                return;
            }
            // costtype as the panel sends it: 0 gold, 1 diamonds.
            bool gold = msg.costtype == 0;
            int cost = t.Int(next, gold ? "GoldNeeds" : "DiamondNeeds");
            if ((gold ? p.Db.gold : p.Db.diam) < cost)
            {
                s.SendError(gold ? eGameResult.eGT_GAME_Money : eGameResult.eGT_GAME_Diam);
                return;
            }
            DBPlayer part = new DBPlayer();
            if (gold)
                part.gold = p.Db.gold -= cost;
            else
                part.diam = p.Db.diam -= cost;
            if (BlessSucceeds(t.Int(next, gold ? "GoldProbty" : "DiamondProbty")))
                p.Db.partlist.lev[pos] = next;
            // The levels go back whether the blessing took or not: the panel shows success or failure from them.
            part.partlist = new PartList();
            part.partlist.lev.AddRange(p.Db.partlist.lev);
            SendForgePlayer(s, part);
        }

        // ---- skills ----

        [Handles(eMsgType.C2S_Skill_Change)]
        void OnSkillChange(Session s, MsgC2S_Skill_Change msg)
        {
            PlayerState p = s.Player;
            DataTable t = DataTable.Get("skill");
            int id = (int)msg.skillid;
            OccuSkill.Skill slots = p == null ? null : p.Db.skilllist.skill.Find(k => k.occu == p.Db.occuid);
            if (slots == null || !t.Has(id) || t.Int(id, "NeedEntityProfession") != p.Db.occuid
                || t.Int(id, "NeedLevel") > p.Db.occulv || msg.skillpos > (uint)eSkillPosType.Passive4)
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            OccuSkill.Skill change = new OccuSkill.Skill { occu = slots.occu };
            switch ((eSkillPosType)msg.skillpos)
            {
                case eSkillPosType.FlatCut: change.skill_a01 = slots.skill_a01 = id; break;
                case eSkillPosType.Initiative1: change.skill_a02 = slots.skill_a02 = id; break;
                case eSkillPosType.Initiative2: change.skill_a03 = slots.skill_a03 = id; break;
                case eSkillPosType.Initiative3: change.skill_a04 = slots.skill_a04 = id; break;
                case eSkillPosType.Passive1: change.skill_p01 = slots.skill_p01 = id; break;
                case eSkillPosType.Passive2: change.skill_p02 = slots.skill_p02 = id; break;
                case eSkillPosType.Passive3: change.skill_p03 = slots.skill_p03 = id; break;
                default: change.skill_p04 = slots.skill_p04 = id; break;
            }
            DBPlayer part = new DBPlayer { skilllist = new OccuSkill() };
            part.skilllist.skill.Add(change);
            SendForgePlayer(s, part);
        }
    }
}
