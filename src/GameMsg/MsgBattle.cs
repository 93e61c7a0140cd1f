// Dungeons, activities, ranking and PVP messages (ids in MsgId/eMsgType.cs).
// Field numbers are this project's own: the client and the server stand-in share these classes.
namespace GameMsg
{
  /// <summary>
  /// Declares the protobuf-net message contracts for regions, rankings, activities, the Demon,
  /// Defense, Hero30s and WorldBoss modes, and PVP. Each class is a bag of optional fields or
  /// get-only lists with a parameterless constructor. The serializer writes only non-default
  /// values, appends decoded repeated entries to the existing lists and keeps unknown field numbers
  /// in a per-instance extension object. Several messages reuse GameDef records: Linkman in the
  /// region and PVP replies, Monster in region refresh and Demon_48sOut, and RankList in the
  /// ranking and answer-data replies. MsgS2C_PVP_SportRewardGetAll uses another message of this
  /// file as its list element, and eight messages declare no fields at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Region_Open")]
  public class MsgC2S_Region_Open : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates the request through this constructor and then sets only the fields
    /// found in the input, so missing ones keep their zero, false or empty initializers.
    /// </summary>
    public MsgC2S_Region_Open() {}
    
    /// <summary>
    /// A uint with DataFormat.Default is a plain varint under tag 0x08: 0 is omitted, 127 takes one
    /// byte, and 128 takes two (80 01).
    /// </summary>
    private uint _gateid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gateid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gateid
    {
      get { return _gateid; }
      set { _gateid = value; }
    }
    /// <summary>
    /// Field 2, tag 0x10; carried separately from gateid, and nothing here checks the two against
    /// each other.
    /// </summary>
    private uint _gatelv = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gatelv", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gatelv
    {
      get { return _gatelv; }
      set { _gatelv = value; }
    }
    /// <summary>
    /// Field 3, tag 0x18; only true is written, so a receiver cannot tell an explicit false from a
    /// sender that never set it.
    /// </summary>
    private bool _solo = false;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"solo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool solo
    {
      get { return _solo; }
      set { _solo = value; }
    }
    /// <summary>
    /// Repeated string field 4, tag 0x22, one length-delimited entry per element; an empty list
    /// writes nothing and reads back as an empty list, and duplicate strings are kept in order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _teamlist = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(4, Name=@"teamlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> teamlist
    {
      get { return _teamlist; }
    }
    /// <summary>
    /// Holds any field numbers beyond 4 that arrive in the input, so they are written back out if
    /// this instance is serialized again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member reachable only through the interface;
    /// Extensible.GetExtensionObject creates the store on the first call with createIfMissing true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with a success flag, a region number and a list of Linkman records; all three are
  /// optional, so an all-default reply encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Region_Open")]
  public class MsgS2C_Region_Open : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Region_Open() {}
    
    /// <summary>
    /// Only true is encoded; after decoding, an absent field and false cannot be told apart.
    /// </summary>
    private bool _succeed = false;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"succeed", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool succeed
    {
      get { return _succeed; }
      set { _succeed = value; }
    }
    /// <summary>
    /// Field 2 is a uint varint; a value up to 127 takes one byte after tag 0x10.
    /// </summary>
    private uint _rgnid = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rgnid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rgnid
    {
      get { return _rgnid; }
      set { _rgnid = value; }
    }
    /// <summary>
    /// Field 3, tag 0x1A, with each Linkman a separate entry carrying its own nested player, equip,
    /// counter and mercenary data; decoded entries are appended in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.Linkman> _frienddata = new global::System.Collections.Generic.List<GameDef.Linkman>();
    [global::ProtoBuf.ProtoMember(3, Name=@"frienddata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.Linkman> frienddata
    {
      get { return _frienddata; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields, so it encodes to zero bytes; the message type alone carries its meaning.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Region_Exit")]
  public class MsgC2S_Region_Exit : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Region_Exit() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field-less like MsgC2S_Region_Exit; an empty payload is its whole encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Region_Refresh")]
  public class MsgC2S_Region_Refresh : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Region_Refresh() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only a list of Monster records; with no monsters the reply is zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Region_Refresh")]
  public class MsgS2C_Region_Refresh : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Region_Refresh() {}
    
    /// <summary>
    /// Readonly and get-only: decoding appends to this list, so deserializing into a reused
    /// instance adds to the monsters already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.Monster> _monster = new global::System.Collections.Generic.List<GameDef.Monster>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.Monster> monster
    {
      get { return _monster; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request carrying a list of KillEntity records under field 1, so one message can hold several
  /// entries.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Region_KillMonster")]
  public class MsgC2S_Region_KillMonster : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Region_KillMonster() {}
    
    /// <summary>
    /// Each KillEntity is a separate length-delimited entry tagged 0x0A; an empty list produces a
    /// zero-byte request.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.KillEntity> _entity = new global::System.Collections.Generic.List<GameDef.KillEntity>();
    [global::ProtoBuf.ProtoMember(1, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.KillEntity> entity
    {
      get { return _entity; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply holding a single KillEntity and a list of EntityReward records, unlike the request,
  /// which holds a list of KillEntity.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Region_KillMonster")]
  public class MsgS2C_Region_KillMonster : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Region_KillMonster() {}
    
    /// <summary>
    /// Stays null when field 1 is absent, so a reply carrying only rewards leaves it unset.
    /// </summary>
    private GameDef.KillEntity _entity = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.KillEntity entity
    {
      get { return _entity; }
      set { _entity = value; }
    }
    /// <summary>
    /// Field 2, tag 0x12, one entry per EntityReward; an empty list writes nothing and decodes back
    /// as empty, never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.EntityReward> _reward = new global::System.Collections.Generic.List<GameDef.EntityReward>();
    [global::ProtoBuf.ProtoMember(2, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.EntityReward> reward
    {
      get { return _reward; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single-string request; with rewardguid left empty the whole message encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Region_PickUp")]
  public class MsgC2S_Region_PickUp : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Region_PickUp() {}
    
    /// <summary>
    /// Length-prefixed UTF-8 under tag 0x0A; a 10-character ASCII value takes 12 bytes: the tag,
    /// the length 10, then the data.
    /// </summary>
    private string _rewardguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rewardguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rewardguid
    {
      get { return _rewardguid; }
      set { _rewardguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request naming two players by string: field 1 playerguid and field 2 reviverguid.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Region_Revive")]
  public class MsgC2S_Region_Revive : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Region_Revive() {}
    
    /// <summary>
    /// Field 1, tag 0x0A; omitted when empty, so the receiver sees an empty string for an unset
    /// value.
    /// </summary>
    private string _playerguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    /// <summary>
    /// Field 2, tag 0x12; independent of playerguid, and the same string may be set in both.
    /// </summary>
    private string _reviverguid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reviverguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reviverguid
    {
      get { return _reviverguid; }
      set { _reviverguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with an int result and a string; its field 1 is an int whereas the request's field 1 is
  /// a string, so the two messages are not interchangeable on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Region_Revive")]
  public class MsgS2C_Region_Revive : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Region_Revive() {}
    
    /// <summary>
    /// TwosComplement int: 0 is omitted, small positive codes take one byte after tag 0x08, and -1
    /// takes ten bytes.
    /// </summary>
    private int _ret = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    /// <summary>
    /// Same number and wire type as reviverguid in the request, so this one field decodes
    /// identically in both messages.
    /// </summary>
    private string _reviverguid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reviverguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string reviverguid
    {
      get { return _reviverguid; }
      set { _reviverguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request carrying one rankid; with rankid 0 it encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Ranking_Update")]
  public class MsgC2S_Ranking_Update : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Ranking_Update() {}
    
    /// <summary>
    /// A uint varint under tag 0x08; 300 encodes as AC 02 after the tag.
    /// </summary>
    private uint _rankid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rankid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rankid
    {
      get { return _rankid; }
      set { _rankid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with the rankid and a nested RankList; field 1 matches the request's field 1 in number
  /// and type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Ranking_Update")]
  public class MsgS2C_Ranking_Update : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Ranking_Update() {}
    
    /// <summary>
    /// Decodes the same as MsgC2S_Ranking_Update.rankid, so the bytes of a request read into this
    /// class give that rankid and a null rankinfo.
    /// </summary>
    private uint _rankid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rankid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rankid
    {
      get { return _rankid; }
      set { _rankid = value; }
    }
    /// <summary>
    /// Field 2, tag 0x12, a nested RankList; null when absent, so a reply carrying only rankid
    /// needs a null check before use.
    /// </summary>
    private GameDef.RankList _rankinfo = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rankinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.RankList rankinfo
    {
      get { return _rankinfo; }
      set { _rankinfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only a rankid, with the same field 1 layout as the ranking update messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Ranking_Reset")]
  public class MsgS2C_Ranking_Reset : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Ranking_Reset() {}
    
    /// <summary>
    /// Zero is not encoded, so a reset carrying rankid 0 is zero bytes long.
    /// </summary>
    private uint _rankid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rankid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint rankid
    {
      get { return _rankid; }
      set { _rankid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request carrying one activityid as a uint varint.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_GameAct_Reward")]
  public class MsgC2S_GameAct_Reward : global::ProtoBuf.IExtensible
  {
    public MsgC2S_GameAct_Reward() {}
    
    /// <summary>
    /// Field 1, tag 0x08; 0 is omitted and values up to 127 take one byte.
    /// </summary>
    private uint _activityid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint activityid
    {
      get { return _activityid; }
      set { _activityid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same single-field layout as MsgC2S_GameAct_Reward, so bytes written by either class decode
  /// into the other with the same activityid.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_GameAct_Reward")]
  public class MsgS2C_GameAct_Reward : global::ProtoBuf.IExtensible
  {
    public MsgS2C_GameAct_Reward() {}
    
    /// <summary>
    /// Field 1 is kept in step with the request: changing this number or its type breaks that
    /// shared layout.
    /// </summary>
    private uint _activityid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"activityid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint activityid
    {
      get { return _activityid; }
      set { _activityid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps one DBActRecord under field 1; with no record set, the message encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_GameAct_Add")]
  public class MsgS2C_GameAct_Add : global::ProtoBuf.IExtensible
  {
    public MsgS2C_GameAct_Add() {}
    
    /// <summary>
    /// Tag (1 &lt;&lt; 3) | 2 = 10, a nested message; null when the input omits it.
    /// </summary>
    private GameDef.DBActRecord _record = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.DBActRecord record
    {
      get { return _record; }
      set { _record = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// No declared fields; decoding any payload into it keeps all fields as extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_GameAct_Del")]
  public class MsgS2C_GameAct_Del : global::ProtoBuf.IExtensible
  {
    public MsgS2C_GameAct_Del() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two ints, floorindex and regionid, at fields 1 and 2; MsgS2C_Defense_OpenFight has the
  /// identical layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Demon_OpenFight")]
  public class MsgS2C_Demon_OpenFight : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Demon_OpenFight() {}
    
    /// <summary>
    /// TwosComplement int under tag 0x08; 0 is omitted, so a floorindex of 0 and an absent field
    /// read back the same.
    /// </summary>
    private int _floorindex = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"floorindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int floorindex
    {
      get { return _floorindex; }
      set { _floorindex = value; }
    }
    /// <summary>
    /// regionid here is an int while MsgS2C_Region_Open.rgnid is a uint; both are varints, so any
    /// non-negative value encodes to the same bytes in either form.
    /// </summary>
    private int _regionid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"regionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int regionid
    {
      get { return _regionid; }
      set { _regionid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with one bool at field 1, the same layout as MsgC2S_Defense_FinishFloor.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Demon_FinishFloor")]
  public class MsgC2S_Demon_FinishFloor : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Demon_FinishFloor() {}
    
    /// <summary>
    /// true encodes as 08 01, two bytes in all; false encodes to an empty message.
    /// </summary>
    private bool _nextfloor = false;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nextfloor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool nextfloor
    {
      get { return _nextfloor; }
      set { _nextfloor = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a list of Monster records, with the same element type and field number as
  /// MsgS2C_Region_Refresh.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Demon_48sOut")]
  public class MsgS2C_Demon_48sOut : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Demon_48sOut() {}
    
    /// <summary>
    /// Decoded entries are appended to this readonly list, so duplicates and wire order are kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.Monster> _monster = new global::System.Collections.Generic.List<GameDef.Monster>();
    [global::ProtoBuf.ProtoMember(1, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.Monster> monster
    {
      get { return _monster; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one int, curfloors, at field 1, the same layout as MsgS2C_Defense_Exit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Demon_Exit")]
  public class MsgS2C_Demon_Exit : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Demon_Exit() {}
    
    /// <summary>
    /// 0 is omitted; 200 needs two varint bytes, C8 01, after tag 0x08.
    /// </summary>
    private int _curfloors = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curfloors", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curfloors
    {
      get { return _curfloors; }
      set { _curfloors = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field-less: it serializes to an empty byte array unless extension data was captured on read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Demon_AddTimes")]
  public class MsgS2C_Demon_AddTimes : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Demon_AddTimes() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Nine fields: eight ints at 1 to 8 and a nested RankList at 9, each optional, so a receiver
  /// must treat each missing int as 0 and a missing rankinfo as null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Defense_AnswerData")]
  public class MsgS2C_Defense_AnswerData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Defense_AnswerData() {}
    
    /// <summary>
    /// Field 1, tag 0x08; independent of maxlefttimes, with no rule here that it stays at or below
    /// it.
    /// </summary>
    private int _lefttimes = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lefttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lefttimes
    {
      get { return _lefttimes; }
      set { _lefttimes = value; }
    }
    /// <summary>
    /// Field 2, tag 0x10; the serializer writes whatever is set, including a value smaller than
    /// lefttimes.
    /// </summary>
    private int _maxlefttimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxlefttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxlefttimes
    {
      get { return _maxlefttimes; }
      set { _maxlefttimes = value; }
    }
    /// <summary>
    /// Field 3, tag 0x18; same name and int type as MsgS2C_Demon_Exit.curfloors, which sits at
    /// field 1 there.
    /// </summary>
    private int _curfloors = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curfloors", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curfloors
    {
      get { return _curfloors; }
      set { _curfloors = value; }
    }
    /// <summary>
    /// Field 4, tag 0x20, another TwosComplement int omitted when zero.
    /// </summary>
    private int _maxmonsterfloors = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxmonsterfloors", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxmonsterfloors
    {
      get { return _maxmonsterfloors; }
      set { _maxmonsterfloors = value; }
    }
    /// <summary>
    /// Field 5, tag 0x28; a rank of 0 is not written and reads back as 0, the same as an unset
    /// field.
    /// </summary>
    private int _currank = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"currank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currank
    {
      get { return _currank; }
      set { _currank = value; }
    }
    /// <summary>
    /// Field 6, tag 0x30; carried separately from maxcombokills at field 7, and nothing here
    /// compares the two.
    /// </summary>
    private int _curcombokills = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"curcombokills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curcombokills
    {
      get { return _curcombokills; }
      set { _curcombokills = value; }
    }
    /// <summary>
    /// Field 7, tag 0x38; the serializer writes any value given, including one below curcombokills.
    /// </summary>
    private int _maxcombokills = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"maxcombokills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxcombokills
    {
      get { return _maxcombokills; }
      set { _maxcombokills = value; }
    }
    /// <summary>
    /// Field 8, tag 0x40, the last scalar; a negative cost would take ten bytes, like any negative
    /// int here.
    /// </summary>
    private int _addtimescost = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"addtimescost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int addtimescost
    {
      get { return _addtimescost; }
      set { _addtimescost = value; }
    }
    /// <summary>
    /// Field 9 is a nested RankList with tag (9 &lt;&lt; 3) | 2 = 74; null unless the sender set
    /// it.
    /// </summary>
    private GameDef.RankList _rankinfo = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"rankinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.RankList rankinfo
    {
      get { return _rankinfo; }
      set { _rankinfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same two-int layout as MsgS2C_Demon_OpenFight, so the bytes of one decode into the other with
  /// identical values.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Defense_OpenFight")]
  public class MsgS2C_Defense_OpenFight : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Defense_OpenFight() {}
    
    /// <summary>
    /// Field 1, tag 0x08; a floorindex of 0 is left off the wire entirely.
    /// </summary>
    private int _floorindex = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"floorindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int floorindex
    {
      get { return _floorindex; }
      set { _floorindex = value; }
    }
    /// <summary>
    /// Field 2, tag 0x10; a regionid of 5 together with floorindex 0 encodes as just 10 05.
    /// </summary>
    private int _regionid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"regionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int regionid
    {
      get { return _regionid; }
      set { _regionid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single-bool request, with byte-for-byte the same layout as MsgC2S_Demon_FinishFloor.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Defense_FinishFloor")]
  public class MsgC2S_Defense_FinishFloor : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Defense_FinishFloor() {}
    
    /// <summary>
    /// Only true is written; false leaves the request empty.
    /// </summary>
    private bool _nextfloor = false;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"nextfloor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool nextfloor
    {
      get { return _nextfloor; }
      set { _nextfloor = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One int at field 1, curfloors, matching MsgS2C_Demon_Exit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Defense_Exit")]
  public class MsgS2C_Defense_Exit : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Defense_Exit() {}
    
    /// <summary>
    /// Field 1 here, whereas the same name sits at field 3 in MsgS2C_Defense_AnswerData.
    /// </summary>
    private int _curfloors = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curfloors", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curfloors
    {
      get { return _curfloors; }
      set { _curfloors = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// No fields; its encoding is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Defense_AddTimes")]
  public class MsgS2C_Defense_AddTimes : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Defense_AddTimes() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Seven fields: six ints at 1 to 6 and a RankList at 7; unlike the Defense answer, rankinfo sits
  /// at field 7 rather than 9, so the two messages are not interchangeable on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Hero30s_AnswerData")]
  public class MsgS2C_Hero30s_AnswerData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Hero30s_AnswerData() {}
    
    /// <summary>
    /// Field 1, tag 0x08, the same number lefttimes has in the Defense answer.
    /// </summary>
    private int _lefttimes = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lefttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lefttimes
    {
      get { return _lefttimes; }
      set { _lefttimes = value; }
    }
    /// <summary>
    /// Field 2, tag 0x10; no bound against lefttimes is applied during encoding or decoding.
    /// </summary>
    private int _maxlefttimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxlefttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxlefttimes
    {
      get { return _maxlefttimes; }
      set { _maxlefttimes = value; }
    }
    /// <summary>
    /// Field 3, tag 0x18; being an int, it cannot exceed int.MaxValue, and values near that limit
    /// take five varint bytes.
    /// </summary>
    private int _curdam = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curdam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curdam
    {
      get { return _curdam; }
      set { _curdam = value; }
    }
    /// <summary>
    /// Field 4, tag 0x20; independent of curdam.
    /// </summary>
    private int _maxdam = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxdam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxdam
    {
      get { return _maxdam; }
      set { _maxdam = value; }
    }
    /// <summary>
    /// Field 5, tag 0x28, the same number currank has in the Defense answer.
    /// </summary>
    private int _currank = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"currank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int currank
    {
      get { return _currank; }
      set { _currank = value; }
    }
    /// <summary>
    /// Field 6, tag 0x30; addtimescost is field 6 here, whereas the Defense answer puts it at 8.
    /// </summary>
    private int _addtimescost = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"addtimescost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int addtimescost
    {
      get { return _addtimescost; }
      set { _addtimescost = value; }
    }
    /// <summary>
    /// Nested RankList with tag (7 &lt;&lt; 3) | 2 = 58; null when absent.
    /// </summary>
    private GameDef.RankList _rankinfo = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"rankinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.RankList rankinfo
    {
      get { return _rankinfo; }
      set { _rankinfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Only a regionid at field 1, unlike the Demon and Defense open messages, which place regionid
  /// at field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Hero30s_OpenFight")]
  public class MsgS2C_Hero30s_OpenFight : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Hero30s_OpenFight() {}
    
    /// <summary>
    /// Tag 0x08; a regionid of 0 makes the whole reply zero bytes.
    /// </summary>
    private int _regionid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"regionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int regionid
    {
      get { return _regionid; }
      set { _regionid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with one int, dam, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Hero30s_Exit")]
  public class MsgC2S_Hero30s_Exit : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Hero30s_Exit() {}
    
    /// <summary>
    /// TwosComplement: 0 is omitted and 1000 encodes as E8 07 after tag 0x08.
    /// </summary>
    private int _dam = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dam
    {
      get { return _dam; }
      set { _dam = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field-less reply; zero bytes unless extension data was kept.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Hero30s_Exit")]
  public class MsgS2C_Hero30s_Exit : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Hero30s_Exit() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// No fields, the same empty shape as the Demon and Defense AddTimes messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Hero30s_AddTimes")]
  public class MsgS2C_Hero30s_AddTimes : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Hero30s_AddTimes() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps one WorldBossDataForClient under field 1, the same layout as MsgS2C_WorldBoss_Exit.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_WorldBoss_AnswerData")]
  public class MsgS2C_WorldBoss_AnswerData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_WorldBoss_AnswerData() {}
    
    /// <summary>
    /// Tag 0x0A, a nested message; null when the input omits it, so callers check it before reading
    /// its contents.
    /// </summary>
    private GameDef.WorldBossDataForClient _data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.WorldBossDataForClient data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with one int, weakin, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_WorldBoss_OpenFight")]
  public class MsgC2S_WorldBoss_OpenFight : global::ProtoBuf.IExtensible
  {
    public MsgC2S_WorldBoss_OpenFight() {}
    
    /// <summary>
    /// 0 is omitted, 1 takes one byte after tag 0x08, and a negative value takes ten bytes.
    /// </summary>
    private int _weakin = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"weakin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int weakin
    {
      get { return _weakin; }
      set { _weakin = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with a regionid at field 1, the same layout as MsgS2C_Hero30s_OpenFight.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_WorldBoss_OpenFight")]
  public class MsgS2C_WorldBoss_OpenFight : global::ProtoBuf.IExtensible
  {
    public MsgS2C_WorldBoss_OpenFight() {}
    
    /// <summary>
    /// TwosComplement varint; non-negative values encode the same as a uint would.
    /// </summary>
    private int _regionid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"regionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int regionid
    {
      get { return _regionid; }
      set { _regionid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with one int named win at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_WorldBoss_Exit")]
  public class MsgC2S_WorldBoss_Exit : global::ProtoBuf.IExtensible
  {
    public MsgC2S_WorldBoss_Exit() {}
    
    /// <summary>
    /// Declared as int, not bool: 0 is omitted and 1 encodes as 08 01, the same bytes a true bool
    /// at field 1 would produce.
    /// </summary>
    private int _win = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"win", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int win
    {
      get { return _win; }
      set { _win = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same single-field layout as MsgS2C_WorldBoss_AnswerData, so one decodes into the other with
  /// the same data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_WorldBoss_Exit")]
  public class MsgS2C_WorldBoss_Exit : global::ProtoBuf.IExtensible
  {
    public MsgS2C_WorldBoss_Exit() {}
    
    /// <summary>
    /// Field 1, tag 0x0A; null unless the sender set it.
    /// </summary>
    private GameDef.WorldBossDataForClient _data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.WorldBossDataForClient data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field-less request; its payload is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_WorldBoss_JoinOffline")]
  public class MsgC2S_WorldBoss_JoinOffline : global::ProtoBuf.IExtensible
  {
    public MsgC2S_WorldBoss_JoinOffline() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Eight optional scalars: two uints at fields 1 and 2 and six TwosComplement ints at 3 to 8;
  /// each is omitted when zero, so an all-zero reply is zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_PVP_OpenWindows")]
  public class MsgS2C_PVP_OpenWindows : global::ProtoBuf.IExtensible
  {
    public MsgS2C_PVP_OpenWindows() {}
    
    /// <summary>
    /// A uint varint with tag 0x08; it cannot hold a negative value, unlike the int fields that
    /// follow.
    /// </summary>
    private uint _lvlimit_sports = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lvlimit_sports", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lvlimit_sports
    {
      get { return _lvlimit_sports; }
      set { _lvlimit_sports = value; }
    }
    /// <summary>
    /// Field 2, tag 0x10, the other uint in this message.
    /// </summary>
    private uint _lvlimit_plunder = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lvlimit_plunder", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint lvlimit_plunder
    {
      get { return _lvlimit_plunder; }
      set { _lvlimit_plunder = value; }
    }
    /// <summary>
    /// Field 3, tag 0x18, the first of the int fields, where a negative value costs ten bytes.
    /// </summary>
    private int _sport_max_day_jointick = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sport_max_day_jointick", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sport_max_day_jointick
    {
      get { return _sport_max_day_jointick; }
      set { _sport_max_day_jointick = value; }
    }
    /// <summary>
    /// Field 4, tag 0x20; carried independently of sport_max_day_jointick.
    /// </summary>
    private int _sport_join_price = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sport_join_price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sport_join_price
    {
      get { return _sport_join_price; }
      set { _sport_join_price = value; }
    }
    /// <summary>
    /// Field 5, tag 0x28; 0 is not written and reads back as 0.
    /// </summary>
    private int _sports_scores = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sports_scores", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sports_scores
    {
      get { return _sports_scores; }
      set { _sports_scores = value; }
    }
    /// <summary>
    /// Field 6, tag 0x30; nothing here ties it to sports_scores.
    /// </summary>
    private int _sports_rank = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sports_rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int sports_rank
    {
      get { return _sports_rank; }
      set { _sports_rank = value; }
    }
    /// <summary>
    /// Fields 7 and 8, tags 0x38 and 0x40, are independent ints; 300 in either encodes as AC 02
    /// after its tag.
    /// </summary>
    private int _todayrobnum = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"todayrobnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int todayrobnum
    {
      get { return _todayrobnum; }
      set { _todayrobnum = value; }
    }
    /// <summary>
    /// Field 8 is the highest number declared here; a field 9 from a newer sender would end up in
    /// extensionObject.
    /// </summary>
    private int _todayrobmoney = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"todayrobmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int todayrobmoney
    {
      get { return _todayrobmoney; }
      set { _todayrobmoney = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps one Linkman at field 1; a reply without it is zero bytes and decodes with linkman null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_PVP_OpenSport")]
  public class MsgS2C_PVP_OpenSport : global::ProtoBuf.IExtensible
  {
    public MsgS2C_PVP_OpenSport() {}
    
    /// <summary>
    /// Tag 0x0A; the nested Linkman brings its own player, equip, counter and mercenary fields.
    /// </summary>
    private GameDef.Linkman _linkman = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"linkman", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.Linkman linkman
    {
      get { return _linkman; }
      set { _linkman = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with one string, tagetguid, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_PVP_OpenPlunder")]
  public class MsgC2S_PVP_OpenPlunder : global::ProtoBuf.IExtensible
  {
    public MsgC2S_PVP_OpenPlunder() {}
    
    /// <summary>
    /// Length-prefixed UTF-8 under tag 0x0A; omitted when empty, and a 10-character ASCII value
    /// takes 12 bytes.
    /// </summary>
    private string _tagetguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tagetguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string tagetguid
    {
      get { return _tagetguid; }
      set { _tagetguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply wrapping one Linkman at field 1, the same layout as MsgS2C_PVP_OpenSport, although the
  /// property is named targetinfo.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_PVP_OpenPlunder")]
  public class MsgS2C_PVP_OpenPlunder : global::ProtoBuf.IExtensible
  {
    public MsgS2C_PVP_OpenPlunder() {}
    
    /// <summary>
    /// Null when absent; field names do not reach the wire, so only the number 1 and the nested
    /// type matter for decoding.
    /// </summary>
    private GameDef.Linkman _targetinfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.Linkman targetinfo
    {
      get { return _targetinfo; }
      set { _targetinfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with one uint, result, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_PVP_Close")]
  public class MsgC2S_PVP_Close : global::ProtoBuf.IExtensible
  {
    public MsgC2S_PVP_Close() {}
    
    /// <summary>
    /// A uint varint under tag 0x08; 0 is omitted, so a zero result sends an empty request.
    /// </summary>
    private uint _result = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Request with one uint, type, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_PVP_SportRewardGet")]
  public class MsgC2S_PVP_SportRewardGet : global::ProtoBuf.IExtensible
  {
    public MsgC2S_PVP_SportRewardGet() {}
    
    /// <summary>
    /// Tag 0x08; the reply's type uses the same number and format.
    /// </summary>
    private uint _type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with a uint type at field 1 and a bool result at field 2; it also serves as the element
  /// type of MsgS2C_PVP_SportRewardGetAll.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_PVP_SportRewardGet")]
  public class MsgS2C_PVP_SportRewardGet : global::ProtoBuf.IExtensible
  {
    public MsgS2C_PVP_SportRewardGet() {}
    
    /// <summary>
    /// Field 1 matches MsgC2S_PVP_SportRewardGet, so a request's bytes decode here with result left
    /// false.
    /// </summary>
    private uint _type = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Field 2, tag 0x10; only true is written, so type 3 with result true encodes as 08 03 10 01.
    /// </summary>
    private bool _result = false;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply carrying a list of MsgS2C_PVP_SportRewardGet messages under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_PVP_SportRewardGetAll")]
  public class MsgS2C_PVP_SportRewardGetAll : global::ProtoBuf.IExtensible
  {
    public MsgS2C_PVP_SportRewardGetAll() {}
    
    /// <summary>
    /// Each element is an embedded message tagged 0x0A with a length prefix; an element with type 0
    /// and result false still encodes as 0A 00 and reads back as one entry, so the count survives
    /// round-tripping.
    /// </summary>
    private readonly global::System.Collections.Generic.List<MsgS2C_PVP_SportRewardGet> _result = new global::System.Collections.Generic.List<MsgS2C_PVP_SportRewardGet>();
    [global::ProtoBuf.ProtoMember(1, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<MsgS2C_PVP_SportRewardGet> result
    {
      get { return _result; }
    }
    /// <summary>
    /// Like every class here, this one keeps unknown field numbers for reserialization, and each
    /// element of result keeps its own as well.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
