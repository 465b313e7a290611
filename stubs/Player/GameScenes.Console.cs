// The start's part of Unity: the dev console's prefab under the Game object (nothing in code
// creates it), with its authored values.
using UnityEngine;
using UnityEngine.Headless;
using DevConsole = DevInstruments.DevConsole.Console;

namespace Player
{
    public static partial class GameScenes
    {
        /// <summary>
        /// The dev console (Console): its rows are clones of its message prefab, a row's button
        /// opens its message popup, its profiler button the DevProfilerPanel. _maxMessagesCount
        /// keeps the code's 30 and _openOnError is left off.
        /// </summary>
        private static void BuildDevConsole(Transform parent)
        {
            var consoleObject = Authoring.Create("DevConsole", parent);
            var console = consoleObject.AddComponent<DevConsole>();
            // The console's controls sit in its root, which Console.IsShow reads: it opens hidden,
            // as do its message popup and profiler panel.
            Under(console, "_consoleRoot", "_messagesParentTransform", "_consoleScrollRect", "_messagesToggleGroup",
                "_clearConsoleButton", "_closeButton", "_versionText", "_btnShowProfiler");
            Hide(console, "_consoleRoot", "_consoleMessagePopup", "_devProfilerPanel");
            consoleObject.SetActive(true);
        }
    }
}
