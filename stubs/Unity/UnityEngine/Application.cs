// Stand-in for UnityEngine.Application: paths, platform facts and the log event of the headless
// player. The platform is Android, the game's target device.
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor = 0,
        OSXPlayer = 1,
        WindowsPlayer = 2,
        WindowsEditor = 7,
        IPhonePlayer = 8,
        Android = 11,
        LinuxPlayer = 13,
        LinuxEditor = 16,
        WebGLPlayer = 17
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        public static event LogCallback logMessageReceived;

        private static string _persistentDataPath;

        public static RuntimePlatform platform
        {
            get { return RuntimePlatform.Android; }
        }

        /// <summary>
        /// A folder this program owns; settable so that two players can run side by side.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                if (_persistentDataPath == null)
                    persistentDataPath = Path.Combine(Path.GetTempPath(), "card-game-player");
                return _persistentDataPath;
            }
            set
            {
                Directory.CreateDirectory(value);
                _persistentDataPath = value;
            }
        }

        public static string dataPath
        {
            get { return Path.GetFullPath("Assets"); }
        }

        public static string streamingAssetsPath
        {
            get { return Path.Combine(dataPath, "StreamingAssets"); }
        }

        public static string identifier = "com.example.cardgame";

        public static string version = "3.2.3.2";

        /// <summary>
        /// The device's language setting: this machine's culture, as SystemLanguage names it
        /// (Unknown for one it does not name).
        /// </summary>
        public static SystemLanguage systemLanguage = LanguageOf(CultureInfo.CurrentUICulture);

        private static SystemLanguage LanguageOf(CultureInfo culture)
        {
            SystemLanguage language;
            var neutral = culture.IsNeutralCulture ? culture : culture.Parent;
            return Enum.TryParse(neutral.EnglishName, out language) ? language : SystemLanguage.Unknown;
        }

        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        /// <summary>
        /// Frames per second the player's loop aims at; -1 is the platform's default.
        /// </summary>
        public static int targetFrameRate = -1;

        /// <summary>
        /// Set by Quit; the frame loop stops when it sees it.
        /// </summary>
        internal static bool quitRequested;

        public static void OpenURL(string url)
        {
            Console.WriteLine("[open url] " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("[quit]");
            quitRequested = true;
        }

        internal static void RaiseLogMessage(string condition, string stackTrace, LogType type)
        {
            var handlers = logMessageReceived;
            if (handlers != null)
                handlers(condition, stackTrace, type);
        }
    }
}
