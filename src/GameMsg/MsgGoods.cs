// Bag goods and equipment messages (ids in MsgId/eMsgType.cs).
// Field numbers are this project's own: the client and the server stand-in share these classes.
namespace GameMsg
{
  /// <summary>
  /// Carries one string, equipguid, as field 1. The contract name given here only names the message
  /// in a schema; the bytes on the wire depend on field numbers and types alone.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Goods_EquipPut")]
  public class MsgC2S_Goods_EquipPut : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A public parameterless constructor lets protobuf-net create an instance before it fills in
    /// the fields it reads from the stream.
    /// </summary>
    public MsgC2S_Goods_EquipPut() {}
    
    /// <summary>
    /// The initializer is what a reader keeps when field 1 is absent from the stream, so equipguid
    /// stays non-null unless a caller assigns null itself.
    /// </summary>
    private string _equipguid = "";
    /// <summary>
    /// Field number 1 is the wire contract. Renaming the property or its Name changes no bytes, but
    /// changing the number breaks any peer still reading 1. With IsRequired false and the
    /// DefaultValue below, protobuf-net skips writing a value equal to the default, so such a value
    /// costs no bytes at all.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string equipguid
    {
      get { return _equipguid; }
      set { _equipguid = value; }
    }
    /// <summary>
    /// Holds any fields read from the stream whose numbers this class does not declare. They
    /// survive a read-and-write round trip instead of being dropped.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible member that protobuf-net calls. The helper allocates the store only
    /// when createIfMissing is true, so a message with no unknown fields never carries the extra
    /// object.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same layout as MsgC2S_Goods_EquipPut, one string at field 1, so the payload of one decodes as
  /// the other without error. Only how the caller labels the message tells the two apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Goods_EquipOut")]
  public class MsgC2S_Goods_EquipOut : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Goods_EquipOut() {}
    
    private string _equipguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equipguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string equipguid
    {
      get { return _equipguid; }
      set { _equipguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries goodsguid at field 1. A non-empty value of n UTF-8 bytes, with n below 128, is written
  /// as tag byte 0x0A, one length byte n, then the bytes. For example, five ASCII characters cost
  /// seven bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Goods_ItemUse")]
  public class MsgC2S_Goods_ItemUse : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Goods_ItemUse() {}
    
    private string _goodsguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodsguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string goodsguid
    {
      get { return _goodsguid; }
      set { _goodsguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field for field identical to MsgC2S_Goods_ItemUse, so the same goodsguid encodes to the same
  /// bytes in both. Changing the number or type in only one of the pair breaks that match.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Goods_ItemUse")]
  public class MsgS2C_Goods_ItemUse : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Goods_ItemUse() {}
    
    private string _goodsguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodsguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string goodsguid
    {
      get { return _goodsguid; }
      set { _goodsguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a goods string at field 1 with an int count at field 2. Either field may be missing on
  /// the wire, and then the reader keeps that field's initializer.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Goods_ItemSell")]
  public class MsgC2S_Goods_ItemSell : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Goods_ItemSell() {}
    
    private string _goodsguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodsguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string goodsguid
    {
      get { return _goodsguid; }
      set { _goodsguid = value; }
    }
    private int _goodsnum = default(int);
    /// <summary>
    /// TwosComplement writes the int as a plain varint. goodsnum 5 becomes tag 0x10 then 0x05. A
    /// negative value is sign-extended to 64 bits and takes ten bytes plus the tag. Zero equals the
    /// default and is not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodsnum
    {
      get { return _goodsnum; }
      set { _goodsnum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a single GameDef.Goods as an embedded message at field 1. It is written as tag 0x0A, a
  /// length prefix, then the nested message's own bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Goods_Update")]
  public class MsgS2C_Goods_Update : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Goods_Update() {}
    
    /// <summary>
    /// Defaults to null, and a null value is not written. A reader that gets no field 1 therefore
    /// sees goods as null and must check before use.
    /// </summary>
    private GameDef.Goods _goods = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.Goods goods
    {
      get { return _goods; }
      set { _goods = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a uint at field 1, a string at field 2 and a repeated string list at field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Equip_Forge")]
  public class MsgC2S_Equip_Forge : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Equip_Forge() {}
    
    private uint _container = default(uint);
    /// <summary>
    /// DataFormat.Default on a uint gives an unsigned varint. container 300 is written as tag 0x08
    /// then 0xAC 0x02, and 0 is skipped as the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"container", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint container
    {
      get { return _container; }
      set { _container = value; }
    }
    private string _equipguid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equipguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string equipguid
    {
      get { return _equipguid; }
      set { _equipguid = value; }
    }
    /// <summary>
    /// The field is read-only, so the list object itself is never swapped; callers add entries to
    /// it. protobuf-net appends each decoded entry to this same list, so decoding into an instance
    /// that already holds entries keeps the old ones.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _cast_equipguid = new global::System.Collections.Generic.List<string>();
    /// <summary>
    /// There is no IsRequired or DefaultValue here because each string is its own record under tag
    /// 0x1A. Two entries give two records, and an empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, Name=@"cast_equipguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> cast_equipguid
    {
      get { return _cast_equipguid; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Shares the container and equipguid layout of MsgC2S_Equip_Forge at fields 1 and 2, and adds a
  /// single gemguid string at field 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Equip_GemAdd")]
  public class MsgC2S_Equip_GemAdd : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Equip_GemAdd() {}
    
    private uint _container = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"container", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint container
    {
      get { return _container; }
      set { _container = value; }
    }
    private string _equipguid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equipguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string equipguid
    {
      get { return _equipguid; }
      set { _equipguid = value; }
    }
    private string _gemguid = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gemguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string gemguid
    {
      get { return _gemguid; }
      set { _gemguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Fields 1 and 2 match MsgC2S_Equip_GemAdd, but field 3 here is a uint gemid, not a string.
  /// Bytes from one type therefore do not decode as the other at field 3, which has wire type 0
  /// here and 2 there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Equip_GemDel")]
  public class MsgC2S_Equip_GemDel : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Equip_GemDel() {}
    
    private uint _container = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"container", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint container
    {
      get { return _container; }
      set { _container = value; }
    }
    private string _equipguid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equipguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string equipguid
    {
      get { return _equipguid; }
      set { _equipguid = value; }
    }
    private uint _gemid = default(uint);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gemid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint gemid
    {
      get { return _gemid; }
      set { _gemid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Takes two uint varints, equippos at field 1 and costtype at field 2. With both at 0 nothing is
  /// written and the serialized body is empty.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_EquipPart_Bless")]
  public class MsgC2S_EquipPart_Bless : global::ProtoBuf.IExtensible
  {
    public MsgC2S_EquipPart_Bless() {}
    
    /// <summary>
    /// Any uint below 128 takes one byte after the tag 0x08. Larger values grow by one byte per
    /// further seven bits.
    /// </summary>
    private uint _equippos = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"equippos", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint equippos
    {
      get { return _equippos; }
      set { _equippos = value; }
    }
    private uint _costtype = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"costtype", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint costtype
    {
      get { return _costtype; }
      set { _costtype = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
