// Mercenary messages (ids in MsgId/eMsgType.cs).
// Field numbers are this project's own: the client and the server stand-in share these classes.
namespace GameMsg
{
  /// <summary>
  /// Repeated list of MercenaryInfoForClient under field 1. Each element is written as a separate
  /// field-1 entry in list order, and an empty list produces an empty body.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Mercenary_AnswerData")]
  public class MsgS2C_Mercenary_AnswerData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Mercenary_AnswerData() {}
    
    /// <summary>
    /// The list is getter-only and readonly, so it is never null, and protobuf-net appends decoded
    /// elements to this instance. Reusing one instance for a second decode leaves the first
    /// decode's elements ahead of the new ones.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.MercenaryInfoForClient> _data = new global::System.Collections.Generic.List<GameDef.MercenaryInfoForClient>();
    [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.MercenaryInfoForClient> data
    {
      get { return _data; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single nested MercenaryInfoForClient. A null data is skipped and arrives as null, so readers
  /// must null-check it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Mercenary_Add")]
  public class MsgS2C_Mercenary_Add : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Mercenary_Add() {}
    
    private GameDef.MercenaryInfoForClient _data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.MercenaryInfoForClient data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same member type and field number as MsgS2C_Mercenary_Add, so both produce identical bytes for
  /// equal data. Only how the message is identified outside the payload tells them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Mercenary_Update")]
  public class MsgS2C_Mercenary_Update : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Mercenary_Update() {}
    
    private GameDef.MercenaryInfoForClient _data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.MercenaryInfoForClient data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A guid plus an on/off flag. false is the default and is not written, so an instance with an
  /// empty guid and on false encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Mercenary_ChangeFightTeam")]
  public class MsgC2S_Mercenary_ChangeFightTeam : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Mercenary_ChangeFightTeam() {}
    
    private string _merguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"merguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string merguid
    {
      get { return _merguid; }
      set { _merguid = value; }
    }
    /// <summary>
    /// When true, the bool is written as a one-byte varint. On the receiving side an absent field
    /// leaves the initializer's false in place.
    /// </summary>
    private bool _on = false;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"on", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool on
    {
      get { return _on; }
      set { _on = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Puts an err code at field 1 and moves merguid and on to fields 2 and 3. The numbers are
  /// shifted by one against MsgC2S_Mercenary_ChangeFightTeam, so the two classes are not
  /// interchangeable on the wire despite sharing member names.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Mercenary_ChangeFightTeam")]
  public class MsgS2C_Mercenary_ChangeFightTeam : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Mercenary_ChangeFightTeam() {}
    
    /// <summary>
    /// An err of 0 is never written, so a reader seeing 0 cannot tell an explicit 0 from a missing
    /// field. Each negative code costs ten bytes.
    /// </summary>
    private int _err = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int err
    {
      get { return _err; }
      set { _err = value; }
    }
    private string _merguid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"merguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string merguid
    {
      get { return _merguid; }
      set { _merguid = value; }
    }
    private bool _on = false;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"on", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool on
    {
      get { return _on; }
      set { _on = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two guid strings under fields 1 and 2, each skipped on the wire when empty and decoded as ""
  /// when absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Mercenary_Del")]
  public class MsgC2S_Mercenary_Del : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Mercenary_Del() {}
    
    private string _playerguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    private string _merguid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"merguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string merguid
    {
      get { return _merguid; }
      set { _merguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Uses the same err and merguid numbers and types as the first two fields of
  /// MsgS2C_Mercenary_ChangeFightTeam, so the same rules for omitting 0 and "" apply.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Mercenary_Del")]
  public class MsgS2C_Mercenary_Del : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Mercenary_Del() {}
    
    private int _err = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int err
    {
      get { return _err; }
      set { _err = value; }
    }
    private string _merguid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"merguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string merguid
    {
      get { return _merguid; }
      set { _merguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Names two mercenaries by guid under fields 1 and 2. An empty string is not written and decodes
  /// as "", so an unset guid and "" cannot be told apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Mercenary_Compose")]
  public class MsgC2S_Mercenary_Compose : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Mercenary_Compose() {}
    
    private string _composemerguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"composemerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string composemerguid
    {
      get { return _composemerguid; }
      set { _composemerguid = value; }
    }
    private string _exmerguid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exmerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string exmerguid
    {
      get { return _exmerguid; }
      set { _exmerguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only a signed result under field 1. A ret of 0 is omitted, so such a message has an
  /// empty body; a negative ret takes ten bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Mercenary_Compose")]
  public class MsgS2C_Mercenary_Compose : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Mercenary_Compose() {}
    
    private int _ret = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"ret", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ret
    {
      get { return _ret; }
      set { _ret = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One guid plus a repeated list of guids. Each list entry becomes its own field-2 entry, so the
  /// list's order is kept on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Mercenary_Swallow")]
  public class MsgC2S_Mercenary_Swallow : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Mercenary_Swallow() {}
    
    private string _merguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"merguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string merguid
    {
      get { return _merguid; }
      set { _merguid = value; }
    }
    /// <summary>
    /// The list is readonly and never null: senders fill it with Add, and decoding appends to it.
    /// Duplicate guids are kept as separate entries, since nothing in this class removes them, and
    /// an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _beingswalllist = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMember(2, Name=@"beingswalllist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> beingswalllist
    {
      get { return _beingswalllist; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one nested MercenaryInfoForClient with the same field number and type as
  /// MsgS2C_Mercenary_Add and MsgS2C_Mercenary_Update. A null data decodes as null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Mercenary_Swallow")]
  public class MsgS2C_Mercenary_Swallow : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Mercenary_Swallow() {}
    
    private GameDef.MercenaryInfoForClient _data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.MercenaryInfoForClient data
    {
      get { return _data; }
      set { _data = value; }
    }
    /// <summary>
    /// Holds fields this class does not declare so they survive a decode and re-encode round trip.
    /// It stays null until such a field is read or GetExtensionObject is called with
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
