// Stand-in for the game's login and game server: shop, tavern recruits, pay orders, luck cards (tarot) and the auction house (vendue).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace GameServer
{
    using GameDef;
    using GameMsg;
    using MsgId;

    /// <summary>What the shops stock and cost (stand-in numbers, no balance meant).</summary>
    public sealed class ShopSetup
    {
        /// <summary>Goods of each shop tab (flag = eShopChildPanelType id): id (unique over all tabs), item (table id), unit
        /// (eShopMoneyType), cost, num (given per purchase), type (eGoodsTypeForShop), leftnum (purchases allowed, 0 = any).</summary>
        public readonly Dictionary<int, List<ShopData>> Goods = new Dictionary<int, List<ShopData>>
        {
            { 1, new List<ShopData> {
                new ShopData { id = 101, item = 63002, unit = 1, cost = 5, num = 5, type = 6 },
                new ShopData { id = 102, unit = 1, cost = 10, num = 10000, type = 1 },
                new ShopData { id = 103, unit = 1, cost = 10, num = 20, type = 4, leftnum = 5 } } },
            { 2, new List<ShopData> {
                new ShopData { id = 201, unit = 2, cost = 20, num = 2000, type = 1 },
                new ShopData { id = 202, unit = 2, cost = 10, num = 5, type = 4, leftnum = 3 } } },
            { 4, new List<ShopData> {
                new ShopData { id = 401, unit = 3, cost = 1000, num = 10, type = 3 },
                new ShopData { id = 402, unit = 3, cost = 2000, num = 10, type = 4, leftnum = 2 } } },
            { 8, new List<ShopData> {
                new ShopData { id = 801, unit = 5, cost = 99, num = 60, type = 2 },
                new ShopData { id = 802, unit = 5, cost = 499, num = 300, type = 2 } } },
            { 16, new List<ShopData> {
                new ShopData { id = 1601, item = 62001, unit = 1, cost = 10, num = 1, type = 5 },
                new ShopData { id = 1602, item = 62011, unit = 1, cost = 30, num = 1, type = 5 } } },
        };

        public int RecruitMoney = 5000;
        public int RecruitDiam = 50;
        public int RecruitContinuousDiam = 450;
        public int RecruitContinuousCount = 10;
        /// <summary>Seconds from a free gold / diamond recruit to the next free one.</summary>
        public int FreeMoneyRecruitSeconds = 600;
        public int FreeDiamRecruitSeconds = 86400;
        /// <summary>npc table ids the tavern recruits from.</summary>
        public readonly List<int> RecruitNpcs = new List<int> { 71001, 71002, 71003, 71004, 71005, 71006, 71007, 71008, 71009 };

        /// <summary>Luck-card rounds a role starts with.</summary>
        public int TarotTimes = 3;
        public int TarotChooseCost = 10;
        public int TarotMaxChoose = 3;
        public int TarotShuffleCost = 20;
        public int TarotCardCount = 8;
        /// <summary>The cards a deal draws from (type, id, num); types 1..7, the ones the client has names for.</summary>
        public readonly List<TarotCard> TarotCards = new List<TarotCard>
        {
            new TarotCard { type = TarotCardType.TCT_MONEY, num = 1000 },
            new TarotCard { type = TarotCardType.TCT_MONEY, num = 5000 },
            new TarotCard { type = TarotCardType.TCT_DIAM, num = 10 },
            new TarotCard { type = TarotCardType.TCT_DIAM, num = 50 },
            new TarotCard { type = TarotCardType.TCT_LOVE, num = 10 },
            new TarotCard { type = TarotCardType.TCT_VIT, num = 5 },
            new TarotCard { type = TarotCardType.TCT_GEM, id = 62001, num = 1 },
            new TarotCard { type = TarotCardType.TCT_ITEM, id = 63001, num = 2 },
        };

        /// <summary>Hours an auction listing stays up, by the sale's timeflag (1..3).</summary>
        public int[] VendueHours = { 8, 24, 48 };
        public int VenduePageSize = 10;
    }

    /// <summary>A role's shop-side state.</summary>
    public sealed class ShopState
    {
        /// <summary>Purchases left of limited goods, by goods id (filled from the setup on first look).</summary>
        public readonly Dictionary<int, int> LeftNum = new Dictionary<int, int>();
        /// <summary>Unix times from which the gold / diamond recruit is free again.</summary>
        public int FreeMoneyRecruitAt;
        public int FreeDiamRecruitAt;

        public readonly List<PayOrder> PendingOrders = new List<PayOrder>();
        /// <summary>Orders that ended (cancelled), for the record.</summary>
        public readonly List<PayOrder> ClosedOrders = new List<PayOrder>();

        /// <summary>Luck-card rounds left; -1 until first looked at (then the setup's number).</summary>
        public int TarotTimes = -1;
        /// <summary>The dealt group (face up, pos 0..n-1); empty when no round is on.</summary>
        public readonly List<TarotCard> TarotGroup = new List<TarotCard>();
        /// <summary>The group was accepted (EnsureCard): the cards lie face down, shuffled, and can be chosen.</summary>
        public bool TarotEnsured;
        public readonly List<TarotCard> TarotChosen = new List<TarotCard>();
    }

    public sealed partial class Server
    {
        readonly Random m_shopRandom = new Random();

        ShopState ShopOf(PlayerState p)
        {
            if (p.Shop.TarotTimes < 0)
                p.Shop.TarotTimes = World.Setup.Shop.TarotTimes;
            return p.Shop;
        }

        // ---- shared: money and goods ----

        /// <summary>S2C_Player_Update with the role's gold, diamonds, love and mobility.</summary>
        void ShopSendMoney(PlayerState p)
        {
            Push(p, eMsgType.S2C_Player_Update, new MsgS2C_Player_Update
            {
                playerguid = p.Guid,
                gsplayer = new GSPlayer { dbplayer = new DBPlayer { gold = p.Db.gold, diam = p.Db.diam, love = p.Db.love, mobility = p.Db.mobility } },
            });
        }

        /// <summary>The role's amount of a shop money (eShopMoneyType 1 diamonds, 2 love, 3 gold); -1 for the others.</summary>
        static int ShopMoney(PlayerState p, int unit)
        {
            switch (unit)
            {
                case (int)eShopMoneyType.eSMT_Diam: return p.Db.diam;
                case (int)eShopMoneyType.eSMT_Love: return p.Db.love;
                case (int)eShopMoneyType.eSMT_Gold: return p.Db.gold;
            }
            return -1;
        }

        static void ShopPay(PlayerState p, int unit, int cost)
        {
            switch (unit)
            {
                case (int)eShopMoneyType.eSMT_Diam: p.Db.diam -= cost; break;
                case (int)eShopMoneyType.eSMT_Love: p.Db.love -= cost; break;
                case (int)eShopMoneyType.eSMT_Gold: p.Db.gold -= cost; break;
            }
        }

        /// <summary>Puts goods in the role's bag (container 2 equipment, 3 gems, 4 goods; gems and goods join a stack of
        /// the same kind) and tells the client.</summary>
        void ShopGive(PlayerState p, int container, int tempId, int num)
        {
            if (container == (int)eGoodsContainer.eGoodsContai_PackGem || container == (int)eGoodsContainer.eGoodsContai_PackItem)
            {
                Goods stack = p.Goods.FirstOrDefault(g => g.container == container && g.tempid == tempId);
                if (stack != null)
                {
                    stack.num += num;
                    Push(p, eMsgType.S2C_Goods_Update, new MsgS2C_Goods_Update { goods = new Goods { guid = stack.guid, num = stack.num } });
                    return;
                }
                ShopSendNewGoods(p, World.AddGoods(p, container, tempId, num));
                return;
            }
            for (int i = 0; i < num; ++i)
                ShopSendNewGoods(p, World.AddGoods(p, container, tempId, 1));
        }

        void ShopSendNewGoods(PlayerState p, Goods g)
        {
            MsgS2C_Goods_Add add = new MsgS2C_Goods_Add();
            add.goods.Add(g);
            Push(p, eMsgType.S2C_Goods_Add, add);
        }

        /// <summary>Takes num from a bag entry; an emptied entry leaves the bag.</summary>
        void ShopTake(PlayerState p, Goods g, int num)
        {
            g.num -= num;
            if (g.num > 0 && (g.container == (int)eGoodsContainer.eGoodsContai_PackGem || g.container == (int)eGoodsContainer.eGoodsContai_PackItem))
            {
                Push(p, eMsgType.S2C_Goods_Update, new MsgS2C_Goods_Update { goods = new Goods { guid = g.guid, num = g.num } });
                return;
            }
            p.Goods.Remove(g);
            Push(p, eMsgType.S2C_Goods_Del, new MsgS2C_Goods_Del { goodsguid = g.guid });
        }

        // ---- shop ----

        [Handles(eMsgType.C2S_Shop_RequestData)]
        void OnShopRequestData(Session s, MsgC2S_Shop_RequestData msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            MsgS2C_Shop_AnswerData ans = new MsgS2C_Shop_AnswerData { flag = msg.flag };
            List<ShopData> goods;
            if (World.Setup.Shop.Goods.TryGetValue(msg.flag, out goods))
                foreach (ShopData d in goods)
                    ans.data.Add(new ShopData { id = d.id, item = d.item, unit = d.unit, cost = d.cost, num = d.num, type = d.type, leftnum = ShopLeftNum(p, d) });
            s.Send(eMsgType.S2C_Shop_AnswerData, ans);
        }

        int ShopLeftNum(PlayerState p, ShopData d)
        {
            int left;
            return ShopOf(p).LeftNum.TryGetValue(d.id, out left) ? left : d.leftnum;
        }

        [Handles(eMsgType.C2S_Shop_Buy)]
        void OnShopBuy(Session s, MsgC2S_Shop_Buy msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            List<ShopData> goods;
            ShopData d = World.Setup.Shop.Goods.TryGetValue(msg.flag, out goods) ? goods.Find(g => g.id == msg.id) : null;
            if (d == null)
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            if (msg.flag == (int)eShopChildPanelType.E_SameShop_Recharge)
            {
                // Money for a recharge is paid through the store: the answer is an order the client hands to it.
                PayOrder order = new PayOrder { order_id = World.NewId("O"), product_id = d.id, pay_time = World.Now() };
                ShopOf(p).PendingOrders.Add(order);
                Info("order " + order.order_id + " for product " + d.id + " opened by " + p.Name);
                s.Send(eMsgType.S2C_PayOrder_OrderInfo, new MsgS2C_PayOrder_OrderInfo { result = (int)eGameResult.eOrderCode_OK, order = order });
                return;
            }
            int left = ShopLeftNum(p, d);
            if (d.leftnum > 0 && left <= 0)
            {
                s.SendError(eGameResult.eGR_Failed);
                return;
            }
            if (ShopMoney(p, d.unit) < d.cost)
            {
                s.SendError(d.unit == (int)eShopMoneyType.eSMT_Diam ? eGameResult.eGT_GAME_Diam : eGameResult.eGT_GAME_Money);
                return;
            }
            ShopPay(p, d.unit, d.cost);
            if (d.leftnum > 0)
                ShopOf(p).LeftNum[d.id] = left - 1;
            switch ((eGoodsTypeForShop)d.type)
            {
                case eGoodsTypeForShop.eGTFS_Money: p.Db.gold += d.num; break;
                case eGoodsTypeForShop.eGTFS_Diam: p.Db.diam += d.num; break;
                case eGoodsTypeForShop.eGTFS_Love: p.Db.love += d.num; break;
                case eGoodsTypeForShop.eGTFS_Vit: p.Db.mobility += d.num; break;
                case eGoodsTypeForShop.eGTFS_Gem: ShopGive(p, (int)eGoodsContainer.eGoodsContai_PackGem, d.item, d.num); break;
                case eGoodsTypeForShop.eGTFS_Item: ShopGive(p, (int)eGoodsContainer.eGoodsContai_PackItem, d.item, d.num); break;
                case eGoodsTypeForShop.eGTFS_Equip: ShopGive(p, (int)eGoodsContainer.eGoodsContai_PackEquip, d.item, d.num); break;
            }
            ShopSendMoney(p);
            s.Send(eMsgType.S2C_Shop_Buy, new MsgS2C_Shop_Buy { id = d.id, num = d.num });
        }

        // ---- tavern ----

        [Handles(eMsgType.C2S_Shop_RequestRecruitData)]
        void OnShopRequestRecruitData(Session s, MsgC2S_Shop_RequestRecruitData msg)
        {
            if (s.Player != null)
                ShopSendRecruitData(s.Player);
        }

        void ShopSendRecruitData(PlayerState p)
        {
            ShopSetup set = World.Setup.Shop;
            ShopState st = ShopOf(p);
            int now = World.Now();
            Push(p, eMsgType.S2C_Shop_AnswerRecruitData, new MsgS2C_Shop_AnswerRecruitData
            {
                data = new RecruitDataForClient
                {
                    discount = false,
                    money = set.RecruitMoney,
                    diam = set.RecruitDiam,
                    continousdiam = set.RecruitContinuousDiam,
                    freemoneyrecruittime = Math.Max(0, st.FreeMoneyRecruitAt - now),
                    freediamrecruittime = Math.Max(0, st.FreeDiamRecruitAt - now),
                },
            });
        }

        /// <summary>Recruit types (the tavern's entries): 1 one for gold, 2 one for diamonds, 3 several for diamonds.
        /// The gold and diamond single recruits are free once their wait is over.</summary>
        [Handles(eMsgType.C2S_Shop_Recruit)]
        void OnShopRecruit(Session s, MsgC2S_Shop_Recruit msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ShopSetup set = World.Setup.Shop;
            ShopState st = ShopOf(p);
            int now = World.Now();
            if (msg.type < (int)eRecruitType.eRT_Money || msg.type > (int)eRecruitType.eRT_Continuous || set.RecruitNpcs.Count == 0)
            {
                s.Send(eMsgType.S2C_Shop_Recruit, new MsgS2C_Shop_Recruit { err = 1 });
                return;
            }
            int count = msg.type == (int)eRecruitType.eRT_Continuous ? set.RecruitContinuousCount : 1;
            bool free = (msg.type == (int)eRecruitType.eRT_Money && now >= st.FreeMoneyRecruitAt) || (msg.type == (int)eRecruitType.eRT_Diamond && now >= st.FreeDiamRecruitAt);
            if (!free)
            {
                int unit = msg.type == (int)eRecruitType.eRT_Money ? (int)eShopMoneyType.eSMT_Gold : (int)eShopMoneyType.eSMT_Diam;
                int cost = msg.type == (int)eRecruitType.eRT_Money ? set.RecruitMoney : msg.type == (int)eRecruitType.eRT_Diamond ? set.RecruitDiam : set.RecruitContinuousDiam;
                if (ShopMoney(p, unit) < cost)
                {
                    s.SendError(unit == (int)eShopMoneyType.eSMT_Diam ? eGameResult.eGT_GAME_Diam : eGameResult.eGT_GAME_Money);
                    return;
                }
                ShopPay(p, unit, cost);
                ShopSendMoney(p);
            }
            else if (msg.type == (int)eRecruitType.eRT_Money)
                st.FreeMoneyRecruitAt = now + set.FreeMoneyRecruitSeconds;
            else
                st.FreeDiamRecruitAt = now + set.FreeDiamRecruitSeconds;

            MsgS2C_Shop_Recruit ans = new MsgS2C_Shop_Recruit();
            for (int i = 0; i < count; ++i)
            {
                MercenaryInfoForClient m = World.AddMercenary(p, set.RecruitNpcs[m_shopRandom.Next(set.RecruitNpcs.Count)]);
                s.Send(eMsgType.S2C_Mercenary_Add, new MsgS2C_Mercenary_Add { data = m });
                ans.id.Add(m.id);
            }
            s.Send(eMsgType.S2C_Shop_Recruit, ans);
            ShopSendRecruitData(p);
        }

        // ---- pay orders ----

        /// <summary>Orders still open when the role enters the game (EnterWorld).</summary>
        void ShopSendTradingOrders(Session s, PlayerState p)
        {
            if (ShopOf(p).PendingOrders.Count == 0)
                return;
            MsgS2C_PayOrder_TradingOrderWhenPlayerLogin msg = new MsgS2C_PayOrder_TradingOrderWhenPlayerLogin();
            msg.orderlist.AddRange(p.Shop.PendingOrders);
            s.Send(eMsgType.S2C_PayOrder_TradingOrderWhenPlayerLogin, msg);
        }

        [Handles(eMsgType.C2S_PayOrder_CancelOrder)]
        void OnPayOrderCancel(Session s, MsgC2S_PayOrder_CancelOrder msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ShopState st = ShopOf(p);
            PayOrder order = st.PendingOrders.Find(o => o.order_id == msg.orderid);
            if (order == null)
            {
                s.Send(eMsgType.S2C_PayOrder_CancelOrder, new MsgS2C_PayOrder_CancelOrder { result = (int)eGameResult.eOrderCode_Order_NotFound, orderid = msg.orderid });
                return;
            }
            st.PendingOrders.Remove(order);
            st.ClosedOrders.Add(order);
            Info("order " + order.order_id + " cancelled");
            s.Send(eMsgType.S2C_PayOrder_CancelOrder, new MsgS2C_PayOrder_CancelOrder { result = (int)eGameResult.eOrderCode_OK, orderid = order.order_id });
        }

        /// <summary>The stand-in has no store to check a purchase with: every order is unpaid.</summary>
        [Handles(eMsgType.C2S_PayOrder_VerifyOrder)]
        void OnPayOrderVerify(Session s, MsgC2S_PayOrder_VerifyOrder msg)
        {
            if (s.Player == null)
                return;
            bool known = ShopOf(s.Player).PendingOrders.Exists(o => o.order_id == msg.orderid);
            s.Send(eMsgType.S2C_PayOrder_VerifyOrderResult, new MsgS2C_PayOrder_VerifyOrderResult
            {
                result = (int)(known ? eGameResult.eOrderCode_Product_NotPay : eGameResult.eOrderCode_Order_NotFound),
            });
        }

        [Handles(eMsgType.C2S_PayOrder_EnsureOrder)]
        void OnPayOrderEnsure(Session s, MsgC2S_PayOrder_EnsureOrder msg)
        {
            if (s.Player == null)
                return;
            bool known = ShopOf(s.Player).PendingOrders.Exists(o => o.order_id == msg.orderid);
            s.Send(eMsgType.S2C_PayOrder_EnsureOrderResult, new MsgS2C_PayOrder_EnsureOrderResult
            {
                result = (int)(known ? eGameResult.eOrderCode_Order_NoPay : eGameResult.eOrderCode_Order_NotFound),
                orderid = msg.orderid,
            });
        }

        // ---- luck cards (tarot) ----

        [Handles(eMsgType.C2S_Tarot_RequestData)]
        void OnTarotRequestData(Session s, MsgC2S_Tarot_RequestData msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ShopSetup set = World.Setup.Shop;
            ShopState st = ShopOf(p);
            TarotInfoForClient info = new TarotInfoForClient
            {
                lefttimes = st.TarotTimes,
                choosecost = set.TarotChooseCost,
                maxchoose = set.TarotMaxChoose,
                shufflecost = set.TarotShuffleCost,
                // A round shows as dealt once its group is accepted; the cards carried are the ones chosen so far.
                deal = st.TarotEnsured ? 1 : 0,
                cardinfo = new TarotCardList(),
            };
            if (st.TarotEnsured)
                info.cardinfo.cardinfo.AddRange(st.TarotChosen);
            s.Send(eMsgType.S2C_Tarot_AnswerData, new MsgS2C_Tarot_AnswerData { data = info });
        }

        /// <summary>Gives a role more luck-card rounds (S2C_Tarot_AddLeftTimes).</summary>
        public void AddTarotTimes(PlayerState p, int times)
        {
            lock (World.Sync)
            {
                ShopOf(p).TarotTimes += times;
                Push(p, eMsgType.S2C_Tarot_AddLeftTimes, new MsgS2C_Tarot_AddLeftTimes { addtimes = times });
            }
        }

        /// <summary>A new group of cards, face up; a round that starts uses one of the role's rounds.</summary>
        void TarotDeal(Session s, PlayerState p, bool newRound)
        {
            ShopSetup set = World.Setup.Shop;
            ShopState st = ShopOf(p);
            if (newRound)
            {
                if (st.TarotTimes <= 0)
                {
                    s.SendError(eGameResult.eGT_Tarot_Not_Enough_Times);
                    return;
                }
                st.TarotTimes -= 1;
                s.Send(eMsgType.S2C_Tarot_AddLeftTimes, new MsgS2C_Tarot_AddLeftTimes { addtimes = -1 });
            }
            st.TarotGroup.Clear();
            st.TarotChosen.Clear();
            st.TarotEnsured = false;
            for (int i = 0; i < set.TarotCardCount; ++i)
            {
                TarotCard c = set.TarotCards[m_shopRandom.Next(set.TarotCards.Count)];
                st.TarotGroup.Add(new TarotCard { pos = i, type = c.type, id = c.id, num = c.num });
            }
            MsgS2C_Tarot_CardData data = new MsgS2C_Tarot_CardData { cardinfo = new TarotCardList() };
            data.cardinfo.cardinfo.AddRange(st.TarotGroup);
            s.Send(eMsgType.S2C_Tarot_CardData, data);
        }

        [Handles(eMsgType.C2S_Tarot_StartDeal)]
        void OnTarotStartDeal(Session s, MsgC2S_Tarot_StartDeal msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ShopState st = ShopOf(p);
            if (st.TarotEnsured)
            {
                s.SendError(eGameResult.eGT_Tarot_Have_Dealed);
                return;
            }
            if (st.TarotGroup.Count > 0)
            {
                // Dealt but not yet accepted: the same group again.
                MsgS2C_Tarot_CardData data = new MsgS2C_Tarot_CardData { cardinfo = new TarotCardList() };
                data.cardinfo.cardinfo.AddRange(st.TarotGroup);
                s.Send(eMsgType.S2C_Tarot_CardData, data);
                return;
            }
            TarotDeal(s, p, true);
        }

        /// <summary>Another group for the round on, before it is accepted; costs the shuffle price.</summary>
        [Handles(eMsgType.C2S_Tarot_Shuffle)]
        void OnTarotShuffle(Session s, MsgC2S_Tarot_Shuffle msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ShopState st = ShopOf(p);
            if (st.TarotGroup.Count == 0 || st.TarotEnsured)
            {
                s.SendError(st.TarotEnsured ? eGameResult.eGT_Tarot_Have_Dealed : eGameResult.eGT_Tarot_Have_Not_Dealed);
                return;
            }
            int cost = World.Setup.Shop.TarotShuffleCost;
            if (p.Db.diam < cost)
            {
                s.SendError(eGameResult.eGT_GAME_Diam);
                return;
            }
            p.Db.diam -= cost;
            ShopSendMoney(p);
            TarotDeal(s, p, false);
        }

        /// <summary>Accepts the group: the cards are turned and shuffled, and can be chosen.</summary>
        [Handles(eMsgType.C2S_Tarot_EnsureCard)]
        void OnTarotEnsure(Session s, MsgC2S_Tarot_EnsureCard msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ShopState st = ShopOf(p);
            if (st.TarotGroup.Count == 0 || st.TarotEnsured)
            {
                s.SendError(st.TarotEnsured ? eGameResult.eGT_Tarot_Have_Dealed : eGameResult.eGT_Tarot_Have_Not_Dealed);
                return;
            }
            List<TarotCard> shuffled = st.TarotGroup.OrderBy(c => m_shopRandom.Next()).ToList();
            for (int i = 0; i < shuffled.Count; ++i)
                shuffled[i].pos = i;
            st.TarotGroup.Clear();
            st.TarotGroup.AddRange(shuffled);
            st.TarotEnsured = true;
            s.Send(eMsgType.S2C_Tarot_EnsureResult, new MsgS2C_Tarot_EnsureResult());
        }

        /// <summary>Turns the card at pos and gives its reward; the first choice of a round is free, the n-th costs
        /// (2n - 3) times the choose price (the client's formula).</summary>
        [Handles(eMsgType.C2S_Tarot_Choose)]
        void OnTarotChoose(Session s, MsgC2S_Tarot_Choose msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            ShopSetup set = World.Setup.Shop;
            ShopState st = ShopOf(p);
            if (!st.TarotEnsured)
            {
                s.SendError(eGameResult.eGT_Tarot_Have_Not_Dealed);
                return;
            }
            if (msg.pos < 0 || msg.pos >= st.TarotGroup.Count)
            {
                s.SendError(eGameResult.eGT_Tarot_Choose_Err);
                return;
            }
            if (st.TarotChosen.Exists(c => c.pos == msg.pos))
            {
                s.SendError(eGameResult.eGT_Tarot_Choosed);
                return;
            }
            if (st.TarotChosen.Count >= set.TarotMaxChoose)
            {
                s.SendError(eGameResult.eGT_Tarot_Max_ChooseTimes);
                return;
            }
            int n = st.TarotChosen.Count;
            int cost = Math.Max(0, n * set.TarotChooseCost + (n - 1) * set.TarotChooseCost);
            if (p.Db.diam < cost)
            {
                s.SendError(eGameResult.eGT_GAME_Diam);
                return;
            }
            p.Db.diam -= cost;
            TarotCard card = st.TarotGroup[msg.pos];
            st.TarotChosen.Add(card);
            switch (card.type)
            {
                case TarotCardType.TCT_MONEY: p.Db.gold += card.num; break;
                case TarotCardType.TCT_DIAM: p.Db.diam += card.num; break;
                case TarotCardType.TCT_LOVE: p.Db.love += card.num; break;
                case TarotCardType.TCT_VIT: p.Db.mobility += card.num; break;
                case TarotCardType.TCT_GEM: ShopGive(p, (int)eGoodsContainer.eGoodsContai_PackGem, card.id, card.num); break;
                case TarotCardType.TCT_EQUIP: ShopGive(p, (int)eGoodsContainer.eGoodsContai_PackEquip, card.id, card.num); break;
                case TarotCardType.TCT_ITEM: ShopGive(p, (int)eGoodsContainer.eGoodsContai_PackItem, card.id, card.num); break;
            }
            ShopSendMoney(p);
            s.Send(eMsgType.S2C_Tarot_ChooseResult, new MsgS2C_Tarot_ChooseResult { card = card });
        }

        /// <summary>Leaves the accepted group for a new round (a new deal, which uses a round).</summary>
        [Handles(eMsgType.C2S_Tarot_ReDeal)]
        void OnTarotReDeal(Session s, MsgC2S_Tarot_ReDeal msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            if (!ShopOf(p).TarotEnsured)
            {
                s.SendError(eGameResult.eGT_Tarot_Have_Not_Dealed);
                return;
            }
            TarotDeal(s, p, true);
        }

        // ---- auction house (vendue) ----

        /// <summary>Rows of a data table beside the program (Resources/Data/NAME.txt), by key: column name → text.</summary>
        readonly Dictionary<string, Dictionary<int, Dictionary<string, string>>> m_shopTables = new Dictionary<string, Dictionary<int, Dictionary<string, string>>>();

        int ShopTableInt(string table, int key, string column)
        {
            Dictionary<int, Dictionary<string, string>> rows;
            if (!m_shopTables.TryGetValue(table, out rows))
            {
                rows = new Dictionary<int, Dictionary<string, string>>();
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", "Data", table + ".txt");
                if (File.Exists(file))
                {
                    string[] lines = File.ReadAllLines(file);
                    string[] head = lines.Length > 0 ? lines[0].TrimEnd('\r').Split('\t') : new string[0];
                    for (int i = 1; i < lines.Length; ++i)
                    {
                        string[] cells = lines[i].TrimEnd('\r').Split('\t');
                        int k;
                        if (cells.Length == 0 || !int.TryParse(cells[0], out k))
                            continue;
                        Dictionary<string, string> row = new Dictionary<string, string>();
                        for (int c = 0; c < head.Length && c < cells.Length; ++c)
                            row[head[c]] = cells[c];
                        rows[k] = row;
                    }
                }
                m_shopTables[table] = rows;
            }
            Dictionary<string, string> r;
            string text;
            int v;
            return rows.TryGetValue(key, out r) && r.TryGetValue(column, out text) && int.TryParse(text, out v) ? v : 0;
        }

        bool VendueMatches(DBVendueGoods v, VendueView view)
        {
            Goods g = v.goods;
            if (view.search_gem != null)
            {
                VendueView.Gem q = view.search_gem;
                int lev = ShopTableInt("gem", g.tempid, "Level");
                return g.container == (int)eGoodsContainer.eGoodsContai_PackGem
                    && (!q.minlevSpecified || lev >= q.minlev) && (!q.maxlevSpecified || lev <= q.maxlev)
                    && (!q.typeSpecified || ShopTableInt("gem", g.tempid, "GemType") == q.type);
            }
            if (view.search_equip != null)
            {
                VendueView.Equip q = view.search_equip;
                int lev = ShopTableInt("equip", g.tempid, "NeedLevel");
                int occu = ShopTableInt("equip", g.tempid, "NeedEntityProfession");
                return g.container == (int)eGoodsContainer.eGoodsContai_PackEquip
                    && (!q.minlevSpecified || lev >= q.minlev) && (!q.maxlevSpecified || lev <= q.maxlev)
                    && (!q.posSpecified || ShopTableInt("equip", g.tempid, "EquipType") == q.pos)
                    && (!q.qualitySpecified || ShopTableInt("equip", g.tempid, "Quality") == q.quality)
                    && (!q.occuidSpecified || occu == q.occuid || occu == (int)eEntityProfession.ALL);
            }
            return false;
        }

        [Handles(eMsgType.C2S_Vendue_View)]
        void OnVendueView(Session s, MsgC2S_Vendue_View msg)
        {
            PlayerState p = s.Player;
            if (p == null || msg.view == null)
                return;
            MsgS2C_Vendue_View ans = new MsgS2C_Vendue_View { view = new VendueList(), sell = new VendueList() };
            if (msg.view.request_sellgoods)
            {
                ans.sell.goods.AddRange(World.Vendue.Where(v => v.goods.owner == p.Guid));
            }
            else
            {
                int now = World.Now();
                int page = Math.Max(1, msg.view.page);
                int size = World.Setup.Shop.VenduePageSize;
                ans.page = page;
                ans.goodstype = (int)(msg.view.search_gem != null ? eGoodsType.eGoodsType_Gem : eGoodsType.eGoodsType_Equip);
                ans.view.goods.AddRange(World.Vendue.Where(v => v.timeout > now && VendueMatches(v, msg.view)).Skip((page - 1) * size).Take(size));
            }
            s.Send(eMsgType.S2C_Vendue_View, ans);
        }

        /// <summary>Lists goods from the bag (container 2 equipment, 3 gems) at a unit price for a while.</summary>
        [Handles(eMsgType.C2S_Vendue_Sell)]
        void OnVendueSell(Session s, MsgC2S_Vendue_Sell msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            Goods g = p.Goods.Find(x => x.guid == msg.goodsguid && x.container == msg.goodscontainer);
            if (g == null || (g.container != (int)eGoodsContainer.eGoodsContai_PackEquip && g.container != (int)eGoodsContainer.eGoodsContai_PackGem) || msg.goodsnum <= 0 || msg.goodsnum > g.num || msg.goodsprice <= 0)
            {
                s.SendError(eGameResult.eGT_Vendue_Num);
                return;
            }
            int[] hours = World.Setup.Shop.VendueHours;
            int flag = Math.Min(Math.Max(msg.timeflag, 1), hours.Length);
            Goods listed = new Goods
            {
                guid = g.container == (int)eGoodsContainer.eGoodsContai_PackEquip ? g.guid : World.NewId("G"),
                tempid = g.tempid,
                num = msg.goodsnum,
                container = g.container,
                owner = p.Guid,
                equip = g.equip,
            };
            ShopTake(p, g, msg.goodsnum);
            DBVendueGoods v = new DBVendueGoods { sellguid = World.NewId("V"), price = msg.goodsprice, timeout = World.Now() + hours[flag - 1] * 3600, goods = listed };
            World.Vendue.Add(v);
            s.Send(eMsgType.S2C_Vendue_Sell, new MsgS2C_Vendue_Sell { goods = v });
        }

        /// <summary>Buys goodsnum of a listing for price × goodsnum diamonds, which go to the seller.</summary>
        [Handles(eMsgType.C2S_Vendue_Buy)]
        void OnVendueBuy(Session s, MsgC2S_Vendue_Buy msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            DBVendueGoods v = World.Vendue.Find(x => x.sellguid == msg.sellguid);
            if (v == null || v.timeout <= World.Now())
            {
                s.SendError(eGameResult.eGT_Vendue_OtherBuy);
                return;
            }
            if (msg.goodsnum <= 0 || msg.goodsnum > v.goods.num)
            {
                s.SendError(eGameResult.eGT_Vendue_Num);
                return;
            }
            int cost = v.price * msg.goodsnum;
            if (p.Db.diam < cost)
            {
                s.SendError(eGameResult.eGT_Vendue_Diam);
                return;
            }
            p.Db.diam -= cost;
            PlayerState seller = World.FindPlayer(v.goods.owner);
            if (seller != null)
                seller.Db.diam += cost;
            v.goods.num -= msg.goodsnum;
            if (v.goods.num <= 0)
                World.Vendue.Remove(v);
            if (v.goods.container == (int)eGoodsContainer.eGoodsContai_PackEquip)
            {
                Goods g = v.goods;
                g.owner = p.Guid;
                g.num = 1;
                p.Goods.Add(g);
                ShopSendNewGoods(p, g);
            }
            else
                ShopGive(p, v.goods.container, v.goods.tempid, msg.goodsnum);
            ShopSendMoney(p);
            MsgS2C_Vendue_Buy ans = new MsgS2C_Vendue_Buy { sellguid = v.sellguid, goodsnum = msg.goodsnum };
            s.Send(eMsgType.S2C_Vendue_Buy, ans);
            if (seller != null && seller != p)
            {
                ShopSendMoney(seller);
                Push(seller, eMsgType.S2C_Vendue_Buy, ans);
            }
        }

        /// <summary>Takes a listing down: what is left of it goes back to the seller's bag.</summary>
        void VendueTakeDown(PlayerState p, DBVendueGoods v)
        {
            World.Vendue.Remove(v);
            if (v.goods.container == (int)eGoodsContainer.eGoodsContai_PackEquip)
            {
                p.Goods.Add(v.goods);
                ShopSendNewGoods(p, v.goods);
            }
            else
                ShopGive(p, v.goods.container, v.goods.tempid, v.goods.num);
        }

        [Handles(eMsgType.C2S_Vendue_Cancel)]
        void OnVendueCancel(Session s, MsgC2S_Vendue_Cancel msg)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            DBVendueGoods v = World.Vendue.Find(x => x.sellguid == msg.sellguid && x.goods.owner == p.Guid);
            if (v == null)
            {
                s.SendError(eGameResult.eGT_Vendue_OtherBuy);
                return;
            }
            VendueTakeDown(p, v);
            s.Send(eMsgType.S2C_Vendue_Cancel, new MsgS2C_Vendue_Cancel { sellguid = v.sellguid });
        }

        [Handles(eMsgType.C2S_Vendue_CancelAll)]
        void OnVendueCancelAll(Session s)
        {
            PlayerState p = s.Player;
            if (p == null)
                return;
            foreach (DBVendueGoods v in World.Vendue.Where(x => x.goods.owner == p.Guid).ToList())
                VendueTakeDown(p, v);
            s.Send(eMsgType.S2C_Vendue_CancelAll);
        }
    }
}
