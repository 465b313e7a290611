/*
 * Checks that the shared game fixture has started the app with its card catalogue, and that event
 * dispatch tolerates listener removal.
 */
using System;
using com.galmetia.app.common;
using com.quarevex.events;
using game.data;
using Xunit;

namespace GameTests
{
    /// <summary>
    /// The Game collection lets these classes share one GameFixture instance, which xUnit passes to
    /// the constructor.
    /// </summary>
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
            Assert.Equal("Pixel Pete", RENVARELEngineCOP.instance.getYoutuberInfo(1).YoutuberName);
        }

        [Fact]
        public void AListenerThatRemovesItselfSkipsNoOtherListener()
        {
            var dispatcher = new VGEventDispatcher();
            int calls = 0;
            Action<VGEvent> once = null;
            // The listener removes itself mid-dispatch. If that shifted the listeners being
            // iterated, the counting listener would be skipped and calls would stay 0.
            once = e => dispatcher.removeEventListener(VGEvent.COMPLETE, once);
            dispatcher.addEventListener(VGEvent.COMPLETE, once);
            dispatcher.addEventListener(VGEvent.COMPLETE, e => calls++);

            dispatcher.dispatchEvent(new VGEvent(VGEvent.COMPLETE));
            Assert.Equal(1, calls);
        }
    }
}
