/// <summary>
/// Numbers five gem properties as bytes, from GUID at 0 to MianPropertList at 4.
/// </summary>
public enum eGemDynPropert : byte
{
    GUID,
    POS,
    Sid,
    OverlayNum,
    MianPropertList,
}
