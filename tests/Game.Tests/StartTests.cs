/*
 * Drives the game client through its text commands. The first test restarts it, checks the login
 * panel's labels, then types a new host and confirms the panel shows it. The second replays the
 * README session up to the Login press and waits for the sign-in buttons.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void TheStartLoadsTheTablesAndShowsTheLoginPanel()
        {
            GameClient.Restart();

            Assert.Equal("Version : 0.0.0 [Android_Malaysia] ", GameClient.Label("LoginPanel/LabelVersion"));
            // The host field starts out holding the host IP stored on the main object.
            Assert.Equal(GameMainObj.GetSingel().m_szHostIP, GameClient.Label("LoginPanel/CurSvrPanel/input_text"));
            Assert.NotNull(DataManager.GetSingel().itfVesionDataProperty);

            Assert.Equal("ok", GameClient.Do("type CurSvrPanel/input_text 127.0.0.1"));
            Assert.Contains("input_text label=\"127.0.0.1\"", GameClient.Do("show LoginPanel"));
        }

        /// <summary>README's session, piped as written, up to the Login press: its own host line points the client at the stand-in.</summary>
        [Fact]
        public void TheReadmeSessionConnectsToTheStandIn()
        {
            string dir = AppContext.BaseDirectory;
            // Climbs parent folders from the test output directory until one holds README.md.
            while (!File.Exists(Path.Combine(dir, "README.md")))
                dir = Directory.GetParent(dir.TrimEnd('/', '\\')).FullName;
            string[] readme = File.ReadAllLines(Path.Combine(dir, "README.md"));
            GameClient.Restart();
            // Runs the trimmed lines after "    wait 5" and stops before the Login click. If that
            // line is missing, IndexOf gives -1 and the replay starts at the first line.
            foreach (string line in readme.Skip(Array.IndexOf(readme, "    wait 5") + 1).Select(l => l.Trim()).TakeWhile(l => l != "click LoginPanel Login"))
                GameClient.Do(line);
            // TakeWhile leaves out the Login line, so it is sent here on its own.
            GameClient.Do("click LoginPanel Login");
            Assert.True(GameClient.WaitFor(() => GameClient.UI("LoginPanel/ChoseLoginTypePanel/Visitor") != null), "sign-in buttons");
        }
    }
}
