using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The forge jobs from the city: cast, recast, gem mix and inlay, body parts, skills.</summary>
    public class ForgeTests
    {
        static GameServer.PlayerState Role { get { return GameClient.DeviceRole(); } }

        /// <summary>The child of PARENT (a path under the UI root) whose LabelId (or LabelGuid) reads TEXT, by its name.</summary>
        static string ChildWith(string parent, string label, string text)
        {
            foreach (Transform t in GameClient.UI(parent).transform)
            {
                Transform l = t.Find(label);
                if (l != null && l.GetComponent<UILabel>().text == text)
                    return GameClient.Step(t);
            }
            return null;
        }

        static BagEntitySys Bag { get { return Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_BAG) as BagEntitySys; } }

        /// <summary>A piece for this test, made on the server and sent to the client as the server sends new goods (S2C_Goods_Add).</summary>
        static GameDef.Goods Give(int container, int tempId, int num = 1, int forgelev = 0, uint gem = 0)
        {
            GameServer.World w = GameClient.Server.World;
            GameDef.Goods g;
            GameMsg.MsgS2C_Goods_Add add = new GameMsg.MsgS2C_Goods_Add();
            lock (w.Sync)
            {
                g = w.AddGoods(Role, container, tempId, num);
                if (g.equip != null)
                {
                    g.equip.forgelev = forgelev;
                    if (gem != 0)
                    {
                        g.equip.gemlist = new GameDef.GemEmbed();
                        g.equip.gemlist.gem.Add(gem);
                    }
                }
                add.goods.Add(g);
                GameClient.Server.Push(Role, MsgId.eMsgType.S2C_Goods_Add, add);
            }
            Assert.True(GameClient.WaitFor(() => Bag.itfItemMgr.GetItem(g.guid) != null));
            CloseRewards();
            return g;
        }

        /// <summary>Sets the role's gold and diamonds on the server and sends them (S2C_Player_Update).</summary>
        static void SetMoney(int gold, int diam)
        {
            GameServer.World w = GameClient.Server.World;
            lock (w.Sync)
            {
                Role.Db.gold = gold;
                Role.Db.diam = diam;
                GameClient.Server.Push(Role, MsgId.eMsgType.S2C_Player_Update, new GameMsg.MsgS2C_Player_Update
                {
                    playerguid = Role.Guid,
                    gsplayer = new GameDef.GSPlayer { dbplayer = new GameDef.DBPlayer { gold = gold, diam = diam } },
                });
            }
            Assert.True(GameClient.WaitFor(() => EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Diamond") == diam.ToString()
                && EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold") == gold.ToString()));
            CloseRewards();
        }

        /// <summary>Closes the item pop-ups new goods bring in the city.</summary>
        static void CloseRewards()
        {
            GameClient.WaitFor(() => false, 0.2);
            while (GameClient.UI("ShowRewardPanel") != null)
            {
                GameClient.Do("click ShowRewardPanel OnBtnOKClick");
                GameClient.WaitFor(() => false, 0.2);
            }
        }

        /// <summary>The message box's text, or null when none is up.</summary>
        static string Box() { return GameClient.UI("MessageBoxPanel") != null ? GameClient.Label("MessageBoxPanel/LabelInfo") : null; }

        /// <summary>Presses the box's OK (or, for a yes-or-no box, yes).</summary>
        static void BoxOk()
        {
            GameClient.Do("click MessageBoxPanel OnBtnOKClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("MessageBoxPanel") == null));
        }

        /// <summary>A press on a list row: PANEL's METHOD with the row of GRID (a path under the panel) whose LabelGuid reads GUID,
        /// named on the console as the N-th row of its name.</summary>
        static void ClickRow(string panel, string method, string grid, string guid)
        {
            GameObject row = null;
            Assert.True(GameClient.WaitFor(() => (row = FindRow(panel + "/" + grid, guid)) != null));
            Assert.Equal("ok", GameClient.Do("click " + panel + " " + method + " " + grid + "/" + GameClient.Step(row.transform)));
        }

        static GameObject FindRow(string grid, string guid)
        {
            GameObject g = GameClient.UI(grid);
            if (g == null)
                return null;
            foreach (Transform t in g.transform)
            {
                Transform l = t.Find("LabelGuid");
                if (l != null && l.GetComponent<UILabel>().text == guid)
                    return t.gameObject;
            }
            return null;
        }

        /// <summary>Opens an NPC service: taps the city NPC (mapnpc row), goes on in its dialog and presses the service.</summary>
        static void OpenService(int npc, string function, string panel)
        {
            GameClient.TouchNPC(npc);
            GameClient.Do("click NPCDialogPanel OnContinue");
            Assert.Equal("ok", GameClient.Do("click NPCDialogPanel " + function));
            Assert.True(Opened(panel));
        }

        /// <summary>Closes a service panel with its close button; the NPC dialog comes back and is closed too.</summary>
        static void CloseService(string panel, string close)
        {
            Assert.Equal("ok", GameClient.Do("click " + panel + " " + close));
            Assert.True(GameClient.WaitFor(() => GameClient.UI(panel) == null && GameClient.UI("NPCDialogPanel/ButtonClose") != null));
            GameClient.Do("click NPCDialogPanel OnClose");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("NPCDialogPanel") == null && GameClient.UI("MainPanel") != null));
        }

        /// <summary>Waits for the panel's Start: its money labels are filled.</summary>
        static bool Opened(string panel) { return GameClient.WaitFor(() => !string.IsNullOrEmpty(Text(panel + "/ObjPropertyInfor/LabelGold"))); }

        static string Text(string path) { return GameClient.UI(path) != null ? GameClient.Label(path) : null; }

        [Fact]
        public void CastFeedsMaterialsIntoAPieceAndShowsItsNewLevelAndExperience()
        {
            GameClient.LoginToCity();
            // A green main-hand piece (61002: 100 to level 1, 200 to level 2) and two more at level 1 to feed it
            // (20 base + 100 = 120 each, 600 gold each); a third one has a gem set.
            GameDef.Goods target = Give(2, 61002), a = Give(2, 61002, forgelev: 1), b = Give(2, 61002, forgelev: 1), gemmed = Give(2, 61002, gem: 62001);
            // Two pieces at +10 (5520 each): one alone takes the target to its ceiling, +10 (5500).
            GameDef.Goods full1 = Give(2, 61002, forgelev: 10), full2 = Give(2, 61002, forgelev: 10);
            SetMoney(10000, 100);
            OpenService(1201, "FunctionOne", "EquipCastNewPanel");
            const string P = "EquipCastNewPanel";

            ClickRow(P, "OnEquipItemClick", "ChoseCastPanel/BagInforPanel/Scroll ViewEquip/Grid", target.guid);
            Assert.Equal("*<61002>*", Text(P + "/ChoseCastPanel/CastEquipPropertyPanel/LabelNameAndOther"));
            // A green row is framed as the bag frames green.
            Assert.Equal("base_frame63", GuiManager.GetComponentOnParent<UISprite>(FindRow(P + "/ChoseCastPanel/BagInforPanel/Scroll ViewEquip/Grid", a.guid), "Sprite").spriteName);
            GameClient.Do("click " + P + " ToCastBtnClick");
            Assert.Equal("+0", Text(P + "/ShowCastPanel/CastOperatorArea/CastOperatorInforPanel/LabelCastEquipLevel"));

            // Nothing to feed yet.
            GameClient.Do("click " + P + " OnBeginCastBtnClick");
            Assert.Contains("*<28682>*", Box());
            BoxOk();

            // Materials: both quick adds pick what they may (cleared again here); a piece with a gem is refused; two are chosen by hand.
            System.Collections.Generic.List<string> chosen = Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem<EuipCastEntitySys>(eEntitySys.E_ES_EQUIPCAST).itfListMaterialsGuid;
            GameClient.Do("click " + P + " OnFastAddBtnClick");
            Assert.NotNull(GameClient.UI(P + "/SelectMaterailPanel"));
            Assert.NotEmpty(chosen);
            Assert.DoesNotContain(gemmed.guid, chosen);
            Assert.False(chosen.Contains(full1.guid) && chosen.Contains(full2.guid), "the quick add stops at the piece's ceiling");
            GameClient.Do("click " + P + " OnContainerClick");
            GameClient.Do("click " + P + " OnOkChoiceBtnClick");
            GameClient.Do("click " + P + " OnHandAddBtnClick");
            GameClient.Do("click " + P + " OnFastAddMaterialsBtnClick");
            Assert.NotEmpty(chosen);
            Assert.False(chosen.Contains(full1.guid) && chosen.Contains(full2.guid), "the quick add stops at the piece's ceiling");
            GameClient.Do("click " + P + " OnContainerClick");
            Assert.Empty(chosen);
            ClickRow(P, "OnMaterialsItemClick", "SelectMaterailPanel/Scroll ViewEquip/Grid", gemmed.guid);
            Assert.Contains("*<28615>*", Box());
            BoxOk();
            ClickRow(P, "OnMaterialsItemClick", "SelectMaterailPanel/Scroll ViewEquip/Grid", a.guid);
            ClickRow(P, "OnMaterialsItemClick", "SelectMaterailPanel/Scroll ViewEquip/Grid", b.guid);
            Assert.Equal("1200", Text(P + "/SelectMaterailPanel/LabeSelectNeedGold"));
            GameClient.Do("click " + P + " OnOkChoiceBtnClick");
            const string Info = P + "/ShowCastPanel/CastOperatorArea/CastOperatorInforPanel/";
            Assert.Equal("+0->+1", Text(Info + "LabelCastEquipLevel"));
            Assert.Equal("170%", Text(Info + "LabelPrecent"));

            // Short of the gold: refused.
            SetMoney(1000, 100);
            GameClient.Do("click " + P + " OnBeginCastBtnClick");
            Assert.Contains("*<1000103>*", Box());
            BoxOk();
            SetMoney(10000, 100);

            // Cast, confirmed: the piece is level 1 with 140 of the 200 to level 2, the materials and 1200 gold gone.
            GameClient.Do("click " + P + " OnBeginCastBtnClick");
            Assert.Contains("*<28614>*", Box());
            BoxOk();
            Assert.True(GameClient.WaitFor(() => Text(Info + "LabelCastEquipLevel") == "+1"));
            Assert.Equal("70%", Text(Info + "LabelPrecent"));
            Assert.Equal("+5%", Text(Info + "LabePropertyAdd"));
            Assert.Equal("*<61002>*+1", Text(P + "/ShowCastPanel/CastPropertyPanel/LabelNameAndOther"));
            // Its power grows by the 5%: base(+gain).
            Assert.Equal("[2F2018]*<28000>*[-][b20000]51(+2)[-]", Text(P + "/ShowCastPanel/CastPropertyPanel/BattleForceAreaTip/LabeBattleForceT"));
            Assert.Null(Bag.itfItemMgr.GetItem(a.guid));
            lock (GameClient.Server.World.Sync)
            {
                Assert.Equal(1, target.equip.forgelev);
                Assert.Equal(140, target.equip.forgeexp);
                Assert.Equal(8800, Role.Db.gold);
                Assert.DoesNotContain(Role.Goods, g => g.guid == a.guid || g.guid == b.guid);
            }
            Assert.Equal("8800", Text(P + "/ObjPropertyInfor/LabelGold"));

            CloseService(P, "OnClosePanlBtnClick");
        }

        [Fact]
        public void CastOfAWhitePieceTakesItsLevelsFromTheWhiteColumn()
        {
            GameClient.LoginToCity();
            // A white piece (61001: 50 to level 1, 100 to level 2) fed a green one at level 1 (120).
            GameDef.Goods target = Give(2, 61001), a = Give(2, 61002, forgelev: 1);
            SetMoney(10000, 100);
            OpenService(1201, "FunctionOne", "EquipCastNewPanel");
            const string P = "EquipCastNewPanel", Info = P + "/ShowCastPanel/CastOperatorArea/CastOperatorInforPanel/";
            ClickRow(P, "OnEquipItemClick", "ChoseCastPanel/BagInforPanel/Scroll ViewEquip/Grid", target.guid);
            GameClient.Do("click " + P + " ToCastBtnClick");
            GameClient.Do("click " + P + " OnHandAddBtnClick");
            ClickRow(P, "OnMaterialsItemClick", "SelectMaterailPanel/Scroll ViewEquip/Grid", a.guid);
            GameClient.Do("click " + P + " OnOkChoiceBtnClick");
            Assert.Equal("+0->+1", Text(Info + "LabelCastEquipLevel"));
            Assert.Equal("+0%->5%", Text(Info + "LabePropertyAdd"));

            GameClient.Do("click " + P + " OnBeginCastBtnClick");
            BoxOk();
            Assert.True(GameClient.WaitFor(() => Text(Info + "LabelCastEquipLevel") == "+1"));
            Assert.Equal("70%", Text(Info + "LabelPrecent"));
            CloseService(P, "OnClosePanlBtnClick");
        }

        /// <summary>How the recast reel shows an attribute's value (EquipReCastNewPanel.GetRoundPropertyIndexObj): whole numbers, or percents.</summary>
        static string ReelValue(tagItemAddPropert a)
        {
            string[] percents = { "Evade", "Critical", "HitRate", "CritDamage" };
            return percents.Contains(a.strPptName) ? "+" + (a.fVal * 100).ToString("#0.00") + "%" : "+" + ((int)a.fVal).ToString();
        }

        /// <summary>The reel row (under ScrollViewN's grid) that shows this attribute, by its LabelName.</summary>
        static GameObject ReelRow(int reel, string name)
        {
            foreach (Transform t in GameClient.UI("EquipReCastNewPanel/ReCastOperatorPanel/PropertyScrollPanel/ScrollView" + reel + "/Grid").transform)
                if (t.Find("LabelName").GetComponent<UILabel>().text == name)
                    return t.gameObject;
            return null;
        }

        [Fact]
        public void RecastRerollsOneLineForDiamondsAndAllLinesForGold()
        {
            GameClient.LoginToCity();
            // A purple ring (61006) has three random lines from its equipRandom row; a blue piece can't be recast.
            GameDef.Goods ring = Give(2, 61006), blue = Give(2, 61003);
            SetMoney(10000, 100);
            OpenService(1201, "FunctionTwo", "EquipReCastNewPanel");
            const string P = "EquipReCastNewPanel", Op = P + "/ReCastOperatorPanel/";
            Assert.True(GameClient.WaitFor(() => FindRow(P + "/ChoseReCastPanel/Scroll ViewEquip/Grid", ring.guid) != null));
            Assert.Null(FindRow(P + "/ChoseReCastPanel/Scroll ViewEquip/Grid", blue.guid));

            ClickRow(P, "OnEquipItemClick", "ChoseReCastPanel/Scroll ViewEquip/Grid", ring.guid);
            GameClient.Do("click " + P + " ToReCastBtnClick");
            // the costs come with the server's answer to the panel's opening
            Assert.True(GameClient.WaitFor(() => GameClient.UI(Op + "ButtonAllCast") != null && Text(Op + "LabelSingleDiamond") == "10"), "the recast costs");
            Assert.Equal("5000", Text(Op + "ButtonAllCast/LabelGold"));
            Assert.Equal("10", Text(Op + "ButtonSingleCast2/LabelDiamond"));
            Assert.Null(GameClient.UI(Op + "ButtonSingleCast4"));
            Equip piece = (Equip)Bag.itfItemMgr.GetItem(ring.guid);
            System.Collections.Generic.List<tagItemAddPropert> before = piece.itfDynPropert.ToVal<System.Collections.Generic.List<tagItemAddPropert>>(eEquipDynPropert.RandPropertList);
            Assert.NotNull(ReelRow(2, before[1].strPptName));

            // Too few diamonds for one line: refused.
            SetMoney(10000, 5);
            GameClient.Do("click " + P + " OnPropertyFieldsReCastBtnClick ReCastOperatorPanel/ButtonSingleCast2");
            Assert.Contains("*<1000171>*", Box());
            BoxOk();

            // One line (the second) for 10 diamonds: the reel stops on the new attribute and its value.
            SetMoney(10000, 100);
            GameClient.Do("click " + P + " OnPropertyFieldsReCastBtnClick ReCastOperatorPanel/ButtonSingleCast2");
            Assert.True(GameClient.WaitFor(() => GameClient.UI(Op + "ButtonAllCastNot") != null));
            Assert.True(GameClient.WaitFor(() => GameClient.UI(Op + "ButtonAllCast") != null, 8));
            System.Collections.Generic.List<tagItemAddPropert> one = piece.itfDynPropert.ToVal<System.Collections.Generic.List<tagItemAddPropert>>(eEquipDynPropert.RandPropertList);
            lock (GameClient.Server.World.Sync)
            {
                Assert.Equal(90, Role.Db.diam);
                Assert.Equal(ItemManager.GetEquipAddPptOnSrvData(ring.equip.attrlist.attrs[1].index, 0, 0).strPptName, one[1].strPptName);
            }
            Assert.Equal(ReelValue(one[1]), ReelRow(2, one[1].strPptName).transform.Find("LabelProtyValue").GetComponent<UILabel>().text);
            Assert.Equal("90", Text(P + "/ObjPropertyInfor/LabelDiamond"));

            // All lines: refused without the gold, then done for 5000 gold; every reel shows its new line.
            SetMoney(4000, 90);
            GameClient.Do("click " + P + " OnAllReCastBtnClick");
            Assert.Contains("*<1000103>*", Box());
            BoxOk();
            SetMoney(10000, 90);
            GameClient.Do("click " + P + " OnAllReCastBtnClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI(Op + "ButtonAllCastNot") != null));
            Assert.True(GameClient.WaitFor(() => GameClient.UI(Op + "ButtonAllCast") != null, 12));
            System.Collections.Generic.List<tagItemAddPropert> all = piece.itfDynPropert.ToVal<System.Collections.Generic.List<tagItemAddPropert>>(eEquipDynPropert.RandPropertList);
            for (int i = 0; i < 3; ++i)
                Assert.Equal(ReelValue(all[i]), ReelRow(i + 1, all[i].strPptName).transform.Find("LabelProtyValue").GetComponent<UILabel>().text);
            lock (GameClient.Server.World.Sync)
                Assert.Equal(5000, Role.Db.gold);

            CloseService(P, "OnCloseBtnClick");
        }

        [Fact]
        public void BodyPartBlessingRaisesALevelOrFailsAndStopsAtTheTop()
        {
            GameClient.LoginToCity();
            SetMoney(100000, 1000);
            int lev;
            lock (GameClient.Server.World.Sync)
                lev = Role.Db.partlist.lev[0];
            OpenService(1201, "FunctionThree", "BodyPartStrengthNewPanel");
            const string P = "BodyPartStrengthNewPanel", Area = P + "/ShowArea/";
            GameClient.Do("click " + P + " OnBodyPartClick EquipArea/EquipType0");
            Assert.Equal(lev + "->" + (lev + 1), Text(Area + "ObjLvAndPropertyTip/LabePartLvTip"));
            Assert.Equal((1000 * (lev + 1)).ToString(), Text(Area + "ObjGoldStrengthProbtyTip/LabelGold"));
            Assert.Equal((10 * (lev + 1)).ToString(), Text(Area + "ObjDiamondStrengthProbtyTip/LabelDiamond"));
            try
            {
                // Diamonds, and the blessing takes: one level up.
                GameClient.Server.BlessSucceeds = chance => true;
                GameClient.Do("click " + P + " OnDiamondStrengthClick");
                Assert.True(GameClient.WaitFor(() => GameClient.UI(Area + "LabelSuccess") != null, 5));
                Assert.Equal((lev + 1).ToString(), Text(Area + "ObjLvAndPropertyTip/LabeLv"));
                Assert.Equal((lev + 1).ToString(), Text(P + "/EquipArea/EquipType0/LabelLv"));
                lock (GameClient.Server.World.Sync)
                {
                    Assert.Equal(lev + 1, Role.Db.partlist.lev[0]);
                    Assert.Equal(1000 - 10 * (lev + 1), Role.Db.diam);
                }

                // Gold, and it fails: the gold is spent, the level stays.
                GameClient.Server.BlessSucceeds = chance => false;
                GameClient.Do("click " + P + " OnGoldStrengthClick");
                Assert.True(GameClient.WaitFor(() => GameClient.UI(Area + "LabelLose") != null, 5));
                lock (GameClient.Server.World.Sync)
                {
                    Assert.Equal(lev + 1, Role.Db.partlist.lev[0]);
                    Assert.Equal(100000 - 1000 * (lev + 2), Role.Db.gold);
                }
            }
            finally { GameClient.Server.BlessSucceeds = chance => new System.Random().Next(10000) < chance; }

            // Short of gold: the box, and no blessing starts.
            SetMoney(10, 1000);
            GameClient.Do("click " + P + " OnGoldStrengthClick");
            Assert.NotNull(Box());
            BoxOk();
            Assert.Null(GameClient.UI(Area + "Slider"));

            // A part at the top level (12) offers no blessing.
            lock (GameClient.Server.World.Sync)
            {
                Role.Db.partlist.lev[1] = 12;
                GameDef.DBPlayer part = new GameDef.DBPlayer { partlist = new GameDef.PartList() };
                part.partlist.lev.AddRange(Role.Db.partlist.lev);
                GameClient.Server.Push(Role, MsgId.eMsgType.S2C_Player_Update, new GameMsg.MsgS2C_Player_Update { playerguid = Role.Guid, gsplayer = new GameDef.GSPlayer { dbplayer = part } });
            }
            Assert.True(GameClient.WaitFor(() => Text(P + "/EquipArea/EquipType1/LabelMaxTip") != null));
            GameClient.Do("click " + P + " OnBodyPartClick EquipArea/EquipType1");
            Assert.Equal("12级最大", Text(Area + "ObjLvAndPropertyTip/LabePartLvTip"));
            Assert.NotNull(GameClient.UI(Area + "ButtonGoldStrengthNot"));
            Assert.Null(GameClient.UI(Area + "ButtonGoldStrength"));

            CloseService(P, "OnClosePanelBtnClick");
        }

        static int GemCount(int tempId)
        {
            lock (GameClient.Server.World.Sync)
                return Role.Goods.Where(g => g.container == 3 && g.tempid == tempId).Sum(g => g.num);
        }

        [Fact]
        public void GemMixTurnsThreeGemsIntoOneOfTheNextLevelForGoldOrFewerForDiamonds()
        {
            GameClient.LoginToCity();
            // A stack of five level-1 gems (64101, next level 64102; only this test uses them).
            Assert.Equal(0, GemCount(64101));
            GameDef.Goods stack = Give(3, 64101, 5);
            int up = GemCount(64102);
            SetMoney(10000, 100);
            OpenService(1202, "FunctionOne", "GemMixAndMosaicPanel");
            const string P = "GemMixAndMosaicPanel", Mix = P + "/GemMixPanel/", Gems = "ObjBagDiamondPanel/Scroll ViewGem/Grid";

            // Staged from its tip (take in): three in the slots, the next level's gem shown, the gold mix offered.
            ClickRow(P, "OnScrollGemItemClick", Gems, stack.guid);
            Assert.True(GameClient.WaitFor(() => GameClient.UI("TipsPanel/PublicInfor/ButtonTakeIn") != null));
            GameClient.Do("click TipsPanel OnTakeInBtnClick");
            Assert.NotNull(GameClient.UI(Mix + "GemMixMaterials3/SpritePic"));
            Assert.Equal("icon_64102", GameClient.UI(Mix + "GemMixFinalArea/SpritePic").GetComponent<UISprite>().spriteName);
            Assert.NotNull(GameClient.UI(Mix + "ButtonBeginCast"));
            GameClient.Do("click " + P + " OnMixBtnClick");
            Assert.True(GameClient.WaitFor(() => GemCount(64101) == 2 && GemCount(64102) == up + 1));
            CloseRewards();
            Assert.True(GameClient.WaitFor(() => FindRow(P + "/" + Gems, stack.guid).transform.Find("LabelOverLay").GetComponent<UILabel>().text == "2"));
            Assert.Null(GameClient.UI(Mix + "ButtonBeginCast"));

            // Two left: only the quick mix, for the price the client shows (28 diamonds for the one missing gem).
            ClickRow(P, "OnScrollGemItemClick", Gems, stack.guid);
            GameClient.Do("click TipsPanel OnTakeInBtnClick");
            Assert.Null(GameClient.UI(Mix + "GemMixMaterials3/SpritePic"));
            Assert.NotNull(GameClient.UI(Mix + "ButtonFastCast"));
            GameClient.Do("click " + P + " OnFastMixBtnClick");
            Assert.Contains("*<28560>*", Box());
            BoxOk();
            Assert.True(GameClient.WaitFor(() => GemCount(64101) == 0 && GemCount(64102) == up + 2));
            CloseRewards();
            Assert.True(GameClient.WaitFor(() => Text(P + "/ObjPropertyInfor/LabelDiamond") == "72"));
            Assert.False(FindRow(P + "/" + Gems, stack.guid).activeSelf);

            // More gems from the gem shop: the shop opens on its gem tab in place of this panel.
            GameClient.Do("click " + P + " OnBuyGemBtnClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("ShopPanel") != null && GameClient.UI(P) == null));
            Assert.Equal(eShopChildPanelType.E_GemShop, GameClient.UI("ShopPanel").GetComponent<ShopPanel>().itfShopChildPanelType);
            CloseService("ShopPanel", "OnCloseClick");
        }

        [Fact]
        public void GemQuickMixIsRefusedWithoutTheDiamonds()
        {
            GameClient.LoginToCity();
            // One or two level-1 gems (62003; a new role has two in its depot): no gold mix, and the quick mix's 28 diamonds for each missing gem are more than 20.
            if (GemCount(62003) == 0)
                Give(3, 62003);
            int had = GemCount(62003);
            GameDef.Goods gem;
            lock (GameClient.Server.World.Sync)
                gem = Role.Goods.First(g => g.container == 3 && g.tempid == 62003);
            SetMoney(10000, 20);
            OpenService(1202, "FunctionOne", "GemMixAndMosaicPanel");
            const string P = "GemMixAndMosaicPanel";
            ClickRow(P, "OnScrollGemItemClick", "ObjBagDiamondPanel/Scroll ViewGem/Grid", gem.guid);
            Assert.True(GameClient.WaitFor(() => GameClient.UI("TipsPanel/PublicInfor/ButtonTakeIn") != null));
            GameClient.Do("click TipsPanel OnTakeInBtnClick");
            Assert.Null(GameClient.UI(P + "/GemMixPanel/ButtonBeginCast"));
            GameClient.Do("click " + P + " OnFastMixBtnClick");
            Assert.Contains("*<1000104>*", Box());
            BoxOk();
            Assert.Equal(had, GemCount(62003));
            CloseService(P, "OnClosePanlBtnClick");
        }

        [Fact]
        public void GemInlayFillsAHoleAndRemovalEmptiesIt()
        {
            GameClient.LoginToCity();
            // A green main-hand piece with two holes (61002) and two level-3 gems (64103; only this test uses them).
            int had = GemCount(64103);
            GameDef.Goods piece = Give(2, 61002), gems = Give(3, 64103, 2);
            OpenService(1202, "FunctionTwo", "GemMixAndMosaicPanel");
            const string P = "GemMixAndMosaicPanel", Mosaic = P + "/GemMosaicPanel/";

            // The piece goes in from its tip (take in); the gem list comes up.
            ClickRow(P, "OnEquipClick", "ObjBagEquipPanel/Scroll ViewEquip/Grid", piece.guid);
            Assert.True(GameClient.WaitFor(() => GameClient.UI("TipsPanel/PublicInfor/ButtonTakeIn") != null));
            GameClient.Do("click TipsPanel OnTakeInBtnClick");
            Assert.NotNull(GameClient.UI(Mosaic + "EquipMosaicFinalArea/SpritePic"));
            Assert.Null(GameClient.UI(Mosaic + "EquipMosaicMaterials1/SpritePic"));
            Assert.NotNull(GameClient.UI(P + "/ObjBagDiamondPanel"));

            // Inlay from the gem's tip (mosaic): the first hole shows the gem.
            ClickRow(P, "OnScrollGemItemClick", "ObjBagDiamondPanel/Scroll ViewGem/Grid", gems.guid);
            Assert.True(GameClient.WaitFor(() => GameClient.UI("TipsPanel/PublicInfor/ButtonMosaic") != null));
            GameClient.Do("click TipsPanel OnMosaicBtnClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI(Mosaic + "EquipMosaicMaterials1/SpritePic") != null));
            Assert.Equal("icon_64103", GameClient.UI(Mosaic + "EquipMosaicMaterials1/SpritePic").GetComponent<UISprite>().spriteName);
            Assert.NotNull(GameClient.UI(Mosaic + "EquipMosaicFinalArea/objGem1/SpriteGem"));
            lock (GameClient.Server.World.Sync)
            {
                Assert.Equal(new uint[] { 64103 }, piece.equip.gemlist.gem);
                Assert.Equal(had + 1, GemCount(64103));
            }

            // Removal from the hole's tip (take down): the hole is empty and the gem back in the bag.
            GameClient.Do("click " + P + " OnMosaicHoleClick GemMosaicPanel/EquipMosaicMaterials1");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("TipsPanel/PublicInfor/ButtonTakeDown") != null));
            GameClient.Do("click TipsPanel OnTakeDownBtnClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI(Mosaic + "EquipMosaicMaterials1/SpritePic") == null));
            Assert.Null(GameClient.UI(Mosaic + "EquipMosaicFinalArea/objGem1/SpriteGem"));
            lock (GameClient.Server.World.Sync)
            {
                Assert.Empty(piece.equip.gemlist.gem);
                Assert.Equal(had + 2, GemCount(64103));
            }
            // The empty hole has nothing to take down: no tip.
            GameClient.Do("click " + P + " OnMosaicHoleClick GemMosaicPanel/EquipMosaicMaterials1");
            Assert.False(GameClient.WaitFor(() => GameClient.UI("TipsPanel") != null, 1));

            CloseService(P, "OnClosePanlBtnClick");
        }

        [Fact]
        public void GemInlayIsNotOfferedForAPieceWithEveryHoleSet()
        {
            GameClient.LoginToCity();
            // A blue piece with one hole (61003), a gem set in it, and a gem to offer.
            GameDef.Goods piece = Give(2, 61003, gem: 62001), gem = Give(3, 62002);
            OpenService(1202, "FunctionTwo", "GemMixAndMosaicPanel");
            const string P = "GemMixAndMosaicPanel";
            ClickRow(P, "OnEquipClick", "ObjBagEquipPanel/Scroll ViewEquip/Grid", piece.guid);
            Assert.True(GameClient.WaitFor(() => GameClient.UI("TipsPanel/PublicInfor/ButtonTakeIn") != null));
            GameClient.Do("click TipsPanel OnTakeInBtnClick");
            Assert.Equal("icon_62001", GameClient.UI(P + "/GemMosaicPanel/EquipMosaicMaterials1/SpritePic").GetComponent<UISprite>().spriteName);

            // The gem's tip offers no mosaic; the holes the piece lacks open no tip.
            ClickRow(P, "OnScrollGemItemClick", "ObjBagDiamondPanel/Scroll ViewGem/Grid", gem.guid);
            Assert.True(GameClient.WaitFor(() => Text("TipsPanel/PublicInfor/LabelNameAndOther") == "*<62002>*"));
            Assert.Null(GameClient.UI("TipsPanel/PublicInfor/ButtonMosaic"));
            GameClient.Do("click TipsPanel OnBackClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("TipsPanel") == null));
            GameClient.Do("click " + P + " OnMosaicHoleClick GemMosaicPanel/EquipMosaicMaterials2");
            Assert.False(GameClient.WaitFor(() => GameClient.UI("TipsPanel") != null, 1));
            lock (GameClient.Server.World.Sync)
                Assert.Equal(new uint[] { 62001 }, piece.equip.gemlist.gem);

            CloseService(P, "OnClosePanlBtnClick");
        }

        [Fact]
        public void SkillsListTheClassSkillsWithTheirLocksAndEquipOneInASlot()
        {
            GameClient.LoginToCity();
            // The class's skills (skill.txt): 90C2 for the slot at level 1, 90C3 at level 30 (C = the class).
            int occu;
            lock (GameClient.Server.World.Sync)
                occu = Role.Db.occuid;
            // A class taken after login (another test's class change) has its skill slots on the client from the next login.
            if (Global.GetSingel().itfMianPlayer.GetPlayerOccuSkill((eEntityProfession)occu) == null)
            {
                GameClient.SignIn();
                GameClient.EnterFirstServer();
                Assert.True(GameClient.WaitFor(GameClient.InCity, 30));
            }
            string freeId = (9002 + 10 * occu).ToString(), lockedId = (9003 + 10 * occu).ToString();
            // Below level 30 (other tests may have raised it).
            if (int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Level")) >= 30)
            {
                GameClient.Server.SetLevel(Role, 29);
                Assert.True(GameClient.WaitFor(() => EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Level") == "29"));
            }
            Assert.Equal("ok", GameClient.Do("click MainPanel OnSkillBtnClick"));
            Assert.True(Opened("SkillPanel"));

            // Slot 2 (Initiative1) lists the class's skills for that slot, the level-30 one locked.
            GameClient.Do("click SkillPanel OnActiveBtnClick ObjCheckSkillPanel/ButtonAcSkill2");
            Assert.NotNull(GameClient.UI("SkillPanel/ActiveSkillChoosePanel"));
            string list = "SkillPanel/ActiveSkillChoosePanel";
            string locked = ChildWith(list, "LabelId", lockedId), free = ChildWith(list, "LabelId", freeId);
            Assert.NotNull(GameClient.UI(list + "/" + locked + "/BackgroundLock"));
            Assert.Null(GameClient.UI(list + "/" + free + "/BackgroundLock"));

            // A locked skill: its level shows and no equip button.
            GameClient.Do("click SkillPanel OnAcChoseSkillItemBtnClick ActiveSkillChoosePanel/" + locked);
            Assert.Equal("*<28523>*:30", Text(list + "/LabelLockTip"));
            Assert.Null(GameClient.UI(list + "/ButtonEquipmentAcSkill"));

            // An unlocked one goes in the slot through the server.
            GameClient.Do("click SkillPanel OnAcChoseSkillItemBtnClick ActiveSkillChoosePanel/" + free);
            Assert.NotNull(GameClient.UI(list + "/ButtonEquipmentAcSkill/BackgroundLight"));
            GameClient.Do("click SkillPanel OnEquipSkillBtnClick ActiveSkillChoosePanel/ButtonEquipmentAcSkill");
            Assert.True(GameClient.WaitFor(() => Text("SkillPanel/ObjCheckSkillPanel/ButtonAcSkill2/Label") == "*<" + freeId + ">*"));
            Assert.Null(GameClient.UI(list));
            lock (GameClient.Server.World.Sync)
                Assert.Equal(int.Parse(freeId), Role.Db.skilllist.skill.First(k => k.occu == occu).skill_a02);

            // The same skill again: the button stays plain and its click sends nothing.
            GameClient.Do("click SkillPanel OnActiveBtnClick ObjCheckSkillPanel/ButtonAcSkill2");
            Assert.NotNull(GameClient.UI(list + "/" + free + "/BackgroundLight"));
            Assert.NotNull(GameClient.UI(list + "/ButtonEquipmentAcSkill/Background"));
            GameClient.Do("click SkillPanel OnEquipSkillBtnClick ActiveSkillChoosePanel/ButtonEquipmentAcSkill");
            Assert.NotNull(GameClient.UI(list));

            GameClient.Do("click SkillPanel OnCloseActiveChoosePanelBtnClick");

            // The passive list: the class's passive skills, the level-40 one locked; the level-1 one goes in passive slot 1.
            string passive = (9005 + 10 * occu).ToString(), plist = "SkillPanel/PassiveSkillChoosePanel";
            GameClient.Do("click SkillPanel OnPassiveBtnClick ObjCheckSkillPanel/ButtonPasSkill1");
            Assert.NotNull(GameClient.UI(plist + "/" + ChildWith(plist, "LabelId", (9006 + 10 * occu).ToString()) + "/BackgroundLock"));
            GameClient.Do("click SkillPanel OnPasChoseSkillItemBtnClick PassiveSkillChoosePanel/" + ChildWith(plist, "LabelId", passive));
            Assert.Equal("*<28524>*", Text(plist + "/LabelSkillLockTip"));
            GameClient.Do("click SkillPanel OnEquipSkillBtnClick PassiveSkillChoosePanel/ButtonEquipmentPasSkill");
            Assert.True(GameClient.WaitFor(() => Text("SkillPanel/ObjCheckSkillPanel/ButtonPasSkill1/Label") == "*<" + passive + ">*"));
            lock (GameClient.Server.World.Sync)
                Assert.Equal(int.Parse(passive), Role.Db.skilllist.skill.First(k => k.occu == occu).skill_p01);

            GameClient.Do("click SkillPanel OnCloseBtnClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("MainPanel") != null && GameClient.UI("SkillPanel") == null));
        }
    }
}
