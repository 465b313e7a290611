/*
 * Checks several smaller game parts through the running game: analytics and sound output captured
 * from the console, the developer console's message list, an observer model's notification, and
 * the shop's pack-count text. Output swaps Console.Out for a StringWriter while an action runs, so
 * a test can assert on tagged lines such as "[analytics]" or "[sound]".
 */
using System;
using System.Collections.Generic;
using System.IO;
using game.UI.dialogs;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace GameTests
{
    [Collection("Game")]
    public class MiscTests
    {
        private readonly GameFixture _game;

        public MiscTests(GameFixture game)
        {
            _game = game;
            Assert.True(_game.StepUntil(() => Game.Instance.player != null, 10));
        }

        /// <summary>
        /// What the action printed (the stand-ins print what would be heard or sent).
        /// </summary>
        private static string Output(Action action)
        {
            // Only what the action writes while it runs is captured. Console.Out is put back in
            // the finally block even when the action throws.
            var output = new StringWriter();
            var standard = System.Console.Out;
            System.Console.SetOut(output);
            try
            {
                action();
            }
            finally
            {
                System.Console.SetOut(standard);
            }
            return output.ToString();
        }

        [Fact]
        public void ATrackedEventReachesFirebaseWithItsParameters()
        {
            // Booleans are printed as 1 or 0. The -1 and 12.5 appear as matchmaking_time and
            // duration.
            var output = Output(() => RENVARELAnalyticsTracker.Instance.BattlePvpTracker(-1, true, false, true, 12.5));

            Assert.Contains("[analytics] battle_pvp opponent_player=1, win=0, concede=1, matchmaking_time=-1, duration=12.5", output);
        }

        /// <summary>
        /// A music volume of 0 switches the music off; raising it again resumes the menu music.
        /// </summary>
        [Fact]
        public void TheOptionsVolumesAreSavedAndTheSoundsPlayAtThem()
        {
            // The menu music is started first, so raising the music volume later has music to
            // resume.
            Game.Instance.onEvent(SoundEventType.GO_MENU);
            Game.Instance.UIManager.OpenDialog<OptionsDialogController>();
            _game.Do("wait 0", "slide sfxVolumeSlider 40", "slide musicVolumeSlider 0");

            // Only the second slide and the close click are captured. The earlier slides set up
            // the sfx volume and switch the music off.
            var output = Output(() => _game.Do("slide musicVolumeSlider 50", "click OptionsDialog(Clone)/closeButton"));

            Assert.Contains("[sound] music menuMusic (volume 0.5)", output);
            // Slider values are divided by 100: the sfx slider at 40 plays the click at volume
            // 0.4, and the music slider at 50 gives 0.5.
            Assert.Contains("[sound] butonClick1 (volume 0.4)", output);
            // A fresh SoundOptions loads what was stored, which shows the closed dialog saved both
            // volumes and music switched back on.
            var saved = new SoundOptions();
            saved.loadSoundOptions();
            Assert.Equal(40, saved.SfxVolume);
            Assert.Equal(50, saved.MusicVolume);
            Assert.True(saved.Music);
        }

        [Fact]
        public void TheDevConsoleListsTheLastThirtyMessagesByTypeAndClearsThem()
        {
            // Five fingers toggle the console at most every 0.5 s of the level's time.
            _game.Do("wait 0.6");
            for (int i = 0; i < 30; i++)
                Debug.Log("message " + i);
            Debug.LogWarning("low on coins");
            // Thirty-one messages were logged. The list keeps the last thirty, so "message 0"
            // drops out, row 1 is "message 1", row 30 is the warning, and no row 31 exists.
            _game.Do("touch 5");

            Assert.Equal("message 1", GameFixture.Text("messagePrefab(Clone)/messageText"));
            Assert.Equal("low on coins", GameFixture.Text("messagePrefab(Clone)/messageText#30"));
            // Warnings are marked with a yellow type image.
            Assert.Equal(Color.yellow, Player.TextScreen.Find("messagePrefab(Clone)/messageTypeImage#30").GetComponent<Image>().color);
            Assert.False(GameFixture.Shown("messagePrefab(Clone)/messageText#31"));

            // Clearing empties the list; closing hides the console root.
            _game.Do("click clearConsoleButton");
            Assert.False(GameFixture.Shown("messagePrefab(Clone)/messageText"));
            _game.Do("click consoleRoot/closeButton");
            Assert.False(GameFixture.Shown("consoleRoot"));
        }

        /// <summary>
        /// A console row's model: an observer that stops observing while it is notified leaves the
        /// others notified.
        /// </summary>
        [Fact]
        public void AnObserverLeavingTheModelWhileNotifiedLeavesTheOthersNotified()
        {
            var model = new DevInstruments.ConsoleMessageModel();
            var first = new LeavingObserver();
            var second = new LeavingObserver();
            model.AddObserver(first);
            model.AddObserver(second);

            // Each observer removes itself while SetChanges is still notifying. The check requires
            // the second observer to be notified all the same.
            model.SetChanges();

            Assert.True(first.Notified && second.Notified);
        }

        private sealed class LeavingObserver : PrinoVel.ObserverView.IObserver
        {
            public bool Notified;

            public void OnChanged(PrinoVel.ObserverView.IObservable model)
            {
                Notified = true;
                model.RemoveObserver(this);
            }
        }

        [Fact]
        public void TheShopShowsEachPacksCountInEnglish()
        {
            _game.EnterLobby();
            _game.Do("click shopButton", "wait 0.2");

            // A pack count of 5 is shown with the English plural, "5 packs".
            Assert.Equal("5 packs", GameFixture.Text("CardPack1/packsCountText"));
        }
    }
}
