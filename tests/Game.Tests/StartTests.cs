using com.galmetia.app.common;
using game.data;
using Xunit;

namespace GameTests
{
    [Collection("Game")]
    public class StartTests
    {
        private readonly GameFixture _game;

        public StartTests(GameFixture game)
        {
            _game = game;
        }

        [Fact]
        public void MainSceneStartsTheAppWithItsCatalogue()
        {
            Assert.IsType<Game>(App.instance());
            Assert.Equal(24, RENVARELEngineCOP.instance.cardInfos.Count);
            Assert.Equal("Pixel Pete", RENVARELEngineCOP.instance.getYotuberInfo(1).YoutuberName);
        }
    }
}
