using System;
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

        /// <summary>Quits any running game and loads the first scene again, up to the login panel.</summary>
        public static void Restart()
        {
            if (s_Started)
                EngineHost.Shutdown();
            EngineHost.Reset();
            s_Started = true;
            Launch.LoadFirstScene();
            Assert(WaitFor(() => UI("LoginPanel") != null && UI("LoaderPanel") == null, 20), "login panel");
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
