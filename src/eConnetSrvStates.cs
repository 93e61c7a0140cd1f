/// <summary>
/// Numbers eight connection states as bytes, from None at 0 to AccountAuthorize at 7.
/// </summary>
public enum eConnetSrvStates : byte
{
    None,
    LoginSrvSuccess,
    LoginSrvFailed,
    GameSrvSuccess,
    GameSrvFiled,
    GameSrvNone,
    AccountLoginBegin,
    AccountAuthorize
}
