/// <summary>
/// Members take implicit values from zero upward, so None is 0 and inserting a member shifts every
/// later value.
/// </summary>
public enum eBufferStyle : byte
{
    None,
    //段持续循环作用
    Forever,
    //每次作用有间隔时间
    ForeverTimer,
    //仅作用一次
    Once,
    //仅作用一次 但有时间限制
    TimerOnce,
    //仅某时间段作用
    Timer
}
