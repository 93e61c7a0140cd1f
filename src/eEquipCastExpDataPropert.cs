/*
 * Numbers seven cast entries: Index at 0, PropertyAdd at 1, then five Exp entries from WhiteExp at
 * 2 to GoldExp at 6.
 */
using System;

public enum eEquipCastExpDataPropert : byte
{
    Index,
    PropertyAdd,
    WhiteExp,
    GreenExp,
    BlueExp,
    YellowExp,
    GoldExp,
}
