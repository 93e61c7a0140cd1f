/// <summary>
/// Numbers bag menu entries as bytes, from E_NONE at 0 to E_MAX at 4.
/// </summary>
public enum eMainBagMenueType : byte
{
    E_NONE,
    E_BAG,
    E_PROPERTY,
    E_TITLE,
    E_MAX,
}
