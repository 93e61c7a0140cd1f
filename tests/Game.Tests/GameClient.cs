using System;
using System.Linq;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// The real client, started as examples/Launch starts it, driven by the console's commands.
    /// The game keeps static singletons, so there is one client in the test process.
    /// </summary>
    public static class GameClient
    {
        static bool s_Started;
        static GameServer.Server s_Server;

        /// <summary>The server stand-in, started in this process once for the test run, on a free port.</summary>
        public static GameServer.Server Server
        {
            get
            {
                if (s_Server == null)
                {
                    s_Server = new GameServer.Server();
                    s_Server.Log = null;
                    s_Server.Start(0);
                }
                return s_Server;
            }
        }

        /// <summary>Quits the game, its managers with it, so that a test may use them alone; LoginToCity starts again.</summary>
        public static void Stop()
        {
            if (s_Started)
                EngineHost.Shutdown();
            EngineHost.Reset();
            s_Started = false;
        }

        /// <summary>Quits any running game and loads the first scene again, up to the login panel.</summary>
        public static void Restart()
        {
            Stop();
            s_Started = true;
            Launch.LoadFirstScene();
            Assert(WaitFor(() => UI("LoginPanel") != null && UI("LoaderPanel") == null, 20), "login panel");
            GameMainObj.GetSingel().m_szHostPort = Server.Port.ToString();
        }

        /// <summary>Points the login panel at the server stand-in and presses Login: the sign-in buttons show.</summary>
        public static void Connect()
        {
            Do("type CurSvrPanel/input_text 127.0.0.1");
            Do("click LoginPanel Login");
            Assert(WaitFor(() => UI("LoginPanel/ChoseLoginTypePanel/Visitor") != null), "sign-in buttons");
        }

        /// <summary>A fresh client signed in as this device's visitor: the server list is in.</summary>
        public static void SignIn()
        {
            Restart();
            Connect();
            Do("click LoginPanel OnVisitorLoginBtnClick");
            Assert(WaitFor(() => UI("LoginPanel/CurSvrPanel/Enter") != null), "server list");
        }

        /// <summary>Picks the server list's first row (Server 1) and presses Enter.</summary>
        public static void EnterFirstServer()
        {
            Do("click LoginPanel OnChangeSvrBtnClick");
            Assert(WaitFor(() => UI("ChoseSvrPanel/SvrListPanel/Grid/Item") != null), "server list rows");
            Do("click LoginPanel OnItemClisk ChoseSvrPanel/SvrListPanel/Grid/Item");
            Do("click LoginPanel OnOkChoseClisk");
            Do("click LoginPanel Enter");
        }

        /// <summary>This device's visitor account on the server stand-in (made if missing).</summary>
        public static GameServer.Account DeviceAccount()
        {
            GameServer.World w = Server.World;
            lock (w.Sync)
                return w.FindAccount("Visitor", Version.GetDeviceId()) ?? w.CreateAccount("Visitor", Version.GetDeviceId());
        }

        /// <summary>The device account's role on Server 1 (made on the server stand-in, as a new role is, if missing).</summary>
        public static GameServer.PlayerState DeviceRole()
        {
            GameServer.Account acc = DeviceAccount();
            GameServer.PlayerState p;
            lock (Server.World.Sync)
                return acc.Players.TryGetValue(1, out p) ? p : Server.World.CreatePlayer(acc, 1, "Tester", 1, 0);
        }

        /// <summary>A logged-in client whose role (made on the server if the account has none) is in the main city; an open city of that role is reused.</summary>
        public static void LoginToCity()
        {
            string name = DeviceRole().Name;
            if (InCity() && UI("MessageBoxPanel") == null && Label("MainPanel/ButtonHeadInfor/LabelName") == name)
                return;
            SignIn();
            EnterFirstServer();
            Assert(WaitFor(InCity, 30), "main city");
        }

        /// <summary>The main city's MainPanel shows, filled with the role's name.</summary>
        public static bool InCity()
        {
            return UI("MainPanel/ButtonHeadInfor/LabelName") != null && Label("MainPanel/ButtonHeadInfor/LabelName") != "";
        }

        /// <summary>Taps a city NPC (its mapnpc row) as a user does, `tap MapNPC#N` for the N-th in the city's list; its dialog opens after the camera move.</summary>
        public static void TouchNPC(int row)
        {
            int n = EntityManager.GetSingel().GetListData(eEntityType.E_ET_MAP_NPC).FindIndex(e => ((MapNPC)e).itfDataPropert.ToInt(eMapNPCDataPropert.Index) == row) + 1;
            Assert(Do("tap MapNPC#" + n) == "ok", "a tap on the city NPC " + row);
            Assert(WaitFor(() => UI("NPCDialogPanel/NameGroup/LabelTalk") != null && UI("MainPanel") == null), "the NPC's dialog");
        }

        /// <summary>A list row's step in a console path: its name, with `#N` (its place among the siblings of that name) where rows are named alike.</summary>
        public static string Step(Transform row)
        {
            var alike = row.parent.Cast<Transform>().Where(t => t.name == row.name).ToList();
            return alike.Count == 1 ? row.name : row.name + "#" + (alike.IndexOf(row) + 1);
        }

        /// <summary>The console path of an object under a panel, each step by <see cref="Step"/>.</summary>
        public static string PathUnder(GameObject panel, Transform t)
        {
            string path = Step(t);
            while ((t = t.parent) != panel.transform)
                path = Step(t) + "/" + path;
            return path;
        }

        /// <summary>What the game writes to its log while ACT runs.</summary>
        public static string Logged(Action act)
        {
            System.IO.StringWriter log = new System.IO.StringWriter();
            System.IO.TextWriter log0 = EngineHost.LogWriter;
            EngineHost.LogWriter = log;
            try { act(); }
            finally { EngineHost.LogWriter = log0; }
            return log.ToString();
        }

        public static string Do(string command) { return EngineHost.Execute(command); }

        public static bool WaitFor(Func<bool> cond, double seconds = 10) { return EngineHost.RunUntil(cond, seconds); }

        /// <summary>The active object at PATH under the UI root (or ending in PATH), else null.</summary>
        public static GameObject UI(string path)
        {
            GameObject obj = EngineHost.FindUI(path);
            return obj != null && obj.activeInHierarchy ? obj : null;
        }

        public static string Label(string path) { return UI(path).GetComponent<UILabel>().text; }

        static void Assert(bool ok, string what)
        {
            if (!ok) throw new Exception("the client did not reach: " + what);
        }
    }
}
