/// <summary>
/// Numbers card states as bytes, from State_UnStart at 0 to State_Finish at 3.
/// </summary>
public enum eLuckCardsState : byte
{
    State_UnStart,
    State_Succes,
    State_Begin,
    State_Finish,
}
