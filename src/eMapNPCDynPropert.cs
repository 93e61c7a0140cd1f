/// <summary>
/// Holds a single property, GUID, at 0.
/// </summary>
public enum eMapNPCDynPropert : byte
{
    GUID,
}
