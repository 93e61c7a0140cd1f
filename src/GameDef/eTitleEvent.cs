/*
 * Defines protobuf-net codes for title-related events covering ranks, win or kill streaks, pass
 * and kill counts, chapters, coins, gems and equipment. Members run without gaps from 1 to 21, and
 * eTitleEvent_Max is 22.
 */
using ProtoBuf;

namespace GameDef
{
  /// <summary>
  /// Values are contiguous from 1, so eTitleEvent_Max − 1 = 21 is the number of real events. An
  /// array of length eTitleEvent_Max indexed by event leaves slot 0 unused.
  /// </summary>
  [ProtoContract(Name = "eTitleEvent")]
  public enum eTitleEvent
  {
    [ProtoEnum(Name = "eTitleEvent_RankOfSport", Value = 1)]
    eTitleEvent_RankOfSport = 1,
    [ProtoEnum(Name = "eTitleEvent_RankOfDemon48", Value = 2)]
    eTitleEvent_RankOfDemon48 = 2,
    [ProtoEnum(Name = "eTitleEvent_RankOfDefense", Value = 3)]
    eTitleEvent_RankOfDefense = 3,
    [ProtoEnum(Name = "eTitleEvent_SportKeepWin", Value = 4)]
    eTitleEvent_SportKeepWin = 4,
    [ProtoEnum(Name = "eTitleEvent_DefenseKeepKill", Value = 5)]
    eTitleEvent_DefenseKeepKill = 5,
    [ProtoEnum(Name = "eTitleEvent_DefensePassnum", Value = 6)]
    eTitleEvent_DefensePassnum = 6,
    [ProtoEnum(Name = "eTitleEvent_Demon48Killnum", Value = 7)]
    eTitleEvent_Demon48Killnum = 7,
    [ProtoEnum(Name = "eTitleEvent_Demon48Passnum", Value = 8)]
    eTitleEvent_Demon48Passnum = 8,
    [ProtoEnum(Name = "eTitleEvent_Hero30RankOrder", Value = 9)]
    eTitleEvent_Hero30RankOrder = 9,
    [ProtoEnum(Name = "eTitleEvent_Hero30MaxDamage", Value = 10)]
    eTitleEvent_Hero30MaxDamage = 10,
    [ProtoEnum(Name = "eTitleEvent_ChapterMain", Value = 11)]
    eTitleEvent_ChapterMain = 11,
    [ProtoEnum(Name = "eTitleEvent_ChapterDemon", Value = 12)]
    eTitleEvent_ChapterDemon = 12,
    [ProtoEnum(Name = "eTitleEvent_KillCountOfType", Value = 13)]
    eTitleEvent_KillCountOfType = 13,
    [ProtoEnum(Name = "eTitleEvent_KillCountOfAll", Value = 14)]
    eTitleEvent_KillCountOfAll = 14,
    [ProtoEnum(Name = "eTitleEvent_CoinAmount", Value = 15)]
    eTitleEvent_CoinAmount = 15,
    [ProtoEnum(Name = "eTitleEvent_GemSynt", Value = 16)]
    eTitleEvent_GemSynt = 16,
    [ProtoEnum(Name = "eTitleEvent_GemPickup", Value = 17)]
    eTitleEvent_GemPickup = 17,
    [ProtoEnum(Name = "eTitleEvent_GemMallbuy", Value = 18)]
    eTitleEvent_GemMallbuy = 18,
    [ProtoEnum(Name = "eTitleEvent_EquipForge", Value = 19)]
    eTitleEvent_EquipForge = 19,
    [ProtoEnum(Name = "eTitleEvent_EquipGoldGain", Value = 20)]
    eTitleEvent_EquipGoldGain = 20,
    [ProtoEnum(Name = "eTitleEvent_EquipGoldPuton", Value = 21)]
    eTitleEvent_EquipGoldPuton = 21,
    /// <summary>
    /// eTitleEvent_Max sits right after the last real event, so inserting a new event before it
    /// shifts Max. Because the wire carries numbers, changing Max's value changes what peers see
    /// for it.
    /// </summary>
    [ProtoEnum(Name = "eTitleEvent_Max", Value = 22)]
    eTitleEvent_Max = 22
  }
}
