/*
 * Defines protobuf-net codes 1 to 5 naming leaderboard kinds; 0 names no member, so a
 * default-initialised field matches none.
 */
using ProtoBuf;

namespace GameDef
{
  [ProtoContract(Name = "eRankType")]
  public enum eRankType
  {
    [ProtoEnum(Name = "eRank_Sport", Value = 1)]
    eRank_Sport = 1,
    [ProtoEnum(Name = "eRank_Demon48", Value = 2)]
    eRank_Demon48 = 2,
    [ProtoEnum(Name = "eRank_Defense", Value = 3)]
    eRank_Defense = 3,
    [ProtoEnum(Name = "eRank_Hero30s", Value = 4)]
    eRank_Hero30s = 4,
    [ProtoEnum(Name = "eRank_WorldBoss", Value = 5)]
    eRank_WorldBoss = 5
  }
}
