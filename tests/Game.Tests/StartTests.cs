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
            Assert.Equal(GameMainObj.GetSingel().m_szHostIP, GameClient.Label("LoginPanel/CurSvrPanel/input_text"));
            Assert.NotNull(DataManager.GetSingel().itfVesionDataProperty);

            Assert.Equal("ok", GameClient.Do("type CurSvrPanel/input_text 127.0.0.1"));
            Assert.Contains("input_text label=\"127.0.0.1\"", GameClient.Do("show LoginPanel"));
        }
    }
}
