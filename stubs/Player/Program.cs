// The start: stand-in for the Unity player. It registers the game's scenes, loads the first one
// (or the one named on the command line: [SCENE] [--data DIR] [--link URL] [--bots N]), runs the frame loop in real time and, between frames,
// the text screen's commands read from standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.Headless;

namespace Player
{
    public static class Program
    {
        private static readonly Stopwatch _clock = Stopwatch.StartNew();
        private static double _lastFrame;

        /// <summary>
        /// The bot tester's bot count (TMain._environmentsCount).
        /// </summary>
        public static int Bots = 2;

        public static int Main(string[] args)
        {
            string scene = GameScenes.First;
            for (int i = 0; i < args.Length; i++)
            {
                // --data DIR: the player's own data folder, so that two players can run side by side.
                if (args[i] == "--data" && i + 1 < args.Length)
                    Application.persistentDataPath = System.IO.Path.GetFullPath(args[++i]);
                // --link URL: the app is opened through a dynamic link, which Firebase hands it.
                else if (args[i] == "--link" && i + 1 < args.Length)
                    Firebase.DynamicLinks.DynamicLinks.OpenedThrough = args[++i];
                // --bots N: how many bots the bot tester scene starts.
                else if (args[i] == "--bots" && i + 1 < args.Length)
                    Bots = int.Parse(args[++i]);
                else
                    scene = args[i];
            }
            GameScenes.Register();
            HeadlessLoop.LoadFirstScene(scene);

            var commands = new BlockingCollection<string>();
            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                    commands.Add(line);
                commands.CompleteAdding();
            }) { IsBackground = true };
            reader.Start();

            var screen = new TextScreen(RunFor);
            while (!screen.Quit && !HeadlessLoop.QuitRequested)
            {
                string command;
                if (commands.TryTake(out command))
                    screen.Execute(command);
                else if (commands.IsCompleted)
                    break;
                else
                    RunFor(0f);
            }
            return 0;
        }

        /// <summary>
        /// Runs frames at the target frame rate until the seconds have passed (at least one frame).
        /// </summary>
        private static bool RunFor(float seconds)
        {
            double end = _clock.Elapsed.TotalSeconds + seconds;
            do
            {
                int frameRate = Application.targetFrameRate > 0 ? Application.targetFrameRate : 60;
                double frameTime = 1.0 / frameRate;
                double wait = _lastFrame + frameTime - _clock.Elapsed.TotalSeconds;
                if (wait > 0)
                    Thread.Sleep(TimeSpan.FromSeconds(wait));
                double now = _clock.Elapsed.TotalSeconds;
                float delta = _lastFrame == 0 ? (float)frameTime : (float)(now - _lastFrame);
                _lastFrame = now;
                HeadlessLoop.Step(delta);
                if (HeadlessLoop.QuitRequested)
                    return false;
            }
            while (_clock.Elapsed.TotalSeconds < end);
            return true;
        }
    }
}
