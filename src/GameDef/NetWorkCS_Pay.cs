/*
 * Defines protobuf-net enums for the currency a shop price is paid in and the kind of shop.
 */
using ProtoBuf;

namespace GameDef
{
  [ProtoContract(Name = "eShopMoneyType")]
  public enum eShopMoneyType
  {
    [ProtoEnum(Name = "eSMT_Diam", Value = 1)]
    eSMT_Diam = 1,
    [ProtoEnum(Name = "eSMT_Love", Value = 2)]
    eSMT_Love = 2,
    [ProtoEnum(Name = "eSMT_Gold", Value = 3)]
    eSMT_Gold = 3,
    [ProtoEnum(Name = "eSMT_RMB", Value = 4)]
    eSMT_RMB = 4,
    [ProtoEnum(Name = "eSMT_USD", Value = 5)]
    eSMT_USD = 5
  }

  /// <summary>
  /// eShopType values are distinct powers of two, so shop kinds can be OR-ed into one integer
  /// without collision: eST_Shop_Diam | eST_Shop_Day is 1 + 4 = 5.
  /// </summary>
  [ProtoContract(Name = "eShopType")]
  public enum eShopType
  {
    [ProtoEnum(Name = "eST_Shop_Diam", Value = 1)]
    eST_Shop_Diam = 1,
    [ProtoEnum(Name = "eST_Shop_Love", Value = 2)]
    eST_Shop_Love = 2,
    [ProtoEnum(Name = "eST_Shop_Day", Value = 4)]
    eST_Shop_Day = 4,
    [ProtoEnum(Name = "eST_Shop_Charge", Value = 8)]
    eST_Shop_Charge = 8,
    [ProtoEnum(Name = "eST_Shop_Gem", Value = 16)]
    eST_Shop_Gem = 16,
    [ProtoEnum(Name = "eST_Shop_Recruit", Value = 32)]
    eST_Shop_Recruit = 32
  }
}
