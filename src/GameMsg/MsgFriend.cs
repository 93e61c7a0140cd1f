// Friend list, black list, love and mail messages (ids in MsgId/eMsgType.cs).
// Field numbers are this project's own: the client and the server stand-in share these classes.
namespace GameMsg
{
  /// <summary>
  /// Carries a single friendguid string. The contract Name only labels the type in generated
  /// schemas, while peers match fields by number, so renumbering field 1 breaks every peer built
  /// against it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Friend_AddBacklist")]
  public class MsgC2S_Friend_AddBacklist : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The deserializer creates instances through this parameterless constructor, so the field
    /// initializers below are what a receiver sees for any field missing from the stream.
    /// </summary>
    public MsgC2S_Friend_AddBacklist() {}
    
    /// <summary>
    /// The initializer must equal the DefaultValue below. protobuf-net does not write a value equal
    /// to that default, and the reader keeps the initializer, so "" round-trips as "". A null set
    /// here is also not written and comes back as "".
    /// </summary>
    private string _friendguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string friendguid
    {
      get { return _friendguid; }
      set { _friendguid = value; }
    }
    /// <summary>
    /// Holds any fields whose numbers this class does not declare. A message read from a peer with
    /// more fields and then written again keeps them instead of losing them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// protobuf-net calls this explicit interface member. The helper creates the extension store
    /// only when createIfMissing is true, so a message with no unknown fields never allocates one.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The reply carries a whole GameDef.Linkman rather than echoing the guid, written as a
  /// length-prefixed nested message under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Friend_AddBacklist")]
  public class MsgS2C_Friend_AddBacklist : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Friend_AddBacklist() {}
    
    /// <summary>
    /// While this is null, field 1 is not written at all. A receiver that finds no field 1 leaves
    /// linkman null, so readers must check it before use.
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
  /// Its layout is the same as MsgC2S_Friend_AddBacklist, so the serialized bytes alone cannot tell
  /// the two messages apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Friend_DelBacklist")]
  public class MsgC2S_Friend_DelBacklist : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Friend_DelBacklist() {}
    
    private string _friendguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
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
  /// Unlike the add reply, this returns only the guid string, not a Linkman.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Friend_DelBacklist")]
  public class MsgS2C_Friend_DelBacklist : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Friend_DelBacklist() {}
    
    /// <summary>
    /// An empty guid is not written, so a receiver cannot tell an empty guid from one that was
    /// never set.
    /// </summary>
    private string _friendguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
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
  /// Each Linkman in the list is written as its own field-1 entry, and an empty list writes no
  /// bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Friend_ElectList")]
  public class MsgS2C_Friend_ElectList : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Friend_ElectList() {}
    
    /// <summary>
    /// Readonly and getter-only, so it is never null. protobuf-net reads through the getter and
    /// appends decoded items, and a receiver gets an empty list when nothing was sent.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.Linkman> _linkman = new global::System.Collections.Generic.List<GameDef.Linkman>();
    /// <summary>
    /// There is no IsRequired or DefaultValue here because those settings apply to single values,
    /// not to repeated fields.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"linkman", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.Linkman> linkman
    {
      get { return _linkman; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one 64-bit sendtime value under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Friend_SendLove")]
  public class MsgS2C_Friend_SendLove : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Friend_SendLove() {}
    
    /// <summary>
    /// A value of 0 matches the default and is not written, so a missing field and an explicit 0
    /// read back the same.
    /// </summary>
    private long _sendtime = default(long);
    /// <summary>
    /// TwosComplement writes a plain varint: 300 becomes the two bytes 0xAC 0x02 after the tag, but
    /// any negative value takes ten bytes. Switching to ZigZag would change the bytes and break
    /// existing peers.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sendtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long sendtime
    {
      get { return _sendtime; }
      set { _sendtime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Field numbers restart at 1 in each message, so friendguid here and in the backlist messages
  /// share a number only by layout, not by any link between the types.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Friend_RecvLove")]
  public class MsgS2C_Friend_RecvLove : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Friend_RecvLove() {}
    
    private string _friendguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string friendguid
    {
      get { return _friendguid; }
      set { _friendguid = value; }
    }
    /// <summary>
    /// As with sendtime, a 0 is omitted on the wire and read back as 0.
    /// </summary>
    private long _recvtime = default(long);
    /// <summary>
    /// This is field 2, so it is written after friendguid. A reader accepts the two fields in
    /// either order.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"recvtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long recvtime
    {
      get { return _recvtime; }
      set { _recvtime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a single GameDef.DBMailBox as a nested message under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Mail_AnsMailBox")]
  public class MsgS2C_Mail_AnsMailBox : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Mail_AnsMailBox() {}
    
    /// <summary>
    /// A null mailbox writes nothing, and the receiver then sees null, not an empty mailbox.
    /// </summary>
    private GameDef.DBMailBox _mailbox = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mailbox", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.DBMailBox mailbox
    {
      get { return _mailbox; }
      set { _mailbox = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps a single GameDef.DBMail under field 1, with the same null-means-absent rule as the
  /// mailbox reply.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Mail_Recv")]
  public class MsgS2C_Mail_Recv : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Mail_Recv() {}
    
    private GameDef.DBMail _mail = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.DBMail mail
    {
      get { return _mail; }
      set { _mail = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The read messages in both directions carry only a mailguid under field 1, so their bytes are
  /// the same.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Mail_Read")]
  public class MsgC2S_Mail_Read : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Mail_Read() {}
    
    /// <summary>
    /// An empty mailguid is omitted and reads back as "", so the handler has to treat "" as no mail
    /// named.
    /// </summary>
    private string _mailguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mailguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mailguid
    {
      get { return _mailguid; }
      set { _mailguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same single-string layout as MsgC2S_Mail_Read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Mail_Read")]
  public class MsgS2C_Mail_Read : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Mail_Read() {}
    
    private string _mailguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mailguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mailguid
    {
      get { return _mailguid; }
      set { _mailguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The delete request has the same layout as the read messages and is told apart from them only
  /// by its type.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Mail_Del")]
  public class MsgC2S_Mail_Del : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Mail_Del() {}
    
    private string _mailguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mailguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mailguid
    {
      get { return _mailguid; }
      set { _mailguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Mirrors MsgC2S_Mail_Del field for field.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Mail_Del")]
  public class MsgS2C_Mail_Del : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Mail_Del() {}
    
    private string _mailguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mailguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mailguid
    {
      get { return _mailguid; }
      set { _mailguid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two independent string fields, targetguid under 1 and text under 2. Either one is left out
  /// when it is "".
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Mail_Send")]
  public class MsgC2S_Mail_Send : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Mail_Send() {}
    
    private string _targetguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"targetguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string targetguid
    {
      get { return _targetguid; }
      set { _targetguid = value; }
    }
    /// <summary>
    /// Nothing here limits the length of text. Its UTF-8 bytes are written with a varint length
    /// prefix.
    /// </summary>
    private string _text = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// The reply returns only an int result and echoes neither the target nor the text.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Mail_Send")]
  public class MsgS2C_Mail_Send : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Mail_Send() {}
    
    /// <summary>
    /// A result of 0 equals the default, so it is never written, and the receiver cannot tell 0
    /// from a missing field.
    /// </summary>
    private int _result = default(int);
    /// <summary>
    /// A negative int is sign-extended to 64 bits before the varint is written, so -1 takes ten
    /// bytes rather than one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Unknown fields in the reply are kept here like in every other message in this namespace,
    /// which lets a relay forward a newer reply without losing fields.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
