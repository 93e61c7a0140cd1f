/// <summary>
/// Numbers property menu entries: E_NONE at 0, E_PROPERTY at 1, E_TITLE at 2 and E_MAX at 3.
/// </summary>
public enum ePropertyMenueType : byte
{
    E_NONE,
    E_PROPERTY,
    E_TITLE,
    E_MAX
}
