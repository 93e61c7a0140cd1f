/*
 * Four dungeon kinds; None is zero, the default value.
 */
using System;

public enum DungeonType
{
    None,
    Single,
    Friend,
    Mercenary
}
