#pragma warning disable 0109
#pragma warning disable 1591
namespace GameMsg
{
  /// <summary>
  /// Only field number 1 and its string go on the wire; the Name values are not sent. A peer must
  /// therefore agree on the numbers, and renaming properties does not change the bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Friend_Req")]
  public class MsgC2S_Friend_Req : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net needs this parameterless constructor to create the instance before it fills
    /// members while reading.
    /// </summary>
    public MsgC2S_Friend_Req() {}
    
    /// <summary>
    /// The backing field starts null, and no Specified flag or fallback guards it, so the caller
    /// must assign an id before sending.
    /// </summary>
    private string _playerguid;
    /// <summary>
    /// IsRequired = true makes protobuf-net write this member whenever it has a value, without the
    /// skip logic that the optional members below use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    /// <summary>
    /// Holds fields that were read but are not declared in this class. It starts null and is only
    /// created on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface implementation, so callers reach it only through IExtensible.
    /// Protobuf-net's Extensible helper allocates storage in extensionObject when createIfMissing
    /// is true, and may return null when it is false and nothing was stored.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs playerguid (field 1) with friendguid (field 2). Swapping the numbers would make a peer
  /// read each id into the other property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2D_Friend_Req")]
  public class MsgS2D_Friend_Req : global::ProtoBuf.IExtensible
  {
    public MsgS2D_Friend_Req() {}
    
    private string _playerguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    /// <summary>
    /// Second required id. It has the same field shape as playerguid, so only the number keeps the
    /// two apart on the wire.
    /// </summary>
    private string _friendguid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendguid
    {
      get { return _friendguid; }
      set { _friendguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Unlike its neighbours, both members are optional. A receiver must check playerguidSpecified
  /// and test linkman for null rather than assume that values arrived.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgD2S_Friend_Req")]
  public class MsgD2S_Friend_Req : global::ProtoBuf.IExtensible
  {
    public MsgD2S_Friend_Req() {}
    
    /// <summary>
    /// A null backing field is what marks the id as unset; the property getter hides that null from
    /// callers.
    /// </summary>
    private string _playerguid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerguid
    {
      // Reads an unset id as an empty string, so an empty result cannot tell "not sent" from "sent
      // empty"; playerguidSpecified makes that distinction.
      get { return _playerguid ?? ""; }
      set { _playerguid = value; }
    }
    /// <summary>
    /// Hidden from XmlSerializer and from property grids. It stores nothing of its own and only
    /// reports or changes whether the backing field is null.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool playerguidSpecified
    {
      get { return _playerguid != null; }
      // Acts only when the requested state differs from the current one. Example: the field is
      // null and is set to true, so it becomes this.playerguid, which is "" through the getter's
      // fallback, and an empty string is then written. The field is "abc" and is set to false, so
      // it becomes null. The field is "abc" and is set to true, so nothing changes.
      set { if (value == (_playerguid == null)) _playerguid = value ? this.playerguid : (string)null; }
    }
    /// <summary>
    /// protobuf-net finds this method by its name pattern and skips field 1 when it returns false,
    /// so a never-set id stays off the wire. Renaming the property without renaming this method
    /// breaks that link.
    /// </summary>
    private bool ShouldSerializeplayerguid() { return playerguidSpecified; }
    /// <summary>
    /// Also found by name; it clears the id through the Specified setter, which puts the backing
    /// field back to null.
    /// </summary>
    private void Resetplayerguid() { playerguidSpecified = false; }
    
    /// <summary>
    /// Optional nested object with no Specified flag: null means absent. A reader that gets no
    /// field 2 leaves the null from this initializer in place.
    /// </summary>
    private GameDef.Linkman _linkman = null;
    /// <summary>
    /// DefaultValue(null) marks null as this member's default, matching the initializer.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"linkman", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Carries one linkman as field 1, marked required here. MsgD2S_Friend_Req holds an optional
  /// linkman that may be null, so code that copies one into the other should check it first.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Friend_Req")]
  public class MsgS2C_Friend_Req : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Friend_Req() {}
    
    private GameDef.Linkman _linkman = null;
    /// <summary>
    /// The field starts null; it must be set before sending because, unlike the optional copies,
    /// nothing marks it as absent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"linkman", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// An answer made of the friend id and an agree flag, both required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Friend_Ans")]
  public class MsgC2S_Friend_Ans : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Friend_Ans() {}
    
    private string _friendguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendguid
    {
      get { return _friendguid; }
      set { _friendguid = value; }
    }
    private bool _agree;
    /// <summary>
    /// agree is a plain bool with no Specified flag, so a reader cannot tell a sent false from a
    /// false left at the default; both read as false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"agree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool agree
    {
      get { return _agree; }
      set { _agree = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds the same two values as MsgC2S_Friend_Ans with playerguid added at number 1, so the
  /// numbers shift: agree is field 2 there and field 3 here. Code that maps one message to the
  /// other must match by property, not by number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2D_Friend_Ans")]
  public class MsgS2D_Friend_Ans : global::ProtoBuf.IExtensible
  {
    public MsgS2D_Friend_Ans() {}
    
    private string _playerguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    private string _friendguid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendguid
    {
      get { return _friendguid; }
      set { _friendguid = value; }
    }
    private bool _agree;
    /// <summary>
    /// Field 3 here. A bool is written as a one-byte varint, 0 or 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"agree", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool agree
    {
      get { return _agree; }
      set { _agree = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Keeps both ids as required fields and drops agree; the ids use the same numbers 1 and 2 as in
  /// MsgS2D_Friend_Ans.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgD2S_Friend_Ans")]
  public class MsgD2S_Friend_Ans : global::ProtoBuf.IExtensible
  {
    public MsgD2S_Friend_Ans() {}
    
    private string _playerguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    private string _friendguid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendguid
    {
      get { return _friendguid; }
      set { _friendguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries only the friend id at field 1, with no player id and no agree flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Friend_Ans")]
  public class MsgS2C_Friend_Ans : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Friend_Ans() {}
    
    private string _friendguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendguid
    {
      get { return _friendguid; }
      set { _friendguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// All three members are optional: playerguid uses the Specified pattern, while linkman and
  /// friend use null to mean absent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgD2S_Friend_Add")]
  public class MsgD2S_Friend_Add : global::ProtoBuf.IExtensible
  {
    public MsgD2S_Friend_Add() {}
    
    private string _playerguid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerguid
    {
      // Returns "" for an unset id, in the same way as the other optional strings;
      // playerguidSpecified tells the cases apart.
      get { return _playerguid ?? ""; }
      set { _playerguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool playerguidSpecified
    {
      get { return _playerguid != null; }
      // Same trace as the other Specified setters: true on a null field stores "", false on a set
      // field stores null, and any other call changes nothing.
      set { if (value == (_playerguid == null)) _playerguid = value ? this.playerguid : (string)null; }
    }
    private bool ShouldSerializeplayerguid() { return playerguidSpecified; }
    private void Resetplayerguid() { playerguidSpecified = false; }
    
    private GameDef.Linkman _linkman = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"linkman", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.Linkman linkman
    {
      get { return _linkman; }
      set { _linkman = value; }
    }
    /// <summary>
    /// Field 3 holds a GameDef.DBFriend object. Like linkman, it stays null when the field is
    /// missing on read, so readers must null-check both.
    /// </summary>
    private GameDef.DBFriend _friend = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.DBFriend friend
    {
      get { return _friend; }
      set { _friend = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one required linkman at field 1, with the same layout as MsgS2C_Friend_Req, so only
  /// the surrounding dispatch tells the two apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Friend_Add")]
  public class MsgS2C_Friend_Add : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Friend_Add() {}
    
    private GameDef.Linkman _linkman = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"linkman", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Holds only the friend id to delete, as required field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Friend_Del")]
  public class MsgC2S_Friend_Del : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Friend_Del() {}
    
    private string _friendguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendguid
    {
      get { return _friendguid; }
      set { _friendguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Adds playerguid at field 1, so friendguid moves to field 2 compared with MsgC2S_Friend_Del.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2D_Friend_Del")]
  public class MsgS2D_Friend_Del : global::ProtoBuf.IExtensible
  {
    public MsgS2D_Friend_Del() {}
    
    private string _playerguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    private string _friendguid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendguid
    {
      get { return _friendguid; }
      set { _friendguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Its field numbers and types are identical to MsgS2D_Friend_Del, so bytes of one decode cleanly
  /// as the other; the message type must be known from outside the payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgD2S_Friend_Del")]
  public class MsgD2S_Friend_Del : global::ProtoBuf.IExtensible
  {
    public MsgD2S_Friend_Del() {}
    
    private string _playerguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    private string _friendguid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendguid
    {
      get { return _friendguid; }
      set { _friendguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Echoes only the friend id at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Friend_Del")]
  public class MsgS2C_Friend_Del : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Friend_Del() {}
    
    private string _friendguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendguid
    {
      get { return _friendguid; }
      set { _friendguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Both members are optional, so a receiver may get an id without a status, or a status without
  /// an id, and should check each Specified flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Friend_Onoffline")]
  public class MsgS2C_Friend_Onoffline : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Friend_Onoffline() {}
    
    private string _friendguid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendguid
    {
      // An unset friend id reads as "", not null.
      get { return _friendguid ?? ""; }
      set { _friendguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool friendguidSpecified
    {
      get { return _friendguid != null; }
      set { if (value == (_friendguid == null)) _friendguid = value ? this.friendguid : (string)null; }
    }
    private bool ShouldSerializefriendguid() { return friendguidSpecified; }
    private void Resetfriendguid() { friendguidSpecified = false; }
    
    /// <summary>
    /// The bool? backing field gives three states: null for not sent, false, and true.
    /// </summary>
    private bool? _is_online = default(bool?);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"is_online", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool is_online
    {
      // Returns false when unset, which reads the same as an explicit false; is_onlineSpecified
      // tells them apart.
      get { return _is_online ?? default(bool); }
      set { _is_online = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool is_onlineSpecified
    {
      get { return _is_online != null; }
      // Example: _is_online is null and is set to true, so it becomes false through the getter's
      // default, and an explicit false is then written. If it is already true or false, setting
      // true leaves it unchanged, and setting false clears it to null.
      set { if (value == (_is_online == null)) _is_online = value ? this.is_online : (bool?)null; }
    }
    /// <summary>
    /// When this returns false, protobuf-net leaves field 2 off entirely, so the receiver sees
    /// is_onlineSpecified as false, not an offline status.
    /// </summary>
    private bool ShouldSerializeis_online() { return is_onlineSpecified; }
    private void Resetis_online() { is_onlineSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Two required ids plus a required int at field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2D_Friend_StartFight")]
  public class MsgS2D_Friend_StartFight : global::ProtoBuf.IExtensible
  {
    public MsgS2D_Friend_StartFight() {}
    
    private string _playerguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    private string _friendguid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string friendguid
    {
      get { return _friendguid; }
      set { _friendguid = value; }
    }
    private int _time;
    /// <summary>
    /// TwosComplement writes the int as a plain varint. Values from 0 to 127 take one byte, while
    /// any negative value takes ten bytes because it is sign-extended to 64 bits.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int time
    {
      get { return _time; }
      set { _time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Every member, strings and numbers alike, is optional and uses the Specified pattern, so a
  /// sender can fill any subset of these members.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2D_Linkman_Request")]
  public class MsgS2D_Linkman_Request : global::ProtoBuf.IExtensible
  {
    public MsgS2D_Linkman_Request() {}
    
    private string _requesterguid = default(string);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"requesterguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string requesterguid
    {
      // Both string ids read as "" when unset; use requesterguidSpecified and
      // targeterguidSpecified to see which were actually sent.
      get { return _requesterguid ?? ""; }
      set { _requesterguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requesterguidSpecified
    {
      get { return _requesterguid != null; }
      set { if (value == (_requesterguid == null)) _requesterguid = value ? this.requesterguid : (string)null; }
    }
    private bool ShouldSerializerequesterguid() { return requesterguidSpecified; }
    private void Resetrequesterguid() { requesterguidSpecified = false; }
    
    private string _targeterguid = default(string);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"targeterguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string targeterguid
    {
      get { return _targeterguid ?? ""; }
      set { _targeterguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targeterguidSpecified
    {
      get { return _targeterguid != null; }
      set { if (value == (_targeterguid == null)) _targeterguid = value ? this.targeterguid : (string)null; }
    }
    private bool ShouldSerializetargeterguid() { return targeterguidSpecified; }
    private void Resettargeterguid() { targeterguidSpecified = false; }
    
    /// <summary>
    /// The flags are uint values that read back as 0 when not sent; linkmanflagSpecified separates
    /// a sent 0 from an absent field.
    /// </summary>
    private uint? _linkmanflag = default(uint?);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"linkmanflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint linkmanflag
    {
      get { return _linkmanflag ?? default(uint); }
      set { _linkmanflag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool linkmanflagSpecified
    {
      get { return _linkmanflag != null; }
      // Setting true on an unset flag stores 0, so 0 is then written explicitly. Setting false on
      // a set flag clears it to null.
      set { if (value == (_linkmanflag == null)) _linkmanflag = value ? this.linkmanflag : (uint?)null; }
    }
    private bool ShouldSerializelinkmanflag() { return linkmanflagSpecified; }
    private void Resetlinkmanflag() { linkmanflagSpecified = false; }
    
    /// <summary>
    /// Same layout as linkmanflag at field 4. A uint varint of up to 127 fits in one byte, and the
    /// largest values take five.
    /// </summary>
    private uint? _requestflag = default(uint?);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"requestflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint requestflag
    {
      get { return _requestflag ?? default(uint); }
      set { _requestflag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestflagSpecified
    {
      get { return _requestflag != null; }
      set { if (value == (_requestflag == null)) _requestflag = value ? this.requestflag : (uint?)null; }
    }
    private bool ShouldSerializerequestflag() { return requestflagSpecified; }
    private void Resetrequestflag() { requestflagSpecified = false; }
    
    /// <summary>
    /// Field 5, handled like the two flags above. Each flag's Specified state is independent of the
    /// others.
    /// </summary>
    private uint? _typeflag = default(uint?);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"typeflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint typeflag
    {
      get { return _typeflag ?? default(uint); }
      set { _typeflag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeflagSpecified
    {
      get { return _typeflag != null; }
      set { if (value == (_typeflag == null)) _typeflag = value ? this.typeflag : (uint?)null; }
    }
    private bool ShouldSerializetypeflag() { return typeflagSpecified; }
    private void Resettypeflag() { typeflagSpecified = false; }
    
    /// <summary>
    /// Optional string at field 6 that follows the same "" fallback and Specified rules as the two
    /// ids.
    /// </summary>
    private string _guidparam = default(string);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"guidparam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guidparam
    {
      get { return _guidparam ?? ""; }
      set { _guidparam = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guidparamSpecified
    {
      get { return _guidparam != null; }
      set { if (value == (_guidparam == null)) _guidparam = value ? this.guidparam : (string)null; }
    }
    private bool ShouldSerializeguidparam() { return guidparamSpecified; }
    private void Resetguidparam() { guidparamSpecified = false; }
    
    /// <summary>
    /// Optional signed int at field 7, written as a plain varint, so a negative value takes ten
    /// bytes, as the time field does.
    /// </summary>
    private int? _intparam = default(int?);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"intparam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int intparam
    {
      get { return _intparam ?? default(int); }
      set { _intparam = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool intparamSpecified
    {
      get { return _intparam != null; }
      // Example: with _intparam null, setting true stores 0. With _intparam at -5, setting false
      // clears it to null, and setting true keeps -5.
      set { if (value == (_intparam == null)) _intparam = value ? this.intparam : (int?)null; }
    }
    private bool ShouldSerializeintparam() { return intparamSpecified; }
    private void Resetintparam() { intparamSpecified = false; }
    
    /// <summary>
    /// Holds undeclared fields for this message, in the same way as in every class above.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
#pragma warning restore 1591
#pragma warning restore 0109
