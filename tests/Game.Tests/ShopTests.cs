/*
 * Exercises the city's shops through GameClient clicks, checking results against the server's
 * World under World.Sync and against the client's bag and properties. SetMoney and Give change the
 * server's copy first, push the matching update to the client and wait until the client shows it,
 * so later steps start from known amounts. Most tests log in, open a panel from MainPanel and
 * close it again so the next test starts in the city. Many waits compare label text, and Text and
 * Box return null when an object is not shown, so those comparisons do not throw.
 */
using System.Linq;
using System.Text.RegularExpressions;
using GameDef;
using DbGoods = GameDef.Goods;
using GameServer;
using MsgId;
using Xunit;

namespace Game.Tests
{
    /// <summary>The shop jobs from the main city: shop tabs, buying, tavern, recharge, luck cards, auction house.</summary>
    public class ShopTests
    {
        /// <summary>
        /// Paths under ShopPanel's shared shop panel; Recharge is the first item row in its
        /// recharge grid.
        /// </summary>
        const string Same = "ShopPanel/SameShopPanel/";
        const string Recharge = Same + "RechargeChildPanel/ScrollView/Grid/Item";
        const string Tavern = "ShopPanel/TavernShopPanel/TavernScrollView/Grid/";

        static World World { get { return GameClient.Server.World; } }
        /// <summary>
        /// The device role's server record; Main is the client-side player.
        /// </summary>
        static PlayerState Me { get { return GameClient.DeviceRole(); } }
        static Player Main { get { return Global.GetSingel().itfMianPlayer; } }
        static string Box() { return GameClient.UI("MessageBoxPanel") != null ? GameClient.Label("MessageBoxPanel/LabelInfo") : null; }
        static bool Shown(string path) { return GameClient.UI(path) != null; }
        static string Text(string path) { return Shown(path) ? GameClient.Label(path) : null; }
        /// <summary>A label under an active object, shown or hidden (rows keep their ids in hidden labels).</summary>
        static string Hidden(string path, string label)
        {
            // Transform.Find also finds inactive children, so this can read ids that rows keep in
            // hidden labels. It returns null when the row or the label is missing.
            UnityEngine.GameObject row = GameClient.UI(path);
            UnityEngine.Transform t = row != null ? row.transform.Find(label) : null;
            return t != null ? t.GetComponent<UILabel>().text : null;
        }
        static void Wait(System.Func<bool> cond, string what) { Assert.True(GameClient.WaitFor(cond), what); }
        static BagEntitySys Bag { get { return Main.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys; } }

        /// <summary>Sets the role's gold and diamonds on the server and tells the client, as the server does.</summary>
        static void SetMoney(int gold, int diam)
        {
            PlayerState p = Me;
            lock (World.Sync) { p.Db.gold = gold; p.Db.diam = diam; }
            GameClient.Server.Push(p, eMsgType.S2C_Player_Update, new GameMsg.MsgS2C_Player_Update
            {
                playerguid = p.Guid,
                gsplayer = new GSPlayer { dbplayer = new DBPlayer { gold = gold, diam = diam } },
            });
            Wait(() => Main.itfDynPropert.ToInt(ePlayerDynPropert.Gold) == gold && Main.itfDynPropert.ToInt(ePlayerDynPropert.Diamond) == diam, "money");
        }

        /// <summary>Puts goods in the role's bag on the server and tells the client.</summary>
        static DbGoods Give(int container, int tempId, int num)
        {
            DbGoods g;
            lock (World.Sync) g = World.AddGoods(Me, container, tempId, num);
            GameMsg.MsgS2C_Goods_Add add = new GameMsg.MsgS2C_Goods_Add();
            add.goods.Add(g);
            GameClient.Server.Push(Me, eMsgType.S2C_Goods_Add, add);
            Wait(() => Bag.itfItemMgr.GetItem(g.guid) != null, "goods in the bag");
            return g;
        }

        /// <summary>Presses OK on the reward popup until its queue is empty.</summary>
        static void CloseRewards()
        {
            // Up to 20 presses. After each press it waits at most 0.2 seconds for the popup to go,
            // then checks again, because a queued reward reopens the popup.
            for (int i = 0; i < 20 && Shown("ShowRewardPanel"); ++i)
            {
                GameClient.Do("click ShowRewardPanel OnBtnOKClick");
                GameClient.WaitFor(() => !Shown("ShowRewardPanel"), 0.2);
            }
            Assert.False(Shown("ShowRewardPanel"));
        }

        /// <summary>
        /// Reads the server's diamonds under the lock, because the server updates them on its own.
        /// </summary>
        static int ServerDiam() { lock (World.Sync) return Me.Db.diam; }

        static void OpenShop(string mainPanelClick)
        {
            // Logs in first, so the shop is opened from the city's MainPanel.
            GameClient.LoginToCity();
            GameClient.Do("click MainPanel " + mainPanelClick);
            Wait(() => Shown("ShopPanel"), "shop panel");
        }

        static void CloseShop()
        {
            GameClient.Do("click ShopPanel OnCloseClick");
            Wait(() => !Shown("ShopPanel") && Shown("MainPanel"), "back in the city");
        }

        [Fact]
        public void ShopFlagsMakeTheTabs_ATabListsItsGoods()
        {
            OpenShop("OnSameShopClick");
            // Tabs Title1, 2, 4 and 8 are shown and Title16 is not.
            Wait(() => new[] { 1, 2, 4, 8 }.All(t => Shown(Same + "TitleGrid/Title" + t)), "the royal shop's tabs");
            Assert.False(Shown(Same + "TitleGrid/Title16"));
            // The recharge tab opens first.
            Wait(() => GameClient.UI(Same + "RechargeChildPanel/ScrollView/Grid").transform.childCount == 2, "recharge goods");
            Assert.StartsWith("$ 0.99", GameClient.Label(Recharge + "/ButtonShopItem801/LabelButton"));

            // A second tab builds a cloned child panel with its two goods and hides the recharge
            // panel.
            GameClient.Do("click ShopPanel OnChildTitleClick SameShopPanel/TitleGrid/Title2");
            const string tab = Same + "ChildPanelTemp(Clone)/ScrollView/Grid";
            Wait(() => Shown(tab) && GameClient.UI(tab).transform.childCount == 2, "the love shop's goods");
            Assert.Equal("*<28410>*", GameClient.Label(tab + "/Item/LabelItemName"));
            Assert.Equal("20", GameClient.Label(tab + "/Item/ButtonShopItem201/LabelButton"));
            Assert.False(Shown(Same + "RechargeChildPanel"));
            CloseShop();
        }

        [Fact]
        public void BuyingTakesTheMoneyAndFillsTheBag_TooLittleShowsTheBox()
        {
            OpenShop("OnSameShopClick");
            // 100 diamonds, enough for the diamond goods below.
            SetMoney(5000, 100);
            Wait(() => Shown(Same + "TitleGrid/Title1"), "the diamond tab");
            GameClient.Do("click ShopPanel OnChildTitleClick SameShopPanel/TitleGrid/Title1");
            const string item = Same + "ChildPanelTemp(Clone)/ScrollView/Grid/Item";
            // The item name is wrapped in a colour tag, so the full tagged text is compared.
            Wait(() => Text(item + "/LabelItemName") == "[0061FF]*<63002>*[-]", "the diamond shop's goods");
            int before;
            // Stacks of 63002 in container 4 are summed, since the purchase may add to an existing
            // stack or start a new one.
            lock (World.Sync) before = Me.Goods.Where(g => g.tempid == 63002 && g.container == 4).Sum(g => g.num);

            // Diamond goods ask first; OK buys.
            GameClient.Do("click ShopPanel OnShopItemClick " + item.Substring("ShopPanel/".Length));
            Wait(() => Box() != null && Box().Contains("*<28486>*"), "the confirm box");
            GameClient.Do("click MessageBoxPanel OnBtnOKClick");
            // The purchase costs 5 diamonds, 100 to 95, and adds 5 of item 63002.
            Wait(() => Text("ShopPanel/ObjPropertyInfor/LabelDiamond") == "95", "the diamonds shown");
            Assert.Equal(95, ServerDiam());
            DbGoods stack;
            lock (World.Sync) stack = Me.Goods.First(g => g.tempid == 63002 && g.container == 4);
            lock (World.Sync) Assert.Equal(before + 5, Me.Goods.Where(g => g.tempid == 63002 && g.container == 4).Sum(g => g.num));
            // The client's stack count must match the server stack's num.
            Wait(() => ((global::Goods)Bag.itfItemMgr.GetItem(stack.guid)).itfDynPropert.ToInt(eGoodsDynPropert.OverlayNum) == stack.num, "the bag's count");

            // Not enough diamonds: the code's box, nothing sent.
            SetMoney(5000, 2);
            GameClient.Do("click ShopPanel OnShopItemClick " + item.Substring("ShopPanel/".Length));
            Wait(() => Box() == "[450808]*<28552>*", "the shortage box");
            GameClient.Do("click MessageBoxPanel OnBtnCleanClick");
            // A fixed half-second pause, so a stray buy request would have reached the server
            // before the check that diamonds are still 2.
            GameClient.WaitFor(() => false, 0.5);
            Assert.Equal(2, ServerDiam());
            SetMoney(5000, 100);
            CloseShop();

            // The jeweller's gem shop: a gem asks first, then lands in the bag.
            GameClient.TouchNPC(1202);
            GameClient.Do("click NPCDialogPanel OnContinue");
            GameClient.Do("click NPCDialogPanel FunctionThree");
            const string gem = "ShopPanel/GemShopPanel/ScrollView/Grid/Item";
            Wait(() => Text(gem + "/ButtonShopItem1601/LabelButton") == "10", "the gem shop's goods");
            int gems;
            // Gems of 62001 are counted in container 3; one purchase adds one.
            lock (World.Sync) gems = Me.Goods.Where(g => g.tempid == 62001 && g.container == 3).Sum(g => g.num);
            GameClient.Do("click ShopPanel OnShopGemItemClick GemShopPanel/ScrollView/Grid/Item");
            Wait(() => Box() == "[450808]*<28486>*", "the confirm box");
            GameClient.Do("click MessageBoxPanel OnBtnOKClick");
            // The gem costs 10 diamonds: 100 to 90.
            Wait(() => Text("ShopPanel/ObjPropertyInfor/LabelDiamond") == "90", "the diamonds shown");
            lock (World.Sync)
            {
                Assert.Equal(gems + 1, Me.Goods.Where(g => g.tempid == 62001 && g.container == 3).Sum(g => g.num));
                stack = Me.Goods.First(g => g.tempid == 62001 && g.container == 3);
            }
            Wait(() => ((Gem)Bag.itfItemMgr.GetItem(stack.guid)).itfDynPropert.ToInt(eGemDynPropert.OverlayNum) == stack.num, "the gem in the bag");
            GameClient.Do("click ShopPanel OnCloseClick");
            // Closing the gem shop returns to the NPC dialog, not to the city.
            Wait(() => !Shown("ShopPanel") && Shown("NPCDialogPanel/ButtonClose"), "the gem shop closed, the dialog back");
            GameClient.Do("click NPCDialogPanel OnClose");
            Wait(() => Shown("MainPanel") && !Shown("NPCDialogPanel"), "back in the city");
        }

        [Fact]
        public void TavernRecruitsAMercenary_TheFreeRecruitStartsItsCountdown()
        {
            GameClient.LoginToCity();
            // Zero makes the free gold recruit due, so Item1 shows its free text.
            lock (World.Sync) { Me.Shop.FreeMoneyRecruitAt = 0; }
            int mercs;
            lock (World.Sync) mercs = Me.Mercenaries.Count;
            OpenShop("OnTavernClick");
            Wait(() => Text(Tavern + "Item1/LabelItemCounstDown") == "*<28399>*", "the free gold recruit");
            Assert.Equal("5000", GameClient.Label(Tavern + "Item1/ButtonShopItem/LabelButton"));
            Assert.Equal("450", GameClient.Label(Tavern + "Item3/ButtonShopItem/LabelButton"));

            // A recruit adds one mercenary on the server, taken as the list's last, and the client
            // knows its guid.
            GameClient.Do("click ShopPanel OnShopTavernItemClick TavernShopPanel/TavernScrollView/Grid/Item1");
            Wait(() => Shown("ShowRewardPanel/ObjRewardPanel"), "the new mercenary shown");
            MercenaryInfoForClient m;
            lock (World.Sync) { Assert.Equal(mercs + 1, Me.Mercenaries.Count); m = Me.Mercenaries.Last(); }
            MercenaryEntitySys sys = Main.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY) as MercenaryEntitySys;
            Assert.NotNull(sys.GetMercyByGuid(m.guid));
            Wait(() => Text(Tavern + "Item1/LabelItemCounstDown") == "*<28398>*", "the gold recruit's countdown");
            // The free recruit's next time is set later than the server's current time.
            lock (World.Sync) Assert.True(Me.Shop.FreeMoneyRecruitAt > World.Now());

            CloseRewards();
            CloseShop();
        }

        [Fact]
        public void RechargeOpensAnOrderThatTheUnpaidStoreCancels_OrdersLeftAtLoginToo()
        {
            GameClient.LoginToCity();
            SetMoney(5000, 100);
            int closed;
            // Closed orders are counted from here, so orders left by earlier tests do not matter.
            lock (World.Sync) closed = Me.Shop.ClosedOrders.Count;
            GameClient.Do("click MainPanel OnRecActClick");
            Wait(() => Shown("RechargeActPanel"), "the recharge activity");
            GameClient.Do("click RechargeActPanel OnSubmitClick");
            Wait(() => Shown(Recharge + "/ButtonShopItem801"), "the recharge goods");

            // The recharge click opens order 801. The unpaid answer closes it, leaving no pending
            // order and no client order, and diamonds stay at 100.
            GameClient.Do("click ShopPanel OnShopItemRechargeClick SameShopPanel/RechargeChildPanel/ScrollView/Grid/Item");
            Wait(() => { lock (World.Sync) return Me.Shop.ClosedOrders.Count == closed + 1 && Me.Shop.PendingOrders.Count == 0; }, "the order opened and cancelled");
            PaySys pay = Global.GetSingel().GetSys(GlobalSys.Pay) as PaySys;
            Wait(() => pay.itfListPayOrder.Count == 0, "the client's order gone");
            lock (World.Sync) Assert.Equal(801, Me.Shop.ClosedOrders.Last().product_id);
            Assert.False(Shown(Recharge + "/LabeSelected"));
            Assert.Equal(100, ServerDiam());
            Assert.Equal("100", GameClient.Label("ShopPanel/ObjPropertyInfor/LabelDiamond"));
            CloseShop();

            // An order left open is handed over at the next login; the store answers unpaid and it is cancelled.
            lock (World.Sync) Me.Shop.PendingOrders.Add(new PayOrder { order_id = World.NewId("O"), product_id = 802, pay_time = World.Now() });
            GameClient.Restart();
            GameClient.LoginToCity();
            Wait(() => { lock (World.Sync) return Me.Shop.PendingOrders.Count == 0 && Me.Shop.ClosedOrders.Count == closed + 2; }, "the left order cancelled");
            Assert.Equal(100, ServerDiam());
        }

        [Fact]
        public void LuckCardsDealAcceptChooseShuffleAndRedeal()
        {
            GameClient.LoginToCity();
            // Resets the luck cards: 3 free rounds, no group, no chosen cards, not accepted.
            lock (World.Sync)
            {
                Me.Shop.TarotTimes = 3;
                Me.Shop.TarotGroup.Clear();
                Me.Shop.TarotChosen.Clear();
                Me.Shop.TarotEnsured = false;
            }
            SetMoney(5000, 100);
            const string P = "LuckCardsPanel/";
            GameClient.Do("click MainPanel OnLuckCardsClick");
            Wait(() => Shown(P + "ButtonStart") && Text(P + "LabelFreeCount") == "3", "the luck cards");
            Assert.False(Shown("MainPanel"));

            // Dealing uses a free round: 3 to 2.
            GameClient.Do("click LuckCardsPanel OnStartClick");
            Wait(() => Shown(P + "ButtonSubmit") && Shown(P + "ButtonNext") && Text(P + "LabelFreeCount") == "2", "a dealt group");
            // A card at server position p is shown on Bone0(p+1) with its num; for example,
            // position 2 is Bone03. The UI labels are read while the lock is held.
            System.Func<bool> cardsShown = () =>
            {
                lock (World.Sync)
                    return Me.Shop.TarotGroup.All(c => Text(P + "Cards/Bone0" + (c.pos + 1) + "/RewardRoot/LabelRewardCount") == c.num.ToString());
            };
            Wait(cardsShown, "the group's cards");

            // Reshuffling costs 20 diamonds: 100 to 80.
            GameClient.Do("click LuckCardsPanel OnNextClick");
            Wait(() => ServerDiam() == 80 && Text(P + "ObjPropertyInfor/LabelDiamond") == "80", "the shuffle paid");
            Wait(cardsShown, "the new group's cards");

            // Accepting the group sets TarotEnsured and swaps Submit for Back.
            GameClient.Do("click LuckCardsPanel OnSbumitClick");
            Wait(() => Shown(P + "ButtonBack") && !Shown(P + "ButtonSubmit"), "the group accepted");
            lock (World.Sync) Assert.True(Me.Shop.TarotEnsured);

            // The first card is free; the second asks, then costs the choose price.
            GameClient.Do("click LuckCardsPanel OnCardClick Cards/Bone03");
            Wait(() => { lock (World.Sync) return Me.Shop.TarotChosen.Count == 1; }, "the first card chosen");
            TarotCard first;
            lock (World.Sync) first = Me.Shop.TarotChosen[0];
            Assert.Equal(2, first.pos);
            Wait(() => Text(P + "Cards/Bone03/RewardRoot/LabelRewardCount") == first.num.ToString() && Text(P + "LabelCanTryCount") == "2/3", "the first card shown");
            int diam = ServerDiam();
            GameClient.Do("click LuckCardsPanel OnCardClick Cards/Bone05");
            Wait(() => Box() != null && Box().Contains("*<28632>*"), "the cost box");
            GameClient.Do("click MessageBoxPanel OnBtnOKClick");
            Wait(() => { lock (World.Sync) return Me.Shop.TarotChosen.Count == 2; }, "the second card chosen");
            TarotCard second;
            lock (World.Sync) second = Me.Shop.TarotChosen[1];
            // The second pick costs 10, and a diamond card adds its num back. For example, with 80
            // diamonds a 5-diamond card leaves 80 − 10 + 5 = 75.
            Assert.Equal(diam - 10 + (second.type == TarotCardType.TCT_DIAM ? second.num : 0), ServerDiam());
            Wait(() => Text(P + "LabelCanTryCount") == "1/3", "the picks left");

            // Going back deals a new round from the last free count, 1, and clears TarotEnsured.
            GameClient.Do("click LuckCardsPanel OnBackClick");
            Wait(() => Shown(P + "ButtonSubmit") && Text(P + "LabelFreeCount") == "1", "a new round dealt");
            lock (World.Sync) Assert.False(Me.Shop.TarotEnsured);

            // More rounds from elsewhere show the reward popup (after any goods a card gave).
            CloseRewards();
            // Two rounds added by the server show the popup as "x2" and bring the free count from
            // 1 to 3.
            GameClient.Server.AddTarotTimes(Me, 2);
            Wait(() => Text("ShowRewardPanel/ObjRewardPanel/LabelNameAndOther") == "*<28624>*x2" && Text(P + "LabelFreeCount") == "3", "the added rounds");
            CloseRewards();

            GameClient.Do("click LuckCardsPanel OnCloseClick");
            Wait(() => !Shown("LuckCardsPanel") && Shown("MainPanel"), "back in the city");
        }

        [Fact]
        public void AuctionHouseBrowsesBuysListsAndTakesDown()
        {
            const string A = "ActionHousePanel/";
            const string GemRow = "SearchAndBuyGemPanel/SearchGemListScrollview/Grid/Item";
            const string EquipRow = "SearchAndBuyEquipPanel/SearchEquipListScrollview/Grid/Item";
            const string SaleRow = "SalePanel/SaleListScrollview/Grid/DefaultItem";
            GameClient.LoginToCity();
            PlayerState me = Me;
            // The other role is found by name and is the seller of both listings.
            PlayerState arlen = World.FindPlayerByName(1, "Arlen");
            DBVendueGoods gems, ring;
            lock (World.Sync)
            {
                // Removes both roles' listings, so the counts asserted below start from zero.
                World.Vendue.RemoveAll(v => v.goods.owner == me.Guid || v.goods.owner == arlen.Guid);
                // 3 gems of 11201 at 20 each and one ring 61006 at 40. Both are listed by the
                // other role with one hour left.
                gems = new DBVendueGoods { sellguid = World.NewId("V"), price = 20, timeout = World.Now() + 3600, goods = new DbGoods { guid = World.NewId("G"), tempid = 11201, num = 3, container = 3, owner = arlen.Guid } };
                ring = new DBVendueGoods { sellguid = World.NewId("V"), price = 40, timeout = World.Now() + 3600, goods = new DbGoods { guid = World.NewId("G"), tempid = 61006, num = 1, container = 2, owner = arlen.Guid, equip = new GoodsProperty() } };
                World.Vendue.Add(gems);
                World.Vendue.Add(ring);
            }
            int arlenDiam;
            lock (World.Sync) arlenDiam = arlen.Db.diam;
            SetMoney(5000, 100);
            // Two of gem 11201 in container 3 and equipment 11101 and 11102 in container 2, for
            // the sale tab later.
            DbGoods myGems = Give(3, 11201, 2);
            DbGoods myPiece = Give(2, 11101, 1);
            Give(2, 11102, 1);

            GameClient.Do("click MainPanel OnAcHouseBtnClick");
            Wait(() => Shown(A + "SearchAndBuyGemPanel") && Shown(A + "ButtonMenu1/BackgroundLight"), "the auction house on its gem tab");

            // Gems: white, level 3, page 1.
            GameClient.Do("click ActionHousePanel OnSearchGemClick SearchAndBuyGemPanel/BtnSearchGemByType");
            Assert.True(Shown(A + "GemTypeChosePanel"));
            GameClient.Do("click ActionHousePanel OnGemSearchPopPanelItemClick GemTypeChosePanel/GemType1");
            GameClient.Do("click ActionHousePanel OnSearchGemClick SearchAndBuyGemPanel/BtnSearchGemByLevel");
            GameClient.Do("click ActionHousePanel OnGemSearchPopPanelItemClick GemLevelChosePanel/GemLevel3");
            Assert.False(Shown(A + "GemLevelChosePanel"));
            Assert.Equal("*<28465>*", GameClient.Label(A + "SearchAndBuyGemPanel/BtnSearchGemByType/LabelName"));
            GameClient.Do("click ActionHousePanel OnOkSearchGemBtnClick");
            Wait(() => Text(A + GemRow + "/LabelNum") == "3", "Arlen's gems listed");
            // The total price is 3 × 20 = 60.
            Assert.Equal("60", GameClient.Label(A + GemRow + "/LabelTotalPrice"));
            // Page 2 is empty and shows the empty tip; paging back lists the row again.
            GameClient.Do("click ActionHousePanel OnBuyGemDownPageBtnClick");
            Wait(() => Text(A + "SearchAndBuyGemPanel/LabelPage") == "2" && !Shown(A + GemRow) && Shown(A + "SearchAndBuyGemPanel/LabelNullTip"), "page 2, empty");
            GameClient.Do("click ActionHousePanel OnBuyGemUpPageBtnClick");
            Wait(() => Text(A + "SearchAndBuyGemPanel/LabelPage") == "1" && Text(A + GemRow + "/LabelNum") == "3", "page 1 again");

            // Buy two of them.
            GameClient.Do("click ActionHousePanel OnBuyGemBtnClick " + GemRow + "/ButtonBuy");
            Assert.Equal("3", GameClient.Label(A + "BuyGemPopPanel/LabelTotalNum"));
            // Two presses make 2 gems, 2 × 20 = 40 diamonds.
            GameClient.Do("click ActionHousePanel OnAddAndDelNumBtnClick BuyGemPopPanel/ButtonAdd");
            GameClient.Do("click ActionHousePanel OnAddAndDelNumBtnClick BuyGemPopPanel/ButtonAdd");
            Assert.Equal("40", GameClient.Label(A + "BuyGemPopPanel/LabelTotalPrice"));
            GameClient.Do("click ActionHousePanel OnOkBuyGemBtnClick");
            // After the buy: 1 gem stays listed, the buyer's diamonds go 100 to 60, the seller
            // gains 40, and the bag stack goes 2 to 4.
            Wait(() => Text(A + GemRow + "/LabelNum") == "1" && !Shown(A + "BuyGemPopPanel"), "the row's count left");
            lock (World.Sync)
            {
                Assert.Equal(1, gems.goods.num);
                Assert.Equal(60, me.Db.diam);
                Assert.Equal(arlenDiam + 40, arlen.Db.diam);
                Assert.Equal(4, myGems.num);
            }
            Wait(() => ((Gem)Bag.itfItemMgr.GetItem(myGems.guid)).itfDynPropert.ToInt(eGemDynPropert.OverlayNum) == 4, "the gems in the bag");

            // Equipment: all filters, buy the ring.
            GameClient.Do("click ActionHousePanel OnBtnTitelClick ButtonMenu2");
            Wait(() => Shown(A + "SearchAndBuyEquipPanel") && !Shown(A + "SearchAndBuyGemPanel"), "the equipment tab");
            // Searches equipment with the default filters; the ring is listed at 40.
            GameClient.Do("click ActionHousePanel OnOkSearchEquipBtnClick");
            Wait(() => Text(A + EquipRow + "/LabelPrice") == "40", "Arlen's ring listed");
            GameClient.Do("click ActionHousePanel OnBuyEquipBtnClick " + EquipRow + "/ButtonBuy");
            Assert.True(Shown(A + "BuyEquipPopPanel"));
            GameClient.Do("click ActionHousePanel OnOkBuyEquipBtnClick");
            Wait(() => !Shown(A + EquipRow) && !Shown(A + "BuyEquipPopPanel"), "the ring bought");
            // The ring moves from the listings into the role's goods, and diamonds go 60 to 20.
            lock (World.Sync)
            {
                Assert.DoesNotContain(ring, World.Vendue);
                Assert.Contains(ring.goods, me.Goods);
                Assert.Equal(20, me.Db.diam);
            }
            Wait(() => Bag.itfItemMgr.GetItem(ring.goods.guid) != null, "the ring in the bag");

            // List a gem from the bag tab: a price under 10 is refused.
            GameClient.Do("click ActionHousePanel OnBtnTitelClick ButtonMenu3");
            Wait(() => Shown(A + "SalePanel/BagInforPanel/ObjBagEquipPanel"), "the sale tab");
            GameClient.Do("click ActionHousePanel OnBagScrollTitleClick SalePanel/BagInforPanel/ButtonBag2");
            // Sorts the bag so the row read first holds the role's gem stack.
            GameClient.Do("click ActionHousePanel BtnBaseSort");
            const string BagGem = "SalePanel/BagInforPanel/ObjBagDiamondPanel/Scroll ViewDiamond/Grid/DefaultItem";
            Wait(() => Shown(A + BagGem) && Hidden(A + BagGem, "LabelGuid") == myGems.guid, "the gems first in the bag list");
            GameClient.Do("click ActionHousePanel OnBagItemClick " + BagGem);
            Wait(() => Shown("TipsPanel/PublicInfor/ButtonSale"), "the tip's sale button");
            GameClient.Do("click TipsPanel OnSaleBtnClick");
            Wait(() => Shown(A + "SaleGemPopPanel"), "the gem sale box");
            // The sale box offers all 4 gems; one Add press sets the count to 1, as the listing
            // below shows.
            Assert.Equal("4", GameClient.Label(A + "SaleGemPopPanel/LabelTotalNum"));
            GameClient.Do("click ActionHousePanel OnSaleGemPopAddAndDelBtnClick SaleGemPopPanel/ButtonAdd");
            // A price of 5 is refused with the box; 50 is accepted.
            GameClient.Do("type " + A + "SaleGemPopPanel/Input 5");
            GameClient.Do("click ActionHousePanel OnOkSaleGemBtnClick");
            Wait(() => Box() == "[450808]*<28553>*", "the low price box");
            GameClient.Do("click MessageBoxPanel OnBtnOKClick");
            GameClient.Do("type " + A + "SaleGemPopPanel/Input 50");
            GameClient.Do("click ActionHousePanel OnOkSaleGemBtnClick");
            Wait(() => Shown(A + SaleRow) && !Shown(A + "SaleGemPopPanel"), "the gem listed");
            Assert.Equal("1/10", GameClient.Label(A + "SalePanel/LabelUpNum"));
            // One gem listed at 50 leaves 3 in the bag stack and shows 1 of 10 listings.
            lock (World.Sync)
            {
                DBVendueGoods mine = World.Vendue.Single(v => v.goods.owner == me.Guid);
                Assert.Equal(11201, mine.goods.tempid);
                Assert.Equal(1, mine.goods.num);
                Assert.Equal(50, mine.price);
                Assert.Equal(3, myGems.num);
            }
            Wait(() => Regex.IsMatch(GameClient.Label(A + SaleRow + "/LabelCountDown"), @"^0[78]:\d\d:\d\d$"), "the listing's countdown");

            // Equipment: gold under 1000 is refused, then the level-30 piece is listed and the level-10 one refused.
            GameClient.Do("click ActionHousePanel OnBagScrollTitleClick SalePanel/BagInforPanel/ButtonBag1");
            GameClient.Do("click ActionHousePanel BtnBaseSort");
            const string BagEquip = "SalePanel/BagInforPanel/ObjBagEquipPanel/Scroll ViewEquip/Grid/DefaultItem";
            Wait(() => Shown(A + BagEquip) && Hidden(A + BagEquip, "LabelSid") == "11101", "the level-30 piece first");
            // 500 gold is too little for the listing fee, so the box appears; at 5000 the same
            // listing goes through.
            SetMoney(500, 20);
            GameClient.Do("click ActionHousePanel OnBagItemClick " + BagEquip);
            Wait(() => Shown("TipsPanel/PublicInfor/ButtonSale"), "the tip's sale button");
            GameClient.Do("click TipsPanel OnSaleBtnClick");
            Wait(() => Shown(A + "SaleEquipPopPanel"), "the equipment sale box");
            GameClient.Do("type " + A + "SaleEquipPopPanel/Input 40");
            GameClient.Do("click ActionHousePanel OnOkSaleEquipBtnClick");
            Wait(() => Box() == "[450808]*<28563>*", "the fee box");
            GameClient.Do("click MessageBoxPanel OnBtnOKClick");
            SetMoney(5000, 20);
            GameClient.Do("click ActionHousePanel OnOkSaleEquipBtnClick");
            // Two listings now, and 11101 is out of the client bag.
            Wait(() => { lock (World.Sync) return World.Vendue.Count(v => v.goods.owner == me.Guid) == 2; }, "the piece listed");
            Wait(() => Bag.itfItemMgr.GetItem(myPiece.guid) == null, "the piece out of the bag");
            GameClient.Do("click ActionHousePanel BtnBaseSort");
            Wait(() => Text(A + "SalePanel/LabelUpNum") == "2/10" && Hidden(A + BagEquip, "LabelSid") == "11102", "two listings, the level-10 piece first");
            // 11102 is refused with the level box before any sale box opens.
            GameClient.Do("click ActionHousePanel OnBagItemClick " + BagEquip);
            Wait(() => Shown("TipsPanel/PublicInfor/ButtonSale"), "the tip's sale button");
            GameClient.Do("click TipsPanel OnSaleBtnClick");
            Wait(() => Box() == "[450808]*<28623>*！", "the level box");
            GameClient.Do("click MessageBoxPanel OnBtnOKClick");
            Assert.False(Shown(A + "SaleEquipPopPanel"));

            // Take one down, then all.
            GameClient.Do("click ActionHousePanel OnTakeDownSaleItemBtnClick " + SaleRow + "/ButtonTakeDown");
            Wait(() => { lock (World.Sync) return World.Vendue.Count(v => v.goods.owner == me.Guid) == 1; }, "one taken down");
            Wait(() => Text(A + "SalePanel/LabelUpNum") == "1/10" && GameClient.UI(A + "SalePanel/SaleListScrollview/Grid").transform.childCount == 1, "one row left");
            GameClient.Do("click ActionHousePanel OnAllTakeDownBtnClick");
            Wait(() => { lock (World.Sync) return !World.Vendue.Any(v => v.goods.owner == me.Guid); }, "all taken down");
            Wait(() => Text(A + "SalePanel/LabelUpNum") == "0/10" && !Shown(A + SaleRow), "no rows left");
            // Taking down returns the goods: the gem stack is 3 + 1 = 4, and 11101 is back in
            // container 2.
            lock (World.Sync)
            {
                Assert.Equal(4, myGems.num);
                Assert.Equal(1, me.Goods.Count(g => g.tempid == 11101 && g.container == 2));
            }

            GameClient.Do("click ActionHousePanel OnCloseActionHousePanelBtnClick");
            Wait(() => !Shown("ActionHousePanel") && Shown("MainPanel"), "back in the city");
        }
    }
}
