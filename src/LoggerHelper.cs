using AnyPlay;

/// <summary>
/// Warning and error log of the config readers, written through LogManager.
/// </summary>
public class LoggerHelper
{
    public static void Warning(string strLog)
    {
        LogManager.LogWarning(strLog);
    }

    public static void Error(string strLog)
    {
        LogManager.LogError(strLog);
    }
}
