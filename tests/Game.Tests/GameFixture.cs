using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using com.galmetia.app.common;
using TMPro;
using UnityEngine.Headless;
using Xunit;

namespace GameTests
{
    /// <summary>
    /// The server stand-in and the game booted once in the test process, as the player boots it:
    /// the scenes registered, the first scene loaded, the frame loop stepped by the tests. The engine's and the game's
    /// state is static, so every test that uses it is in one collection and runs alone.
    /// </summary>
    public sealed class GameFixture
    {
        public readonly Server.GameServer Server;

        /// <summary>
        /// The player's text screen, its waits stepping the loop.
        /// </summary>
        public readonly Player.TextScreen Screen;

        public GameFixture()
        {
            Environment.CurrentDirectory = RepositoryRoot();
            Server = new Server.GameServer();
            Server.Start();
            UnityEngine.Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Path.GetRandomFileName());
            Screen = new Player.TextScreen(seconds =>
            {
                var clock = Stopwatch.StartNew();
                do
                {
                    HeadlessLoop.Step(1f / 60f);
                    Thread.Sleep(1);
                }
                while (clock.Elapsed.TotalSeconds < seconds);
                return true;
            });
            Player.GameScenes.Register();
            HeadlessLoop.LoadFirstScene(Player.GameScenes.First);
            StepUntil(() => App.instance() != null, 10);
        }

        private static string RepositoryRoot()
        {
            var dir = AppContext.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "Game.slnx")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>
        /// Carries out text-screen commands, a frame after each.
        /// </summary>
        public void Do(params string[] commands)
        {
            foreach (var command in commands)
            {
                Screen.Execute(command);
                HeadlessLoop.Step(1f / 60f);
            }
        }

        /// <summary>
        /// Logs in as the game does at start (with the stored key, or as a new guest) and waits
        /// for the player the server sends.
        /// </summary>
        public game.player.RENVARELPlayer Login()
        {
            var before = global::Game.Instance.player;
            global::Game.Instance.login();
            Assert.True(StepUntil(() => global::Game.Instance.player != before, 10));
            return global::Game.Instance.player;
        }

        /// <summary>
        /// A new guest in the lobby. It is registered on the server (its tutorial finished there
        /// when asked) and its key stored, as a login stores it; the game then logs in and goes
        /// to the lobby, or, from the tutorial battle, is taken there.
        /// </summary>
        public game.player.RENVARELPlayer EnterLobby(bool tutorialFinished = true)
        {
            // The game's own start (a guest of its own) is over first.
            Assert.True(StepUntil(() => global::Game.Instance.player != null, 10));
            var reply = new com.galmetia.utils.serialization.Pack(Server.Answer("a=dm_gl&psid=-1&tz=0&clv=3232&L="));
            reply.getByte();
            reply.getBoolean();
            reply.getInt();
            string key = core.online.auth.key.ComplexKey.generateFromBytes(reply);
            if (tutorialFinished)
                Server.Answer("a=ft&uk=" + key + "&clv=3232");
            core.online.auth.key.UserKeyManager.getInstance().save(key, "");
            Login();
            if (!tutorialFinished)
            {
                global::Game.Instance.battleRequestHandler.onMatchEnded();
                game.scenes.SceneController.loadScene("LobbyScene");
            }
            Assert.True(StepUntil(() => UnityEngine.Object.FindObjectOfType<game.UI.MainScreenController>() != null, 10));
            Do("wait 0.1");
            return global::Game.Instance.player;
        }

        /// <summary>
        /// Loads the scene as the game does and steps until it is there.
        /// </summary>
        public void LoadScene(string scene)
        {
            game.scenes.SceneController.loadScene(scene);
            HeadlessLoop.Step(1f / 60f);
            HeadlessLoop.Step(1f / 60f);
        }

        /// <summary>
        /// A field as the inspector shows it (serialized fields are private).
        /// </summary>
        public static string Text(string name)
        {
            return Player.TextScreen.Find(name).GetComponent<TMP_Text>().text;
        }

        public static bool Shown(string name)
        {
            try
            {
                Player.TextScreen.Find(name);
                return true;
            }
            catch (KeyNotFoundException)
            {
                return false;
            }
        }

        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Steps frames of 1/60 s (letting replies arrive in real time) until the condition holds;
        /// false when the seconds of real time ran out.
        /// </summary>
        public bool StepUntil(Func<bool> condition, double seconds)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed.TotalSeconds > seconds)
                    return false;
                HeadlessLoop.Step(1f / 60f);
                Thread.Sleep(1);
            }
            return true;
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }
}
