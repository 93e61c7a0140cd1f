/*
 * Defines protobuf-net enums for per-player game flags, recruit kinds, special game activity kinds
 * and per-system flags. ePlayerGameFlag and eSystemFlag give each member its own bit, so a set of
 * them fits in one integer. eRecruitType and eSpecialGameActType are plain sequential codes.
 */
using ProtoBuf;

namespace GameDef
{
  /// <summary>
  /// The members use bits 1, 2, 4 and 8, so setting all four gives 15. Testing one flag means
  /// masking with its value; for example, 15 &amp; ePGF_MoneyRecruit is 2.
  /// </summary>
  [ProtoContract(Name = "ePlayerGameFlag")]
  public enum ePlayerGameFlag
  {
    [ProtoEnum(Name = "ePGF_DiamContinousRecruit", Value = 1)]
    ePGF_DiamContinousRecruit = 1,
    [ProtoEnum(Name = "ePGF_MoneyRecruit", Value = 2)]
    ePGF_MoneyRecruit = 2,
    [ProtoEnum(Name = "ePGF_IllsionFashion", Value = 4)]
    ePGF_IllsionFashion = 4,
    [ProtoEnum(Name = "ePGF_FristCharge", Value = 8)]
    ePGF_FristCharge = 8
  }

  [ProtoContract(Name = "eRecruitType")]
  public enum eRecruitType
  {
    [ProtoEnum(Name = "eRT_Money", Value = 1)]
    eRT_Money = 1,
    [ProtoEnum(Name = "eRT_Diamond", Value = 2)]
    eRT_Diamond = 2,
    [ProtoEnum(Name = "eRT_Continuous", Value = 3)]
    eRT_Continuous = 3
  }

  /// <summary>
  /// Starts at 0, so a default-initialised field reads as eSGAT_ContinousRecruit.
  /// </summary>
  [ProtoContract(Name = "eSpecialGameActType")]
  public enum eSpecialGameActType
  {
    [ProtoEnum(Name = "eSGAT_ContinousRecruit", Value = 0)]
    eSGAT_ContinousRecruit = 0,
    [ProtoEnum(Name = "eSGAT_KillExp", Value = 1)]
    eSGAT_KillExp = 1,
    [ProtoEnum(Name = "eSGAT_KillDropMoneyRate", Value = 2)]
    eSGAT_KillDropMoneyRate = 2,
    [ProtoEnum(Name = "eSGAT_KillDropMoneyNum", Value = 3)]
    eSGAT_KillDropMoneyNum = 3,
    [ProtoEnum(Name = "eSGAT_KillDropItemRate", Value = 4)]
    eSGAT_KillDropItemRate = 4,
    [ProtoEnum(Name = "eSGAT_KillDropItemNum", Value = 5)]
    eSGAT_KillDropItemNum = 5
  }

  /// <summary>
  /// Ten single-bit values from 1 up to 512; all ten OR-ed together make 1023.
  /// </summary>
  [ProtoContract(Name = "eSystemFlag")]
  public enum eSystemFlag
  {
    [ProtoEnum(Name = "eSF_RobSystem", Value = 1)]
    eSF_RobSystem = 1,
    [ProtoEnum(Name = "eSF_Mercenary", Value = 2)]
    eSF_Mercenary = 2,
    [ProtoEnum(Name = "eSF_Recruit", Value = 4)]
    eSF_Recruit = 4,
    [ProtoEnum(Name = "eSF_Shop", Value = 8)]
    eSF_Shop = 8,
    [ProtoEnum(Name = "eSF_Demon48", Value = 16)]
    eSF_Demon48 = 16,
    [ProtoEnum(Name = "eSF_Defense", Value = 32)]
    eSF_Defense = 32,
    [ProtoEnum(Name = "eSF_Tarot", Value = 64)]
    eSF_Tarot = 64,
    [ProtoEnum(Name = "eSF_Hero30s", Value = 128)]
    eSF_Hero30s = 128,
    [ProtoEnum(Name = "eSF_Guild", Value = 256)]
    eSF_Guild = 256,
    [ProtoEnum(Name = "eSF_WorldBoss", Value = 512)]
    eSF_WorldBoss = 512
  }
}
