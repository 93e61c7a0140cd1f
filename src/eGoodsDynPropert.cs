/// <summary>
/// Numbers three goods properties as bytes: GUID at 0, POS at 1 and OverlayNum at 2.
/// </summary>
public enum eGoodsDynPropert : byte
{
    GUID,
    POS,
    OverlayNum,
}
