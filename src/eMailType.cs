/// <summary>
/// Numbers mail kinds as ints: E_Friend at 0, E_System at 1 and E_Max at 2.
/// </summary>
public enum eMailType : int
{
  E_Friend,
  E_System,
  E_Max
}
