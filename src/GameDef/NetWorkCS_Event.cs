/*
 * Defines the protobuf-net enums used for chat: which channel a message goes to, what kind of game
 * event a system message announces, and whether its body is plain text or a link. Each member's
 * ProtoEnum Value equals its C# value. Protobuf puts the number, not the name, on the wire, so
 * renumbering a member breaks compatibility with peers built on the old numbers.
 */
using ProtoBuf;

namespace GameDef
{
  /// <summary>
  /// None of these members is 0, so a default-initialised eTalkChannel field holds a value that
  /// names no channel.
  /// </summary>
  [ProtoContract(Name = "eTalkChannel")]
  public enum eTalkChannel
  {
    [ProtoEnum(Name = "eTalkChannel_World", Value = 1)]
    eTalkChannel_World = 1,
    [ProtoEnum(Name = "eTalkChannel_Guild", Value = 2)]
    eTalkChannel_Guild = 2,
    [ProtoEnum(Name = "eTalkChannel_Message", Value = 3)]
    eTalkChannel_Message = 3,
    [ProtoEnum(Name = "eTalkChannel_Report", Value = 4)]
    eTalkChannel_Report = 4
  }

  [ProtoContract(Name = "eTalkMessageType")]
  public enum eTalkMessageType
  {
    [ProtoEnum(Name = "ETMT_EQUIP", Value = 1)]
    ETMT_EQUIP = 1,
    [ProtoEnum(Name = "ETMT_GEM", Value = 2)]
    ETMT_GEM = 2,
    [ProtoEnum(Name = "ETMT_POSITION", Value = 3)]
    ETMT_POSITION = 3,
    [ProtoEnum(Name = "ETMT_MERCENARY", Value = 4)]
    ETMT_MERCENARY = 4,
    [ProtoEnum(Name = "ETMT_TITLE", Value = 5)]
    ETMT_TITLE = 5,
    [ProtoEnum(Name = "ETMT_GUILD", Value = 6)]
    ETMT_GUILD = 6,
    [ProtoEnum(Name = "ETMT_LVUP", Value = 7)]
    ETMT_LVUP = 7,
    [ProtoEnum(Name = "ETMT_WORLDBOSSDEAD", Value = 8)]
    ETMT_WORLDBOSSDEAD = 8,
    [ProtoEnum(Name = "ETMT_KILLWORLDBOSS30", Value = 9)]
    ETMT_KILLWORLDBOSS30 = 9,
    [ProtoEnum(Name = "ETMT_KILLWORLDBOSS50", Value = 10)]
    ETMT_KILLWORLDBOSS50 = 10,
    [ProtoEnum(Name = "ETMT_REPORT", Value = 11)]
    ETMT_REPORT = 11,
    [ProtoEnum(Name = "ETMT_GUILDPVP1ST", Value = 12)]
    ETMT_GUILDPVP1ST = 12,
    [ProtoEnum(Name = "ETMT_GUILDACTIVITYKILLBOSS", Value = 13)]
    ETMT_GUILDACTIVITYKILLBOSS = 13,
    [ProtoEnum(Name = "ETMT_GUILDSKILLFULL", Value = 14)]
    ETMT_GUILDSKILLFULL = 14
  }

  [ProtoContract(Name = "eTalkType")]
  public enum eTalkType
  {
    [ProtoEnum(Name = "eTalkType_Text", Value = 1)]
    eTalkType_Text = 1,
    [ProtoEnum(Name = "eTalkType_Link", Value = 2)]
    eTalkType_Link = 2
  }
}
