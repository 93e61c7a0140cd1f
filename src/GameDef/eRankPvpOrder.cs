/*
 * Defines protobuf-net codes for ranked PVP order tiers, sent as integers from 1 to 16, with no
 * member at 0.
 */
using ProtoBuf;

namespace GameDef
{
  /// <summary>
  /// The four God members take 1 to 4. The Ord members follow in blocks of three per tier, in the
  /// order King, Gold, Silver, Bronze. An Ord member's value is therefore 5 + 3 × tier index +
  /// (step − 1); for example, Ord_Silver_2 is 5 + 3 × 2 + 1 = 12.
  /// </summary>
  [ProtoContract(Name = "eRankPvpOrder")]
  public enum eRankPvpOrder
  {
    [ProtoEnum(Name = "eRankPvpOrder_God_Gold", Value = 1)]
    eRankPvpOrder_God_Gold = 1,
    [ProtoEnum(Name = "eRankPvpOrder_God_Silver", Value = 2)]
    eRankPvpOrder_God_Silver = 2,
    [ProtoEnum(Name = "eRankPvpOrder_God_Bronze", Value = 3)]
    eRankPvpOrder_God_Bronze = 3,
    [ProtoEnum(Name = "eRankPvpOrder_God_Strong", Value = 4)]
    eRankPvpOrder_God_Strong = 4,
    [ProtoEnum(Name = "eRankPvpOrder_Ord_King_1", Value = 5)]
    eRankPvpOrder_Ord_King_1 = 5,
    [ProtoEnum(Name = "eRankPvpOrder_Ord_King_2", Value = 6)]
    eRankPvpOrder_Ord_King_2 = 6,
    [ProtoEnum(Name = "eRankPvpOrder_Ord_King_3", Value = 7)]
    eRankPvpOrder_Ord_King_3 = 7,
    [ProtoEnum(Name = "eRankPvpOrder_Ord_Gold_1", Value = 8)]
    eRankPvpOrder_Ord_Gold_1 = 8,
    [ProtoEnum(Name = "eRankPvpOrder_Ord_Gold_2", Value = 9)]
    eRankPvpOrder_Ord_Gold_2 = 9,
    [ProtoEnum(Name = "eRankPvpOrder_Ord_Gold_3", Value = 10)]
    eRankPvpOrder_Ord_Gold_3 = 10,
    [ProtoEnum(Name = "eRankPvpOrder_Ord_Silver_1", Value = 11)]
    eRankPvpOrder_Ord_Silver_1 = 11,
    [ProtoEnum(Name = "eRankPvpOrder_Ord_Silver_2", Value = 12)]
    eRankPvpOrder_Ord_Silver_2 = 12,
    [ProtoEnum(Name = "eRankPvpOrder_Ord_Silver_3", Value = 13)]
    eRankPvpOrder_Ord_Silver_3 = 13,
    [ProtoEnum(Name = "eRankPvpOrder_Ord_Bronze_1", Value = 14)]
    eRankPvpOrder_Ord_Bronze_1 = 14,
    [ProtoEnum(Name = "eRankPvpOrder_Ord_Bronze_2", Value = 15)]
    eRankPvpOrder_Ord_Bronze_2 = 15,
    [ProtoEnum(Name = "eRankPvpOrder_Ord_Bronze_3", Value = 16)]
    eRankPvpOrder_Ord_Bronze_3 = 16
  }
}
