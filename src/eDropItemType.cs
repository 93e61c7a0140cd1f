/// <summary>
/// Keys of the drop model table (dorpModle, keyed by its type column): the model a dungeon drop
/// shows on the ground.
/// </summary>
public enum eDropItemType
{
    Instent,
    Equip,
    Purple,
    Gem,
    Item,
}
