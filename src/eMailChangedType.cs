/// <summary>
/// Numbers mail change kinds as ints, from E_None at 0 to E_Max at 4.
/// </summary>
public enum eMailChangedType : int
{
E_None,
  E_Add,
  E_Delete,
  E_Updata,
  E_Max
}
