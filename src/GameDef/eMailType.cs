/*
 * Defines the protobuf-net mail kind; 0 is eMailType_Player, the default value.
 */
using ProtoBuf;

namespace GameDef
{
  [ProtoContract(Name = "eMailType")]
  public enum eMailType
  {
    [ProtoEnum(Name = "eMailType_Player", Value = 0)]
    eMailType_Player = 0,
    [ProtoEnum(Name = "eMailType_System", Value = 1)]
    eMailType_System = 1
  }
}
