using AnyPlay;

/// <summary>
/// Line log of the config readers, written through LogManager.
/// </summary>
public class Logger
{
    public static void LogLine(string strLog)
    {
        LogManager.Log(strLog);
    }
}
