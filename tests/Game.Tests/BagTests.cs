/*
 * End-to-end checks of the city bag, depot and titles against a running client driven through
 * GameClient and an in-process server whose World holds the role's goods. Each test reaches the
 * city, opens panels with "click <panel> <handler> [path]" commands, acts, and then compares what
 * the client shows with what the server stores. Every read or write of server state is taken under
 * World.Sync. Goods reach the client as pushed S2C messages, and each step polls with
 * GameClient.WaitFor rather than assume the client has caught up. Finally blocks close panels and
 * remove added goods so the next test starts from the city.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The bag jobs from the city: the bag view and tips, equip, unequip, use, sell, appearance, depot, titles.</summary>
    public class BagTests
    {
        /// <summary>
        /// Paths under the UI root of the three bag-tab grids. Cells and Cell take them to list the
        /// visible cells.
        /// </summary>
        const string EquipGrid = "BagPanel/BagInforPanel/ObjBagEquipPanel/Scroll ViewEquip/Grid";
        const string GemGrid = "BagPanel/BagInforPanel/ObjBagDiamondPanel/Scroll ViewDiamond/Grid";
        const string GoodsGrid = "BagPanel/BagInforPanel/ObjBagItemPanel/Scroll ViewItem/Grid";

        /// <summary>
        /// The server-side state of the role this client logs in as.
        /// </summary>
        static GameServer.PlayerState Role { get { return GameClient.DeviceRole(); } }

        /// <summary>
        /// The client's own item manager, reached through the main player's bag system. Tests wait
        /// on it to see when a push has landed.
        /// </summary>
        static ItemManager Items
        {
            get { return ((BagEntitySys)Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG)).itfItemMgr; }
        }

        /// <summary>
        /// Reads a dynamic property of the client's main player as an int.
        /// </summary>
        static int PlayerInt(ePlayerDynPropert p) { return Global.GetSingel().itfMianPlayer.itfDynPropert.ToInt(p); }

        static AnyPlay.Property<eEquipDataPropert> EquipRow(int sid) { return DataManager.GetSingel().itfEquipDataPropert.GetProperty(sid); }

        /// <summary>
        /// Returns null when the element is absent, so comparisons with an expected string fail
        /// instead of throwing.
        /// </summary>
        static string Text(string path) { return GameClient.UI(path) != null ? GameClient.Label(path) : null; }

        /// <summary>
        /// Null when the child is missing. The child is expected to carry a UILabel.
        /// </summary>
        static string Text(GameObject parent, string child)
        {
            Transform t = parent.transform.Find(child);
            return t != null ? t.GetComponent<UILabel>().text : null;
        }

        /// <summary>The role's goods in a container, as the server keeps them.</summary>
        static List<GameDef.Goods> Held(int container)
        {
            lock (GameClient.Server.World.Sync)
                return Role.Goods.Where(g => g.container == container).ToList();
        }

        static GameDef.Goods HeldGoods(string guid)
        {
            lock (GameClient.Server.World.Sync)
                return Role.Goods.FirstOrDefault(g => g.guid == guid);
        }

        /// <summary>The active cells of a grid (a path under the UI root).</summary>
        static List<GameObject> Cells(string grid)
        {
            // Cells that are inactive or named "DestoryObj" are skipped. A missing grid gives an
            // empty list, so count waits keep polling rather than throw.
            GameObject g = GameClient.UI(grid);
            List<GameObject> cells = new List<GameObject>();
            if (g != null)
                foreach (Transform t in g.transform)
                    if (t.gameObject.activeSelf && t.name != "DestoryObj")
                        cells.Add(t.gameObject);
            return cells;
        }

        static GameObject Cell(string grid, string guid)
        {
            // Cells share the name Item, so the LabelGuid child is what identifies the goods a
            // cell shows.
            return Cells(grid).FirstOrDefault(c => Text(c, "LabelGuid") == guid);
        }

        /// <summary>Puts goods in the role's container on the server and sends them to the client (S2C_Goods_Add), as a server gift does.</summary>
        static GameDef.Goods Give(int container, int sid, int num = 1)
        {
            // Adds the goods on the server under the lock, then pushes S2C_Goods_Add, whose send
            // must succeed. Waits until the client's item manager knows the guid, then clears any
            // reward pop-ups the new goods raised.
            GameDef.Goods g;
            lock (GameClient.Server.World.Sync)
                g = GameClient.Server.World.AddGoods(Role, container, sid, num);
            GameMsg.MsgS2C_Goods_Add add = new GameMsg.MsgS2C_Goods_Add();
            add.goods.Add(g);
            Assert.True(GameClient.Server.Push(Role, MsgId.eMsgType.S2C_Goods_Add, add));
            Wait(() => Items.GetItem(g.guid) != null, "the given goods");
            DismissRewards();
            return g;
        }

        /// <summary>Closes the reward pop-ups that new goods in the city bring up.</summary>
        static void DismissRewards()
        {
            // Clicks OK at most 400 times while the pop-up is present, then waits until none is
            // left.
            for (int i = 0; i < 400 && GameClient.UI("ShowRewardPanel") != null; ++i)
                GameClient.Do("click ShowRewardPanel OnBtnOKClick");
            Wait(() => GameClient.UI("ShowRewardPanel") == null, "no reward pop-up");
        }

        static void OpenBag()
        {
            // The bag counts as ready once the gold label has text and the equipment grid shows as
            // many cells as the client holds equipment.
            GameClient.LoginToCity();
            Assert.Equal("ok", GameClient.Do("click MainPanel OnBagBtnClick"));
            Wait(() => !string.IsNullOrEmpty(Text("BagPanel/ObjPropertyInfor/LabelGold"))
                && Cells(EquipGrid).Count == Items.GetListData(eItemType.Equip).Count, "the bag");
        }

        static void CloseBag()
        {
            // Clears reward pop-ups and any open tip first, then closes the bag and waits for the
            // city with no BagPanel left.
            DismissRewards();
            if (GameClient.UI("TipsPanel") != null)
                GameClient.Do("click TipsPanel OnBackClick");
            Assert.Equal("ok", GameClient.Do("click BagPanel OnCloseBagPanelBtnClick"));
            Wait(() => GameClient.InCity() && GameClient.UI("BagPanel") == null, "the city");
        }

        /// <summary>Shows a bag tab (1 equipment, 2 gems, 3 goods) and waits for its cells.</summary>
        static void BagTab(int tab, string grid, eItemType type)
        {
            // The tab button path is BagInforPanel/ButtonBag plus the tab number, so tab 2 clicks
            // ButtonBag2.
            Assert.Equal("ok", GameClient.Do("click BagPanel OnBtnBagTitelClick BagInforPanel/ButtonBag" + tab));
            Wait(() => Cells(grid).Count == Items.GetListData(type).Count, "the tab cells");
        }

        static void Wait(Func<bool> cond, string what)
        {
            // WaitFor's result is asserted, with the awaited state named in the failure message.
            Assert.True(GameClient.WaitFor(cond), "the client did not reach " + what);
        }

        static void WaitTip()
        {
            Wait(() => GameClient.UI("TipsPanel") != null, "the tip");
        }

        static void CloseTip()
        {
            if (GameClient.UI("TipsPanel") != null)
                GameClient.Do("click TipsPanel OnBackClick");
            Wait(() => GameClient.UI("TipsPanel") == null, "no tip");
        }

        /// <summary>
        /// Throws if BagPanel is not open, since GetComponent is called on the lookup result
        /// directly.
        /// </summary>
        static BagPanel Bag { get { return GameClient.UI("BagPanel").GetComponent<BagPanel>(); } }

        /// <summary>Clicks a bag cell (cells share the name Item, so the click is made on the cell found by its guid).</summary>
        static void ClickBagCell(string grid, string guid)
        {
            // The cell is captured inside the wait, and the panel's click handler is then called
            // on that exact object, because a path click cannot tell same-named cells apart.
            GameObject cell = null;
            Wait(() => (cell = Cell(grid, guid)) != null, "the cell");
            Bag.OnBagItemClick(cell);
            WaitTip();
        }

        static bool Fits(int sid)
        {
            // A piece fits when its profession is the role's or ALL and its NeedLevel is no higher
            // than the role's level.
            int prof = EquipRow(sid).ToInt(eEquipDataPropert.NeedEntityProfession);
            return (prof == PlayerInt(ePlayerDynPropert.Profession) || prof == (int)eEntityProfession.ALL)
                && EquipRow(sid).ToInt(eEquipDataPropert.NeedLevel) <= PlayerInt(ePlayerDynPropert.Level);
        }

        /// <summary>
        /// The EquipType column is the slot number used in the "EquipType&lt;slot&gt;" paths of the
        /// worn area.
        /// </summary>
        static int SlotOf(int sid) { return EquipRow(sid).ToInt(eEquipDataPropert.EquipType); }

        /// <summary>A bag piece the role may wear whose slot is worn (or not): one it holds, else a kit piece given to it.</summary>
        static GameDef.Goods FittingPiece(bool slotWorn)
        {
            // The set of slot numbers already taken by worn pieces.
            HashSet<int> worn = new HashSet<int>(Held(1).Select(g => SlotOf(g.tempid)));
            // First prefers a held bag piece that fits and whose slot's worn state matches
            // slotWorn.
            GameDef.Goods held = Held(2).FirstOrDefault(g => Fits(g.tempid) && worn.Contains(SlotOf(g.tempid)) == slotWorn);
            if (held != null)
                return held;
            // Otherwise picks the first kit sid that fits and matches. First throws if none does,
            // which ends the test.
            int sid = new[] { 61001, 61002, 61003, 61004, 61007, 61008 }.First(s => Fits(s) && worn.Contains(SlotOf(s)) == slotWorn);
            return Give(2, sid);
        }

        /// <summary>
        /// Checks the bag view against the server: worn slots, each tab's "count/80" label and
        /// cells, tips for bag and worn pieces, sorting, and the property pages.
        /// </summary>
        [Fact]
        public void BagListsEquipmentGemsAndGoodsWithCountsWornSlotsAndTips()
        {
            OpenBag();
            try
            {
                // Worn slots: each worn piece's name in the slot of its type.
                foreach (GameDef.Goods w in Held(1))
                    Assert.Equal("*<" + w.tempid + ">*", Text("BagPanel/EquipArea/EquipType" + SlotOf(w.tempid) + "/LabelName"));

                // Equipment tab: every bag piece, its count.
                Assert.Equal(Held(2).Count + "/80", Text("BagPanel/BagInforPanel/LabelItemNumTip"));
                // Both guid lists are sorted before comparing, so cell order does not matter here.
                Assert.Equal(Held(2).Select(g => g.guid).OrderBy(x => x), Cells(EquipGrid).Select(c => Text(c, "LabelGuid")).OrderBy(x => x));

                // Gems and goods tabs: each stack with its count.
                BagTab(2, GemGrid, eItemType.Gem);
                Assert.Equal(Held(3).Count + "/80", Text("BagPanel/BagInforPanel/LabelItemNumTip"));
                foreach (GameDef.Goods g in Held(3))
                    Assert.Equal(g.num.ToString(), Text(Cell(GemGrid, g.guid), "LabelCountNum"));
                BagTab(3, GoodsGrid, eItemType.Goods);
                Assert.Equal(Held(4).Count + "/80", Text("BagPanel/BagInforPanel/LabelItemNumTip"));
                foreach (GameDef.Goods g in Held(4))
                    Assert.Equal(g.num.ToString(), Text(Cell(GoodsGrid, g.guid), "LabelCountNum"));

                // A bag piece's tip: name, level, first main stat.
                BagTab(1, EquipGrid, eItemType.Equip);
                // Held(2).First() assumes the equipment bag holds at least one piece.
                GameDef.Goods piece = Held(2).First();
                ClickBagCell(EquipGrid, piece.guid);
                Assert.Equal("*<" + piece.tempid + ">*", Text("TipsPanel/PublicInfor/LabelNameAndOther"));
                Assert.Equal("Lv" + EquipRow(piece.tempid).ToString(eEquipDataPropert.NeedLevel), Text("TipsPanel/PublicInfor/LabeEquipUnlcokLevel"));
                // Only the prefix of the first main-stat label is checked.
                Assert.StartsWith("*<400", Text("TipsPanel/BagEquipTipPanel/BagEquipInfor/Table/FirstAreaTip/LabeEquipFirstAreaT1"));
                CloseTip();

                // A worn piece's tip, with its unload button.
                GameDef.Goods wornPiece = Held(1).First();
                // Worn slots are clicked by path, since each EquipType slot has its own name.
                Assert.Equal("ok", GameClient.Do("click BagPanel OnBodyEquipItemClick EquipArea/EquipType" + SlotOf(wornPiece.tempid)));
                WaitTip();
                Assert.Equal("*<" + wornPiece.tempid + ">*", Text("TipsPanel/BodyEquipTipPanel/LabelNameAndOther"));
                Assert.NotNull(GameClient.UI("TipsPanel/BodyEquipTipPanel/ButtonUnLoad"));
                CloseTip();

                // Sort: the equipment cells by quality, best first.
                Assert.Equal("ok", GameClient.Do("click BagPanel BtnBaseSort"));
                Wait(() => Cells(EquipGrid).Count == Held(2).Count, "the sorted cells");
                List<int> qualities = Cells(EquipGrid).Select(c => EquipRow(int.Parse(Text(c, "LabelSid"))).ToInt(eEquipDataPropert.Quality)).ToList();
                Assert.Equal(qualities.OrderByDescending(q => q), qualities);

                // The property tab and its detail page.
                Assert.Equal("ok", GameClient.Do("click BagPanel OnBtnMainTitelClick ButtonMainTitle2"));
                // Switching to the property tab hides BagInforPanel, and switching back below
                // shows it again.
                Assert.Null(GameClient.UI("BagPanel/BagInforPanel"));
                Assert.Equal(PlayerInt(ePlayerDynPropert.Strengt).ToString(), Text("BagPanel/PropertyInforPanel/PropertyBaseInforPanel/LabelForceValue"));
                Assert.Equal("ok", GameClient.Do("click BagPanel OnBtnPropertyTitelClick PropertyInforPanel/ButtonProperty2"));
                Assert.NotNull(GameClient.UI("BagPanel/PropertyInforPanel/PropertyDetailInforPanel/LabelMoveSpeedValue"));
                Assert.Null(GameClient.UI("BagPanel/PropertyInforPanel/PropertyBaseInforPanel"));
                Assert.Equal("ok", GameClient.Do("click BagPanel OnBtnMainTitelClick ButtonMainTitle1"));
                Assert.NotNull(GameClient.UI("BagPanel/BagInforPanel"));
            }
            finally
            {
                CloseBag();
            }
        }

        /// <summary>
        /// Gathers three pieces before opening the bag, since Give waits and dismisses pop-ups on
        /// its own: one fitting an empty slot, one for another class (sid 61005 if none held), and
        /// one above the role's level (sid 61006 if none held).
        /// </summary>
        [Fact]
        public void EquipAndReplaceMoveThePiecesAndRefuseAnotherClassOrAHigherLevel()
        {
            GameClient.LoginToCity();
            GameDef.Goods free = FittingPiece(false);
            GameDef.Goods other = Held(2).FirstOrDefault(g => EquipRow(g.tempid).ToInt(eEquipDataPropert.NeedEntityProfession) != PlayerInt(ePlayerDynPropert.Profession)
                && EquipRow(g.tempid).ToInt(eEquipDataPropert.NeedEntityProfession) != (int)eEntityProfession.ALL) ?? Give(2, 61005);
            GameDef.Goods high = Held(2).FirstOrDefault(g => EquipRow(g.tempid).ToInt(eEquipDataPropert.NeedLevel) > PlayerInt(ePlayerDynPropert.Level)) ?? Give(2, 61006);
            OpenBag();
            try
            {
                // Into an empty slot: Equip.
                int slot = SlotOf(free.tempid);
                ClickBagCell(EquipGrid, free.guid);
                Assert.NotNull(GameClient.UI("TipsPanel/PublicInfor/ButtonEquip"));
                Assert.Equal("ok", GameClient.Do("click TipsPanel OnEquipBtnClick"));
                // Equip is done only when the slot shows the piece and its bag cell is gone. The
                // server must then hold it in container 1.
                Wait(() => Text("BagPanel/EquipArea/EquipType" + slot + "/LabelName") == "*<" + free.tempid + ">*"
                    && Cell(EquipGrid, free.guid) == null, "the equipped piece");
                Assert.Equal(1, HeldGoods(free.guid).container);
                Assert.NotNull(GameClient.UI("BagPanel/EquipArea/EquipType" + slot + "/SpritePic"));

                // Onto a worn slot: Replace, the worn piece comes back to the bag.
                GameDef.Goods next = FittingPiece(true);
                slot = SlotOf(next.tempid);
                // The piece currently in that slot, which Replace should send back to the bag.
                GameDef.Goods old = Held(1).First(g => SlotOf(g.tempid) == slot);
                ClickBagCell(EquipGrid, next.guid);
                Assert.NotNull(GameClient.UI("TipsPanel/PublicInfor/ButtonReplace"));
                // The replace tip shows the worn piece it compares against.
                Assert.Equal("*<" + old.tempid + ">*", Text("TipsPanel/BagEquipTipPanel/BodyEquipCompareInfor/LabelNameAndOther"));
                Assert.Equal("ok", GameClient.Do("click TipsPanel OnReplaceBtnClick"));
                Wait(() => Text("BagPanel/EquipArea/EquipType" + slot + "/LabelName") == "*<" + next.tempid + ">*"
                    && Cell(EquipGrid, old.guid) != null && Cell(EquipGrid, next.guid) == null, "the replaced piece");
                Assert.Equal(1, HeldGoods(next.guid).container);
                Assert.Equal(2, HeldGoods(old.guid).container);
                Assert.NotNull(Items.GetUseEquip(next.guid));

                // Another class's piece and a piece above the role's level are refused with the code's boxes.
                foreach (KeyValuePair<GameDef.Goods, string> refused in new Dictionary<GameDef.Goods, string> { { other, "*<28535>*" }, { high, "*<28534>*" } })
                {
                    ClickBagCell(EquipGrid, refused.Key.guid);
                    // Depending on whether the piece's slot is worn, the tip offers Replace or
                    // Equip, so whichever button is present is clicked.
                    GameClient.Do("click TipsPanel " + (GameClient.UI("TipsPanel/PublicInfor/ButtonReplace") != null ? "OnReplaceBtnClick" : "OnEquipBtnClick"));
                    Wait(() => GameClient.UI("MessageBoxPanel") != null, "the refusal box");
                    Assert.EndsWith(refused.Value, Text("MessageBoxPanel/LabelInfo"));
                    GameClient.Do("click MessageBoxPanel OnBtnOKClick");
                    Wait(() => GameClient.UI("MessageBoxPanel") == null, "no box");
                    CloseTip();
                    // After a refusal the piece is still in the equipment bag on the server.
                    Assert.Equal(2, HeldGoods(refused.Key.guid).container);
                }
            }
            finally
            {
                CloseBag();
            }
        }

        /// <summary>
        /// Checks unequip, then that unequip is refused once the equipment bag holds BagRoom
        /// pieces.
        /// </summary>
        [Fact]
        public void UnequipPutsThePieceBackAndIsRefusedWithEightyPiecesInTheBag()
        {
            GameClient.LoginToCity();
            if (Held(1).Count == 0)
            {
                // With nothing worn, one fitting piece is moved to container 1 on the server. The
                // update pushed below carries only its guid and the new container.
                GameDef.Goods piece = FittingPiece(false);
                lock (GameClient.Server.World.Sync)
                    piece.container = 1;
                GameClient.Server.Push(Role, MsgId.eMsgType.S2C_Goods_Update, new GameMsg.MsgS2C_Goods_Update { goods = new GameDef.Goods { guid = piece.guid, container = 1 } });
                Wait(() => Items.GetUseEquip(piece.guid) != null, "the worn piece");
            }
            OpenBag();
            // Declared outside the try so the finally can remove whatever was added.
            List<GameDef.Goods> fill = new List<GameDef.Goods>();
            try
            {
                GameDef.Goods worn = Held(1).First();
                int slot = SlotOf(worn.tempid);
                Assert.Equal("ok", GameClient.Do("click BagPanel OnBodyEquipItemClick EquipArea/EquipType" + slot));
                WaitTip();
                Assert.Equal("ok", GameClient.Do("click TipsPanel OnUnLoadBtnClick"));
                Wait(() => Cell(EquipGrid, worn.guid) != null, "the unloaded piece");
                // An emptied slot has no picture and blank guid and name labels.
                Assert.Null(GameClient.UI("BagPanel/EquipArea/EquipType" + slot + "/SpritePic"));
                Assert.Equal("", GameClient.UI("BagPanel/EquipArea/EquipType" + slot).transform.Find("LabelGuid").GetComponent<UILabel>().text);
                Assert.Equal("", GameClient.UI("BagPanel/EquipArea/EquipType" + slot).transform.Find("LabelName").GetComponent<UILabel>().text);
                Assert.Equal(2, HeldGoods(worn.guid).container);

                // Wear it again, then fill the bag to 80 pieces: unloading is refused with the code's box.
                ClickBagCell(EquipGrid, worn.guid);
                GameClient.Do("click TipsPanel " + (GameClient.UI("TipsPanel/PublicInfor/ButtonReplace") != null ? "OnReplaceBtnClick" : "OnEquipBtnClick"));
                Wait(() => Items.GetUseEquip(worn.guid) != null, "the piece worn again");
                GameMsg.MsgS2C_Goods_Add add = new GameMsg.MsgS2C_Goods_Add();
                // Pieces of sid 61004 are added in one lock until container 2 reaches BagRoom,
                // then sent in a single push.
                lock (GameClient.Server.World.Sync)
                    while (Role.Goods.Count(g => g.container == 2) < GameServer.Server.BagRoom)
                        fill.Add(GameClient.Server.World.AddGoods(Role, 2, 61004, 1));
                add.goods.AddRange(fill);
                GameClient.Server.Push(Role, MsgId.eMsgType.S2C_Goods_Add, add);
                Wait(() => Items.GetListData(eItemType.Equip).Count == GameServer.Server.BagRoom, "80 bag pieces");
                DismissRewards();
                Assert.Equal("ok", GameClient.Do("click BagPanel OnBodyEquipItemClick EquipArea/EquipType" + slot));
                WaitTip();
                Assert.Equal("ok", GameClient.Do("click TipsPanel OnUnLoadBtnClick"));
                Wait(() => GameClient.UI("MessageBoxPanel") != null, "the refusal box");
                // The refusal leaves the piece worn on both the server and the client.
                Assert.EndsWith("*<28892>*", Text("MessageBoxPanel/LabelInfo"));
                GameClient.Do("click MessageBoxPanel OnBtnOKClick");
                Assert.Equal(1, HeldGoods(worn.guid).container);
                Assert.NotNull(Items.GetUseEquip(worn.guid));
            }
            finally
            {
                // The filling pieces go again (S2C_Goods_Del).
                foreach (GameDef.Goods g in fill)
                {
                    lock (GameClient.Server.World.Sync)
                        Role.Goods.Remove(g);
                    GameClient.Server.Push(Role, MsgId.eMsgType.S2C_Goods_Del, new GameMsg.MsgS2C_Goods_Del { goodsguid = g.guid });
                }
                GameClient.WaitFor(() => fill.All(g => Items.GetItem(g.guid) == null));
                if (GameClient.UI("MessageBoxPanel") != null)
                    GameClient.Do("click MessageBoxPanel OnBtnOKClick");
                CloseBag();
            }
        }

        /// <summary>
        /// Stack sizes are read under the lock like all server state.
        /// </summary>
        static int HeldNum(GameDef.Goods g)
        {
            lock (GameClient.Server.World.Sync)
                return g.num;
        }

        /// <summary>
        /// Stacks are chosen with more than one item (or given as 5 and 10), so after taking one,
        /// n−1 is still at least 1.
        /// </summary>
        [Fact]
        public void UseAndSummonTakeOneFromTheStack()
        {
            GameClient.LoginToCity();
            GameDef.Goods potion = Held(4).FirstOrDefault(g => g.tempid == 63001 && g.num > 1) ?? Give(4, 63001, 5);
            GameDef.Goods fragment = Held(4).FirstOrDefault(g => g.tempid == 63002 && g.num > 1) ?? Give(4, 63002, 10);
            OpenBag();
            try
            {
                BagTab(3, GoodsGrid, eItemType.Goods);

                // Use: one potion goes, the cell shows the new count.
                int n = HeldNum(potion);
                ClickBagCell(GoodsGrid, potion.guid);
                Assert.Equal("*<63001>*", Text("TipsPanel/PublicInfor/LabelNameAndOther"));
                Assert.NotNull(GameClient.UI("TipsPanel/PublicInfor/ButtonUse"));
                Assert.Equal("ok", GameClient.Do("click TipsPanel OnUseBtnClick"));
                // With n = 5 potions, the wait ends when the cell reads "4", and the server must
                // agree.
                Wait(() => Text(Cell(GoodsGrid, potion.guid), "LabelCountNum") == (n - 1).ToString(), "the potion count");
                Assert.Equal(n - 1, HeldNum(potion));
                // The tip closes by itself once the use goes through.
                Assert.Null(GameClient.UI("TipsPanel"));

                // Summon: a fragment's tip offers call (no use); one fragment goes.
                n = HeldNum(fragment);
                ClickBagCell(GoodsGrid, fragment.guid);
                // A fragment's tip offers call instead of use.
                Assert.Null(GameClient.UI("TipsPanel/PublicInfor/ButtonUse"));
                Assert.NotNull(GameClient.UI("TipsPanel/PublicInfor/ButtonCall"));
                Assert.Equal("ok", GameClient.Do("click TipsPanel OnCallBtnClick"));
                Wait(() => Text(Cell(GoodsGrid, fragment.guid), "LabelCountNum") == (n - 1).ToString(), "the fragment count");
                Assert.Equal(n - 1, HeldNum(fragment));
            }
            finally
            {
                CloseBag();
            }
        }

        /// <summary>
        /// A stack of at least 3 is chosen (or 10 given), so three add clicks stay within the
        /// stack.
        /// </summary>
        [Fact]
        public void SellingFragmentsTakesTheChosenCountAndPaysGold()
        {
            GameClient.LoginToCity();
            GameDef.Goods fragment = Held(4).FirstOrDefault(g => g.tempid == 63002 && g.num >= 3) ?? Give(4, 63002, 10);
            OpenBag();
            try
            {
                BagTab(3, GoodsGrid, eItemType.Goods);
                // Gold and stack size are read before the sale, and the unit price comes from
                // ShopMoney in the goods table.
                int n = HeldNum(fragment), gold;
                lock (GameClient.Server.World.Sync)
                    gold = Role.Db.gold;
                int price = DataManager.GetSingel().itfGoodsDataPropert.GetProperty(63002).ToInt(eGoodsDataPropert.ShopMoney);

                ClickBagCell(GoodsGrid, fragment.guid);
                Assert.NotNull(GameClient.UI("TipsPanel/PublicInfor/ButtonSaleFrgmt"));
                Assert.Equal("ok", GameClient.Do("click TipsPanel OnFRGMT_SALEBtnClick"));
                Wait(() => GameClient.UI("BagPanel/SaleItemPopPanel") != null, "the sale box");
                Assert.Equal(n.ToString(), Text("BagPanel/SaleItemPopPanel/LabelTotalNum"));
                // Three adds and one delete must leave the chosen count at 2.
                for (int i = 0; i < 3; ++i)
                    GameClient.Do("click BagPanel OnSaleFragPopAddAndDelBtnClick SaleItemPopPanel/ButtonAdd");
                GameClient.Do("click BagPanel OnSaleFragPopAddAndDelBtnClick SaleItemPopPanel/ButtonDel");
                Assert.Equal("2", Text("BagPanel/SaleItemPopPanel/LabelNum"));

                Assert.Equal("ok", GameClient.Do("click BagPanel OnOkSaleBtnClick"));
                Assert.Null(GameClient.UI("BagPanel/SaleItemPopPanel"));
                // With n = 10 and price P, the cell must show 8 and the gold label the starting
                // gold plus 2×P, matching the server.
                Wait(() => Text(Cell(GoodsGrid, fragment.guid), "LabelCountNum") == (n - 2).ToString()
                    && Text("BagPanel/ObjPropertyInfor/LabelGold") == (gold + 2 * price).ToString(), "the count and gold");
                Assert.Equal(n - 2, HeldNum(fragment));
                lock (GameClient.Server.World.Sync)
                    Assert.Equal(gold + 2 * price, Role.Db.gold);
            }
            finally
            {
                CloseBag();
            }
        }

        /// <summary>
        /// Toggles twice, so the checkbox ends where it started.
        /// </summary>
        [Fact]
        public void TheAppearanceToggleFlipsTheCheckboxThroughTheServer()
        {
            OpenBag();
            try
            {
                for (int i = 0; i < 2; ++i)
                {
                    bool on = GameClient.UI("BagPanel/TrsCheck/Checkmark") != null;
                    Assert.Equal("ok", GameClient.Do("click BagPanel OnCheckTrsClick TrsCheck"));
                    // The checkmark must flip, the server's magic value must become 0 when it was
                    // on and 1 when it was off, and the client's IsMagic must follow.
                    Wait(() => (GameClient.UI("BagPanel/TrsCheck/Checkmark") != null) == !on, "the checkbox");
                    lock (GameClient.Server.World.Sync)
                        Assert.Equal(on ? 0 : 1, Role.Db.magic);
                    Wait(() => PlayerInt(ePlayerDynPropert.IsMagic) == (on ? 0 : 1), "the role's flag");
                }
            }
            finally
            {
                CloseBag();
            }
        }

        /// <summary>
        /// Checks the title list and detail page, and that choosing a title sends exactly one
        /// C2S_Title_Change.
        /// </summary>
        [Fact]
        public void TitlesShowTheirProgressAndTheChosenOneIsUsed()
        {
            const string TitleGrid = "BagPanel/TitleInforPanel/TitleListScrollview/Grid";
            List<string> received = new List<string>();
            OpenBag();
            try
            {
                Assert.Equal("ok", GameClient.Do("click BagPanel OnBtnMainTitelClick ButtonMainTitle3"));
                // One cell per entry in TitleEntitySys.itfDicTitleInfor.
                Wait(() => Cells(TitleGrid).Count == TitleEntitySys.itfDicTitleInfor.Count, "the title list");
                int inUse;
                List<int> owned;
                // The title in use and the owned ids are read in one lock, so they describe the
                // same moment.
                lock (GameClient.Server.World.Sync)
                {
                    inUse = Role.Db.title;
                    owned = Role.Db.titlelist.title.Select(t => t.id).ToList();
                }
                // Title cells are found by their LabelSid text.
                Func<int, GameObject> cellOf = id => Cells(TitleGrid).First(c => Text(c, "LabelSid") == id.ToString());
                AnyPlay.Property<eTitleDataPropert> row = DataManager.GetSingel().itfTitleDataPropert.GetProperty(inUse);

                // The title in use: chosen in the list, owned, its bonus; no use button.
                Assert.True(cellOf(inUse).transform.Find("BackgroundChose").gameObject.activeSelf);
                Bag.OnTitleItemClick(cellOf(inUse));
                Assert.Equal("*<" + row.ToString(eTitleDataPropert.Title_NameId) + ">*", Text("BagPanel/TitleInforPanel/TitleDetailInforPanel/LabelName"));
                Assert.Equal("*<" + row.ToString(eTitleDataPropert.Title_InstrctId) + ">*", Text("BagPanel/TitleInforPanel/TitleDetailInforPanel/LabelInstruct"));
                Assert.NotNull(GameClient.UI("BagPanel/TitleInforPanel/TitleDetailInforPanel/ObjGetTip"));
                Assert.Null(GameClient.UI("BagPanel/TitleInforPanel/TitleDetailInforPanel/ButtonUseTitle"));
                // The first added property of the title in use is shown as "+" and its value.
                tagItemAddPropert bonus = TitleEntitySys.itfDicTitleInfor[inUse].m_listAdd[0];
                Assert.Equal("+" + bonus.fVal, Text("BagPanel/TitleInforPanel/TitleDetailInforPanel/LabelPtyVal1"));

                // One not owned: its progress tip, no use button.
                int notOwned = TitleEntitySys.itfDicTitleInfor.Keys.First(id => !owned.Contains(id));
                Bag.OnTitleItemClick(cellOf(notOwned));
                Assert.NotNull(GameClient.UI("BagPanel/TitleInforPanel/TitleDetailInforPanel/ObjNotGetTip"));
                Assert.Null(GameClient.UI("BagPanel/TitleInforPanel/TitleDetailInforPanel/ButtonUseTitle"));

                // Using the title in use sends nothing; another owned one is sent and becomes the one in use.
                GameClient.Server.Log = line => { lock (received) received.Add(line); };
                GameClient.Server.Verbose = true;
                Bag.OnTitleItemClick(cellOf(inUse));
                // Using the title already in use must send nothing. The Single check below counts
                // only the later send.
                Assert.Equal("ok", GameClient.Do("click BagPanel OnUseTitleClick"));
                // Assumes the role owns at least two titles.
                int other = owned.First(id => id != inUse);
                Bag.OnTitleItemClick(cellOf(other));
                Assert.NotNull(GameClient.UI("BagPanel/TitleInforPanel/TitleDetailInforPanel/ButtonUseTitle"));
                Assert.Equal("ok", GameClient.Do("click BagPanel OnUseTitleClick"));
                Wait(() => cellOf(other).transform.Find("BackgroundChose").gameObject.activeSelf
                    && !cellOf(inUse).transform.Find("BackgroundChose").gameObject.activeSelf, "the new title chosen");
                Assert.Null(GameClient.UI("BagPanel/TitleInforPanel/TitleDetailInforPanel/ButtonUseTitle"));
                lock (GameClient.Server.World.Sync)
                    Assert.Equal(other, Role.Db.title);
                lock (received)
                    Assert.Single(received, line => line.Contains("<- C2S_Title_Change"));
                Wait(() => PlayerInt(ePlayerDynPropert.Title) == other, "the role's title");
            }
            finally
            {
                // Logging is switched off even when an assert fails.
                GameClient.Server.Verbose = false;
                GameClient.Server.Log = null;
                CloseBag();
            }
        }

        /// <summary>
        /// The depot grid path under the UI root.
        /// </summary>
        const string DepotGrid = "DepotPanel/Scroll ViewEquip/Grid";

        /// <summary>The depot from the steward's service: tap the steward, continue, the depot slot.</summary>
        static void OpenDepot()
        {
            GameClient.LoginToCity();
            GameClient.TouchNPC(901);
            Assert.Equal("ok", GameClient.Do("click NPCDialogPanel OnContinue"));
            Assert.Equal("ok", GameClient.Do("click NPCDialogPanel FunctionOne"));
            Wait(() => Text("DepotPanel/Page") == "1/20" && Cells(DepotGrid).Count == Math.Min(50, Items.GetListData(eItemType.Depot).Count), "the depot");
        }

        static void CloseDepot()
        {
            DismissRewards();
            if (GameClient.UI("MessageBoxPanel") != null)
                GameClient.Do("click MessageBoxPanel OnBtnOKClick");
            CloseTip();
            Assert.Equal("ok", GameClient.Do("click DepotPanel OnClosePanelBtnClick"));
            Wait(() => GameClient.UI("NPCDialogPanel") != null, "the NPC dialog again");
            Assert.Equal("ok", GameClient.Do("click NPCDialogPanel OnClose"));
            Wait(() => GameClient.InCity() && GameClient.UI("NPCDialogPanel") == null, "the city");
        }

        /// <summary>
        /// Checks depot paging, taking one item out, refusal when the bag is full, and taking
        /// everything out.
        /// </summary>
        [Fact]
        public void TheDepotPagesAndGivesOneOrAllItemsBack()
        {
            GameClient.LoginToCity();
            // Enough depot items for two pages.
            if (Held(5).Count <= 50)
            {
                GameMsg.MsgS2C_Goods_Add add = new GameMsg.MsgS2C_Goods_Add();
                lock (GameClient.Server.World.Sync)
                    while (Role.Goods.Count(g => g.container == 5) <= 50)
                        add.goods.Add(GameClient.Server.World.AddGoods(Role, 5, 63004, 1));
                GameClient.Server.Push(Role, MsgId.eMsgType.S2C_Goods_Add, add);
                Wait(() => Items.GetListData(eItemType.Depot).Count == Held(5).Count, "the depot items");
                DismissRewards();
            }
            OpenDepot();
            List<GameDef.Goods> fill = new List<GameDef.Goods>();
            try
            {
                int n = Held(5).Count;
                // The depot count label reads "<count>/999".
                Assert.Equal(n + "/999", Text("DepotPanel/LabelDepotNum"));

                // Paging: page 2 holds the rest; up goes back to page 1.
                Assert.Equal("ok", GameClient.Do("click DepotPanel OnDownBtnClick"));
                // Page 2 shows the rest: with 51 items, 1 cell.
                Wait(() => Text("DepotPanel/Page") == "2/20" && Cells(DepotGrid).Count == n - 50, "page 2");
                Assert.Equal("ok", GameClient.Do("click DepotPanel OnUpBtnClick"));
                Wait(() => Text("DepotPanel/Page") == "1/20" && Cells(DepotGrid).Count == 50, "page 1");

                // One item: its tip, take it down; it leaves the depot for the bag.
                GameObject first = Cells(DepotGrid).First();
                string guid = Text(first, "LabelGuid");
                int sid = int.Parse(Text(first, "LabelSid"));
                // The item is clicked by its cell's own name under the grid path.
                Assert.Equal("ok", GameClient.Do("click DepotPanel OnItemClick Scroll ViewEquip/Grid/" + first.name));
                WaitTip();
                Assert.Equal("*<" + sid + ">*", Text("TipsPanel/PublicInfor/LabelNameAndOther"));
                Assert.Equal("ok", GameClient.Do("click TipsPanel OnTakeDownBtnClick"));
                Wait(() => Text("DepotPanel/LabelDepotNum") == (n - 1) + "/999" && Cell(DepotGrid, guid) == null, "one item out");
                // Afterwards the item is outside container 5 on the server, gone from the client's
                // depot, and found by the client under its new container.
                Assert.NotEqual(5, HeldGoods(guid).container);
                Assert.Null(Items.GetDepot(guid));
                Assert.NotNull(Items.GetItem(guid, HeldGoods(guid).container));
                DismissRewards();

                // With its bag container full on the server, the answer is empty: the code's box.
                first = Cells(DepotGrid).First();
                guid = Text(first, "LabelGuid");
                GameDef.Goods held = HeldGoods(guid);
                // The bag container follows the item type: Equip goes to 2, Gem to 3, anything
                // else to 4.
                int container = ItemManager.GetItemTypeBySid(held.tempid) == eItemType.Equip ? 2 : ItemManager.GetItemTypeBySid(held.tempid) == eItemType.Gem ? 3 : 4;
                // The container is filled only on the server, with no push, so the client still
                // offers the take-down and only the server's empty answer refuses it.
                lock (GameClient.Server.World.Sync)
                    while (Role.Goods.Count(g => g.container == container) < GameServer.Server.BagRoom)
                        fill.Add(GameClient.Server.World.AddGoods(Role, container, held.tempid, 1));
                Assert.Equal("ok", GameClient.Do("click DepotPanel OnItemClick Scroll ViewEquip/Grid/" + first.name));
                WaitTip();
                Assert.Equal("ok", GameClient.Do("click TipsPanel OnTakeDownBtnClick"));
                Wait(() => GameClient.UI("MessageBoxPanel") != null, "the empty answer's box");
                Assert.EndsWith("*<28892>*", Text("MessageBoxPanel/LabelInfo"));
                GameClient.Do("click MessageBoxPanel OnBtnOKClick");
                // After the refusal the item is still in the depot on the server.
                Assert.Equal(5, HeldGoods(guid).container);
                // The filler is removed before "all out", so the whole depot fits into the bag.
                lock (GameClient.Server.World.Sync)
                    foreach (GameDef.Goods g in fill)
                        Role.Goods.Remove(g);

                // All: the depot empties into the bag.
                Assert.Equal("ok", GameClient.Do("click DepotPanel OnAllOutBtnClick"));
                Wait(() => Text("DepotPanel/LabelDepotNum") == "0/999" && Cells(DepotGrid).Count == 0, "the empty depot");
                Assert.Empty(Held(5));
                Assert.Empty(Items.GetListData(eItemType.Depot));
            }
            finally
            {
                // Removing again is harmless, because List.Remove returns false for goods already
                // gone.
                lock (GameClient.Server.World.Sync)
                    foreach (GameDef.Goods g in fill)
                        Role.Goods.Remove(g);
                // CloseDepot clears pop-ups, the box and the tip, closes the depot back to the NPC
                // dialog, closes that, and waits for the city.
                CloseDepot();
            }
        }
    }
}
