/// <summary>
/// Numbers two byte values, Woman at 0 and Man at 1, so default(eEntitySex) is Woman.
/// </summary>
public enum eEntitySex : byte
{
    Woman,
    Man
}
