using System.Collections.Generic;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>Activity dungeons and activity rewards (issue 18), driven from the main city against the server stand-in.</summary>
    public class ActivityTests
    {
        static GameServer.Server Server { get { return GameClient.Server; } }
        static GameServer.PlayerState Role { get { return GameClient.DeviceRole(); } }
        static Player Me { get { return Global.GetSingel().itfMianPlayer; } }
        static MapSys Maps { get { return Global.GetSingel().GetSys(GlobalSys.Map) as MapSys; } }
        static ActivityDungeonSys Sys { get { return Global.GetSingel().GetSys(GlobalSys.ActivityDungeon) as ActivityDungeonSys; } }
        static string Text(string path) { return GameClient.UI(path) != null ? GameClient.Label(path) : null; }
        static bool Shown(string path) { return GameClient.UI(path) != null; }
        static void Wait(System.Func<bool> cond, string what, double seconds = 10) { Assert.True(GameClient.WaitFor(cond, seconds), what); }
        static void Click(string panel, string method, string path = null) { Assert.Equal("ok", GameClient.Do("click " + panel + " " + method + (path == null ? "" : " " + path))); }
        const string Hub = "ActivityDungeonPanel/PageParent/";

        /// <summary>In the city at the given level; returns the level to put back.</summary>
        static int Ready(int level)
        {
            GameClient.LoginToCity();
            int old;
            lock (Server.World.Sync)
                old = Role.Db.occulv;
            Server.SetLevel(Role, level);
            Wait(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.Level) == level, "level " + level);
            return old;
        }

        static void Done(int level)
        {
            if (Shown("ActivityDungeonPanel"))
                GameClient.Do("click ActivityDungeonPanel Close");
            if (Maps.itfMap != null && Maps.itfMap.m_eMapType != MapType.MajorCity)
                MsgManager.GetSingel().SendMessage(MsgId.eMsgType.C2S_Region_Exit);
            GameClient.WaitFor(() => Shown("MainPanel") && Maps.itfMap.m_eMapType == MapType.MajorCity, 15);
            Server.SetLevel(Role, level);
        }

        static void OpenHub()
        {
            Click("MainPanel", "OnActivityDungeonClick");
            Wait(() => Shown(Hub + "DemonPage/MsgText/remain") && Text(Hub + "DemonPage/MsgText/remain") != "", "the hub's demon page with its data");
        }

        static GameServer.PlayerState Seeded(string name)
        {
            lock (Server.World.Sync)
                return Server.World.FindPlayerByName(1, name);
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

                lock (Server.World.Sync)
                    Seeded("Brisa").Counter.babel_passnum = 2;
                Server.SetLevel(Role, 16);
                Wait(() => Me.itfDynPropert.ToInt(ePlayerDynPropert.Level) == 16, "level 16");
                OpenHub();
                Assert.False(Shown("MainPanel"));
                string demon = Hub + "DemonPage/";
                lock (Server.World.Sync)
                    Assert.Equal(Role.Activity.DemonLeft + "/3", Text(demon + "MsgText/remain"));
                Assert.Equal("Tester", Text(demon + "PlayerInfo/name"));
                Assert.Equal("LV16", Text(demon + "PlayerInfo/level"));
                Assert.Equal("*<48000>*", Text(demon + "FixedText/title"));
                Wait(() => Text(demon + "Scroll View/Grid/item&0/LabelItemName") == "Brisa", "the ranking's first row");
                Assert.Equal("*<28285>*2", Text(demon + "Scroll View/Grid/item&0/LabelScore"));
                // The next page (the world boss, level 25) is locked: the lock tells its level.
                Assert.Equal("25*<29016>*", Text("ActivityDungeonPanel/Lock/LabelLock"));

                // A ranked player's row shows that player; the rule opens its box.
                Click("DemonPage", "OnItemClick", "Scroll View/Grid/item&0");
                Wait(() => Text("PlayerInforPanel/LabelRoleNames") == "Brisa", "Brisa's information");
                Click("PlayerInforPanel", "OnClosePlayerInfor");
                Click("DemonPage", "OnRule");
                Wait(() => Shown("SecondaryBox/showtext"), "the rule box");
                Assert.Equal("*<48012>*", Text("SecondaryBox/showtext"));
                Click("SecondaryBox", "OnClose");

                // RightMove: the world boss page (below its level: no request), then the defense page (its data), back by LeftMove.
                Click("ActivityDungeonPanel", "RightMove");
                Wait(() => Shown(Hub + "BossPage/FixedText/title"), "the boss page");
                Assert.Equal("", Text(Hub + "BossPage/DyncText/devil_name"));
                Click("ActivityDungeonPanel", "RightMove");
                Wait(() => Text(Hub + "DefensePage/MsgText/remain") == "3/3", "the defense page's data");
                Assert.Equal("20*<29016>*", Text("ActivityDungeonPanel/Lock/LabelLock"));
                Assert.Null(Sys.m_BossData.m_BossProperty);
                Click("ActivityDungeonPanel", "LeftMove");
                Click("ActivityDungeonPanel", "LeftMove");
                Wait(() => Sys.m_iActivityPageIdx == 0, "back on the demon page");
                Click("ActivityDungeonPanel", "Close");
                Wait(() => Shown("MainPanel") && !Shown("ActivityDungeonPanel"), "the city again");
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
