using AnyPlay;

namespace SDK.Lib
{
    /// <summary>
    /// Exception log of the config readers, written through LogManager.
    /// </summary>
    public class Logger
    {
        public static void LogException(string strLog, System.Exception ex)
        {
            LogManager.LogError(strLog + " " + ex);
        }
    }
}
