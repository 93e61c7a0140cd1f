


/// <summary>
/// NONE is 0, the default. The other types follow as 1, 2 and 3.
/// </summary>
public enum ChatTextType
{
    NONE = 0,
    E_CHAT_NORMAL,//普通聊天信息
    E_CHAT_SYS,//系统信息
    E_CHAT_LINK, //链接
}
