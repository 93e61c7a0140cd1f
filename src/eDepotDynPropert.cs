/// <summary>
/// Numbers three depot item properties: GUID at 0, Sid at 1 and OverlayNum at 2.
/// </summary>
public enum eDepotDynPropert : byte
{
    GUID,
    Sid,
    OverlayNum
}
