// Stand-in for UnityEngine.Screen: the size of the phone's display the headless player stands for,
// and its sleep setting.
namespace UnityEngine
{
    public static class Screen
    {
        public static int width = 1280;
        public static int height = 720;

        /// <summary>
        /// Seconds before the display dims, or a SleepTimeout value.
        /// </summary>
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class SystemInfo
    {
        private static string _deviceId;

        /// <summary>
        /// One id per device, kept in the player's own folder.
        /// </summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (_deviceId == null)
                {
                    string path = System.IO.Path.Combine(Application.persistentDataPath, "device-id");
                    if (!System.IO.File.Exists(path))
                        System.IO.File.WriteAllText(path, System.Guid.NewGuid().ToString("N"));
                    _deviceId = System.IO.File.ReadAllText(path).Trim();
                }
                return _deviceId;
            }
        }
    }
}
