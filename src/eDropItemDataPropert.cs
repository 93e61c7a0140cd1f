/// <summary>
/// Numbers three drop item data entries: type at 0, ModelID at 1 and DropSound at 2.
/// </summary>
public enum eDropItemDataPropert : byte
{
    type,
    ModelID,
    DropSound
}
