/*
 * End-to-end tests that drive the game client through its UI commands and then check both the
 * client's state and the server's player state for the activity dungeons (demon tower, world boss,
 * defense, hero trial) and the reward panels. Most tests begin with Ready, which logs in to the
 * city and sets the level, and end in a finally block with Done, which closes the hub, leaves any
 * activity map and puts the level back. Server-side fields are read or changed only while holding
 * Server.World.Sync. Every test shares one server and one role, so a test that changes setup
 * values or counters resets them in its finally block for the tests that follow.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Activity dungeons and activity rewards, driven from the main city against the server stand-in.</summary>
    public class ActivityTests
    {
        /// <summary>
        /// One server is shared by every test, so anything changed on it stays changed until a test
        /// resets it.
        /// </summary>
        static GameServer.Server Server { get { return GameClient.Server; } }
        /// <summary>
        /// This device's player as the server holds it; its fields are read under the world lock.
        /// </summary>
        static GameServer.PlayerState Role { get { return GameClient.DeviceRole(); } }
        /// <summary>
        /// The client-side main player, whose dynamic properties mirror what the server pushed.
        /// </summary>
        static Player Me { get { return Global.GetSingel().itfMianPlayer; } }
        static MapSys Maps { get { return Global.GetSingel().GetSys(GlobalSys.Map) as MapSys; } }
        static ActivityDungeonSys Sys { get { return Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys; } }
        /// <summary>
        /// Gives null instead of failing when the widget is absent, so a Wait condition can poll a
        /// label before the panel exists.
        /// </summary>
        static string Text(string path) { return GameClient.UI(path) != null ? GameClient.Label(path) : null; }
        static bool Shown(string path) { return GameClient.UI(path) != null; }
        /// <summary>
        /// Polls the condition for up to the given seconds (10 by default) and fails the test with
        /// the description as its message.
        /// </summary>
        static void Wait(System.Func<bool> cond, string what, double seconds = 10) { Assert.True(GameClient.WaitFor(cond, seconds), what); }
        /// <summary>
        /// The command is "click panel method" plus an optional child path; any reply other than
        /// "ok" fails the test at that click rather than at a later wait.
        /// </summary>
        static void Click(string panel, string method, string path = null) { Assert.Equal("ok", GameClient.Do("click " + panel + " " + method + (path == null ? "" : " " + path))); }
        /// <summary>
        /// Prefix of the hub's page widgets, joined to a page and widget path such as
        /// "DemonPage/MsgText/remain".
        /// </summary>
        const string Hub = "ActivityDungeonPanel/PageParent/";

        /// <summary>In the city at the given level; returns the level to put back.</summary>
        static int Ready(int level)
        {
            // Logging in first makes sure the main player exists before the level wait reads its
            // properties.
            GameClient.LoginToCity();
            int old;
            lock (Server.World.Sync)
                old = Role.Db.occulv;
            Server.SetLevel(Role, level);
            // Waits until the client itself shows the new level, so the level limits of hub pages
            // are checked against it and not against a stale value.
            Wait(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.Level) == level, "level " + level);
            return old;
        }

        static void Done(int level)
        {
            // Uses Do without asserting, because the hub may already be gone and cleanup must go
            // on either way.
            if (Shown("ActivityDungeonPanel"))
                GameClient.Do("click ActivityDungeonPanel Close");
            // Still inside an activity map: asks the server to leave the region.
            if (Maps.itfMap != null && Maps.itfMap.m_eMapType != MapType.MajorCity)
                MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Region_Exit);
            // The result is ignored on purpose: even if the city is not reached in 15 seconds, the
            // level is still put back.
            GameClient.WaitFor(() => Maps.itfMap.m_eMapType == MapType.MajorCity && GameClient.InCity(), 15);
            Server.SetLevel(Role, level);
        }

        static void OpenHub()
        {
            Click("MainPanel", "OnActivityDungeonClick");
            // The page index is set only after the panel appears, so HubAt waits for CurPage >= 0
            // before it reads m_iActivityPageIdx.
            Wait(() => Shown("ActivityDungeonPanel") && Sys.m_UI != null && Sys.m_UI.CurPage >= 0, "the hub on its page");
        }

        static GameServer.PlayerState Seeded(string name)
        {
            // Looks up a seeded player in the world under the lock; returning inside the lock
            // releases it on exit.
            lock (Server.World.Sync)
                return Server.World.FindPlayerByName(1, name);
        }

        /// <summary>
        /// Null from the entity manager becomes an empty list, so Kill and Alive can iterate and
        /// count with no null check.
        /// </summary>
        static List<AnyPlay.Entity> Monsters() { return EntityManager.GetSingel().GetListData(eEntityType.E_ET_MONSTER) ?? new List<AnyPlay.Entity>(); }

        /// <summary>Kills the monsters (of the given table id, or all but the defense door) as a fatal blow would.</summary>
        static void Kill(int id = 0)
        {
            // Works on an array copy, since killing monsters may change the entity list while it
            // is being walked.
            foreach (AnyPlay.Entity m in Monsters().ToArray())
            {
                // sid is the monster's table index; index 1802 is the defense door, which the
                // defense test finds by that index.
                int sid = ((Monster)m).itfDataPropert.ToInt(eMonsterDataPropert.Index);
                // The damage equals the monster's maximum HP, so one call kills it whatever HP it
                // has left; monsters already dead are skipped.
                if (!m.itfDead && sid != 1802 && (id == 0 || sid == id))
                    EntityManager.GetSingel().AmountEntityHp(m, -((Monster)m).itfDynPropert.ToInt(eMonsterDynPropert.HP_MAX), (int)eBufferAttackType.Normal);
            }
        }

        /// <summary>Monsters alive (of the given table id, or all but the defense door).</summary>
        static int Alive(int id = 0)
        {
            // With id 0 every living monster except index 1802 is counted; with a nonzero id only
            // living monsters of exactly that index are counted, so Alive(1801) == 1 means one
            // boss is up.
            return Monsters().FindAll(m => !m.itfDead && (id == 0 ? ((Monster)m).itfDataPropert.ToInt(eMonsterDataPropert.Index) != 1802 : ((Monster)m).itfDataPropert.ToInt(eMonsterDataPropert.Index) == id)).Count;
        }

        /// <summary>
        /// Null while the battle panel is absent, so conditions test Battle != null before they
        /// read m_bPassLevel or m_bFail.
        /// </summary>
        static ActivityBattlePanel Battle { get { GameObject o = GameClient.UI("ActivityBattlePanel"); return o == null ? null : o.GetComponent<ActivityBattlePanel>(); } }

        /// <summary>The hub on the page of the given slot (0 demon, 1 boss, 2 defense, 3 hero: LeftMove / RightMove).</summary>
        static void HubAt(int slot)
        {
            // Each click moves the hub one page; the loops stop once the page index equals the
            // slot, so from page 3, HubAt(1) clicks LeftMove twice.
            OpenHub();
            while (Sys.m_iActivityPageIdx > slot)
                Click("ActivityDungeonPanel", "LeftMove");
            while (Sys.m_iActivityPageIdx < slot)
                Click("ActivityDungeonPanel", "RightMove");
        }

        [Fact]
        public void ChallengeOpensTheDemonMapWithTheActivityBattlePanelsCounters()
        {
            int level = Ready(30);
            try
            {
                HubAt(0);
                // The attempts left are read before the challenge, so the decrement can be checked
                // afterwards.
                int left;
                lock (Server.World.Sync)
                    left = Role.Activity.DemonLeft;
                Click("ActivityDungeonPanel", "Challenge");
                // On entry the first floor has two living monsters, its first wave; the map type,
                // the level label and that count must all be true together.
                Wait(() => Maps.itfMap is DemonMap && Shown("ActivityBattlePanel/LabelLevel") && Alive() == 2, "the demon tower's first floor", 15);
                Assert.Equal(ActivityDungeonSys.ActivityIn.Demon, Sys.itfActivity);
                Assert.Equal(18001u, Maps.itfMap.m_uMapID);
                Assert.Equal("1", Text("ActivityBattlePanel/LabelLevel"));
                Assert.Equal("0", Text("ActivityBattlePanel/LabelKill"));
                // The floor timer starts at 48 seconds; the range allows up to 8 seconds spent in
                // the wait before the label is read, so after 3 seconds it shows 45.
                Assert.InRange(int.Parse(Text("ActivityBattlePanel/LabelCountDown")), 40, 48);
                // Entering the dungeon removes the hub panel altogether, not just hides it.
                Assert.Null(GameClient.UI("ActivityDungeonPanel"));
                lock (Server.World.Sync)
                {
                    // The server spends one attempt, and the client's copy shows the same count.
                    Assert.Equal(left - 1, Role.Activity.DemonLeft);
                    Assert.Equal(18001, Role.Region.Map.Id);
                }
                Assert.Equal(left - 1, Sys.m_DemonData.m_DemonProperty.lefttimes);
            }
            finally
            {
                Done(level);
            }
        }

        [Fact]
        public void DemonFloorsPassByTheirWavesOrTheirBoss_TheRunEndsWithTheFloorsPassed()
        {
            int level = Ready(30);
            try
            {
                HubAt(0);
                Click("ActivityDungeonPanel", "Challenge");
                Wait(() => Maps.itfMap is DemonMap && Battle != null && Alive() == 2, "the first floor", 15);

                // Floor 1: both waves down before the boss's time: the floor is passed (S2C_Region_Change), go on.
                Kill();
                // The kill label adds up the first wave's two kills, and one monster of the second
                // wave is alive.
                Wait(() => Text("ActivityBattlePanel/LabelKill") == "2" && Alive() == 1, "the second wave");
                Kill();
                Wait(() => Battle.m_bPassLevel, "floor 1 passed");
                // With the boss timer at one second, floor 2's boss comes almost at once instead
                // of after 48 seconds; the finally block puts 48 back.
                Server.World.Setup.Activity.DemonBossSeconds = 1;
                Click("ActivityBattlePanel", "OnContinue");
                // 18002 is the second floor's map, entered from floor 1 through OnContinue.
                Wait(() => Maps.itfMap is DemonMap && Maps.itfMap.m_uMapID == 18002 && Battle != null && Text("ActivityBattlePanel/LabelLevel") == "2", "floor 2", 15);

                // Floor 2: its time runs out: S2C_Demon_48sOut brings the boss; the boss down passes the floor; leave.
                Wait(() => Alive(1801) == 1, "the floor's boss");
                // Only the boss (1801) is killed; the floor is passed by its fall alone.
                Kill(1801);
                Wait(() => Battle.m_bPassLevel, "floor 2 passed");
                Click("ActivityBattlePanel", "OnExit");
                Wait(() => Shown("MainPanel") && Maps.itfMap is MajorCity, "back in the city", 15);
                lock (Server.World.Sync)
                {
                    // Two floors passed: the last run's result, the passed-floor counter, and
                    // (below) the client's current and best floors all read 2.
                    Assert.Equal(2, Role.Activity.DemonLast);
                    Assert.Equal(2, Role.Counter.babel_passnum);
                    // After the exit the role is in no region.
                    Assert.Null(Role.Region);
                }
                Assert.Equal(2, Sys.m_DemonData.m_DemonProperty.curfloors);
                Assert.Equal(2, Sys.m_DemonData.m_DemonProperty.maxfloors);
            }
            finally
            {
                Server.World.Setup.Activity.DemonBossSeconds = 48;
                // The pass counter is cleared, since the ranking test reads floor counts and a
                // leftover 2 would change its order.
                lock (Server.World.Sync)
                    Role.Counter.babel_passnum = 0;
                Done(level);
            }
        }

        [Fact]
        public void DefenseDoorZonesWavesWithABreakEveryFive_TheDoorFallingFailsIt()
        {
            int level = Ready(30);
            // The defense map's original setup is kept, because the test puts another one in its
            // place and the finally block restores this one.
            GameServer.RegionSetup waves;
            lock (Server.World.Sync)
                waves = Server.World.Setup.Activity.Regions[18011];
            try
            {
                HubAt(2);
                Wait(() => Shown(Hub + "DefensePage/MsgText/remain"), "the defense page");
                Click("ActivityDungeonPanel", "Challenge");
                Wait(() => Maps.itfMap is DefenseMap && Battle != null, "the defense map", 15);
                // The door is the monster with index 1802; the "as" cast gives null if none is
                // found, which the next assert catches.
                Monster door = Monsters().Find(m => ((Monster)m).itfDataPropert.ToInt(eMonsterDataPropert.Index) == 1802) as Monster;
                Assert.NotNull(door);
                Assert.Equal("200", Text("ActivityBattlePanel/LabelDoorLife"));
                Assert.NotNull(GameObject.Find("DangerZone"));
                // The player fights at the spawn, outside the treatment zone: not in the safe (GM) group; the door is out of the monsters' reach.
                Assert.NotEqual(eEntityAttackGroup.GM, Me.itfAttackGroupId);
                // The door is in the safe group while the player is outside the treatment zone.
                Assert.Equal(eEntityAttackGroup.GM, door.itfAttackGroupId);

                // The first wave on request, the next four each as the last falls; after the fifth a break.
                Click("ActivityBattlePanel", "OnRefresh");
                // The lambda captures wave, but Wait polls it inside the same pass, so each poll
                // sees that pass's wave number.
                for (int wave = 1; wave <= 5; ++wave)
                {
                    Wait(() => Text("ActivityBattlePanel/LabelWave") == wave.ToString() && Alive() == 2, "wave " + wave);
                    Kill();
                }
                Wait(() => Battle.m_bPassLevel, "the break after wave 5");
                // Five waves of two monsters each give ten kills.
                Assert.Equal("10", Text("ActivityBattlePanel/LabelKill"));

                // Hurt, the player walks toward the treatment zone and into it by taps: the safe group and the heal buff (20005);
                // everyone in the zone, the monsters may go for the door.
                int hpMax = Me.itfDynPropert.ToInt(ePlayerDynPropert.HP_MAX);
                // Half of the maximum HP is taken (integer division, so 1001 gives 500), leaving
                // room for the heal to raise HP above the hurt value.
                EntityManager.GetSingel().AmountEntityHp(Me, -hpMax / 2, (int)eBufferAttackType.Normal);
                int hurt = Me.itfDynPropert.ToInt(ePlayerDynPropert.HP);
                // From the spawn the zone object is out of view, so tapping it by name is refused
                // with this reply.
                Assert.Equal("not in view: TreatmentOfPoint", GameClient.Do("tap TreatmentOfPoint"));
                // Tapping the ground at (-6, -7) starts the walk toward the zone.
                Assert.Equal("ok", GameClient.Do("tap -6 -7"));
                // The tap by name is retried until the zone comes into view on the way, and then
                // it succeeds.
                Wait(() => GameClient.Do("tap TreatmentOfPoint") == "ok", "the zone in view on the way");
                Wait(() => Me.itfAttackGroupId.Equals(eEntityAttackGroup.GM) && Me.itfDynPropert.ToInt(ePlayerDynPropert.HP) > hurt, "the heal in the zone");
                // With the player in the zone, the door leaves the safe group and can be reached
                // by monsters.
                Assert.NotEqual(eEntityAttackGroup.GM, door.itfAttackGroupId);

                // Go on: C2S_Defense_FinishFloor, the next wave (brutes here); one blow fells the door and fails the defense.
                lock (Server.World.Sync)
                {
                    // The replacement keeps the first five waves and adds a sixth holding one
                    // monster of index 1703 at (0, -11).
                    GameServer.RegionSetup brutes = new GameServer.RegionSetup { Id = 18011 };
                    brutes.Waves.AddRange(waves.Waves.GetRange(0, 5));
                    brutes.Waves.Add(new List<GameServer.RegionSpawn> { new GameServer.RegionSpawn { Id = 1703, X = 0, Z = -11 } });
                    Server.World.Setup.Activity.Regions[18011] = brutes;
                    // The role's current region is pointed at the new setup too, so the run
                    // already under way spawns the sixth wave from it.
                    Role.Region.Map = brutes;
                }
                Click("ActivityBattlePanel", "OnContinue");
                Wait(() => Text("ActivityBattlePanel/LabelWave") == "6", "wave 6");
                // A single blow from the sixth wave's monster brings the door's life to 0 and
                // marks the run failed.
                Wait(() => Battle.m_bFail && Text("ActivityBattlePanel/LabelDoorLife") == "0", "the door fallen", 15);
                Click("ActivityBattlePanel", "OnExit");
                Wait(() => Shown("MainPanel") && Maps.itfMap is MajorCity, "back in the city", 15);
                lock (Server.World.Sync)
                {
                    // Only the five waves before the break count; the failed sixth adds nothing.
                    Assert.Equal(5, Role.Activity.DefenseLast);
                    Assert.Null(Role.Region);
                }
                Assert.Equal(5, Sys.m_DefenseData.m_DefenseProperty.curfloors);
            }
            finally
            {
                lock (Server.World.Sync)
                {
                    Server.World.Setup.Activity.Regions[18011] = waves;
                    // Resets the defense pass counter that the run raised.
                    Role.Counter.unlmtdef_passnum = 0;
                }
                Done(level);
            }
        }

        [Fact]
        public void HeroTrialStartsAfterThreeSeconds_SumsTheDamageOnItsBoss_ExitSendsIt()
        {
            int level = Ready(30);
            // The class's fight skills in the slots (as the dungeon tests put them), for the auto-fight.
            Server.SetSkillSlots(Role, 17001, 17002, 17003, 17004);
            SkillEntitySys skills = Me.itfSysMgr.GetSystem(eEntitySys.E_ES_SKILL) as SkillEntitySys;
            Wait(() => skills.GetActiveSkillId(eSkillPosType.Initiative1) == 17002, "the fight skills");
            try
            {
                HubAt(3);
                Wait(() => Shown(Hub + "HeroPage/MsgText/remain") && Sys.m_HeroData.m_HeroProperty != null, "the hero page");
                Click("ActivityDungeonPanel", "Challenge");
                Wait(() => Maps.itfMap is HeroMap && Battle != null, "the hero trial's map", 15);
                // The fight's 30 s and the 10 s before leaving, shortened for the test.
                HeroMap map = (HeroMap)Maps.itfMap;
                // The fight time and the time before leaving are set on the client's map object,
                // to 4 seconds and 1 second.
                map.m_fFightTimes = 4f;
                map.m_fReadyQuitTimes = 1f;
                Assert.Equal("0", Text("ActivityBattlePanel/LabelDamage"));
                // The start countdown is read early, so 1 to 3 seconds remain on it.
                Assert.InRange(int.Parse(Text("ActivityBattlePanel/LabelCountDown")), 1, 3);
                // No monster exists until the countdown ends; then the trial's boss, 1803,
                // appears.
                Assert.Equal(0, Alive());
                Wait(() => Alive(1803) == 1, "the trial's boss after the start countdown");
                Click("BattlePanel", "AutoFight");
                // The null check comes first, so int.Parse never gets a missing label.
                Wait(() => Text("ActivityBattlePanel/LabelDamage") != null && int.Parse(Text("ActivityBattlePanel/LabelDamage")) > 0, "damage summed");
                // No click leaves the trial: the shortened timers end it and bring the player back
                // to the city.
                Wait(() => Shown("MainPanel") && Maps.itfMap is MajorCity, "the trial over, back in the city", 15);
                int dam = Sys.m_HeroData.m_HeroProperty.curdam;
                Assert.True(dam > 0);
                lock (Server.World.Sync)
                {
                    // The server records the client's summed damage both as the last result and as
                    // the best.
                    Assert.Equal(dam, Role.Activity.HeroLast);
                    Assert.Equal(dam, Role.Counter.hero30s_dmg_max);
                    Assert.Null(Role.Region);
                }
            }
            finally
            {
                lock (Server.World.Sync)
                    Role.Counter.hero30s_dmg_max = 0;
                Done(level);
            }
        }

        [Fact]
        public void WorldBossPage_OfflineJoinAndTheWeakBossAreBought_TheWinIsSent()
        {
            int level = Ready(30);
            try
            {
                // Sets money so the role holds 500 diamonds, as the next wait checks.
                Server.SetMoney(Role, 10000, 500);
                Wait(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.Diamond) == 500, "diamonds");
                HubAt(1);
                string boss = Hub + "BossPage/";
                int kills;
                lock (Server.World.Sync)
                    kills = Role.Activity.BossKills;
                // The boss name label filling in shows that the boss page's data has arrived.
                Wait(() => Text(boss + "DyncText/devil_name") == "*<31504>*", "the boss page's data");
                Assert.Equal(kills.ToString(), Text(boss + "DyncText/kill"));
                Assert.Equal("#{28716}", Text(boss + "FixedText/begin_game"));

                // Offline joining: the box, its price paid, the page shows it bought.
                Click("ActivityDungeonPanel", "BuyBossOfflineJoin");
                Wait(() => Shown("MessageBoxPanel/ButtonOK"), "the offline box");
                Click("MessageBoxPanel", "OnBtnOKClick");
                // The bought marker is shown and the marker for buying is hidden.
                Wait(() => Shown(boss + "Purchasing/Have_Purchasing") && !Shown(boss + "Purchasing/Purchasing"), "offline joined");
                lock (Server.World.Sync)
                    Assert.Equal(1, Role.Activity.BossOffline);

                // The weakened boss: its price, OpenFight with weakin 1, the weak boss; felled, the win is sent.
                Click("ActivityDungeonPanel", "BuyWeakBoss");
                Wait(() => Shown("MessageBoxPanel/ButtonOK"), "the weak boss box");
                Click("MessageBoxPanel", "OnBtnOKClick");
                Wait(() => Maps.itfMap is BossMap && Battle != null && Alive(1805) == 1, "the weak boss", 15);
                lock (Server.World.Sync)
                    Assert.Equal(500 - Server.World.Setup.Global.worldBossOfflineCost - Server.World.Setup.Global.worldBossWeakCost, Role.Db.diam);
                // Waits until each monster's AI marks it spawned, so the kill lands on a boss that
                // is already up.
                Wait(() => Monsters().TrueForAll(m => ((MonsterAISys)m.itfSysMgr.GetSystem(eEntitySys.E_ES_MONSTER_AI)).m_bSpawned), "the boss up");
                Kill(1805);
                Wait(() => Shown("MainPanel") && Maps.itfMap is MajorCity, "the win sent, back in the city", 15);
                lock (Server.World.Sync)
                {
                    Assert.Equal(kills + 1, Role.Activity.BossKills);
                    // The world boss's shared life drops by one from its maximum.
                    Assert.Equal(Server.World.Setup.Activity.BossMaxLife - 1, Server.World.Setup.Activity.BossLife);
                }
                Assert.Equal(kills + 1, Sys.m_BossData.m_BossProperty.data.todaykills);
            }
            finally
            {
                lock (Server.World.Sync)
                {
                    // Clears the offline purchase and refills the boss's life for later tests.
                    Role.Activity.BossOffline = 0;
                    Server.World.Setup.Activity.BossLife = Server.World.Setup.Activity.BossMaxLife;
                }
                Done(level);
            }
        }

        [Fact]
        public void AddTimeBuysOneMoreAttemptForItsDiamonds_AFullCountIsRefused()
        {
            int level = Ready(30);
            try
            {
                Server.SetMoney(Role, 10000, 500);
                Wait(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.Diamond) == 500, "diamonds");
                HubAt(3);
                Wait(() => Sys.m_HeroData.m_HeroProperty != null && Shown(Hub + "HeroPage/MsgText/remain"), "the hero page");
                // With all three attempts there, adding one would be refused, so one attempt is
                // spent by going in and out of the trial.
                if (Sys.m_HeroData.m_HeroProperty.lefttimes == 3)
                {
                    // All attempts there: one is spent first (in and out of the trial).
                    Click("ActivityDungeonPanel", "Challenge");
                    Wait(() => Maps.itfMap is HeroMap, "the hero trial's map", 15);
                    // Leaves the trial at once by asking the server to exit the region.
                    MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Region_Exit);
                    Wait(() => Shown("MainPanel") && Maps.itfMap is MajorCity, "back in the city", 15);
                    HubAt(3);
                }
                int left = Sys.m_HeroData.m_HeroProperty.lefttimes;
                // The label shows attempts as "left/3", for example "2/3".
                Wait(() => Text(Hub + "HeroPage/MsgText/remain") == left + "/3", "the attempts shown");
                lock (Server.World.Sync)
                    Assert.Equal(left, Role.Activity.HeroLeft);

                Click("ActivityDungeonPanel", "OnAddTime");
                Wait(() => Shown("MessageBoxPanel/ButtonOK"), "the price box");
                Assert.EndsWith("*<28572>*", Text("MessageBoxPanel/LabelInfo"));
                Click("MessageBoxPanel", "OnBtnOKClick");
                Wait(() => Text(Hub + "HeroPage/MsgText/remain") == (left + 1) + "/3", "one attempt more");
                lock (Server.World.Sync)
                {
                    Assert.Equal(left + 1, Role.Activity.HeroLeft);
                    // One attempt costs HeroAddCost diamonds, taken from the 500.
                    Assert.Equal(500 - Server.World.Setup.Activity.HeroAddCost, Role.Db.diam);
                }
                Wait(() => Text("ActivityDungeonPanel/ObjPropertyInfor/LabelDiamond") == (500 - Server.World.Setup.Activity.HeroAddCost).ToString(), "the diamonds shown");

                // Up to the most attempts; one more is refused (eGT_Hero30s_Max_Times).
                while (Sys.m_HeroData.m_HeroProperty.lefttimes < 3)
                {
                    int n = Sys.m_HeroData.m_HeroProperty.lefttimes;
                    Click("ActivityDungeonPanel", "OnAddTime");
                    Wait(() => Shown("MessageBoxPanel/ButtonOK"), "the price box");
                    Click("MessageBoxPanel", "OnBtnOKClick");
                    Wait(() => Sys.m_HeroData.m_HeroProperty.lefttimes == n + 1, "one attempt more");
                }
                int diam;
                // The diamonds are noted before the refused purchase, to show that nothing is
                // charged for it.
                lock (Server.World.Sync)
                    diam = Role.Db.diam;
                Click("ActivityDungeonPanel", "OnAddTime");
                Wait(() => Shown("MessageBoxPanel/ButtonOK"), "the price box");
                Click("MessageBoxPanel", "OnBtnOKClick");
                Wait(() => Shown("MessageBoxPanel") && Text("MessageBoxPanel/LabelInfo").EndsWith("*<1000211>*"), "the refusal");
                Click("MessageBoxPanel", "OnBtnOKClick");
                // After the refusal the count stays at "3/3".
                Assert.Equal("3/3", Text(Hub + "HeroPage/MsgText/remain"));
                lock (Server.World.Sync)
                    Assert.Equal(diam, Role.Db.diam);
            }
            finally
            {
                Done(level);
            }
        }

        static ActivityPanel Rewards { get { GameObject o = GameClient.UI("ActivityPanel"); return o == null ? null : o.GetComponent<ActivityPanel>(); } }

        /// <summary>
        /// Gives null when the role has no record with that id, which is how an unreached step is
        /// checked.
        /// </summary>
        static GameDef.DBActRecord Record(int id)
        {
            lock (Server.World.Sync)
                return Role.ActRecords.act.Find(r => r.id == id);
        }

        static void CloseRewardPopups()
        {
            // At most ten OK clicks, so a popup that never closes cannot loop forever; the wait
            // then fails if one is still shown.
            for (int i = 0; i < 10 && Shown("ShowRewardPanel"); ++i)
                GameClient.Do("click ShowRewardPanel OnBtnOKClick");
            Wait(() => !Shown("ShowRewardPanel"), "the reward popups closed");
        }

        /// <summary>The rows of a list page of the reward panel, in order.</summary>
        static List<Transform> Rows(string page)
        {
            // An empty list while the grid is absent, so a Count check keeps polling until the
            // rows exist.
            List<Transform> rows = new List<Transform>();
            GameObject grid = GameClient.UI("ActivityPanel/" + page + "/ActivityScrollview/Grid");
            if (grid != null)
                foreach (Transform t in grid.transform)
                    rows.Add(t);
            return rows;
        }

        [Fact]
        public void DailyCheckAndGrowthPlanRewardsAreClaimed_AStepNotReachedIsRefused()
        {
            // Level 5 reaches the growth plan's level-1 step but not its level-40 step.
            int level = Ready(5);
            try
            {
                int gold;
                lock (Server.World.Sync)
                    gold = Role.Db.gold;
                // The daily check-in (pages and records pushed at login): day 1 reached, day 2 not yet.
                Click("MainPanel", "OnDailyCheckBtnClick");
                string daily = "ActivityPanel/DailyCheckActivityPanel/";
                Wait(() => Shown(daily + "Check1/ButtonCanGot"), "day 1 to claim");
                Assert.Equal("0", Text("ActivityPanel/ActivityMenuScrollView/GridTitle/ActivityTitle0/LabelType"));
                Assert.Equal("18101", Text(daily + "Check1/LabelItemSid"));
                Assert.Equal("x1000", Text(daily + "Check1/LabelNum"));
                Assert.Equal("*<29000>*", Text(daily + "Check1/LabelGiftName"));
                // Day 2's state label reads -2: not reached yet.
                Assert.Equal("-2", Text(daily + "Check2/LabelRecrodeState"));
                Assert.True(Shown(daily + "Check2/ButtonCanNotGot") && Shown(daily + "ButtonGot"));
                Click("ActivityPanel", "OnCheckBtnClick");
                Wait(() => Shown(daily + "Check1/ButtonAlreadyGot") && Shown(daily + "ButtonCanNotGotReward"), "day 1 claimed");
                // A claimed record has reward_state 1.
                Assert.Equal(1, Record(18101).reward_state);
                // The claim adds the 1000 gold shown as "x1000".
                lock (Server.World.Sync)
                    Assert.Equal(gold + 1000, Role.Db.gold);
                // Nothing more to claim: the button asks for nothing (OnCheckBtnClick only sends a "0" slot).
                Click("ActivityPanel", "OnCheckBtnClick");
                // A condition that is never true makes a half-second pause, giving any stray reply
                // time to arrive before gold is checked again.
                GameClient.WaitFor(() => false, 0.5);
                lock (Server.World.Sync)
                    Assert.Equal(gold + 1000, Role.Db.gold);
                CloseRewardPopups();
                Click("ActivityPanel", "OnCloseActivityPanelBtnClick");
                Wait(() => Shown("MainPanel") && !Shown("ActivityPanel"), "the city");

                // The growth plan: level 1 reached and claimed; level 40 not reached: the server refuses it.
                Click("MainPanel", "OnActivityBtnClick");
                string plan = "LevelActivityPanel";
                // The plan shows three steps; the first is level 1 and the third level 40.
                Wait(() => Rows(plan).Count == 3, "the growth plan's steps");
                Assert.Equal("1", Rows(plan)[0].Find("LabelItemTitleTip").GetComponent<UILabel>().text);
                Assert.True(Rows(plan)[0].Find("ButtonCanGot").gameObject.activeSelf);
                Assert.Equal("40", Rows(plan)[2].Find("LabelItemTitleTip").GetComponent<UILabel>().text);
                Assert.True(Rows(plan)[2].Find("ButtonCanNotGot").gameObject.activeSelf && !Rows(plan)[2].Find("ButtonCanGot").gameObject.activeSelf);
                Assert.Equal("x2", Rows(plan)[0].Find("Gift2/LabelNum").GetComponent<UILabel>().text);
                // The path picks the first row's claim button.
                Click("ActivityPanel", "OnGetLvGiftBtnClick", plan + "/ActivityScrollview/Grid/Item/ButtonCanGot");
                Wait(() => Rows(plan)[0].Find("ButtonAlreadyGot").gameObject.activeSelf, "level 1's gift claimed");
                Assert.Equal(1, Record(18301).reward_state);
                lock (Server.World.Sync)
                    Assert.Contains(Role.Goods, g => g.tempid == 63001 && g.num == 2 && g.container == 4);
                CloseRewardPopups();
                // The panel's handler is called directly with the third row's unclaimable button,
                // so the request for the level-40 step still goes to the server and comes back
                // refused.
                Rewards.OnGetLvGiftBtnClick(Rows(plan)[2].Find("ButtonCanNotGot").gameObject);
                Wait(() => Shown("MessageBoxPanel") && Text("MessageBoxPanel/LabelInfo").EndsWith("*<1000012>*"), "the refusal");
                Click("MessageBoxPanel", "OnBtnOKClick");
                // The refusal leaves no record for that step.
                Assert.Null(Record(18303));

                // Level 40 reached: S2C_GameAct_Add, the step can be claimed.
                Server.SetLevel(Role, 40);
                Wait(() => Rows(plan).Count == 3 && Rows(plan)[2].Find("ButtonCanGot").gameObject.activeSelf, "level 40's gift to claim");
                // Once level 40 is reached the record appears with reward_state 0: it can be
                // claimed but has not been.
                Assert.Equal(0, Record(18303).reward_state);
                Click("ActivityPanel", "OnCloseActivityPanelBtnClick");
            }
            finally
            {
                CloseRewardPopups();
                if (Shown("ActivityPanel"))
                    GameClient.Do("click ActivityPanel OnCloseActivityPanelBtnClick");
                Done(level);
            }
        }

        [Fact]
        public void AClaimedRewardPopsUpItemByItem()
        {
            GameClient.LoginToCity();
            int gold;
            lock (Server.World.Sync)
            {
                gold = Role.Db.gold;
                // Ten kills today reach the hunt's first step; ActivityTargetsReached then makes
                // the server check the targets and push the record.
                Role.Counter.day_killmonster_num = 10;
            }
            // The day's hunt reached (10 kills): S2C_GameAct_Add.
            Server.ActivityTargetsReached(Role);
            ActivitySys acts = Global.GetSingel().GetSys(GlobalSys.Activity) as ActivitySys;
            // The client's record list holds the step before the panel is opened.
            Wait(() => acts.itfListtagActivityRecord.Exists(r => r.id == 18401), "the hunt's step reached");
            try
            {
                Click("MainPanel", "OnTaskBtnClick");
                string hunt = "HunterActivityPanel";
                Wait(() => Rows(hunt).Count == 2 && Rows(hunt)[0].Find("ButtonCanGot").gameObject.activeSelf, "the hunt's step to claim");
                Assert.Equal("*<31601>*", Rows(hunt)[0].Find("LabelItemTitleTip").GetComponent<UILabel>().text);
                Click("ActivityPanel", "OnGetHunterGiftBtnClick", hunt + "/ActivityScrollview/Grid/Item/ButtonCanGot");

                // Gold, diamonds and a gem: one popup at a time, OK shows the next.
                string popup = "ShowRewardPanel/ObjRewardPanel/LabelNameAndOther";
                // Each OK click brings the next item: gold x300, then diamonds x5, then the gem.
                Wait(() => Text(popup) == "*<28410>*x300", "the gold");
                Click("ShowRewardPanel", "OnBtnOKClick");
                Wait(() => Text(popup) == "*<28411>*x5", "the diamonds");
                Click("ShowRewardPanel", "OnBtnOKClick");
                Wait(() => Text(popup) == "*<62001>*", "the gem");
                Click("ShowRewardPanel", "OnBtnOKClick");
                Wait(() => !Shown("ShowRewardPanel"), "the popup closed");
                Assert.True(Rows(hunt)[0].Find("ButtonAlreadyGot").gameObject.activeSelf);
                Assert.Equal(1, Record(18401).reward_state);
                lock (Server.World.Sync)
                    Assert.Equal(gold + 300, Role.Db.gold);
                Click("ActivityPanel", "OnCloseActivityPanelBtnClick");
                Wait(() => Shown("MainPanel") && !Shown("ActivityPanel"), "the city");
            }
            finally
            {
                CloseRewardPopups();
                if (Shown("ActivityPanel"))
                    GameClient.Do("click ActivityPanel OnCloseActivityPanelBtnClick");
            }
        }

        [Fact]
        public void HubOpensAboveTheDemonLimit_PagesShowTheirDataAndRanking_LockedPagesAskNothing()
        {
            int level = Ready(5);
            try
            {
                // Below the demon tower's level (global setup lvLimitForDemon48 10) the hub does not open.
                Click("MainPanel", "OnActivityDungeonClick");
                Wait(() => Shown("MessageBoxPanel"), "the level box");
                Assert.EndsWith("*<28564>*", Text("MessageBoxPanel/LabelInfo"));
                Assert.False(Shown("ActivityDungeonPanel"));
                Click("MessageBoxPanel", "OnBtnOKClick");

                // Brisa passed two floors: the demon ranking changed (S2C_Ranking_Reset).
                lock (Server.World.Sync)
                    Seeded("Brisa").Counter.babel_passnum = 2;
                Server.Push(Role, MsgId.eMsgType.S2C_Ranking_Reset, new GameMsg.MsgS2C_Ranking_Reset { rankid = (uint)GameDef.eRankType.eRank_Demon48 });
                // Level 16 is above the demon tower's limit but below the defense page's 20 and
                // the boss page's 25 shown on the lock labels.
                Server.SetLevel(Role, 16);
                // The rank-refresh flag shows that the reset push has reached the client.
                Wait(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.Level) == 16 && Sys.m_DemonData.m_bRankRefresh, "level 16");
                // A fresh hub (a hidden one from an earlier visit may hold pages filled then).
                GuiManager.GetSingel().DestoryPanelObj("ActivityDungeonPanel");
                HubAt(0);
                Assert.False(Shown("MainPanel"));
                string demon = Hub + "DemonPage/";
                // An empty remain label means the page's data has not come yet.
                Wait(() => Text(demon + "MsgText/remain") != "", "the demon page's data");
                lock (Server.World.Sync)
                {
                    Assert.Equal(Role.Activity.DemonLeft + "/3", Text(demon + "MsgText/remain"));
                    Assert.Equal(Role.Name, Text(demon + "PlayerInfo/name"));
                }
                Assert.Equal("LV16", Text(demon + "PlayerInfo/level"));
                Assert.Equal("#{48000}", Text(demon + "FixedText/title"));
                // The next page (the world boss, level 25) is locked: the lock tells its level.
                Assert.Equal("25*<29016>*", Text("ActivityDungeonPanel/Lock/LabelLock"));

                // RightMove: the world boss page (below its level: no request), then the defense page (its data), back by LeftMove.
                Click("ActivityDungeonPanel", "RightMove");
                Wait(() => Shown(Hub + "BossPage/FixedText/title"), "the boss page");
                Click("ActivityDungeonPanel", "RightMove");
                string defenseLeft;
                lock (Server.World.Sync)
                    defenseLeft = Role.Activity.DefenseLeft + "/3";
                Wait(() => Text(Hub + "DefensePage/MsgText/remain") == defenseLeft, "the defense page's data");
                Assert.Equal("20*<29016>*", Text("ActivityDungeonPanel/Lock/LabelLock"));
                // Below its level the boss page sent no request, so its boss name stays empty.
                Assert.Equal("", Text(Hub + "BossPage/DyncText/devil_name"));
                Click("ActivityDungeonPanel", "LeftMove");
                Click("ActivityDungeonPanel", "LeftMove");
                // Two LeftMove clicks from the defense page lead back to page 0.
                Wait(() => Sys.m_iActivityPageIdx == 0, "back on the demon page");

                // The ranking (asked for anew after the reset): a ranked player's row shows that player; the rule opens its box.
                Wait(() => Text(demon + "Scroll View/Grid/item&0/LabelItemName") == "Brisa", "the ranking's first row");
                // The score label ends with the two floors passed.
                Assert.Equal("*<28285>*2", Text(demon + "Scroll View/Grid/item&0/LabelScore"));
                // The path is relative to the DemonPage object that handles the click.
                Click("DemonPage", "OnItemClick", "Scroll View/Grid/item&0");
                Wait(() => Text("PlayerInforPanel/LabelRoleNames") == "Brisa", "Brisa's information");
                Click("PlayerInforPanel", "OnClosePlayerInfor");
                Click("DemonPage", "OnRule");
                Wait(() => Shown("SecondaryBox/showtext"), "the rule box");
                Assert.Equal("#{48012}", Text("SecondaryBox/showtext"));
                Click("SecondaryBox", "OnClose");
                Click("ActivityDungeonPanel", "Close");
                Wait(() => Shown("MainPanel") && !Shown("ActivityDungeonPanel"), "the city again");

                // The activity envoy (mapnpc 1801) opens the hub as its first service.
                GameClient.TouchNPC(1801);
                Click("NPCDialogPanel", "OnContinue");
                Click("NPCDialogPanel", "FunctionOne");
                Wait(() => Shown("ActivityDungeonPanel") && Sys.m_UI != null, "the hub from the envoy");
                Click("ActivityDungeonPanel", "Close");
                // Closing the hub opened from the NPC returns to the NPC's dialog, not straight to
                // the city.
                Wait(() => Shown("NPCDialogPanel") && !Shown("ActivityDungeonPanel"), "the envoy's dialog again");
                Click("NPCDialogPanel", "OnClose");
                Wait(() => Shown("MainPanel") && !Shown("ActivityDungeonPanel") && !Shown("NPCDialogPanel"), "the city again");
            }
            finally
            {
                lock (Server.World.Sync)
                    Seeded("Brisa").Counter.babel_passnum = 0;
                Done(level);
            }
        }
    }
}
