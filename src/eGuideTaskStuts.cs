/// <summary>
/// Numbers guide task stages as bytes, from E_Task_None at 0 to E_Task_End at 4.
/// </summary>
public enum eGuideTaskStuts : byte
{
    E_Task_None,
    E_Task_Start,
    E_Task_Working,
    E_Task_EndBefor,
    E_Task_End,
}
