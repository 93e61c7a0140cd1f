// Stand-in for UnityEngine.Application (a desktop player; levels are loaded by EngineHost), Screen, SystemInfo, QualitySettings.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Application mostly returns fixed values or reads two environment settings, and passes level
    /// loading and quitting on to EngineHost. Screen and QualitySettings keep plain settings.
    /// Application, Screen and QualitySettings each register a reset of their statics with
    /// EngineHost.ResetStatics.
    /// </summary>
    public enum RuntimePlatform
    {
        OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, OSXDashboardPlayer = 4, WindowsWebPlayer = 5,
        WindowsEditor = 7, IPhonePlayer = 8, XBOX360 = 10, PS3 = 9, Android = 11, LinuxPlayer = 13, WebGLPlayer = 17
    }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum SystemLanguage { English = 10, ChineseSimplified = 40, Unknown = 42 }

    public sealed class Application
    {
        static int s_TargetFrameRate = 30;
        static Application() { EngineHost.ResetStatics += () => { s_TargetFrameRate = 30; runInBackground = false; }; }
        public static int targetFrameRate { get { return s_TargetFrameRate; } set { s_TargetFrameRate = value; } }
        /// <summary>A desktop player, unless the setting UNITY_PLATFORM names another (e.g. Android, for the Back key).</summary>
        public static RuntimePlatform platform { get { RuntimePlatform p; return Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out p) ? p : RuntimePlatform.WindowsPlayer; } }
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        /// <summary>
        /// Stays false even when UNITY_PLATFORM gives Android, where Unity reports true.
        /// </summary>
        public static bool isMobilePlatform { get { return false; } }
        public static bool runInBackground { get; set; }
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }
        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
        public static string persistentDataPath { get { return Path.Combine(Path.GetTempPath(), "UnityEngineStandIn", "persistent"); } }
        public static string temporaryCachePath { get { return Path.Combine(Path.GetTempPath(), "UnityEngineStandIn", "cache"); } }
        public static string unityVersion { get { return "4.6.0f1"; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

        public static string loadedLevelName { get { return EngineHost.LoadedLevelName; } }
        public static int loadedLevel { get { return EngineHost.LoadedLevel; } }
        public static bool isLoadingLevel { get { return EngineHost.IsLoadingLevel; } }
        public static void LoadLevel(string name) { EngineHost.RequestLevel(name); }
        public static void LoadLevel(int index) { EngineHost.RequestLevel(EngineHost.LevelName(index)); }
        public static AsyncOperation LoadLevelAsync(string name) { return EngineHost.RequestLevel(name); }
        public static AsyncOperation LoadLevelAsync(int index) { return EngineHost.RequestLevel(EngineHost.LevelName(index)); }
        public static void Quit() { EngineHost.s_QuitRequested = true; }
        /// <summary>
        /// Only logs the URL, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
    }

    public sealed class Screen
    {
        static Screen() { EngineHost.ResetStatics += () => { width = 1280; height = 720; sleepTimeout = SleepTimeout.SystemSetting; fullScreen = false; }; }
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static float dpi { get { return 96f; } }
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
        public static bool fullScreen { get; set; }
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
    }
    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public sealed class SystemInfo
    {
        /// <summary>From the UNITY_DEVICE_ID environment setting, else a fixed default.</summary>
        public static string deviceUniqueIdentifier
        {
            get { string s = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID"); return string.IsNullOrEmpty(s) ? "0123456789abcdef0123456789abcdef01234567" : s; }
        }
        public static string deviceModel { get { return "PC"; } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int systemMemorySize { get { return 8192; } }
        public static int graphicsMemorySize { get { return 1024; } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
    }

    public sealed class QualitySettings
    {
        static QualitySettings() { EngineHost.ResetStatics += () => { vSyncCount = 1; antiAliasing = 0; }; }
        public static int vSyncCount { get; set; } = 1;
        public static int antiAliasing { get; set; }
    }
}
