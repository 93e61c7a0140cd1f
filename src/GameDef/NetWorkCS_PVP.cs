/*
 * Defines protobuf-net enums for a PVP mode, a match outcome and a PVP reward kind.
 */
using ProtoBuf;

namespace GameDef
{
  [ProtoContract(Name = "ePVPModel")]
  public enum ePVPModel
  {
    [ProtoEnum(Name = "ePVPModel_Plunder", Value = 1)]
    ePVPModel_Plunder = 1,
    [ProtoEnum(Name = "ePVPModel_Sports", Value = 2)]
    ePVPModel_Sports = 2
  }

  [ProtoContract(Name = "ePVPResult")]
  public enum ePVPResult
  {
    [ProtoEnum(Name = "ePVPResult_Win", Value = 1)]
    ePVPResult_Win = 1,
    [ProtoEnum(Name = "ePVPResult_Lose", Value = 2)]
    ePVPResult_Lose = 2,
    [ProtoEnum(Name = "ePVPResult_Draw", Value = 3)]
    ePVPResult_Draw = 3
  }

  /// <summary>
  /// ePVPReward starts at 0, and ePVPReward_Max equals the count of the three other members. An
  /// array of that length therefore has one slot per reward kind.
  /// </summary>
  [ProtoContract(Name = "ePVPReward")]
  public enum ePVPReward
  {
    [ProtoEnum(Name = "ePVPReward_Day", Value = 0)]
    ePVPReward_Day = 0,
    [ProtoEnum(Name = "ePVPReward_Join", Value = 1)]
    ePVPReward_Join = 1,
    [ProtoEnum(Name = "ePVPReward_Week", Value = 2)]
    ePVPReward_Week = 2,
    [ProtoEnum(Name = "ePVPReward_Max", Value = 3)]
    ePVPReward_Max = 3
  }
}
