/*
 * Defines protobuf-net enums for a character's class and eSexFlag, each closed by a _Max member.
 */
using ProtoBuf;

namespace GameDef
{
  /// <summary>
  /// Each _Max member is one above its enum's highest other value, so the range from 0 up to but
  /// excluding it covers every other member.
  /// </summary>
  [ProtoContract(Name = "eOccuFlag")]
  public enum eOccuFlag
  {
    [ProtoEnum(Name = "eOccu_Virgin", Value = 0)]
    eOccu_Virgin = 0,
    [ProtoEnum(Name = "eOccu_Knight", Value = 1)]
    eOccu_Knight = 1,
    [ProtoEnum(Name = "eOccu_Mage", Value = 2)]
    eOccu_Mage = 2,
    [ProtoEnum(Name = "eOccu_Priest", Value = 3)]
    eOccu_Priest = 3,
    [ProtoEnum(Name = "eOccu_Hunter", Value = 4)]
    eOccu_Hunter = 4,
    [ProtoEnum(Name = "eOccu_Max", Value = 5)]
    eOccu_Max = 5
  }

  [ProtoContract(Name = "eSexFlag")]
  public enum eSexFlag
  {
    [ProtoEnum(Name = "eSex_Weman", Value = 0)]
    eSex_Weman = 0,
    [ProtoEnum(Name = "eSex_Man", Value = 1)]
    eSex_Man = 1,
    [ProtoEnum(Name = "eSex_Max", Value = 2)]
    eSex_Max = 2
  }
}
