/*
 * Plays the game client end to end against the in-process server. The tests cover chapter choice,
 * dungeon entry with a mercenary or friend, combat, helper and player revives, changing city, and
 * leaving by each exit. The static accessors reach the server, the device's role on it, the main
 * player and client systems. Ready logs in, seeds the role's energy, skill slots and cleared gates
 * on the server, and waits until the client shows them. Each test then opens the chapter panel,
 * enters a dungeon and checks client UI and entities against server state, mostly read under
 * Server.World.Sync. Most tests call GoHome in a finally block and take back any mercenary they
 * put on the team, so the next test starts in the city.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Chapters, dungeons and combat, driven from the main city against the server stand-in.</summary>
    public class DungeonTests
    {
        /// <summary>
        /// The server object is reached through GameClient, and Role is that server's state for
        /// this device's role, so the tests can set and read it directly.
        /// </summary>
        static GameServer.Server Server { get { return GameClient.Server; } }
        static GameServer.PlayerState Role { get { return GameClient.DeviceRole(); } }
        static Player Me { get { return Global.GetSingel().itfMianPlayer; } }
        static MapSys Maps { get { return Global.GetSingel().GetSys(GlobalSys.Map) as MapSys; } }
        static SelectChapterEntitySys Chapters { get { return Me.itfSysMgr.GetSystem(eEntitySys.E_SELECT_CHAPTER) as SelectChapterEntitySys; } }
        /// <summary>
        /// Gives null when no UI object exists at the path, so Assert.Equal against a missing label
        /// fails on the compared value and Label is never called for a path that is not there.
        /// </summary>
        static string Text(string path) { return GameClient.UI(path) != null ? GameClient.Label(path) : null; }
        /// <summary>
        /// Only existence is checked: a path counts as shown when GameClient.UI finds an object for
        /// it.
        /// </summary>
        static bool Shown(string path) { return GameClient.UI(path) != null; }

        /// <summary>In the city with full energy, the fight skills 17001..17004 in the slots and the given cleared gates.</summary>
        static void Ready(params int[] gates)
        {
            GameClient.LoginToCity();
            // The server-side values are set first; the client learns of them through updates,
            // which the wait below detects.
            Server.SetMobility(Role, 20);
            Server.SetSkillSlots(Role, 17001, 17002, 17003, 17004);
            Server.SetGates(Role, gates);
            SkillEntitySys skills = Me.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
            // Initiative1 is the second slot (17002); ButtonSkill0 later shows 17001. When that
            // slot reads 17002 and the gate list length equals gates.Length, both updates have
            // reached the client. Ready() with no arguments therefore waits for an empty gate
            // list.
            Assert.True(GameClient.WaitFor(() => skills.GetActiveSkillId(eSkillPosType.Initiative1) == 17002
                && Me.itfDynPropert.ToVal<List<GameDef.DBCounter.GateList.Gate>>(ePlayerDynPropert.GateList).Count == gates.Length));
        }

        static void OpenChapters()
        {
            // The main panel's battle button opens the chapter panel, which counts as ready once
            // its first level row, Level0, exists.
            Assert.Equal("ok", GameClient.Do("click MainPanel OnBattleBtnClick"));
            Assert.True(GameClient.WaitFor(() => Shown("SelectChapterPanel/LeftSelectPanel/Grid/Level0")));
        }

        /// <summary>The chapter panel's battle button for the selected level: the dungeon opens with its first wave.</summary>
        static void EnterSelected()
        {
            // Enters whatever level and difficulty are selected at that moment, so callers pick
            // Level1 or a difficulty before calling.
            Assert.Equal("ok", GameClient.Do("click SelectChapterPanel OnBattleBtnClick"));
            // Entry counts as done only when the head info is shown, the current map is a dungeon,
            // and at least one monster entity exists. The 15 is the timeout in seconds, as in
            // WaitWatching.
            Assert.True(GameClient.WaitFor(() => Shown("BattlePanel/ButtonHeadInfor") && Maps.IsDungeon
                && EntityManager.GetSingel().GetListData(eEntityType.E_ET_MONSTER).Count > 0, 15));
        }

        /// <summary>Clean-up after a test: a dungeon still open is left (C2S_Region_Exit) for the city.</summary>
        static void GoHome()
        {
            // The exit message is sent only from inside a dungeon. The wait's result is not
            // asserted, so clean-up itself never fails a test.
            if (Maps.IsDungeon)
                MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Region_Exit);
            GameClient.WaitFor(() => Shown("MainPanel") && !Maps.IsDungeon, 15);
        }

        [Fact]
        public void ChapterSelectListsTheCityChapterUpToTheUnlockedLevelWithItsDifficulties()
        {
            // One cleared gate, 10000.
            Ready(10000);
            OpenChapters();
            string panel = "SelectChapterPanel/";
            // The gold label must match the server's gold for the role, read under the world lock.
            lock (Server.World.Sync) Assert.Equal(Role.Db.gold.ToString(), Text(panel + "ObjPropertyInfor/LabelGold"));
            Assert.Equal("*<31200>*", Text(panel + "LevelInforPanel/LabelTitle"));
            // One cleared gate unlocks the chapter's second level (10001, selected as the newest) and no more.
            Assert.Equal("10000", Text(panel + "LeftSelectPanel/Grid/Level0/LabelSid"));
            Assert.Equal("10001", Text(panel + "LeftSelectPanel/Grid/Level1/LabelSid"));
            // Level2 does not exist, so with one cleared gate the grid holds exactly two rows.
            Assert.Null(GameClient.UI(panel + "LeftSelectPanel/Grid/Level2"));
            Assert.Equal("*<31001>*", Text(panel + "LevelInforPanel/LabelLevelName"));
            // For the selected uncleared level only Item1 is shown, not Item2.
            Assert.True(Shown(panel + "Item1") && !Shown(panel + "Item2"));
            // The level's magic point cost label reads 5.
            Assert.Equal("5", Text(panel + "LevelInforPanel/LabelNeedMagicPoint"));

            // The cleared level offers normal, hard and nightmare, normal picked; hard has no team button.
            Assert.Equal("ok", GameClient.Do("click SelectChapterPanel OnLevelBtnClick LeftSelectPanel/Grid/Level0"));
            // Picking Level0 switches the info labels to that level.
            Assert.Equal("*<31000>*", Text(panel + "LevelInforPanel/LabelLevelName"));
            Assert.Equal("[000000]*<31100>*", Text(panel + "LevelInforPanel/LabelLevelInstruct"));
            // The cleared level hides Item1 and shows the difficulty items Item2 and Item4.
            Assert.True(!Shown(panel + "Item1") && Shown(panel + "Item2") && Shown(panel + "Item4"));
            Assert.Equal(10000, Chapters.itfNowSelectPlayLevelId);
            // Difficulty 1 is the normal pick the preceding comment describes.
            Assert.Equal(1, Chapters.itfNowSelectLevelDifct);
            Assert.True(Shown(panel + "LevelInforPanel/ButtonTeam"));
            // Item3 selects difficulty 2. The team button then goes away and only the
            // single-player button remains.
            Assert.Equal("ok", GameClient.Do("click SelectChapterPanel OnItemClick Item3"));
            Assert.Equal(2, Chapters.itfNowSelectLevelDifct);
            Assert.True(Shown(panel + "LevelInforPanel/ButtonSingle") && !Shown(panel + "LevelInforPanel/ButtonTeam"));

            // The close click is not asserted; the wait below checks that the panel has gone and
            // the main panel is back.
            GameClient.Do("click SelectChapterPanel OnCloseLvBtnClick");
            Assert.True(GameClient.WaitFor(() => Shown("MainPanel") && GameClient.UI("SelectChapterPanel") == null));
        }

        [Fact]
        public void EnterSoloPutsThePlayerAtTheEntranceWithFullHpAndTheTeamMercenaryFollows()
        {
            // No cleared gates here, so the newest level selected on the chapter panel is 10000,
            // as the server check below expects.
            Ready();
            MercenaryEntitySys mercs = Me.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY) as MercenaryEntitySys;
            Assert.NotEmpty(mercs.itfListTagMercenaryInfor);
            // Reuses the first mercenary already on the battle team, or else the first one owned.
            string merc = mercs.itfListBattleMercenaryInfor.Count > 0 ? mercs.itfListBattleMercenaryInfor[0].strGuid : mercs.itfListTagMercenaryInfor[0].strGuid;
            // A mercenary is added to the team only when the team is empty. The finally block
            // takes merc off the team either way.
            if (mercs.itfListBattleMercenaryInfor.Count == 0)
                mercs.C2S_Mercenary_ChangeFightTeamMsg(merc, true, null);
            Assert.True(GameClient.WaitFor(() => mercs.itfListBattleMercenaryInfor.Count > 0));
            try
            {
                OpenChapters();
                EnterSelected();
                lock (Server.World.Sync)
                {
                    // The server's region for the role is gate 10000 on map 17001, and the client
                    // map id below must agree.
                    Assert.Equal(10000, Role.Region.Gate);
                    Assert.Equal(17001, Role.Region.Map.Id);
                }
                Assert.Equal(17001u, Maps.itfMap.m_uMapID);
                Assert.Null(GameClient.UI("SelectChapterPanel"));
                int hpMax = Me.itfDynPropert.ToInt(ePlayerDynPropert.HP_MAX);
                Assert.True(hpMax > 0);
                Assert.Equal(hpMax + "/" + hpMax, Text("BattlePanel/ButtonHeadInfor/LabelBloodNowValue"));
                Assert.Equal(Me.itfDynPropert.ToString(ePlayerDynPropert.NAME), Text("BattlePanel/ButtonHeadInfor/LabelName"));
                Assert.Equal("17001", Text("BattlePanel/BR/ButtonSkill0/LabelId"));
                // The player stands within 0.5 units of the world origin, the dungeon entrance.
                Assert.True(Vector3.Distance(Me.itfObjTarget.transform.position, Vector3.zero) < 0.5f);

                // The team's mercenary walks with the player: an NPC of its table id led by the main player.
                NPC npc = EntityManager.GetSingel().GetListData(eEntityType.E_ET_NPC).Find(e => e is NPC) as NPC;
                Assert.NotNull(npc);
                // The NPC's Index data property must equal the team mercenary's nSid.
                Assert.Equal(mercs.itfListBattleMercenaryInfor[0].nSid, npc.itfDataPropert.ToInt(eNpcDataPropert.Index));
                NPCAISys ai = npc.itfSysMgr.GetSystem(eEntitySys.E_ES_NPC_AI) as NPCAISys;
                Assert.Same(Me, ai.m_LeaderEnt);

                // The home button leaves (C2S_Region_Exit) for the city's main panel.
                Assert.Equal("ok", GameClient.Do("click BattlePanel OnGoHomeBtnClick"));
                Assert.True(GameClient.WaitFor(() => Shown("MainPanel") && !Maps.IsDungeon, 15));
                // After leaving, the server has cleared the role's region.
                lock (Server.World.Sync)
                    Assert.Null(Role.Region);
            }
            finally
            {
                // GoHome runs first so the team change below happens in the city.
                GoHome();
                mercs.C2S_Mercenary_ChangeFightTeamMsg(merc, false, null);
                GameClient.WaitFor(() => mercs.itfListBattleMercenaryInfor.Count == 0);
            }
        }

        [Fact]
        public void EnterWithAFriendPickedOnTheTeamPageStartsItsCooldown()
        {
            Ready();
            // A friend to take along (Arlen, a seeded role): made a friend through the client's answer if not yet one.
            GameServer.PlayerState arlen = Server.World.FindPlayerByName(1, "Arlen");
            FriendEntitySys friends = Me.itfSysMgr.GetSystem(eEntitySys.E_ES_FRIEND) as FriendEntitySys;
            if (!friends.itfListTagOwnFriendInfor.Exists(f => f.strGuid == arlen.Guid))
            {
                // A pending request from that role is placed on the server. The client then
                // accepts it as an ordinary friend answer.
                lock (Server.World.Sync)
                    Role.FriendRequests.Add(arlen.Guid);
                friends.SendAddFriendAnsMsg(arlen.Guid, true);
                Assert.True(GameClient.WaitFor(() => friends.itfListTagOwnFriendInfor.Exists(f => f.strGuid == arlen.Guid)));
            }
            // Both the server's LastFightTime and the client's fBattleCdTime are reset to 0. The
            // friend can then be picked, and the checks after entry prove a cooldown that started
            // in this test.
            lock (Server.World.Sync)
                Role.Friends.Find(l => l.Guid == arlen.Guid).LastFightTime = 0;
            friends.itfListTagOwnFriendInfor.Find(f => f.strGuid == arlen.Guid).fBattleCdTime = 0;

            OpenChapters();
            Assert.Equal("ok", GameClient.Do("click SelectChapterPanel OnTeamBattleBtnClick"));
            string grid = "SelectChapterPanel/JoinTeamPanel/Scroll View/Grid";
            // The team page is ready when its grid has one row per client-side friend.
            Assert.True(GameClient.WaitFor(() => Shown(grid) && GameClient.UI(grid).transform.childCount == friends.itfListTagOwnFriendInfor.Count));
            string row = null;
            // The row is found by its name label, and GameClient.Step gives its path step for
            // building the click path.
            foreach (Transform t in GameClient.UI(grid).transform)
                if (t.Find("LabelItemName").GetComponent<UILabel>().text == "Arlen")
                    row = GameClient.Step(t);
            Assert.NotNull(row);
            // The row's selection label changes from one text key to another once the row is
            // clicked.
            Assert.Equal("*<28303>*", Text(grid + "/" + row + "/GameObject/Select/select_count"));
            Assert.Equal("ok", GameClient.Do("click JoinTeamPanel OnItemClick Scroll View/Grid/" + row));
            Assert.Equal("*<28714>*", Text(grid + "/" + row + "/GameObject/Select/select_count"));
            // The join counter reads one picked of three.
            Assert.EndsWith(":1/3", Text("SelectChapterPanel/JoinTeamPanel/FixedText/join_war_num"));

            try
            {
                // The team goes with C2S_Region_Open (not solo): the friend comes along and its fight cooldown starts.
                Assert.Equal("ok", GameClient.Do("click JoinTeamPanel BeginMultFight"));
                Assert.True(GameClient.WaitFor(() => Shown("BattlePanel/ButtonHeadInfor") && Maps.IsDungeon, 15));
                lock (Server.World.Sync)
                {
                    // The server's team for the region is exactly the one friend.
                    Assert.Equal(new[] { arlen.Guid }, Role.Region.Team.ToArray());
                    Assert.True(Role.Friends.Find(l => l.Guid == arlen.Guid).LastFightTime > 0);
                }
                // The client's dungeon is of type Friend, unlike the solo entry.
                Assert.Equal(DungeonType.Friend, ((Dungeon)Maps.itfMap).m_eType);
                // A second player entity with the friend's name exists on the client.
                Assert.True(EntityManager.GetSingel().GetListData(eEntityType.E_ET_PLAYER).Exists(e => e != Me && ((Player)e).itfDynPropert.ToString(ePlayerDynPropert.NAME) == "Arlen"));
                // The client cooldown is above 3000 after the reset to 0, so entering started it.
                Assert.True(friends.itfListTagOwnFriendInfor.Find(f => f.strGuid == arlen.Guid).fBattleCdTime > 3000);
            }
            finally
            {
                GoHome();
            }
        }

        /// <summary>The activity envoy's (mapnpc 1801) second service: the chapter map that changes city.</summary>
        static void OpenChangeCity()
        {
            // The NPC dialog's continue click is not asserted; only the second function's click
            // must return "ok".
            GameClient.TouchNPC(1801);
            GameClient.Do("click NPCDialogPanel OnContinue");
            Assert.Equal("ok", GameClient.Do("click NPCDialogPanel FunctionTwo"));
        }

        [Fact]
        public void ChangingTheChapterCityTakesTheRoleThereAndBack()
        {
            // Two cleared gates, 10000 and 10001.
            Ready(10000, 10001);
            OpenChangeCity();
            string map = "SelectMainChapterPanel/SpriteMapBack/";
            Assert.True(GameClient.WaitFor(() => Shown(map + "Chapter2")));
            Assert.Equal("*<31201>*", Text(map + "Chapter2/ObjOpen/LabelChapterName"));
            // Chapter 2's city id label reads 1, which matches the map id and cityid checked after
            // the change.
            Assert.Equal("1", Text(map + "Chapter2/ObjOpen/LabelCityId"));
            try
            {
                // Chapter 2 lies in city 1: confirm, the glow moves over, C2S_Player_ChangeCity, the MajorCityID update takes the role there.
                Assert.Equal("ok", GameClient.Do("click SelectMainChapterPanel OnMapChapterBtnClick SpriteMapBack/Chapter2"));
                // The chapter click only asks. Nothing changes until the message box's OK is
                // clicked.
                Assert.True(GameClient.WaitFor(() => Shown("MessageBoxPanel/ButtonOK")));
                GameClient.Do("click MessageBoxPanel OnBtnOKClick");
                // Arrival is map id 1 with the main panel shown, within 15 seconds.
                Assert.True(GameClient.WaitFor(() => Maps.itfMap != null && Maps.itfMap.m_uMapID == 1 && Shown("MainPanel"), 15));
                // Both the client's MajorCityID and the server's cityid must read 1.
                Assert.Equal(1, Me.itfDynPropert.ToInt(ePlayerDynPropert.MajorCityID));
                lock (Server.World.Sync)
                    Assert.Equal(1, Role.Db.cityid);
            }
            finally
            {
                // And back to chapter 1's city.
                OpenChangeCity();
                // The way back waits for Chapter1's open state on the chapter map before clicking
                // it.
                Assert.True(GameClient.WaitFor(() => Shown(map + "Chapter1/ObjOpen")));
                GameClient.Do("click SelectMainChapterPanel OnMapChapterBtnClick SpriteMapBack/Chapter1");
                Assert.True(GameClient.WaitFor(() => Shown("MessageBoxPanel/ButtonOK")));
                GameClient.Do("click MessageBoxPanel OnBtnOKClick");
                // Back home means map id 0.
                Assert.True(GameClient.WaitFor(() => Maps.itfMap != null && Maps.itfMap.m_uMapID == 0 && Shown("MainPanel"), 15));
            }
            // Runs only when the try block succeeded, since a failure there propagates out of the
            // finally block.
            lock (Server.World.Sync)
                Assert.Equal(0, Role.Db.cityid);
        }

        /// <summary>The monsters of the dungeon the client runs.</summary>
        static List<AnyPlay.Entity> Monsters() { return EntityManager.GetSingel().GetListData(eEntityType.E_ET_MONSTER); }

        /// <summary>Waits for cond while keeping the floating numbers (HurtBloodPanel) that show meanwhile.</summary>
        static bool WaitWatching(System.Func<bool> cond, List<string> numbers, double seconds)
        {
            // Each poll first samples the floating number label, then evaluates cond. The same
            // list passed across several calls gathers every distinct non-empty text seen. Numbers
            // that appear and vanish between two polls are missed.
            return GameClient.WaitFor(() =>
            {
                GameObject label = GameClient.UI("HurtBloodPanel/LabelBlood");
                // Empty texts and texts already in the list are skipped, so the list holds each
                // distinct text once.
                if (label != null && label.GetComponent<UILabel>().text.Length > 0 && !numbers.Contains(label.GetComponent<UILabel>().text))
                    numbers.Add(label.GetComponent<UILabel>().text);
                return cond();
            }, seconds);
        }

        [Fact]
        public void FightWakesTheWavesKillsThemWithSkillsAndAutoFightAndEndsInVictory()
        {
            Ready();
            int gold;
            // The gold snapshot is taken before entry, as the base for the reward check below.
            lock (Server.World.Sync)
                gold = Role.Db.gold;
            OpenChapters();
            EnterSelected();
            List<string> numbers = new List<string>();
            try
            {
                // The first wave (two imps) wakes within its range and attacks: the player's HP drops.
                Assert.True(WaitWatching(() => Monsters().Count == 2 && Monsters().TrueForAll(m => ((MonsterAISys)m.itfSysMgr.GetSystem(eEntitySys.E_ES_MONSTER_AI)).m_bSpawned), numbers, 10));
                int hpMax = Me.itfDynPropert.ToInt(ePlayerDynPropert.HP_MAX);
                // The player's HP falls below HP_MAX once the wave attacks.
                Assert.True(WaitWatching(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.HP) < hpMax, numbers, 10));
                Assert.StartsWith(Me.itfDynPropert.ToInt(ePlayerDynPropert.HP) + "/", Text("BattlePanel/ButtonHeadInfor/LabelBloodNowValue"));

                // A skill button: the player goes for the nearest imp with skill 17002 (a circle: both imps fall), C2S_Region_KillMonster.
                List<string> wave1;
                // The server's monster keys for the first wave are copied, so the wait below can
                // tell when any of them has gone.
                lock (Server.World.Sync)
                    wave1 = new List<string>(Role.Region.Monsters.Keys);
                Assert.Equal("ok", GameClient.Do("click BattlePanel ButtonSkill1"));
                // Holds once at least one of the copied keys is missing from the server's monster
                // map.
                Assert.True(WaitWatching(() => { lock (Server.World.Sync) return !wave1.TrueForAll(Role.Region.Monsters.ContainsKey); }, numbers, 10));

                // Auto-fight does the rest: kills reported, drops picked up, the chief's wave, the portal, the end.
                Assert.Equal("ok", GameClient.Do("click BattlePanel AutoFight"));
                // The auto-fight button's text changes to another key once auto-fight is on.
                Assert.Equal("*<28530>*", Text("BattlePanel/BtnAutoFight/desc"));
                // Allows 45 seconds for the server to mark the region Cleared. The null check
                // stops the lambda from throwing if the region is gone.
                Assert.True(WaitWatching(() => { lock (Server.World.Sync) return Role.Region != null && Role.Region.Cleared; }, numbers, 45));
                Assert.True(GameClient.WaitFor(() => Shown("BattlePanel/BtnExit") && !Shown("BattlePanel/BtnAutoFight")));
                // At least one collected number begins with a minus sign.
                Assert.Contains(numbers, n => n.StartsWith("-"));
                // At least one other collected number ends in a digit and has no minus sign.
                Assert.Contains(numbers, n => n.Length > 0 && char.IsDigit(n[n.Length - 1]) && !n.StartsWith("-"));
                // The server's drop list for the region must empty, meaning every drop was picked
                // up.
                Assert.True(GameClient.WaitFor(() => { lock (Server.World.Sync) return Role.Region.Drops.Count == 0; }, 15));
                lock (Server.World.Sync)
                {
                    // Gold is the snapshot plus 300, and gate 10000 is now in the server's cleared
                    // gate list.
                    Assert.Equal(gold + 300, Role.Db.gold);
                    Assert.Contains(Role.Counter.gatelist.gate, g => g.id == 10000);
                }
                // The reward window text must contain this label entry.
                Assert.Contains("[FFFC18]*<28328>*:[-]200", Text("BattlePanel/GotInforWindown/ScrollArea/Label"));

                // The end screen's next round: C2S_Region_Close moves the chapter on to 10001, S2C_Region_Exit takes the role home.
                Assert.Equal("ok", GameClient.Do("click BattlePanel BackTo"));
                Assert.True(GameClient.WaitFor(() => Shown("BattleEndPanel")));
                Assert.Equal("ok", GameClient.Do("click BattleEndPanel EnterNextTurn"));
                Assert.True(GameClient.WaitFor(() => Shown("MainPanel") && !Maps.IsDungeon, 15));
                // The client's current level has moved on to 10001.
                Assert.Equal(10001, Chapters.itfNowPlayLevelId);
                lock (Server.World.Sync)
                    Assert.Null(Role.Region);
            }
            finally
            {
                GoHome();
            }
        }

        /// <summary>A mercenary of the role on its battle team (the first, put there if the team is empty): its guid.</summary>
        static string Helper(MercenaryEntitySys mercs)
        {
            // Adds the first owned mercenary when the team is empty, then waits until the client's
            // team list shows one.
            if (mercs.itfListBattleMercenaryInfor.Count == 0)
                mercs.C2S_Mercenary_ChangeFightTeamMsg(mercs.itfListTagMercenaryInfor[0].strGuid, true, null);
            Assert.True(GameClient.WaitFor(() => mercs.itfListBattleMercenaryInfor.Count > 0));
            return mercs.itfListBattleMercenaryInfor[0].strGuid;
        }

        [Fact]
        public void AHelpersSkillRunsThroughToItsCoolDown()
        {
            Ready();
            MercenaryEntitySys mercs = Me.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY) as MercenaryEntitySys;
            // The guid returned by Helper is taken off the team in the finally block.
            string merc = Helper(mercs);
            try
            {
                OpenChapters();
                EnterSelected();
                // Its AI's call for its third skill (71103, buffer cells "0") on a monster beside it: the run goes through
                // to the cool-down (one that breaks off never gets there, and the helper uses no skill again).
                NPC npc = EntityManager.GetSingel().GetListData(eEntityType.E_ET_NPC).Find(e => e is NPC) as NPC;
                // The first monster is moved one unit along x from the NPC, so the skill's target
                // is beside it.
                AnyPlay.Entity imp = Monsters()[0];
                imp.itfObjTarget.transform.position = npc.itfObjTarget.transform.position + new Vector3(1, 0, 0);
                SkillEntitySys skills = npc.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
                // GameClient.Logged gathers the log written while the action runs, so exceptions
                // from the skill's run can be found afterwards.
                string log = GameClient.Logged(() =>
                {
                    Assert.Equal(eSkillUseResult.Success, skills.UseSkill(imp, 71103));
                    // Waits up to 5 seconds without asserting; the check on the next line decides
                    // the result.
                    GameClient.WaitFor(() => skills.GetInitiativeSkill(71103).fAllCD > 0, 5);
                });
                Assert.True(skills.GetInitiativeSkill(71103).fAllCD > 0);
                // The captured log must not contain the text "Exception".
                Assert.DoesNotContain("Exception", log);
            }
            finally
            {
                GoHome();
                mercs.C2S_Mercenary_ChangeFightTeamMsg(merc, false, null);
                GameClient.WaitFor(() => mercs.itfListBattleMercenaryInfor.Count == 0);
            }
        }

        [Fact]
        public void DeathOpensTheRevivePanel_ReviveForDiamonds_AHelperRevives_CloseExits()
        {
            Ready();
            MercenaryEntitySys mercs = Me.itfSysMgr.GetSystem(eEntitySys.E_ES_MERCENARY) as MercenaryEntitySys;
            string merc = Helper(mercs);
            GameServer.RegionSetup map;
            lock (Server.World.Sync)
            {
                // The original setup for region 17001 is kept and put back in the finally block.
                // Until then the dungeon has one wave with a single spawn of id 1703 at (0, 0,
                // -3).
                map = Server.World.Setup.Regions[17001];
                GameServer.RegionSetup brute = new GameServer.RegionSetup { Id = 17001 };
                brute.Waves.Add(new List<GameServer.RegionSpawn> { new GameServer.RegionSpawn { Id = 1703, X = 0, Z = -3 } });
                Server.World.Setup.Regions[17001] = brute;
            }
            try
            {
                OpenChapters();
                EnterSelected();

                // A helper down: its row locks; BattlePanel.RebirthHelper asks, then C2S_Region_Revive for its gold.
                NPC npc = EntityManager.GetSingel().GetListData(eEntityType.E_ET_NPC).Find(e => e is NPC) as NPC;
                Assert.NotNull(npc);
                int gold, diam;
                lock (Server.World.Sync)
                {
                    // the revives below are paid (global setup: reviveMoney gold, reviveDiam diamonds)
                    Role.Db.gold = gold = System.Math.Max(Role.Db.gold, 10000);
                    Role.Db.diam = diam = System.Math.Max(Role.Db.diam, 100);
                }
                // Taking HP_MAX off the NPC's HP kills it.
                EntityManager.GetSingel().AmountEntityHp(npc, -npc.itfDynPropert.ToInt(eNpcDynPropert.HP_MAX), (int)eBufferAttackType.Normal);
                // The helper is down when its row, named by the mercenary's guid, shows SpriteLock
                // and the old NPC entity has left the list.
                Assert.True(GameClient.WaitFor(() => Shown("BattlePanel/HelpeiesGrid/" + merc + "/SpriteLock")
                    && !EntityManager.GetSingel().GetListData(eEntityType.E_ET_NPC).Contains(npc)));
                Assert.Equal("ok", GameClient.Do("click BattlePanel RebirthHelper HelpeiesGrid/" + merc));
                Assert.True(GameClient.WaitFor(() => Shown("MessageBoxPanel/ButtonOK")));
                GameClient.Do("click MessageBoxPanel OnBtnOKClick");
                // A revived helper shows up as a new, living NPC entity, not the old one.
                Assert.True(GameClient.WaitFor(() => EntityManager.GetSingel().GetListData(eEntityType.E_ET_NPC).Exists(e => e is NPC && !e.itfDead && e != npc)));
                // The helper revive cost exactly the global reviveMoney in gold.
                lock (Server.World.Sync)
                    Assert.Equal(gold - Server.World.Setup.Global.reviveMoney, Role.Db.gold);

                // The player's death opens ResurgePanel; OnResurge pays the diamonds and the player stands again with full HP.
                Assert.True(GameClient.WaitFor(() => Shown("ResurgePanel") && Me.itfDead, 15));
                Assert.Equal("ok", GameClient.Do("click ResurgePanel OnResurge"));
                Assert.True(GameClient.WaitFor(() => !Shown("ResurgePanel") && !Me.itfDead));
                int hpMax = Me.itfDynPropert.ToInt(ePlayerDynPropert.HP_MAX);
                Assert.Equal(hpMax + "/" + hpMax, Text("BattlePanel/ButtonHeadInfor/LabelBloodNowValue"));
                lock (Server.World.Sync)
                    Assert.Equal(diam - Server.World.Setup.Global.reviveDiam, Role.Db.diam);

                // Down again: OnClose leaves for the city.
                Assert.True(GameClient.WaitFor(() => Shown("ResurgePanel"), 15));
                Assert.Equal("ok", GameClient.Do("click ResurgePanel OnClose"));
                Assert.True(GameClient.WaitFor(() => Shown("MainPanel") && !Maps.IsDungeon, 15));
                lock (Server.World.Sync)
                    Assert.Null(Role.Region);
            }
            finally
            {
                // The region setup is put back before leaving, so later tests enter the normal
                // dungeon.
                lock (Server.World.Sync)
                    Server.World.Setup.Regions[17001] = map;
                GoHome();
                mercs.C2S_Mercenary_ChangeFightTeamMsg(merc, false, null);
                GameClient.WaitFor(() => mercs.itfListBattleMercenaryInfor.Count == 0);
            }
        }

        [Fact]
        public void TheOutMenuLeavesForTheChapters_TheEndScreenShowsTheDamageAndLeaves()
        {
            // One cleared gate, so Level1 (10001) is listed and can be picked after leaving.
            Ready(10000);
            // The out menu: its buttons, then back to the chapter choice (exit type E_CHAPTER).
            OpenChapters();
            EnterSelected();
            Assert.Equal("ok", GameClient.Do("click BattlePanel OnOutBtnClick"));
            // The out menu opens with its select highlight shown. Going on closes the menu and
            // stays in the dungeon.
            Assert.True(Shown("BattlePanel/Center/OutBattleMenue/ButtonSelect/select"));
            Assert.Equal("ok", GameClient.Do("click BattlePanel OnGoOnBtnClick"));
            Assert.False(Shown("BattlePanel/Center/OutBattleMenue"));
            GameClient.Do("click BattlePanel OnOutBtnClick");
            Assert.Equal("ok", GameClient.Do("click BattlePanel OnGoChapterBtnClick"));
            // Leaving through the out menu lands on the chapter panel, not the main panel.
            Assert.True(GameClient.WaitFor(() => Shown("SelectChapterPanel/LeftSelectPanel/Grid/Level1") && !Maps.IsDungeon, 15));

            // Level 10001's portal opens at its entrance once its one imp is down: victory, then the end screen.
            Assert.Equal("ok", GameClient.Do("click SelectChapterPanel OnLevelBtnClick LeftSelectPanel/Grid/Level1"));
            EnterSelected();
            Assert.Equal("ok", GameClient.Do("click BattlePanel AutoFight"));
            // Allows 30 seconds for auto-fight to finish the level and show the exit button.
            Assert.True(GameClient.WaitFor(() => Shown("BattlePanel/BtnExit"), 30));
            Assert.Equal("ok", GameClient.Do("click BattlePanel BackTo"));
            Assert.True(GameClient.WaitFor(() => Shown("BattleEndPanel") && !Shown("BattlePanel")));
            Assert.Equal("ok", GameClient.Do("click BattleEndPanel OnLookDataBtnClick"));
            MemberSys members = Global.GetSingel().GetSys(GlobalSys.Member) as MemberSys;
            Assert.Equal(Me.itfDynPropert.ToString(ePlayerDynPropert.NAME), Text("BattleEndPanel/BattleData/Item1/LabelName"));
            // The end screen shows the MemberSys output and hurt totals as plain ToString text.
            Assert.Equal(members.itfMainPlayerOutData.ToString(), Text("BattleEndPanel/BattleData/Item1/LabeOut"));
            Assert.Equal(members.itfMainPlayerHurtData.ToString(), Text("BattleEndPanel/BattleData/Item1/LabeHurt"));
            // Output above 0 shows that the fight counted the player's damage.
            Assert.True(members.itfMainPlayerOutData > 0);
            Assert.True(Shown("BattleEndPanel/BackPic") && !Shown("BattleEndPanel/LookData"));

            // The back picture button hides the data view and shows the look-data button again.
            Assert.Equal("ok", GameClient.Do("click BattleEndPanel OnBackPicBtnClick"));
            Assert.True(Shown("BattleEndPanel/LookData") && !Shown("BattleEndPanel/BattleData"));

            // Not leaving yet: the battle panel comes back with its exit button; then BackSelect leaves for the chapter choice.
            Assert.Equal("ok", GameClient.Do("click BattleEndPanel NotExit"));
            Assert.True(GameClient.WaitFor(() => Shown("BattlePanel/BtnExit") && !Shown("BattleEndPanel")));
            GameClient.Do("click BattlePanel BackTo");
            Assert.True(GameClient.WaitFor(() => Shown("BattleEndPanel")));
            Assert.Equal("ok", GameClient.Do("click BattleEndPanel BackSelect"));
            // BackSelect leaves for the chapter panel, and the server has dropped the role's
            // region.
            Assert.True(GameClient.WaitFor(() => Shown("SelectChapterPanel/LeftSelectPanel/Grid/Level1") && !Maps.IsDungeon, 15));
            lock (Server.World.Sync)
                Assert.Null(Role.Region);
            GameClient.Do("click SelectChapterPanel OnCloseLvBtnClick");
            Assert.True(GameClient.WaitFor(() => Shown("MainPanel") && GameClient.UI("SelectChapterPanel") == null));
        }

    }
}
