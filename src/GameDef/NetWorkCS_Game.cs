/*
 * Defines protobuf-net enums for game object kinds, reward claim state and the state of a dropped
 * item, each sent as its integer value.
 */
using ProtoBuf;

namespace GameDef
{
  /// <summary>
  /// Values start at 100 and are spaced 100 apart; 0 names no member.
  /// </summary>
  [ProtoContract(Name = "eObjectType")]
  public enum eObjectType
  {
    [ProtoEnum(Name = "eObjType_Player", Value = 100)]
    eObjType_Player = 100,
    [ProtoEnum(Name = "eObjType_Goods", Value = 200)]
    eObjType_Goods = 200,
    [ProtoEnum(Name = "eObjType_Region", Value = 300)]
    eObjType_Region = 300
  }

  /// <summary>
  /// Unlike most enums here, 0 is a named member, so a default-initialised field reads as
  /// eRewardState_Null.
  /// </summary>
  [ProtoContract(Name = "eRewardState")]
  public enum eRewardState
  {
    [ProtoEnum(Name = "eRewardState_Null", Value = 0)]
    eRewardState_Null = 0,
    [ProtoEnum(Name = "eRewardState_Yes", Value = 1)]
    eRewardState_Yes = 1,
    [ProtoEnum(Name = "eRewardState_No", Value = 2)]
    eRewardState_No = 2
  }

  [ProtoContract(Name = "eStateForDropItem")]
  public enum eStateForDropItem
  {
    [ProtoEnum(Name = "eSFDI_New", Value = 1)]
    eSFDI_New = 1,
    [ProtoEnum(Name = "eSFDI_BeingPass", Value = 2)]
    eSFDI_BeingPass = 2,
    [ProtoEnum(Name = "eSFDI_Win", Value = 3)]
    eSFDI_Win = 3,
    [ProtoEnum(Name = "eSFDI_OutDate", Value = 4)]
    eSFDI_OutDate = 4,
    [ProtoEnum(Name = "eSFDI_Got", Value = 5)]
    eSFDI_Got = 5,
    [ProtoEnum(Name = "eSFDI_Normal", Value = 6)]
    eSFDI_Normal = 6
  }
}
