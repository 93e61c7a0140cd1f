/// <summary>
/// Numbers game events as ints: E_GameEvent_Login is 0 and E_GameEvent_Max, at 1, is the count.
/// </summary>
public enum eGameEvent : int
{
    E_GameEvent_Login,
    E_GameEvent_Max
}
