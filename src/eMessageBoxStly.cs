/// <summary>
/// Numbers four message box styles as bytes, from YES_OR_NO at 0 to Modl at 3.
/// </summary>
public enum eMessageBoxStly : byte
{
    YES_OR_NO,
    YES,
    Any,
    Modl,
}
