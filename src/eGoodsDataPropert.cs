/*
 * Numbers fourteen goods data entries as bytes, from Index at 0 to MagicEquipID at 13, with no MAX
 * entry.
 */
using System;

public enum eGoodsDataPropert : byte
{
    Index,
    Name,
    Quality,
    NeedLevel,
    Icon,
    Info,
    MaxOverlayNum,
    IsBind,
    NeedEntityProfession,
    ShopMoney ,
    ShopDiamond,
    LogicID,
    Magic,
    MagicEquipID
}
