using System.Linq;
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
        public void MainSceneStartsTheAppWhichTicksAndSendsItsStartUpSteps()
        {
            Assert.IsType<Game>(App.instance());
            Assert.Equal(24, RENVARELEngineCOP.instance.cardInfos.Count);

            // The request queue is pumped by the app's frame: the start-up log reaches the server.
            Assert.True(_game.StepUntil(() => _game.Server.Requests.Any(r => r.Contains("BattleRequestHandler initialized - 6")), 10));
            var steps = _game.Server.Requests.Where(r => r.StartsWith("a=dbgl")).Select(r => r.Split('&')[2]).ToList();
            Assert.Equal(new[] { "m=FiresBaseSDK called - 1", "m=SetupSoundSources initialized - 2", "m=Localization initialized - 3",
                "m=Resources initialized - 4", "m=AppDataLoaded - 5", "m=BattleRequestHandler initialized - 6" }, steps.Take(6));
        }
    }
}
