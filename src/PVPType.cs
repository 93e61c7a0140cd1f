/// <summary>
/// PVP modes; None is zero, so an unset field reads None.
/// </summary>
public enum PVPType
{
    None,
    Mercenary,
    Friend,
    PK
}
