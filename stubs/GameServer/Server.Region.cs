// Stand-in for the game's login and game server: dungeons (region open, monster waves, kills and drops, pick-up, portal, end, exit, revive) and the city change.
using System.Collections.Generic;

namespace GameServer
{
    using GameDef;
    using GameMsg;
    using MsgId;

    /// <summary>One monster of a wave: monster table id, ground position (x, z) and facing.</summary>
    public sealed class RegionSpawn
    {
        public int Id;
        public int X;
        public int Z;
        public int Dir;
    }

    /// <summary>What a killed monster leaves: gold (GoodsType 0) or goods of a table (eGoodsType, table id, count).</summary>
    public sealed class RegionDrop
    {
        public int Gold;
        public int GoodsType;
        public int GoodsId;
        public int Num = 1;
    }

    /// <summary>A dungeon map (mapsettings id): its monster waves in order; after the last one the portal opens.</summary>
    public sealed class RegionSetup
    {
        public int Id;
        public readonly List<List<RegionSpawn>> Waves = new List<List<RegionSpawn>>();

        /// <summary>The maps the chapter table's levels name (plottable *_AcTive_Id): two imps, then their chief (17001, 17003); one imp (17002).</summary>
        public static Dictionary<int, RegionSetup> Defaults()
        {
            Dictionary<int, RegionSetup> all = new Dictionary<int, RegionSetup>();
            foreach (int id in new[] { 17001, 17003 })
            {
                RegionSetup r = new RegionSetup { Id = id };
                r.Waves.Add(new List<RegionSpawn> { new RegionSpawn { Id = 1701, X = -2, Z = -6 }, new RegionSpawn { Id = 1701, X = 2, Z = -6 } });
                r.Waves.Add(new List<RegionSpawn> { new RegionSpawn { Id = 1702, X = 0, Z = -9 } });
                all[id] = r;
            }
            RegionSetup one = new RegionSetup { Id = 17002 };
            one.Waves.Add(new List<RegionSpawn> { new RegionSpawn { Id = 1701, X = 0, Z = -4 } });
            all[one.Id] = one;
            return all;
        }

        public static Dictionary<int, List<RegionDrop>> DefaultDrops()
        {
            return new Dictionary<int, List<RegionDrop>>
            {
                { 1701, new List<RegionDrop> { new RegionDrop { Gold = 50 } } },
                { 1702, new List<RegionDrop> { new RegionDrop { Gold = 200 }, new RegionDrop { GoodsType = (int)eGoodsType.eGoodsType_Item, GoodsId = 63001 } } },
            };
        }
    }

    /// <summary>The dungeon a role is in: the gate (level) and difficulty asked for, the map, the waves sent, the monsters alive and the drops lying.</summary>
    public sealed class RegionState
    {
        public int Gate;
        public int Level;
        public RegionSetup Map;
        public int Wave;
        public bool Portal;
        public bool Cleared;
        public readonly List<string> Team = new List<string>();
        /// <summary>Monster guid → monster table id.</summary>
        public readonly Dictionary<string, int> Monsters = new Dictionary<string, int>();
        /// <summary>Reward guid → drop.</summary>
        public readonly Dictionary<string, RegionDrop> Drops = new Dictionary<string, RegionDrop>();
    }

    public sealed partial class Server
    {
        static readonly string[] s_GateMapColumns = { "Easy_AcTive_Id", "Normal_Limt_AcTive_Id", "Hard_Limt_AcTive_Id", "Nightmare_Limt_AcTive_Id" };

        /// <summary>The dungeon map a level (plottable row) names for a difficulty, or 0.</summary>
        static int GateMap(int gate, uint level)
        {
            if (level >= s_GateMapColumns.Length)
                return 0;
            int map;
            return int.TryParse(DataTable.Get("plottable").Text(gate, s_GateMapColumns[level]).Replace("#", string.Empty), out map) ? map : 0;
        }

        [Handles(eMsgType.C2S_Region_Open)]
        void OnRegionOpen(Session s, MsgC2S_Region_Open msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            RegionSetup map;
            MsgS2C_Region_Open ans = new MsgS2C_Region_Open();
            int mapId = GateMap((int)msg.gateid, msg.gatelv);
            // A solo run spends the map's energy (the client checks it before a solo entry only).
            int cost = msg.solo ? DataTable.Get("mapsettings").Int(mapId, "PowerConsume") : 0;
            if (p.Db.mobility < cost)
                s.SendError(eGameResult.eGR_Map_MobilityLeft);
            if (p.Db.mobility < cost || !World.Setup.Regions.TryGetValue(mapId, out map))
            {
                s.Send(eMsgType.S2C_Region_Open, ans);
                return;
            }
            if (cost > 0)
                SetMobility(p, p.Db.mobility - cost);
            RegionState r = new RegionState { Gate = (int)msg.gateid, Level = (int)msg.gatelv, Map = map };
            if (!msg.solo)
            {
                foreach (string guid in msg.teamlist)
                {
                    PlayerState f = World.FindPlayer(guid);
                    FriendLink link = p.Friends.Find(l => l.Guid == guid);
                    if (f == null || link == null)
                        continue;
                    link.LastFightTime = World.Now();
                    r.Team.Add(guid);
                    ans.frienddata.Add(f.ToLinkman());
                }
            }
            p.Region = r;
            ans.succeed = true;
            ans.rgnid = (uint)map.Id;
            Info(p.Name + " entered dungeon " + map.Id + " (gate " + r.Gate + ", difficulty " + r.Level + ")");
            s.Send(eMsgType.S2C_Region_Open, ans);
        }

        /// <summary>The next wave once the last one is all killed; after the last wave, the portal.</summary>
        [Handles(eMsgType.C2S_Region_Refresh)]
        void OnRegionRefresh(Session s, MsgC2S_Region_Refresh msg)
        {
            RegionState r = s.Player == null ? null : s.Player.Region;
            if (r == null || r.Monsters.Count > 0 || r.Portal)
                return;
            if (r.Wave < r.Map.Waves.Count)
            {
                MsgS2C_Region_Refresh wave = new MsgS2C_Region_Refresh();
                foreach (RegionSpawn m in r.Map.Waves[r.Wave])
                {
                    string guid = World.NewId("R");
                    r.Monsters[guid] = m.Id;
                    wave.monster.Add(new Monster { id = m.Id, guid = guid, posx = m.X, posz = m.Z, dir = m.Dir });
                }
                ++r.Wave;
                s.Send(eMsgType.S2C_Region_Refrsh, wave);
                return;
            }
            r.Portal = true;
            s.Send(eMsgType.S2C_Region_Change);
        }

        /// <summary>Each reported monster of the dungeon leaves its drops (S2C_Region_KillMonster per monster).</summary>
        [Handles(eMsgType.C2S_Region_KillMonster)]
        void OnRegionKillMonster(Session s, MsgC2S_Region_KillMonster msg)
        {
            RegionState r = s.Player == null ? null : s.Player.Region;
            if (r == null)
                return;
            foreach (KillEntity kill in msg.entity)
            {
                int id;
                if (kill.guid == null || !r.Monsters.TryGetValue(kill.guid, out id))
                    continue;
                r.Monsters.Remove(kill.guid);
                ActivityKilled(s, r, id);
                MsgS2C_Region_KillMonster ans = new MsgS2C_Region_KillMonster { entity = kill };
                List<RegionDrop> drops;
                if (World.Setup.MonsterDrops.TryGetValue(id, out drops))
                {
                    foreach (RegionDrop d in drops)
                    {
                        string guid = World.NewId("D");
                        r.Drops[guid] = d;
                        EntityReward reward = new EntityReward { guid = guid, num = d.GoodsType == 0 ? d.Gold : d.Num };
                        if (d.GoodsType != 0)
                            reward.goods = new EntityReward.Goods { type = d.GoodsType, id = d.GoodsId };
                        ans.reward.Add(reward);
                    }
                }
                s.Send(eMsgType.S2C_Region_KillMonster, ans);
            }
        }

        /// <summary>A drop picked up: gold to the purse, goods to the bag.</summary>
        [Handles(eMsgType.C2S_Region_PickUp)]
        void OnRegionPickUp(Session s, MsgC2S_Region_PickUp msg)
        {
            PlayerState p = s.Player;
            RegionState r = p == null ? null : p.Region;
            RegionDrop d;
            if (r == null || msg.rewardguid == null || !r.Drops.TryGetValue(msg.rewardguid, out d))
                return;
            r.Drops.Remove(msg.rewardguid);
            if (d.GoodsType == 0)
            {
                p.Db.gold += d.Gold;
                s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { gold = p.Db.gold }));
                s.Send(eMsgType.S2C_Plyaer_MoneyGet, new MsgS2C_Plyaer_MoneyGet { num = (uint)d.Gold });
                return;
            }
            // containers: 2 bag equipment, 3 gems, 4 goods
            int container = d.GoodsType == (int)eGoodsType.eGoodsType_Equip ? (int)eGoodsContainer.eGoodsContai_PackEquip : d.GoodsType == (int)eGoodsType.eGoodsType_Gem ? (int)eGoodsContainer.eGoodsContai_PackGem : (int)eGoodsContainer.eGoodsContai_PackItem;
            MsgS2C_Goods_Add add = new MsgS2C_Goods_Add();
            add.goods.Add(World.AddGoods(p, container, d.GoodsId, d.Num));
            s.Send(eMsgType.S2C_Goods_Add, add);
        }

        /// <summary>Entering the open portal ends the dungeon: the gate joins the role's cleared gates, then S2C_Region_Close.</summary>
        [Handles(eMsgType.C2S_Region_Change)]
        void OnRegionChange(Session s)
        {
            PlayerState p = s.Player;
            RegionState r = p == null ? null : p.Region;
            if (r == null || !r.Portal || r.Cleared)
                return;
            r.Cleared = true;
            DBCounter.GateList.Gate gate = p.Counter.gatelist.gate.Find(g => g.id == r.Gate);
            if (gate == null)
                p.Counter.gatelist.gate.Add(new DBCounter.GateList.Gate { id = r.Gate, lv = r.Level });
            else if (gate.lv < r.Level)
                gate.lv = r.Level;
            MsgS2C_Player_Update update = PlayerUpdate(p, new DBPlayer());
            update.gsplayer.dbcounter = new DBCounter { gatelist = p.Counter.gatelist };
            s.Send(eMsgType.S2C_Player_Update, update);
            s.Send(eMsgType.S2C_Region_Close);
        }

        /// <summary>Leaving the dungeon (the exit buttons, or the end screen's next round): back to the city.</summary>
        [Handles(eMsgType.C2S_Region_Exit)]
        void OnRegionExit(Session s)
        {
            LeaveRegion(s);
        }

        [Handles(eMsgType.C2S_Region_Close)]
        void OnRegionClose(Session s)
        {
            LeaveRegion(s);
        }

        void LeaveRegion(Session s)
        {
            if (s.Player == null || s.Player.Region == null)
                return;
            s.Player.Region = null;
            s.Send(eMsgType.S2C_Region_Exit);
        }

        /// <summary>Revive in a dungeon: the role itself for the global setup's diamonds, a helper for its gold; ret 1 when the role can't pay.</summary>
        [Handles(eMsgType.C2S_Region_Revive)]
        void OnRegionRevive(Session s, MsgC2S_Region_Revive msg)
        {
            PlayerState p = s.Player;
            if (p == null || p.Region == null)
                return;
            MsgS2C_Region_Revive ans = new MsgS2C_Region_Revive { reviverguid = msg.reviverguid };
            if (msg.reviverguid == p.Guid)
            {
                if (p.Db.diam < World.Setup.Global.reviveDiam)
                    ans.ret = 1;
                else
                {
                    p.Db.diam -= World.Setup.Global.reviveDiam;
                    s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { diam = p.Db.diam }));
                }
            }
            else if (p.Db.gold < World.Setup.Global.reviveMoney)
                ans.ret = 1;
            else
            {
                p.Db.gold -= World.Setup.Global.reviveMoney;
                s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { gold = p.Db.gold }));
            }
            s.Send(eMsgType.S2C_Region_Revive, ans);
        }

        /// <summary>Sets the role's cleared gates (chapter levels, at difficulty 0) and tells it if online.</summary>
        public bool SetGates(PlayerState p, params int[] gates)
        {
            lock (World.Sync)
            {
                p.Counter.gatelist = new DBCounter.GateList();
                foreach (int id in gates)
                    p.Counter.gatelist.gate.Add(new DBCounter.GateList.Gate { id = id, lv = 0 });
                MsgS2C_Player_Update update = PlayerUpdate(p, new DBPlayer());
                update.gsplayer.dbcounter = new DBCounter { gatelist = p.Counter.gatelist };
                return Push(p, eMsgType.S2C_Player_Update, update);
            }
        }

        /// <summary>Sets the role's energy and tells it if online.</summary>
        public bool SetMobility(PlayerState p, int mobility)
        {
            lock (World.Sync)
            {
                p.Db.mobility = mobility;
                return Push(p, eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { mobility = mobility }));
            }
        }

        /// <summary>Puts skill table ids in the current class's slots FlatCut, Initiative1..3 (as a skill change does) and tells it if online.</summary>
        public bool SetSkillSlots(PlayerState p, int flatCut, int initiative1, int initiative2, int initiative3)
        {
            lock (World.Sync)
            {
                OccuSkill.Skill slots = p.Db.skilllist.skill.Find(k => k.occu == p.Db.occuid);
                if (slots == null)
                    p.Db.skilllist.skill.Add(slots = new OccuSkill.Skill { occu = p.Db.occuid });
                slots.skill_a01 = flatCut;
                slots.skill_a02 = initiative1;
                slots.skill_a03 = initiative2;
                slots.skill_a04 = initiative3;
                DBPlayer part = new DBPlayer { skilllist = new OccuSkill() };
                part.skilllist.skill.Add(new OccuSkill.Skill { occu = slots.occu, skill_a01 = flatCut, skill_a02 = initiative1, skill_a03 = initiative2, skill_a04 = initiative3 });
                return Push(p, eMsgType.S2C_Player_Update, PlayerUpdate(p, part));
            }
        }

        /// <summary>The role moves to another city (chapter map): the MajorCityID update takes the client there.</summary>
        [Handles(eMsgType.C2S_Player_ChangeCity)]
        void OnChangeCity(Session s, MsgC2S_Player_ChangeCity msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            p.Db.cityid = msg.cityid;
            s.Send(eMsgType.S2C_Player_Update, PlayerUpdate(p, new DBPlayer { cityid = p.Db.cityid }));
        }
    }
}
