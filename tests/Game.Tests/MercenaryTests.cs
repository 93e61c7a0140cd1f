/*
 * Drives the client's mercenary screens through GameClient click commands and checks each result
 * in three places: the UI labels, the client's MercenaryEntitySys lists, and the role's records on
 * the server, read under World.Sync. Every test starts with Roster, which logs into the city, sets
 * the role's mercenaries and 100000 gold, pushes both to the client and waits until the client
 * holds them. The gold figures asserted later are measured from that 100000. OpenPanel then opens
 * the list and waits for its rows, and BackToCity closes the panel and clears reward popups so the
 * next test starts in the city. Rows are found by their guid label rather than by position,
 * because the panels sort their lists.
 */
using System.Collections.Generic;
using System.Linq;
using GameDef;
using GameServer;
using MsgId;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The mercenary jobs (MercenaryPanel, MercenaryStrengthPanel, MercenaryMixPanel) against the server stand-in.</summary>
    public class MercenaryTests
    {
        /// <summary>
        /// Path of the list grid relative to a panel root; MercenaryPanel, MercenaryStrengthPanel
        /// and MercenaryMixPanel all use it.
        /// </summary>
        const string ListGrid = "MercenaryListPanel/MercenaryListScrollview/Grid";

        /// <summary>
        /// Fetched again on every access from the main player's system manager. The `as` cast
        /// yields null if the system is of another type.
        /// </summary>
        static MercenaryEntitySys Sys
        {
            get { return Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY) as MercenaryEntitySys; }
        }

        /// <summary>
        /// Returns null while no message box is up. This lets wait conditions test Box() != null
        /// before calling Contains or EndsWith on the text.
        /// </summary>
        static string Box() { return GameClient.UI("MessageBoxPanel") != null ? GameClient.Label("MessageBoxPanel/LabelInfo") : null; }

        /// <summary>
        /// The dynamic property is held as a string, so it is parsed here; int.Parse throws if the
        /// text is not a number.
        /// </summary>
        static int Gold() { return int.Parse(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "Gold")); }

        static bool Active(string path) { return GameClient.UI(path) != null; }

        /// <summary>The role the client plays, on the server.</summary>
        static PlayerState Me()
        {
            // Maps the client's main player to its server record through the GUID dynamic
            // property.
            return GameClient.Server.World.FindPlayer(EntityManager.GetEntityDynPptVal(Global.GetSingel().itfMianPlayer, "GUID"));
        }

        /// <summary>
        /// In the city, with the role's roster on the server replaced by these mercenaries (npc id, team flag,
        /// strengthen level, level) and 100000 gold, both sent to the client as the server sends them.
        /// </summary>
        static List<MercenaryInfoForClient> Roster(params int[][] mercs)
        {
            // Logs in first, so the roster replaces whatever the login gave the role.
            GameClient.LoginToCity();
            PlayerState p = Me();
            World w = GameClient.Server.World;
            List<MercenaryInfoForClient> list;
            // Server state is only touched under World.Sync, including the pushes, so the client
            // gets the roster and the gold exactly as they stand after the edit.
            lock (w.Sync)
            {
                // Cleared first, so the role holds only the listed mercenaries.
                p.Mercenaries.Clear();
                foreach (int[] m in mercs)
                {
                    MercenaryInfoForClient info = w.AddMercenary(p, m[0]);
                    // Missing entries take defaults: flag 0, strengthen level 0, level 1. For
                    // example, {71002, 0, 0, 2} gives flag 0, strengthen 0, level 2, and {71003,
                    // 1} gives flag 1 with the other defaults.
                    info.flag = m.Length > 1 ? m[1] : 0;
                    info.strenthlv = m.Length > 2 ? m[2] : 0;
                    info.lv = m.Length > 3 ? m[3] : 1;
                }
                // The snapshot is taken inside the lock. Tests index it as r[0], r[1] and so on,
                // in the order the arguments were given.
                list = p.Mercenaries.ToList();
                p.Db.gold = 100000;
                GameMsg.MsgS2C_Mercenary_AnswerData data = new GameMsg.MsgS2C_Mercenary_AnswerData();
                data.data.AddRange(p.Mercenaries);
                // The roster push is asserted to succeed. The gold update that follows carries
                // only the gold field.
                Assert.True(GameClient.Server.Push(p, eMsgType.S2C_Mercenary_AnswerData, data));
                GameClient.Server.Push(p, eMsgType.S2C_Player_Update, new GameMsg.MsgS2C_Player_Update
                {
                    playerguid = p.Guid,
                    gsplayer = new GSPlayer { dbplayer = new DBPlayer { gold = p.Db.gold } },
                });
            }
            // Waits for the gold and for every guid to be known to the client. A count check alone
            // could pass while some entries were still missing.
            Assert.True(GameClient.WaitFor(() => Gold() == 100000 && Sys.itfListTagMercenaryInfor.Count == list.Count
                && list.All(m => Sys.GetMercyByGuid(m.guid) != null)),
                "roster not in: gold " + Gold() + ", " + Sys.itfListTagMercenaryInfor.Count + " of " + list.Count + " mercenaries");
            CloseRewards();
            return list;
        }

        /// <summary>Presses OK on the reward popup (a gold gain in the city shows one) until it is gone.</summary>
        static void CloseRewards()
        {
            // Ten presses at most, so a popup that never closes fails the Assert.Null below and
            // does not loop forever.
            for (int i = 0; i < 10 && GameClient.UI("ShowRewardPanel") != null; ++i)
                Click("ShowRewardPanel", "OnBtnOKClick");
            Assert.Null(GameClient.UI("ShowRewardPanel"));
        }

        static MercenaryInfoForClient OnServer(string guid)
        {
            // Returns null once the server has dropped that guid. Tests use this to check that a
            // mercenary was sold or consumed.
            lock (GameClient.Server.World.Sync)
                return Me().Mercenaries.Find(m => m.guid == guid);
        }

        /// <summary>Waits until the panel's list holds n rows, all filled.</summary>
        static void WaitList(string panel, int n)
        {
            // A row counts as filled only once its guid label is non-empty. The row count alone
            // can be right before the rows are populated.
            Assert.True(GameClient.WaitFor(() =>
            {
                GameObject grid = GameClient.UI(panel + "/" + ListGrid);
                return grid != null && grid.transform.childCount == n
                    && grid.transform.Cast<Transform>().All(t => t.Find("LabelGuid").GetComponent<UILabel>().text != "");
            }), panel + " list of " + n);
        }

        /// <summary>The path, under the panel, of the list row showing this mercenary.</summary>
        static string Row(string panel, string guid)
        {
            GameObject grid = GameClient.UI(panel + "/" + ListGrid);
            // Only active rows are searched. First throws if no row shows the guid, which fails
            // the test at that point.
            Transform row = grid.transform.Cast<Transform>().First(t => t.gameObject.activeSelf && t.Find("LabelGuid").GetComponent<UILabel>().text == guid);
            // The result is relative to the panel, matching the path argument that Click passes to
            // the click command.
            return ListGrid + "/" + GameClient.Step(row);
        }

        static void Click(string panel, string method, string path = null)
        {
            // The command reply must be exactly "ok". The optional path names the object under the
            // panel that receives the click.
            Assert.Equal("ok", GameClient.Do("click " + panel + " " + method + (path != null ? " " + path : "")));
        }

        static void OpenPanel(int rows)
        {
            // Waits for both the list and the left info panel, because tests read the chosen
            // mercenary's labels right after opening.
            Click("MainPanel", "OnMercenaryBtnClick");
            WaitList("MercenaryPanel", rows);
            Assert.True(GameClient.WaitFor(() => Active("MercenaryPanel/LeftInforPanel")));
        }

        static void BackToCity()
        {
            // A reward popup may be pending when the panel closes, so it is cleared before waiting
            // for the city.
            Click("MercenaryPanel", "OnClosePanelBtnClick");
            CloseRewards();
            Assert.True(GameClient.WaitFor(GameClient.InCity));
        }

        [Fact]
        public void BrowseShowsTheChosenMercenarysStatsSkillsAndModel()
        {
            // Three mercenaries, none on the team, so the counters read 3 owned of 50 and 0 of 3
            // in battle.
            List<MercenaryInfoForClient> r = Roster(new[] { 71005 }, new[] { 71009 }, new[] { 71001 });
            OpenPanel(3);
            Assert.Equal("3/50", GameClient.Label("MercenaryPanel/LabelOwnNum"));
            Assert.Equal("0/3", GameClient.Label("MercenaryPanel/LabelBattleNum"));
            // The list is sorted by star, the first row chosen.
            Assert.Equal("71009", GameClient.Label("MercenaryPanel/" + ListGrid + "/Mercenary1/LabelSid"));
            Assert.Equal("71009", GameClient.Label("MercenaryPanel/LeftInforPanel/LabelLeftSid"));

            // r[0] (71005) is not the first row, so clicking it moves both the left panel and the
            // selection light away from Mercenary1.
            string row = Row("MercenaryPanel", r[0].guid);
            Click("MercenaryPanel", "OnMercenaryClick", row);
            Assert.Equal(r[0].guid, GameClient.Label("MercenaryPanel/LeftInforPanel/LabelGuid"));
            Assert.Equal("*<71005>*", GameClient.Label("MercenaryPanel/LeftInforPanel/LabelName"));
            Assert.Equal("*<28340>*", GameClient.Label("MercenaryPanel/LeftInforPanel/LabelQuility"));
            Assert.Equal("*<28353>*", GameClient.Label("MercenaryPanel/LeftInforPanel/LabelStrate"));
            // Expected figures for 71005 at level 1 with strengthen level 0, as set by Roster's
            // defaults.
            Assert.Equal("1", GameClient.Label("MercenaryPanel/LeftInforPanel/LabelLvValue"));
            Assert.Equal("1500", GameClient.Label("MercenaryPanel/LeftInforPanel/LabelHp"));
            Assert.Equal("150", GameClient.Label("MercenaryPanel/LeftInforPanel/LabelPhyAtk"));
            Assert.Equal("75", GameClient.Label("MercenaryPanel/LeftInforPanel/LabelMagDfd"));
            Assert.True(Active("MercenaryPanel/" + row + "/SelectLight"));
            Assert.False(Active("MercenaryPanel/" + ListGrid + "/Mercenary1/SelectLight"));
            Assert.NotNull(GameClient.UI("MercenaryPanel/ModeNode/BagMode"));
            Assert.Equal("*<71102>*", GameClient.Label("MercenaryPanel/ButtonAcSkill2/LabelName"));

            // Opening a skill's text also shows the back panel behind it; OnBackClick hides both.
            Click("MercenaryPanel", "OnSkillClick", "ButtonAcSkill2");
            Assert.Equal("*<71152>*", GameClient.Label("MercenaryPanel/ButtonAcSkill2/SkillInstruct/LabelInstruct"));
            Assert.True(Active("MercenaryPanel/SkillInstructBackPanel"));
            Click("MercenaryPanel", "OnBackClick");
            Assert.False(Active("MercenaryPanel/ButtonAcSkill2/SkillInstruct"));
            Assert.False(Active("MercenaryPanel/SkillInstructBackPanel"));

            // The same button toggles the tween menu: the first click shows it and the second
            // hides it.
            Click("MercenaryPanel", "OnTwennClick");
            Assert.True(Active("MercenaryPanel/ButtonMore/ButtonTween"));
            Click("MercenaryPanel", "OnTwennClick");
            Assert.False(Active("MercenaryPanel/ButtonMore/ButtonTween"));

            // Sorting rebuilds the list and chooses its first row again.
            Click("MercenaryPanel", "OnSortBtnClick");
            WaitList("MercenaryPanel", 3);
            Assert.True(GameClient.WaitFor(() => GameClient.Label("MercenaryPanel/LeftInforPanel/LabelLeftSid") == "71009"));
            BackToCity();
        }

        [Fact]
        public void TheBattleTeamTakesThreeAndRefusesAFourth()
        {
            // Four off-team mercenaries, one more than the team's 3 places.
            List<MercenaryInfoForClient> r = Roster(new[] { 71001 }, new[] { 71003 }, new[] { 71005 }, new[] { 71007 });
            OpenPanel(4);
            for (int i = 0; i < 3; ++i)
            {
                // Each pass puts r[i] on the team. The label goes to (i+1)/3, for example "1/3"
                // after the first pass, and the server flag becomes 1. WaitList lets the rebuilt
                // list settle before Row is called again.
                Click("MercenaryPanel", "OnMercenaryClick", Row("MercenaryPanel", r[i].guid));
                Assert.True(Active("MercenaryPanel/MercenaryListPanel/ButtonOkBattle"));
                Click("MercenaryPanel", "OnBattleBtnClick");
                string count = (i + 1) + "/3";
                Assert.True(GameClient.WaitFor(() => GameClient.Label("MercenaryPanel/LabelBattleNum") == count));
                WaitList("MercenaryPanel", 4);
                Assert.Equal(1, OnServer(r[i].guid).flag);
            }
            // The team tip shows on a team member's row, checked here on the last one added.
            Assert.True(Active("MercenaryPanel/" + Row("MercenaryPanel", r[2].guid) + "/LabelBattleTip"));

            // A fourth: the code offers no battle button.
            Click("MercenaryPanel", "OnMercenaryClick", Row("MercenaryPanel", r[3].guid));
            // The click still selects r[3], but with the team full neither battle button is shown,
            // and its server flag stays 0.
            Assert.Equal(r[3].guid, GameClient.Label("MercenaryPanel/LeftInforPanel/LabelGuid"));
            Assert.False(Active("MercenaryPanel/MercenaryListPanel/ButtonOkBattle"));
            Assert.False(Active("MercenaryPanel/MercenaryListPanel/ButtonUnBattle"));
            Assert.Equal(0, OnServer(r[3].guid).flag);

            // Taking r[0] off drops the label from 3/3 to 2/3, clears its server flag and removes
            // its guid from the client's battle list.
            Click("MercenaryPanel", "OnMercenaryClick", Row("MercenaryPanel", r[0].guid));
            Assert.True(Active("MercenaryPanel/MercenaryListPanel/ButtonUnBattle"));
            Click("MercenaryPanel", "OnUnBattleBtnClick");
            Assert.True(GameClient.WaitFor(() => GameClient.Label("MercenaryPanel/LabelBattleNum") == "2/3"));
            WaitList("MercenaryPanel", 4);
            Assert.Equal(0, OnServer(r[0].guid).flag);
            Assert.False(Sys.itfListBattleMercenaryGuid.Contains(r[0].guid));
            BackToCity();
        }

        [Fact]
        public void DismissSellsOneForItsCoin_AGoneOneShowsTheErrorBox()
        {
            // r[0] is 71003. Selling it raises gold from 100000 to 100200 and the owned count from
            // 2 to 1.
            List<MercenaryInfoForClient> r = Roster(new[] { 71003 }, new[] { 71001 });
            OpenPanel(2);
            Click("MercenaryPanel", "OnMercenaryClick", Row("MercenaryPanel", r[0].guid));
            Click("MercenaryPanel", "OnDeleteBtnClick");
            // The confirm box comes first; the sale goes ahead only on OK.
            Assert.Contains("*<28548>*", Box());
            Click("MessageBoxPanel", "OnBtnOKClick");
            Assert.True(GameClient.WaitFor(() => Sys.GetMercyByGuid(r[0].guid) == null && Gold() == 100200));
            Assert.Null(OnServer(r[0].guid));
            Assert.Equal("1/50", GameClient.Label("MercenaryPanel/LabelOwnNum"));
            Assert.Equal("100200", GameClient.Label("MercenaryPanel/ObjPropertyInfor/LabelGold"));
            // The list's next row is chosen.
            Assert.True(GameClient.WaitFor(() => Active("MercenaryPanel/LeftInforPanel")
                && GameClient.Label("MercenaryPanel/LeftInforPanel/LabelGuid") == r[1].guid));

            // One the server no longer has: the error answer's box.
            lock (GameClient.Server.World.Sync)
                Me().Mercenaries.RemoveAll(m => m.guid == r[1].guid);
            // The client still lists r[1] and has it chosen, but the server no longer has it. The
            // sale is answered with the error box, and the client keeps the entry.
            Click("MercenaryPanel", "OnDeleteBtnClick");
            Click("MessageBoxPanel", "OnBtnOKClick");
            Assert.True(GameClient.WaitFor(() => Box() != null && Box().Contains("*<28895>*")));
            Click("MessageBoxPanel", "OnBtnOKClick");
            Assert.NotNull(Sys.GetMercyByGuid(r[1].guid));
            BackToCity();
        }

        [Fact]
        public void OneKeySaleSellsTheLowStarLevelOneOffTeamOnes()
        {
            // Five mercenaries: r[2] is on the team (flag 1) and r[4] is at level 2. The others
            // use the defaults.
            List<MercenaryInfoForClient> r = Roster(new[] { 71001 }, new[] { 71005 }, new[] { 71003, 1 }, new[] { 71007 }, new[] { 71002, 0, 0, 2 });
            OpenPanel(5);
            Click("MercenaryPanel", "OnOneKeySaleBtnClick");
            Assert.Contains("*<28608>*", Box());
            Click("MessageBoxPanel", "OnBtnOKClick");
            // Two are sold for 400 gold in total, 100000 to 100400, leaving 3.
            Assert.True(GameClient.WaitFor(() => Sys.itfListTagMercenaryInfor.Count == 3 && Gold() == 100400));
            Assert.Null(Sys.GetMercyByGuid(r[0].guid));
            Assert.Null(Sys.GetMercyByGuid(r[1].guid));
            lock (GameClient.Server.World.Sync)
                Assert.Equal(new[] { r[2].guid, r[3].guid, r[4].guid }, Me().Mercenaries.Select(m => m.guid).ToArray());
            Assert.Equal("3/50", GameClient.Label("MercenaryPanel/LabelOwnNum"));

            // Nothing left to sell: no box.
            Click("MercenaryPanel", "OnOneKeySaleBtnClick");
            Assert.Null(Box());
            BackToCity();
        }

        [Fact]
        public void StrengthenSwallowsTheChosenMaterials_NoneOrATeamMemberIsRefused()
        {
            // r[3] is on the team. r[0] is the mercenary to strengthen.
            List<MercenaryInfoForClient> r = Roster(new[] { 71005 }, new[] { 71001 }, new[] { 71003 }, new[] { 71002, 1 });
            OpenPanel(4);
            Click("MercenaryPanel", "OnMercenaryClick", Row("MercenaryPanel", r[0].guid));
            Click("MercenaryPanel", "OnStrengBtnClick");
            const string P = "MercenaryStrengthPanel";
            // Three rows, r[1], r[2] and r[3]: the target r[0] is shown in the left panel, not in
            // the material list.
            WaitList(P, 3);
            Assert.Equal("71005", GameClient.Label(P + "/LeftInforPanel/LabelLeftSid"));
            Assert.Equal("+0", GameClient.Label(P + "/LeftInforPanel/LabelStrengLvVal"));
            Assert.Equal("0%", GameClient.Label(P + "/LeftInforPanel/Slider/LabelPrecent"));

            // Strengthening with no material chosen is refused with a box, and nothing is sent.
            Click(P, "OnStrengthBtnClick");
            Assert.Contains("*<28972>*", Box());
            Click("MessageBoxPanel", "OnBtnOKClick");

            // A team member is no material.
            Click(P, "OnMercenaryClick", Row(P, r[3].guid));
            // Clicking the team member r[3] leaves the client's material list empty and its row
            // unlit.
            Assert.Empty(((MercenaryStrengthEntitySys)Global.GetSingel().itfMianPlayer.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY_STRENGTH)).itfListMaterialsGuid);
            Assert.False(Active(P + "/" + Row(P, r[3].guid) + "/SpriteChooseLight"));

            // One material gives 1/3 chosen, a 50% bar and a cost of 100.
            Click(P, "OnMercenaryClick", Row(P, r[1].guid));
            Assert.Equal("1/3", GameClient.Label(P + "/LabelMaterialsNum"));
            Assert.Equal("50%", GameClient.Label(P + "/LeftInforPanel/Slider/LabelPrecent"));
            Assert.Equal("100", GameClient.Label(P + "/LeftInforPanel/LabelMoney"));
            Assert.True(Active(P + "/" + Row(P, r[1].guid) + "/SpriteChooseLight"));

            // One-key choice adds r[2] but not the team member r[3], making 2/3. The preview shows
            // +0 to +1 and the cost rises to 300.
            Click(P, "OnOneKeyChoiceBtnClick");
            Assert.Equal("2/3", GameClient.Label(P + "/LabelMaterialsNum"));
            Assert.Equal("+0->+1", GameClient.Label(P + "/LeftInforPanel/LabelStrengLvVal"));
            Assert.Equal("+0%->10%", GameClient.Label(P + "/LeftInforPanel/LabelProtyAddVal"));
            Assert.Equal("300", GameClient.Label(P + "/LeftInforPanel/LabelMoney"));

            // Re-sorting rebuilds the rows, and r[2]'s choose light is restored on its new row.
            Click(P, "OnSortBtnClick");
            WaitList(P, 3);
            Assert.True(Active(P + "/" + Row(P, r[2].guid) + "/SpriteChooseLight"));

            Click(P, "OnStrengthBtnClick");
            // After the strengthen, gold is 100000 − 300 = 99700. The target is at +1 with 50
            // experience (25% of the next level), and both materials are gone from server and
            // client, leaving 2 mercenaries.
            Assert.True(GameClient.WaitFor(() => GameClient.Label(P + "/LeftInforPanel/LabelStrengLvVal") == "+1"));
            Assert.Equal("25%", GameClient.Label(P + "/LeftInforPanel/Slider/LabelPrecent"));
            Assert.Equal("0/1", GameClient.Label(P + "/LabelMaterialsNum"));
            Assert.True(GameClient.WaitFor(() => Gold() == 99700));
            MercenaryInfoForClient t = OnServer(r[0].guid);
            Assert.Equal(1, t.strenthlv);
            Assert.Equal(50, t.strenthexp);
            Assert.Null(OnServer(r[1].guid));
            Assert.Null(OnServer(r[2].guid));
            Assert.Equal(1, Sys.GetMercyByGuid(r[0].guid).nStrengLv);
            Assert.Equal(2, Sys.itfListTagMercenaryInfor.Count);

            Click(P, "OnClosePanelBtnClick");
            // Closing returns to MercenaryPanel, now listing the 2 that remain.
            WaitList("MercenaryPanel", 2);
            BackToCity();
        }

        [Fact]
        public void ComposeMakesAMercenaryOneStarUpOrShowsTheFailure()
        {
            // r[2] and r[3] start at strengthen level 5; r[5] is 71009.
            List<MercenaryInfoForClient> r = Roster(new[] { 71003 }, new[] { 71004 }, new[] { 71001, 0, 5 }, new[] { 71002, 0, 5 },
                new[] { 71005 }, new[] { 71009 });
            OpenPanel(6);
            const string P = "MercenaryMixPanel";

            // Star 5 composes no more.
            Click("MercenaryPanel", "OnMercenaryClick", Row("MercenaryPanel", r[5].guid));
            Click("MercenaryPanel", "OnMixBtnClick");
            Assert.Contains("*<28749>*", Box());
            Click("MessageBoxPanel", "OnBtnOKClick");
            Assert.Null(GameClient.UI(P));

            // Two 2-star ones at strengthen level 0: no odds, the failure.
            Click("MercenaryPanel", "OnMercenaryClick", Row("MercenaryPanel", r[0].guid));
            Click("MercenaryPanel", "OnMixBtnClick");
            // Five rows: every mercenary except the chosen r[0].
            WaitList(P, 5);
            Assert.Equal("71003", GameClient.Label(P + "/DefaultMercy/LabelSid"));
            // Composing with no partner chosen shows the same refusal box as the strengthen panel.
            Click(P, "OnMixBtnClick");
            Assert.Contains("*<28972>*", Box());
            Click("MessageBoxPanel", "OnBtnOKClick");
            // r[4] (71005) is refused as a partner with a box, and the selection stays empty.
            Click(P, "OnMercenaryClick", Row(P, r[4].guid));
            Assert.Contains("*<28750>*", Box());
            Click("MessageBoxPanel", "OnBtnOKClick");
            // The partner r[1] (71004) shows 0% success and a cost of 5000.
            Click(P, "OnMercenaryClick", Row(P, r[1].guid));
            Assert.Equal("71004", GameClient.Label(P + "/SelectMercy/LabelSid"));
            Assert.Equal("0%", GameClient.Label(P + "/ToMixMercy/LabelSucsProbly"));
            Assert.Equal("5000", GameClient.Label(P + "/LabelMoney"));
            // Failure is still charged: gold drops 100000 to 95000, the partner r[1] is consumed
            // and r[0] remains.
            Click(P, "OnMixBtnClick");
            Assert.True(Active(P + "/Slider"));
            Assert.True(GameClient.WaitFor(() => Active(P + "/LabelLose")));
            Assert.True(GameClient.WaitFor(() => Sys.GetMercyByGuid(r[1].guid) == null && Gold() == 95000));
            Assert.Null(OnServer(r[1].guid));
            Assert.NotNull(OnServer(r[0].guid));
            Click(P, "OnClosePanelBtnClick");
            // Back on MercenaryPanel, 6 − 1 = 5 remain.
            WaitList("MercenaryPanel", 5);

            // Two 1-star ones at strengthen level 5: 50% + 50%, a new 2-star one; the panel closes.
            Click("MercenaryPanel", "OnMercenaryClick", Row("MercenaryPanel", r[2].guid));
            Click("MercenaryPanel", "OnMixBtnClick");
            // Four rows: the five left minus the chosen r[2].
            WaitList(P, 4);
            Click(P, "OnMercenaryClick", Row(P, r[3].guid));
            Assert.Equal("100%", GameClient.Label(P + "/ToMixMercy/LabelSucsProbly"));
            Click(P, "OnMixBtnClick");
            // On success the mix panel closes and the reward popup shows the new mercenary. The
            // test takes it as the server roster's last entry.
            Assert.True(GameClient.WaitFor(() => GameClient.UI(P) == null && Active("ShowRewardPanel")));
            MercenaryInfoForClient made;
            lock (GameClient.Server.World.Sync)
                made = Me().Mercenaries.Last();
            Assert.Null(OnServer(r[2].guid));
            Assert.Null(OnServer(r[3].guid));
            Assert.Equal(2, NpcTable.Get(made.id).Star);
            Assert.NotNull(Sys.GetMercyByGuid(made.guid));
            Assert.Equal("*<" + made.id + ">*", GameClient.Label("ShowRewardPanel/ObjRewardPanel/LabelNameAndOther"));
            // A second 5000 is charged: 95000 to 90000.
            Assert.True(GameClient.WaitFor(() => Gold() == 90000));
            Click("ShowRewardPanel", "OnBtnOKClick");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("ShowRewardPanel") == null));
            // 5 − 2 consumed + 1 made = 4 rows.
            WaitList("MercenaryPanel", 4);
            BackToCity();
        }
    }
}
