// Stand-in for the game's login and game server: the state it keeps in memory (accounts, their players, game servers, setup).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    using GameDef;

    /// <summary>One row of the login server's game server list.</summary>
    public sealed class GameServerEntry
    {
        public int Id;
        public string Name;
        /// <summary>0 full, 1 busy, 2 open, 3 closed (LoginPanel.UpdateSevrState).</summary>
        public int State;
        public string Notice;
    }

    /// <summary>A sign-in channel bound to an account: "Visitor" with the device id, or a social channel with its user id.</summary>
    public sealed class ChannelBinding
    {
        public string Name;
        public string User;
    }

    public sealed class Account
    {
        public string Id;
        public readonly List<ChannelBinding> Channels = new List<ChannelBinding>();
        /// <summary>The account's role on each game server, by game server id.</summary>
        public readonly Dictionary<int, PlayerState> Players = new Dictionary<int, PlayerState>();
    }

    public sealed class FriendLink
    {
        public string Guid;
        public int SendLoveTime;
        public int RecvLoveTime;
        public int LastFightTime;
    }

    /// <summary>A role, kept as the records the messages carry.</summary>
    public sealed class PlayerState
    {
        public Account Account;
        public int GameId;
        public DBPlayer Db;
        public DBCounter Counter = new DBCounter { gatelist = new DBCounter.GateList() };
        public readonly List<Goods> Goods = new List<Goods>();
        public readonly List<MercenaryInfoForClient> Mercenaries = new List<MercenaryInfoForClient>();
        public readonly List<DBMail> Mail = new List<DBMail>();
        public readonly List<FriendLink> Friends = new List<FriendLink>();
        /// <summary>Guids of players who asked to be friends and have no answer yet.</summary>
        public readonly List<string> FriendRequests = new List<string>();
        public readonly List<string> Blacklist = new List<string>();
        public DBActRecoredSet ActRecords = new DBActRecoredSet();
        /// <summary>Shop, tavern, pay-order and luck-card state (Server.Shop.cs).</summary>
        public readonly ShopState Shop = new ShopState();
        /// <summary>The connection the role is playing on; null when offline.</summary>
        public Session Session;
        /// <summary>The dungeon the role is in (Server.Region.cs); null outside one.</summary>
        public RegionState Region;
        /// <summary>Activity dungeon attempts, last runs and the run it is in (Server.Activity.cs).</summary>
        public readonly ActivityState Activity = new ActivityState();
        /// <summary>Plunder state and the PVP fight the role is in (Server.PVP.cs).</summary>
        public readonly PvpState Pvp = new PvpState();

        public string Guid { get { return Db.guid; } }
        public string Name { get { return Db.name; } }
        public bool Online { get { return Session != null; } }

        /// <summary>What other players see of this role: the record, worn equipment, battle team and counters.</summary>
        public Linkman ToLinkman()
        {
            Linkman man = new Linkman();
            man.player = Db;
            man.equip = new GoodsList();
            man.equip.goods.AddRange(Goods.Where(g => g.container == (int)eGoodsContainer.eGoodsContai_Equip));
            man.mercenary.AddRange(Mercenaries.Where(m => m.flag == 1));
            man.counter = Counter;
            return man;
        }
    }

    /// <summary>A starting item of a new role: container (1 worn, 2 bag equipment, 3 gems, 4 goods, 5 depot), table id, count.</summary>
    public sealed class KitGoods
    {
        public int Container;
        public int TempId;
        public int Num = 1;
    }

    /// <summary>The server's own settings.</summary>
    public sealed class Setup
    {
        /// <summary>The address handed to clients in L2C_LOGIN_GameServInfo.</summary>
        public string GameHost = "127.0.0.1";
        /// <summary>Roles in the game at once; more wait in the queue (S2C_LOGIN_QueueNum).</summary>
        public int MaxOnline = 1000;

        public int NewRoleOccu = (int)eEntityProfession.Beginner;
        public int NewRoleLevel = 1;
        public int NewRoleGold = 10000;
        public int NewRoleDiamonds = 100;
        /// <summary>A new role's energy: full, as the client shows it ("n/20").</summary>
        public int NewRoleMobility = 20;
        public readonly List<KitGoods> NewRoleGoods = new List<KitGoods>
        {
            new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_Equip, TempId = 61001 }, new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_Equip, TempId = 61004 },
            new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_PackEquip, TempId = 61002 }, new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_PackEquip, TempId = 61003 },
            new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_PackEquip, TempId = 61005 }, new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_PackEquip, TempId = 61006 },
            new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_PackGem, TempId = 62001, Num = 3 }, new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_PackGem, TempId = 62002, Num = 2 },
            new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_PackItem, TempId = 63001, Num = 5 }, new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_PackItem, TempId = 63002, Num = 10 },
            new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_PackItem, TempId = 63003, Num = 2 },
            new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_PackDepot, TempId = 61007 }, new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_PackDepot, TempId = 61008 },
            new KitGoods { Container = (int)eGoodsContainer.eGoodsContai_PackDepot, TempId = 62003, Num = 2 },
        };
        /// <summary>Further depot stacks of a new role (table id, count), enough for a second depot page (50 a page).</summary>
        public int NewRoleDepotStacks = 50;
        public int NewRoleDepotStackId = 63004;
        /// <summary>title table ids a new role owns, and the one in use.</summary>
        public readonly List<int> NewRoleTitles = new List<int> { 1, 2 };
        public int NewRoleTitle = 1;
        /// <summary>npc table ids of the mercenaries a new role starts with.</summary>
        public readonly List<int> NewRoleMercenaries = new List<int> { 71001, 71002, 71003, 71005, 71007, 71009 };
        /// <summary>Body parts (eEquipType.MAX) whose levels PartList carries.</summary>
        public int BodyParts = (int)eEquipType.MAX;
        /// <summary>Skill table ids a new role's class starts with in slots FlatCut, Initiative1..3 (Player.txt lists them).</summary>
        public readonly int[] NewRoleSkills = { 17001, 17002, 17003, 17004 };
        /// <summary>Dungeon maps (mapsettings ids) with their monster waves, and what each monster table id drops (Server.Region.cs).</summary>
        public readonly Dictionary<int, RegionSetup> Regions = RegionSetup.Defaults();
        public readonly Dictionary<int, List<RegionDrop>> MonsterDrops = RegionSetup.DefaultDrops();
        /// <summary>Forge prices (S2C_Equip_ReliveOpen, S2C_GEM_SyntOpen): one recast line in diamonds, a whole recast in gold, the quick gem mix's diamond base.</summary>
        public int ReliveOneDiamonds = 10;
        public int ReliveAllGold = 5000;
        public int GemSyntDiamonds = 28;
        /// <summary>A class change's price in gold (TransferPanel's OnTransOk asks for 5000).</summary>
        public int ClassChangeGold = 5000;

        /// <summary>Experience from one level to the next.</summary>
        public Func<int, int> ExpToNext = lv => 100 * lv;

        /// <summary>Sent as S2C_LOGIN_AnswerGlobalSetup.</summary>
        public GlobalSetupForClient Global = new GlobalSetupForClient
        {
            reviveDiam = 10,
            reviveMoney = 1000,
            mercenaryComposeMoney = 5000,
            lvLimitForDemon48 = 10,
            lvLimitForDefense = 15,
            lvLimitForhero30 = 20,
            lvLimitForWorldBoss = 25,
            guildExploreCost = 10,
            guildDonateMoney = 1000,
            createGuildMoney = 100000,
            guildPvpBuyTimesCost = 20,
            maxRobTimes = 5,
            worldChatFreeTimes = 3,
            worldBossOfflineCost = 50,
            worldBossWeakCost = 20,
            itemDataList = MercenaryStrengthSetup.Costs(),
        };

        /// <summary>Shop tabs (eShopChildPanelType ids; name is a language-table index).</summary>
        public readonly List<ShopFlag> ShopFlags = new List<ShopFlag>
        {
            new ShopFlag { id = 1 }, new ShopFlag { id = 2 }, new ShopFlag { id = 4 },
            new ShopFlag { id = 8 }, new ShopFlag { id = 16 }, new ShopFlag { id = 32 },
        };

        /// <summary>What the shops, tavern, luck cards and auction house offer (Server.Shop.cs).</summary>
        public readonly ShopSetup Shop = new ShopSetup();

        /// <summary>Activity pages pushed at login (S2C_LOGIN_Activity).</summary>
        public readonly List<ActPage> ActivityPages = ActivitySetup.Pages();
        /// <summary>The activity dungeons (Server.Activity.cs).</summary>
        public readonly ActivitySetup Activity = new ActivitySetup();

        /// <summary>Arena and plunder settings (Server.PVP.cs).</summary>
        public readonly PvpSetup Pvp = new PvpSetup();
    }

    /// <summary>
    /// Everything the stand-in keeps. Handlers run under Sync; code outside the server (tests)
    /// takes Sync too, or uses the methods here, which do.
    /// </summary>
    public sealed class World
    {
        public readonly object Sync = new object();
        public readonly Setup Setup = new Setup();
        public readonly List<GameServerEntry> GameServers = new List<GameServerEntry>();
        public readonly List<Account> Accounts = new List<Account>();
        /// <summary>Tokens handed out by L2C_LOGIN_GameServInfo: token → (account, game server id).</summary>
        public readonly Dictionary<string, KeyValuePair<Account, int>> Tickets = new Dictionary<string, KeyValuePair<Account, int>>();
        /// <summary>The auction house's listings, of every role.</summary>
        public readonly List<DBVendueGoods> Vendue = new List<DBVendueGoods>();
        /// <summary>The guilds of every game server (GuildState.cs).</summary>
        public readonly GuildBook Guilds = new GuildBook();

        long m_nextId = 1000;

        public World(bool seed = true)
        {
            if (seed)
                Seed();
        }

        /// <summary>Two game servers and, on the first, three accounts with roles (each with its first mercenary in its battle team), so other players exist.</summary>
        void Seed()
        {
            GameServers.Add(new GameServerEntry { Id = 1, Name = "Server 1", State = 2, Notice = "Server 1: stand-in game server on this machine." });
            GameServers.Add(new GameServerEntry { Id = 2, Name = "Server 2", State = 1, Notice = "Server 2: stand-in game server on this machine." });

            string[] names = { "Arlen", "Brisa", "Corin" };
            for (int i = 0; i < names.Length; ++i)
            {
                Account acc = CreateAccount("Visitor", "seed-" + (i + 1));
                PlayerState p = CreatePlayer(acc, 1, names[i], i % 2, 1 + i);
                p.Db.occulv = 12 + 11 * i;
                p.Db.GuideRoot = 1;
                foreach (OccuList.Occu o in p.Db.occulist.occu)
                    o.lev = p.Db.occulv;
                p.Mercenaries[0].flag = 1;
            }
            Guilds.Seed(this);
        }

        public string NewId(string prefix)
        {
            lock (Sync)
                return prefix + (++m_nextId).ToString();
        }

        public static int Now()
        {
            return (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        public IEnumerable<PlayerState> AllPlayers
        {
            get { return Accounts.SelectMany(a => a.Players.Values); }
        }

        public GameServerEntry FindGameServer(int id)
        {
            lock (Sync)
                return GameServers.Find(s => s.Id == id);
        }

        public Account FindAccount(string channelName, string channelUser)
        {
            lock (Sync)
                return Accounts.Find(a => a.Channels.Exists(c => c.Name == channelName && c.User == channelUser));
        }

        /// <summary>The account a social user id is bound to, under any channel but the device one.</summary>
        public Account FindAccountBySocialUser(string channelUser)
        {
            lock (Sync)
                return Accounts.Find(a => a.Channels.Exists(c => c.Name != "Visitor" && c.User == channelUser));
        }

        public Account CreateAccount(string channelName, string channelUser)
        {
            lock (Sync)
            {
                Account acc = new Account();
                acc.Id = NewId("A");
                Bind(acc, channelName, channelUser);
                Accounts.Add(acc);
                return acc;
            }
        }

        /// <summary>Binds the channel user to the account, taking it from any account that had it.</summary>
        public void Bind(Account acc, string channelName, string channelUser)
        {
            lock (Sync)
            {
                foreach (Account other in Accounts)
                    other.Channels.RemoveAll(c => c.Name == channelName && c.User == channelUser);
                acc.Channels.Add(new ChannelBinding { Name = channelName, User = channelUser });
            }
        }

        public PlayerState FindPlayer(string guid)
        {
            lock (Sync)
                return AllPlayers.FirstOrDefault(p => p.Guid == guid);
        }

        public PlayerState FindPlayerByName(int gameId, string name)
        {
            lock (Sync)
                return AllPlayers.FirstOrDefault(p => p.GameId == gameId && p.Name == name);
        }

        /// <summary>A new role with the setup's starting values, goods and mercenaries.</summary>
        public PlayerState CreatePlayer(Account acc, int gameId, string name, int sex, int occu)
        {
            lock (Sync)
            {
                PlayerState p = new PlayerState();
                p.Account = acc;
                p.GameId = gameId;
                DBPlayer db = new DBPlayer();
                db.guid = NewId("P");
                db.name = name;
                db.occuid = occu;
                db.occulv = Setup.NewRoleLevel;
                db.occuexp = 0;
                db.sex = sex;
                db.gold = Setup.NewRoleGold;
                db.diam = Setup.NewRoleDiamonds;
                db.love = 0;
                db.title = Setup.NewRoleTitle;
                db.mobility = Setup.NewRoleMobility;
                db.logintime = Now();
                db.magic = 0;
                db.GuideRoot = 0;
                db.testflag = 0;
                db.cityid = 0;
                db.guildpvplefttimes = 0;
                db.occulist = new OccuList();
                for (int c = (int)eEntityProfession.Beginner; c <= (int)eEntityProfession.Hunter; ++c)
                    db.occulist.occu.Add(new OccuList.Occu { occu = c, lev = db.occulv, exp = 0 });
                db.skilllist = new OccuSkill();
                db.skilllist.skill.Add(new OccuSkill.Skill { occu = occu, skill_a01 = Setup.NewRoleSkills[0], skill_a02 = Setup.NewRoleSkills[1], skill_a03 = Setup.NewRoleSkills[2], skill_a04 = Setup.NewRoleSkills[3] });
                db.titlelist = new TitleList();
                foreach (int title in Setup.NewRoleTitles)
                    db.titlelist.title.Add(new TitleList.Title { id = title });
                db.partlist = new PartList();
                for (int i = 0; i < Setup.BodyParts; ++i)
                    db.partlist.lev.Add(0);
                db.guildlist = new DBGuildSkillList();
                p.Db = db;
                p.Counter.talkfreenum = (int)Setup.Global.worldChatFreeTimes;

                foreach (KitGoods kit in Setup.NewRoleGoods)
                    AddGoods(p, kit.Container, kit.TempId, kit.Num);
                for (int i = 0; i < Setup.NewRoleDepotStacks; ++i)
                    AddGoods(p, (int)eGoodsContainer.eGoodsContai_PackDepot, Setup.NewRoleDepotStackId, 1 + i % 3);
                foreach (int npcId in Setup.NewRoleMercenaries)
                    AddMercenary(p, npcId);

                acc.Players[gameId] = p;
                return p;
            }
        }

        public Goods AddGoods(PlayerState p, int container, int tempId, int num)
        {
            lock (Sync)
            {
                Goods g = new Goods();
                g.guid = NewId("G");
                g.tempid = tempId;
                g.num = num;
                g.container = container;
                g.owner = p.Guid;
                if (container == (int)eGoodsContainer.eGoodsContai_Equip || container == (int)eGoodsContainer.eGoodsContai_PackEquip)
                    g.equip = new GoodsProperty { forgelev = 0, forgeexp = 0, attrlist = Server.RollAttrs(tempId) };
                p.Goods.Add(g);
                return g;
            }
        }

        public MercenaryInfoForClient AddMercenary(PlayerState p, int npcId)
        {
            lock (Sync)
            {
                MercenaryInfoForClient m = new MercenaryInfoForClient();
                m.guid = NewId("M");
                m.id = npcId;
                m.lv = 1;
                m.curexp = 0;
                m.nextexp = Setup.ExpToNext(1);
                m.flag = 0;
                m.strenthlv = 0;
                m.strenthexp = 0;
                p.Mercenaries.Add(m);
                return m;
            }
        }
    }
}
