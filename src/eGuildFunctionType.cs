/// <summary>
/// Numbers guild functions from E_Persion_List at 0 to E_Guild_Log at 6, with E_Max at 7.
/// </summary>
public enum eGuildFunctionType : byte
{
    E_Persion_List,
    E_Guild_Conclusion,
    E_Guild_Fight,
    E_Guild_Activity,
    E_Guild_Training,
    E_Guild_Advent,
    E_Guild_Log,
    E_Max
}
