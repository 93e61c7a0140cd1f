using UnityEngine;

namespace AnyPlay
{
    /// <summary>
    /// The game's log: writes through UnityEngine.Debug and hands each line to the callback set by
    /// SetLogFuc (GameMainObj gives NGUIDebug.LodCallBack on desktop, null on devices).
    /// </summary>
    public class LogManager
    {
        public delegate void LogFuc(string strLog);

        private static LogFuc g_LogFuc = null;

        public static void SetLogFuc(LogFuc fuc)
        {
            g_LogFuc = fuc;
        }

        public static void Log(string strLog)
        {
            Debug.Log(strLog);
            if (g_LogFuc != null)
                g_LogFuc(strLog);
        }

        public static void LogWarning(string strLog)
        {
            Debug.LogWarning(strLog);
            if (g_LogFuc != null)
                g_LogFuc(strLog);
        }

        public static void LogError(string strLog)
        {
            Debug.LogError(strLog);
            if (g_LogFuc != null)
                g_LogFuc(strLog);
        }
    }
}
