// Guild messages (ids in MsgId/eMsgType.cs).
// Field numbers are this project's own: the client and the server stand-in share these classes.
namespace GameMsg
{
  /// <summary>
  /// guildname is the only field, a string at field 1. A name equal to the default is left off the
  /// wire, giving an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_Create")]
  public class MsgC2S_Guild_Create : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this public parameterless constructor to build the object before it
    /// assigns decoded fields.
    /// </summary>
    public MsgC2S_Guild_Create() {}
    
    private string _guildname = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildname
    {
      get { return _guildname; }
      set { _guildname = value; }
    }
    /// <summary>
    /// Unknown field numbers found while reading are stored here, not discarded, and are written
    /// out again if the same instance is serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields, so a fresh instance serializes to zero bytes. Anything it carries is only
  /// what arrives in unknown fields and is held by extensionObject.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_RequestGuildData")]
  public class MsgC2S_Guild_RequestGuildData : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_RequestGuildData() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a repeated GameDef.BaseGuildData at field 1. Each element is written as its own
  /// length-delimited record under tag 0x0A, in list order.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_AnswerGuildData")]
  public class MsgS2C_Guild_AnswerGuildData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_AnswerGuildData() {}
    
    /// <summary>
    /// Read-only list that starts empty. A reader that finds no field-1 records keeps it empty
    /// rather than null, so callers can iterate without a null check.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.BaseGuildData> _guildlist = new global::System.Collections.Generic.List<GameDef.BaseGuildData>();
    /// <summary>
    /// Unlike the scalar members in this file, this member has no DefaultValue, because a repeated
    /// field has no single default; an empty list just emits no records.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"guildlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.BaseGuildData> guildlist
    {
      get { return _guildlist; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a single BaseGuildData at field 1. It is the same element type as the guildlist
  /// entries in MsgS2C_Guild_AnswerGuildData, but without the list wrapper.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_BaseGuildData")]
  public class MsgS2C_Guild_BaseGuildData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_BaseGuildData() {}
    
    /// <summary>
    /// Null until set and omitted when null. If the stream holds field 1 more than once,
    /// protobuf-net merges the nested messages rather than keeping only the last.
    /// </summary>
    private GameDef.BaseGuildData _data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.BaseGuildData data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a GameDef.PlayerGuildDataForClient at field 1. The property is also named data as in
  /// MsgS2C_Guild_BaseGuildData, but the nested type differs, so swapping the two classes changes
  /// how the nested bytes are read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_PlayerGuildData")]
  public class MsgS2C_Guild_PlayerGuildData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_PlayerGuildData() {}
    
    /// <summary>
    /// Like the other nested-message members here, this stays null when the stream lacks field 1.
    /// </summary>
    private GameDef.PlayerGuildDataForClient _data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.PlayerGuildDataForClient data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds one string at field 1. MsgS2C_Guild_AnswerJoin and both PlayerCancelJoin classes use the
  /// same single guildguid field, so all four encode a given value to identical bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_RequestJoin")]
  public class MsgC2S_Guild_RequestJoin : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_RequestJoin() {}
    
    private string _guildguid = "";
    /// <summary>
    /// Only the number 1 and the string wire type matter to the peer; the Name text is schema-only.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildguid
    {
      get { return _guildguid; }
      set { _guildguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same field-1 layout as MsgC2S_Guild_RequestJoin. If the number or type changes here, it must
  /// change in the request as well for the pair to stay byte-compatible.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_AnswerJoin")]
  public class MsgS2C_Guild_AnswerJoin : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_AnswerJoin() {}
    
    private string _guildguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildguid
    {
      get { return _guildguid; }
      set { _guildguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same shape as MsgC2S_Guild_RequestJoin, so a value set on one can be copied onto the other
  /// with no change in encoding.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_PlayerCancelJoin")]
  public class MsgC2S_Guild_PlayerCancelJoin : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_PlayerCancelJoin() {}
    
    private string _guildguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildguid
    {
      get { return _guildguid; }
      set { _guildguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Mirrors MsgC2S_Guild_PlayerCancelJoin field for field, with guildguid at number 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_PlayerCancelJoin")]
  public class MsgS2C_Guild_PlayerCancelJoin : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_PlayerCancelJoin() {}
    
    private string _guildguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildguid
    {
      get { return _guildguid; }
      set { _guildguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields, so its serialized body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_RequestMemberList")]
  public class MsgC2S_Guild_RequestMemberList : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_RequestMemberList() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a repeated GameDef.GuildMemberForClient at field 1. The same element type appears at
  /// field 3 of MsgS2C_Guild_AnswerChangeLeader and MsgS2C_Guild_AnswerVoteData.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_AnswerMemberList")]
  public class MsgS2C_Guild_AnswerMemberList : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_AnswerMemberList() {}
    
    /// <summary>
    /// Has no setter, so entries are added to the existing list. An empty list sends no field-1
    /// records, and a reader cannot tell that apart from a list that was never filled.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.GuildMemberForClient> _memberlist = new global::System.Collections.Generic.List<GameDef.GuildMemberForClient>();
    [global::ProtoBuf.ProtoMember(1, Name=@"memberlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.GuildMemberForClient> memberlist
    {
      get { return _memberlist; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no declared fields, so its body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_ExitGuild")]
  public class MsgC2S_Guild_ExitGuild : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_ExitGuild() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries exitername as a string at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_ExitGuild")]
  public class MsgS2C_Guild_ExitGuild : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_ExitGuild() {}
    
    /// <summary>
    /// When the stream omits field 1 the reader keeps this initializer, so the property does not
    /// come back null.
    /// </summary>
    private string _exitername = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"exitername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string exitername
    {
      get { return _exitername; }
      set { _exitername = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A field-less message whose body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_Lvup")]
  public class MsgC2S_Guild_Lvup : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_Lvup() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Three ints at fields 1 to 3, each a TwosComplement varint. For example, lv 10, maxmember 50
  /// and lvupcost 300 encode as 08 0A, 10 32, 18 AC 02, seven bytes in all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_Lvup")]
  public class MsgS2C_Guild_Lvup : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_Lvup() {}
    
    /// <summary>
    /// A value of 0 is the default and is omitted, so a message with lv 0 arrives without field 1
    /// and still reads as 0.
    /// </summary>
    private int _lv = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    /// <summary>
    /// Field 2 has tag byte 0x10. Values up to 127 need one byte after it.
    /// </summary>
    private int _maxmember = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxmember", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxmember
    {
      get { return _maxmember; }
      set { _maxmember = value; }
    }
    /// <summary>
    /// Field 3 has tag byte 0x18. The example value 300 needs two bytes after it.
    /// </summary>
    private int _lvupcost = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lvupcost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lvupcost
    {
      get { return _lvupcost; }
      set { _lvupcost = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries no fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_Dismiss")]
  public class MsgC2S_Guild_Dismiss : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_Dismiss() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One int at field 1, dismisslefttime. A negative value is legal for the type, and with
  /// TwosComplement it costs eleven bytes on the wire: the tag plus ten.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_Dismiss_Start")]
  public class MsgS2C_Guild_Dismiss_Start : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_Dismiss_Start() {}
    
    private int _dismisslefttime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dismisslefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dismisslefttime
    {
      get { return _dismisslefttime; }
      set { _dismisslefttime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no fields, so its encoded body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_CancelDismiss")]
  public class MsgC2S_Guild_CancelDismiss : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_CancelDismiss() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// MsgS2C_Guild_Dismiss_Stop and MsgS2C_Guild_Dismiss_End both declare no fields and encode to
  /// identical empty bodies, so nothing in the payload separates them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_Dismiss_Stop")]
  public class MsgS2C_Guild_Dismiss_Stop : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_Dismiss_Stop() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Empty like MsgS2C_Guild_Dismiss_Stop. Any content it gains would need a field number added to
  /// both peers.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_Dismiss_End")]
  public class MsgS2C_Guild_Dismiss_End : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_Dismiss_End() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The notice text travels as UTF-8 at field 1. Its length prefix is a varint, so a text of 128
  /// or more UTF-8 bytes takes two length bytes instead of one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_Notice")]
  public class MsgC2S_Guild_Notice : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_Notice() {}
    
    private string _notice = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same single string at field 1 as MsgC2S_Guild_Notice, so the same text produces the same bytes
  /// in either class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_Notice")]
  public class MsgS2C_Guild_Notice : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_Notice() {}
    
    private string _notice = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"notice", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string notice
    {
      get { return _notice; }
      set { _notice = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries an int money at field 1. For example, money 1000 encodes as 08 E8 07.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_Donate")]
  public class MsgC2S_Guild_Donate : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_Donate() {}
    
    /// <summary>
    /// Zero is the default and is omitted, so a zero amount arrives as an empty body.
    /// </summary>
    private int _money = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same int-at-field-1 layout as MsgC2S_Guild_Donate.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_Donate")]
  public class MsgS2C_Guild_Donate : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_Donate() {}
    
    private int _money = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Guild and player honor changes share one layout, an int honor at field 1, and differ only by
  /// class.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_GuildHonorChange")]
  public class MsgS2C_Guild_GuildHonorChange : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_GuildHonorChange() {}
    
    private int _honor = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int honor
    {
      get { return _honor; }
      set { _honor = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Encodes identically to MsgS2C_Guild_GuildHonorChange for the same honor value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_PlayerHonorChange")]
  public class MsgS2C_Guild_PlayerHonorChange : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_PlayerHonorChange() {}
    
    private int _honor = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"honor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int honor
    {
      get { return _honor; }
      set { _honor = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single int dkp at field 1, encoded as a TwosComplement varint like the other counters in
  /// this file.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_DkpChange")]
  public class MsgS2C_Guild_DkpChange : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_DkpChange() {}
    
    private int _dkp = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dkp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dkp
    {
      get { return _dkp; }
      set { _dkp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A request without fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_RequestLog")]
  public class MsgC2S_Guild_RequestLog : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_RequestLog() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a GameDef.GuildLogList at field 1 rather than a repeated field, so any list structure
  /// lives inside that nested type. log is null when the field is absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_AnswerLog")]
  public class MsgS2C_Guild_AnswerLog : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_AnswerLog() {}
    
    private GameDef.GuildLogList _log = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"log", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GuildLogList log
    {
      get { return _log; }
      set { _log = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no fields, so its body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_RequestSkillData")]
  public class MsgC2S_Guild_RequestSkillData : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_RequestSkillData() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a GameDef.GuildSkillList at field 1, following the same nested-message pattern as
  /// MsgS2C_Guild_AnswerLog.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_AnswerSkillData")]
  public class MsgS2C_Guild_AnswerSkillData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_AnswerSkillData() {}
    
    /// <summary>
    /// Stays null unless field 1 arrives, so readers must test it before reading the skill list.
    /// </summary>
    private GameDef.GuildSkillList _skill = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GuildSkillList skill
    {
      get { return _skill; }
      set { _skill = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two ints, skillid at field 1 and exp at field 2. Either one is left out when it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_Skillup")]
  public class MsgC2S_Guild_Skillup : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_Skillup() {}
    
    private int _skillid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int skillid
    {
      get { return _skillid; }
      set { _skillid = value; }
    }
    private int _exp = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Mixes three wire shapes: groupid as an int varint at field 1, lvup as a bool at field 2, and
  /// skill as an embedded GameDef.GuildSkill at field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_Skillup")]
  public class MsgS2C_Guild_Skillup : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_Skillup() {}
    
    private int _groupid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"groupid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int groupid
    {
      get { return _groupid; }
      set { _groupid = value; }
    }
    /// <summary>
    /// A bool is written as a varint: true gives 10 01. false equals the default and is not sent,
    /// so the reader keeps this initializer.
    /// </summary>
    private bool _lvup = false;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lvup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool lvup
    {
      get { return _lvup; }
      set { _lvup = value; }
    }
    /// <summary>
    /// null is not written. When skill is absent, the reader gets null here while groupid and lvup
    /// may still be set.
    /// </summary>
    private GameDef.GuildSkill _skill = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GuildSkill skill
    {
      get { return _skill; }
      set { _skill = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// name is the only field, a string at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_ChangeLeaderRightName")]
  public class MsgC2S_Guild_ChangeLeaderRightName : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_ChangeLeaderRightName() {}
    
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same field layout as MsgC2S_Guild_ChangeLeaderRightName.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_ChangeLeaderRightName")]
  public class MsgS2C_Guild_ChangeLeaderRightName : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_ChangeLeaderRightName() {}
    
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// No declared fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_RequestChangeLeaderData")]
  public class MsgC2S_Guild_RequestChangeLeaderData : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_RequestChangeLeaderData() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// changeleader is a string at field 1, the same layout as the first field of
  /// MsgS2C_Guild_AnswerChangeLeader.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_ChangeLeader")]
  public class MsgC2S_Guild_ChangeLeader : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_ChangeLeader() {}
    
    private string _changeleader = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"changeleader", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string changeleader
    {
      get { return _changeleader; }
      set { _changeleader = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a string at field 1, an int at field 2 and a repeated GameDef.GuildMemberForClient at
  /// field 3. Field 1 matches MsgC2S_Guild_ChangeLeader byte for byte.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_AnswerChangeLeader")]
  public class MsgS2C_Guild_AnswerChangeLeader : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_AnswerChangeLeader() {}
    
    private string _changeleader = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"changeleader", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string changeleader
    {
      get { return _changeleader; }
      set { _changeleader = value; }
    }
    /// <summary>
    /// Omitted when 0. A reader cannot tell an explicit 0 from a missing field.
    /// </summary>
    private int _changelefttime = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"changelefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int changelefttime
    {
      get { return _changelefttime; }
      set { _changelefttime = value; }
    }
    /// <summary>
    /// Read-only list, filled by adding to it. Decoding appends the field-3 records in stream
    /// order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.GuildMemberForClient> _memberlist = new global::System.Collections.Generic.List<GameDef.GuildMemberForClient>();
    [global::ProtoBuf.ProtoMember(3, Name=@"memberlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.GuildMemberForClient> memberlist
    {
      get { return _memberlist; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries nothing on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_RequestVoteData")]
  public class MsgC2S_Guild_RequestVoteData : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_RequestVoteData() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Uses the same three field numbers as MsgS2C_Guild_AnswerChangeLeader, but field 1 here is an
  /// int where that class has a string. Decoding one as the other fails at field 1, whose wire type
  /// is 0 here and 2 there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_AnswerVoteData")]
  public class MsgS2C_Guild_AnswerVoteData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_AnswerVoteData() {}
    
    private int _votelefttime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"votelefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int votelefttime
    {
      get { return _votelefttime; }
      set { _votelefttime = value; }
    }
    /// <summary>
    /// A string at field 2, tag byte 0x12. It is left off when it equals the default.
    /// </summary>
    private string _vote = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vote", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string vote
    {
      get { return _vote; }
      set { _vote = value; }
    }
    /// <summary>
    /// Repeated members at field 3, each under tag 0x1A. An empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.GuildMemberForClient> _list = new global::System.Collections.Generic.List<GameDef.GuildMemberForClient>();
    [global::ProtoBuf.ProtoMember(3, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.GuildMemberForClient> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// voteguid is the only field, a string at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_Vote")]
  public class MsgC2S_Guild_Vote : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_Vote() {}
    
    private string _voteguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"voteguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string voteguid
    {
      get { return _voteguid; }
      set { _voteguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Identical layout to MsgC2S_Guild_Vote.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_Vote")]
  public class MsgS2C_Guild_Vote : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_Vote() {}
    
    private string _voteguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"voteguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string voteguid
    {
      get { return _voteguid; }
      set { _voteguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no fields and an empty body, like MsgS2C_Guild_Vote_Stop; only the class tells them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_Vote_Start")]
  public class MsgS2C_Guild_Vote_Start : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_Vote_Start() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_Vote_Stop")]
  public class MsgS2C_Guild_Vote_Stop : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_Vote_Stop() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// No fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_Explore")]
  public class MsgC2S_Guild_Explore : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_Explore() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a GameDef.PublicRewardData at field 1, which is null when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_Explore")]
  public class MsgS2C_Guild_Explore : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_Explore() {}
    
    private GameDef.PublicRewardData _data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.PublicRewardData data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// No fields; an empty payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_RequestActivityData")]
  public class MsgC2S_Guild_RequestActivityData : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_RequestActivityData() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a GameDef.CellDataForClient at field 1. MsgS2C_Guild_MoveInActivity has the same
  /// layout, so the same data object encodes to the same bytes in both.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_AnswerActivityData")]
  public class MsgS2C_Guild_AnswerActivityData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_AnswerActivityData() {}
    
    private GameDef.CellDataForClient _data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.CellDataForClient data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// No declared fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_RequestMoveData")]
  public class MsgC2S_Guild_RequestMoveData : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_RequestMoveData() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single int, canmovedir, at field 1. It is a TwosComplement varint, omitted when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_AnswerMoveData")]
  public class MsgS2C_Guild_AnswerMoveData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_AnswerMoveData() {}
    
    private int _canmovedir = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"canmovedir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int canmovedir
    {
      get { return _canmovedir; }
      set { _canmovedir = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single int dir at field 1. The value 0 is not written, so the reader also sees 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_MoveInActivity")]
  public class MsgC2S_Guild_MoveInActivity : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_MoveInActivity() {}
    
    private int _dir = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dir
    {
      get { return _dir; }
      set { _dir = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same nested CellDataForClient at field 1 as MsgS2C_Guild_AnswerActivityData.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_MoveInActivity")]
  public class MsgS2C_Guild_MoveInActivity : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_MoveInActivity() {}
    
    private GameDef.CellDataForClient _data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.CellDataForClient data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds ints type and solo at fields 1 and 2 and a repeated string termlist at field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_EnterActivityBattle")]
  public class MsgC2S_Guild_EnterActivityBattle : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_EnterActivityBattle() {}
    
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _solo = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"solo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int solo
    {
      get { return _solo; }
      set { _solo = value; }
    }
    /// <summary>
    /// Each string in termlist is its own 0x1A record. Duplicates are kept as separate records, in
    /// list order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _termlist = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(3, Name=@"termlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> termlist
    {
      get { return _termlist; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Fields 2 and 3 reuse the numbers of MsgC2S_Guild_EnterActivityBattle. Field 3 here holds
  /// GameDef.Linkman messages rather than strings; both are wire type 2, so the mismatch shows up
  /// only when the nested bytes are read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_EnterActivityBattle")]
  public class MsgS2C_Guild_EnterActivityBattle : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_EnterActivityBattle() {}
    
    private int _regionid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"regionid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int regionid
    {
      get { return _regionid; }
      set { _regionid = value; }
    }
    private int _solo = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"solo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int solo
    {
      get { return _solo; }
      set { _solo = value; }
    }
    /// <summary>
    /// Read-only list of GameDef.Linkman, added to rather than assigned. Decoding into a reused
    /// instance appends to what is already there.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.Linkman> _termer = new global::System.Collections.Generic.List<GameDef.Linkman>();
    [global::ProtoBuf.ProtoMember(3, Name=@"termer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.Linkman> termer
    {
      get { return _termer; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single int win at field 1, a varint that is dropped when it is 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_ExitActivityBattle")]
  public class MsgC2S_Guild_ExitActivityBattle : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_ExitActivityBattle() {}
    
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
  /// Has no fields, so its serialized body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_RequestDropData")]
  public class MsgC2S_Guild_RequestDropData : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_RequestDropData() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds an int at field 1 and a repeated GameDef.GuildActivityDropDataForClient at field 2, each
  /// element under tag 0x12.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_AnswerActivityDrop")]
  public class MsgS2C_Guild_AnswerActivityDrop : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_AnswerActivityDrop() {}
    
    /// <summary>
    /// Omitted when 0, like the other int members here.
    /// </summary>
    private int _dkpresetlefttime = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dkpresetlefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dkpresetlefttime
    {
      get { return _dkpresetlefttime; }
      set { _dkpresetlefttime = value; }
    }
    private readonly global::System.Collections.Generic.List<GameDef.GuildActivityDropDataForClient> _droplist = new global::System.Collections.Generic.List<GameDef.GuildActivityDropDataForClient>();
    [global::ProtoBuf.ProtoMember(2, Name=@"droplist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.GuildActivityDropDataForClient> droplist
    {
      get { return _droplist; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// dropid is a string at field 1, and price is an int at field 2. For example, price 50 is
  /// written as 10 32.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Guild_BuyDrop")]
  public class MsgC2S_Guild_BuyDrop : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Guild_BuyDrop() {}
    
    private string _dropid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dropid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string dropid
    {
      get { return _dropid; }
      set { _dropid = value; }
    }
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Has no fields, so its body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Guild_BuyDrop")]
  public class MsgS2C_Guild_BuyDrop : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Guild_BuyDrop() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
