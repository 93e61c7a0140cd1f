/// <summary>
/// Numbers chat channels as ints from NONE at 0 to E_MAX at 5, which is one past E_CHAT_REPORT.
/// </summary>
public enum eChatChanel : int
{
    NONE,
    E_CHAT_WORLD,
    E_CHAT_GUILD,
    E_CHAT_MESSAGE,
    E_CHAT_REPORT,
    E_MAX
}
