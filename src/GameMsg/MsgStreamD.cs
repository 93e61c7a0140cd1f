/*
 * Declares protobuf-net message contracts that mix required and optional fields. Required members
 * use plain backing fields with no Specified flag and are written even when they hold a default
 * such as false or 0. The optional num and freeze_time instead use the nullable presence scheme,
 * in which only an assigned value is written. Repeated members are read-only lists that the
 * deserializer fills in place, and several messages embed types from GameDef: GoodsProperty,
 * RankList and DBVendueGoods.
 */
#pragma warning disable 1591, 12202

namespace GameMsg {
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2D_LOGIN_Game")]
  public class MsgS2D_LOGIN_Game : global::ProtoBuf.IExtensible
  {
    public MsgS2D_LOGIN_Game() {}
    
    /// <summary>
    /// Required, so it is written on every serialization without any presence check. The getter has
    /// no fallback and returns null while the field is unset.
    /// </summary>
    private string _dbs_auth_key;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"dbs_auth_key", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string dbs_auth_key
    {
      get { return _dbs_auth_key; }
      set { _dbs_auth_key = value; }
    }
    /// <summary>
    /// A required bool is written even when false, so a reader always receives an explicit value.
    /// </summary>
    private bool _first_login;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"first_login", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool first_login
    {
      get { return _first_login; }
      set { _first_login = value; }
    }
    
    /// <summary>
    /// Repeated tag 3 of GoodsProperty messages. The list is never null and is filled by appending;
    /// an empty list adds nothing to the output.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::GameDef.GoodsProperty> _goods = new global::System.Collections.Generic.List<global::GameDef.GoodsProperty>();
    [global::ProtoBuf.ProtoMemberAttribute(3, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::GameDef.GoodsProperty> goods
    {
      get { return _goods; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgD2S_LOAD_RequestList")]
  public class MsgD2S_LOAD_RequestList : global::ProtoBuf.IExtensible
  {
    public MsgD2S_LOAD_RequestList() {}
    
    /// <summary>
    /// Required string at tag 1, with no "" fallback, unlike the optional strings.
    /// </summary>
    private string _playerguid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    
    /// <summary>
    /// Repeated tag 2. Each string is written as its own field in list order, and duplicates are
    /// kept as they are.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _friendguid = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMemberAttribute(2, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> friendguid
    {
      get { return _friendguid; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgD2S_LOAD_Ranking")]
  public class MsgD2S_LOAD_Ranking : global::ProtoBuf.IExtensible
  {
    public MsgD2S_LOAD_Ranking() {}
    
    /// <summary>
    /// A uint under TwosComplement is a plain varint, so values up to 127 take one byte and the
    /// largest values take five.
    /// </summary>
    private uint _rankid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"rankid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public uint rankid
    {
      get { return _rankid; }
      set { _rankid = value; }
    }
    /// <summary>
    /// Required bool, written even when false.
    /// </summary>
    private bool _reset;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = true, Name=@"reset", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool reset
    {
      get { return _reset; }
      set { _reset = value; }
    }
    /// <summary>
    /// Required nested RankList held by reference. Unlike the optional scalars, it has no getter
    /// fallback, so it stays null until assigned.
    /// </summary>
    private global::GameDef.RankList _linkmanlist;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = true, Name=@"linkmanlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::GameDef.RankList linkmanlist
    {
      get { return _linkmanlist; }
      set { _linkmanlist = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
    
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgD2S_LOAD_Vendue")]
  public class MsgD2S_LOAD_Vendue : global::ProtoBuf.IExtensible
  {
    public MsgD2S_LOAD_Vendue() {}
    
    /// <summary>
    /// Tag 1 is the only member. A message with an empty list serializes to zero bytes, and reading
    /// it back yields an empty list, not null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::GameDef.DBVendueGoods> _goods = new global::System.Collections.Generic.List<global::GameDef.DBVendueGoods>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::GameDef.DBVendueGoods> goods
    {
      get { return _goods; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  
  
  /// <summary>
  /// The only field is optional, so a message whose num was never assigned is empty and a receiver
  /// reads num as 0. numSpecified separates that case from an explicit 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgD2S_Setup_MaxLogin")]
  public class MsgD2S_Setup_MaxLogin : global::ProtoBuf.IExtensible
  {
    public MsgD2S_Setup_MaxLogin() {}
    
    private int? _num;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num ?? default(int); }
      set { _num = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool numSpecified
    {
      get { return _num != null; }
      set
      {
        if (value == (_num == null))
        {
          // Example: numSpecified = true on a fresh message stores 0, making tag 1 present with
          // value 0.
          _num = value ? this.num : (int?)null;
        }
      }
    }
    private bool ShouldSerializenum() { return numSpecified; }
    // Reset() b/c numSpecified is not a true assessor
    private void Resetnum() { numSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  
  
  /// <summary>
  /// Pairs a required string key with an optional integer.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgD2S_Game_FreezePlayer")]
  public class MsgD2S_Game_FreezePlayer : global::ProtoBuf.IExtensible
  {
    public MsgD2S_Game_FreezePlayer() {}
    
    private string _playerguid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    
    /// <summary>
    /// Optional: omitted unless assigned, and read back as 0 when omitted. freeze_timeSpecified
    /// tells an explicit 0 apart from an absent value.
    /// </summary>
    private int? _freeze_time;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"freeze_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int freeze_time
    {
      get { return _freeze_time ?? default(int); }
      set { _freeze_time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool freeze_timeSpecified
    {
      get { return _freeze_time != null; }
      set
      {
        if (value == (_freeze_time == null))
        {
          _freeze_time = value ? this.freeze_time : (int?)null;
        }
      }
    }
    private bool ShouldSerializefreeze_time() { return freeze_timeSpecified; }
    // Reset() b/c freeze_timeSpecified is not a true assessor
    private void Resetfreeze_time() { freeze_timeSpecified = false; }

    /// <summary>
    /// Preserves unknown tags across a read and a later write of the same instance.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
}

#pragma warning restore 1591, 12202
