/// <summary>
/// Numbers two drop item properties as bytes: GUID at 0 and ShowName at 1.
/// </summary>
public enum eDropItemDynPropert : byte
{
    GUID,
    ShowName,
}
