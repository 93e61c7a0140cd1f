// Shop, recruit, tarot cards and pay orders (ids in MsgId/eMsgType.cs).
// Field numbers are this project's own: the client and the server stand-in share these classes.
namespace GameMsg
{
  /// <summary>
  /// Request with no fields, so it serializes to zero bytes and its message id alone says what is
  /// asked. The Name in ProtoContract is the message name protobuf-net uses for the schema,
  /// separate from the C# class name, and every class below follows the same pattern.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Shop_RequestFlag")]
  public class MsgC2S_Shop_RequestFlag : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates an instance through this public parameterless constructor before it
    /// fills fields from the stream, so each message class here keeps one, even when it has no
    /// fields at all.
    /// </summary>
    public MsgC2S_Shop_RequestFlag() {}
    
    /// <summary>
    /// Holds fields read from the stream whose numbers this class does not declare. protobuf-net
    /// keeps them here, so writing the object out again passes them on instead of dropping them; a
    /// peer with a newer field list can talk to this one without losing data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit interface member, so it stays off the public surface of the class. With
    /// createIfMissing false it can hand back null, and the store is only created the first time a
    /// caller asks with true.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply to the flag request. Its one field is repeated, so it carries as many ShopFlag entries
  /// as the sender added, in the order they were added.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Shop_AnswerFlag")]
  public class MsgS2C_Shop_AnswerFlag : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Shop_AnswerFlag() {}
    
    /// <summary>
    /// Readonly and get-only: protobuf-net fills the list by calling Add on it while reading, so no
    /// setter is needed. Callers add to or clear this list rather than swap it for another.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.ShopFlag> _data = new global::System.Collections.Generic.List<GameDef.ShopFlag>();
    /// <summary>
    /// Field 1 is written once per element, each as its own length-delimited sub-message, because
    /// no packed format is set. An empty list puts nothing on the wire, and reading into an object
    /// that already holds items adds the new ones after them.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.ShopFlag> data
    {
      get { return _data; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Asks for shop data for one flag value. The reply below carries a flag at field 1 beside its
  /// list, which lets a handler tell which request a reply belongs to.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Shop_RequestData")]
  public class MsgC2S_Shop_RequestData : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Shop_RequestData() {}
    
    private int _flag = default(int);
    /// <summary>
    /// With IsRequired false and DefaultValue 0, a flag of 0 is not written, and a message without
    /// the field reads back as 0, so a receiver cannot tell 0 from an absent flag. TwosComplement
    /// writes a plain varint: 5 takes one byte, but any negative value such as -1 takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Shop_AnswerData")]
  public class MsgS2C_Shop_AnswerData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Shop_AnswerData() {}
    
    /// <summary>
    /// Same rules as the request's flag: varint at field 1, left out of the stream when 0.
    /// </summary>
    private int _flag = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    /// <summary>
    /// Field 2, a repeated ShopData sub-message with one tagged entry per item; what each entry
    /// holds is set by GameDef.ShopData, not here.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.ShopData> _data = new global::System.Collections.Generic.List<GameDef.ShopData>();
    [global::ProtoBuf.ProtoMember(2, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.ShopData> data
    {
      get { return _data; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Purchase request with flag at field 1 and id at field 2; a request where both are 0 is zero
  /// bytes long.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Shop_Buy")]
  public class MsgC2S_Shop_Buy : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Shop_Buy() {}
    
    private int _flag = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    private int _id = default(int);
    /// <summary>
    /// id is field 2 in this request but field 1 in the reply below. Field numbers belong to each
    /// class, so code that moves a value between the two must go by the property, not by its
    /// number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Purchase reply with id and num, both varints that are left out of the stream when 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Shop_Buy")]
  public class MsgS2C_Shop_Buy : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Shop_Buy() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _num = default(int);
    /// <summary>
    /// num is field 2. A reply with num 0 carries only the id, and one where both are 0 reads back
    /// with both at 0 from an empty stream.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Recruit-data request without fields; the answer below wraps a single RecruitDataForClient.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Shop_RequestRecruitData")]
  public class MsgC2S_Shop_RequestRecruitData : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Shop_RequestRecruitData() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Shop_AnswerRecruitData")]
  public class MsgS2C_Shop_AnswerRecruitData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Shop_AnswerRecruitData() {}
    
    /// <summary>
    /// Starts as null, and DefaultValue(null) keeps a null from being written, so a reply can
    /// arrive with no data; handlers check for null before reading into it.
    /// </summary>
    private GameDef.RecruitDataForClient _data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.RecruitDataForClient data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Recruit request whose one field, type, is varint field 1 and is omitted when 0, so type 0 and
  /// a missing type read back the same.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Shop_Recruit")]
  public class MsgC2S_Shop_Recruit : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Shop_Recruit() {}
    
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Recruit result: err as varint field 1 and a repeated list of int ids at field 2. An err of 0
  /// is not written and reads back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Shop_Recruit")]
  public class MsgS2C_Shop_Recruit : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Shop_Recruit() {}
    
    private int _err = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int err
    {
      get { return _err; }
      set { _err = value; }
    }
    /// <summary>
    /// This int list is not packed, so each element costs a tag byte plus its own varint: ids 1, 2
    /// and 3 take six bytes on the wire. A negative id would take ten bytes after its tag, as with
    /// the flag above.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _id = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(2, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> id
    {
      get { return _id; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Tarot-data request with no fields; the answer below carries one TarotInfoForClient at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Tarot_RequestData")]
  public class MsgC2S_Tarot_RequestData : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Tarot_RequestData() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Tarot_AnswerData")]
  public class MsgS2C_Tarot_AnswerData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Tarot_AnswerData() {}
    
    /// <summary>
    /// Null unless the sender sets it, and a null is not written, so a reader can get a message
    /// whose data is null and has to check before use.
    /// </summary>
    private GameDef.TarotInfoForClient _data = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.TarotInfoForClient data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// StartDeal, ReDeal and Shuffle have no fields. Each serializes to zero bytes, so only the
  /// message id they are sent under tells the receiver which one arrived.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Tarot_StartDeal")]
  public class MsgC2S_Tarot_StartDeal : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Tarot_StartDeal() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same empty shape as StartDeal; swapping the id it is sent with changes what the receiver does,
  /// because the body gives nothing to check.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Tarot_ReDeal")]
  public class MsgC2S_Tarot_ReDeal : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Tarot_ReDeal() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Empty like the two before it; its bytes on the wire are the same as theirs, so only the
  /// message id tells it apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Tarot_Shuffle")]
  public class MsgC2S_Tarot_Shuffle : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Tarot_Shuffle() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Card data sent to the client as one TarotCardList sub-message at field 1, written
  /// length-delimited.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Tarot_CardData")]
  public class MsgS2C_Tarot_CardData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Tarot_CardData() {}
    
    /// <summary>
    /// Null by default and not written while null, so a handler reading cardinfo checks it first; a
    /// message with no card list is zero bytes.
    /// </summary>
    private GameDef.TarotCardList _cardinfo = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cardinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.TarotCardList cardinfo
    {
      get { return _cardinfo; }
      set { _cardinfo = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Choose request with pos as varint field 1. Position 0 is omitted on the wire, but the receiver
  /// reads an absent pos as 0, so choosing position 0 still arrives as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Tarot_Choose")]
  public class MsgC2S_Tarot_Choose : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Tarot_Choose() {}
    
    private int _pos = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Result of a choose: one TarotCard sub-message at field 1, null when the sender put none in.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Tarot_ChooseResult")]
  public class MsgS2C_Tarot_ChooseResult : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Tarot_ChooseResult() {}
    
    private GameDef.TarotCard _card = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"card", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.TarotCard card
    {
      get { return _card; }
      set { _card = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Confirm request with no fields; the reply class below has no fields either, so the exchange is
  /// two zero-byte messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Tarot_EnsureCard")]
  public class MsgC2S_Tarot_EnsureCard : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Tarot_EnsureCard() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Reply with no fields; that it arrived under its message id is the whole of what it tells.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Tarot_EnsureResult")]
  public class MsgS2C_Tarot_EnsureResult : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Tarot_EnsureResult() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pushes a count in addtimes, varint field 1. A count of 0 is not written and reads back as 0
  /// from an empty stream.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Tarot_AddLeftTimes")]
  public class MsgS2C_Tarot_AddLeftTimes : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Tarot_AddLeftTimes() {}
    
    private int _addtimes = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"addtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int addtimes
    {
      get { return _addtimes; }
      set { _addtimes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Order info: result at field 1 and a PayOrder sub-message at field 2. Both are optional on the
  /// wire, so a message can carry a result with no order, and order then reads as null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_PayOrder_OrderInfo")]
  public class MsgS2C_PayOrder_OrderInfo : global::ProtoBuf.IExtensible
  {
    public MsgS2C_PayOrder_OrderInfo() {}
    
    /// <summary>
    /// result 0 is not written, so a message holding only a 0 result and no order is zero bytes
    /// long.
    /// </summary>
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private GameDef.PayOrder _order = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.PayOrder order
    {
      get { return _order; }
      set { _order = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_PayOrder_VerifyOrder")]
  public class MsgC2S_PayOrder_VerifyOrder : global::ProtoBuf.IExtensible
  {
    public MsgC2S_PayOrder_VerifyOrder() {}
    
    /// <summary>
    /// Verify request with three strings at fields 1 to 3. Each is written as its tag, a length
    /// varint and then the UTF-8 bytes: a ten-character ASCII token takes 12 bytes. A field still
    /// at its initial value is not written and reads back with that same value.
    /// </summary>
    private string _purchaseToken = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"purchaseToken", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string purchaseToken
    {
      get { return _purchaseToken; }
      set { _purchaseToken = value; }
    }
    /// <summary>
    /// packagename is field 2 here; nothing in this class limits its length or content.
    /// </summary>
    private string _packagename = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"packagename", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string packagename
    {
      get { return _packagename; }
      set { _packagename = value; }
    }
    /// <summary>
    /// orderid is field 3 here but field 1 in the ensure and cancel requests and field 2 in their
    /// results, so its number depends on the class it sits in.
    /// </summary>
    private string _orderid = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_PayOrder_VerifyOrderResult")]
  public class MsgS2C_PayOrder_VerifyOrderResult : global::ProtoBuf.IExtensible
  {
    public MsgS2C_PayOrder_VerifyOrderResult() {}
    
    /// <summary>
    /// Verify result with only result as varint field 1; a result of 0 is not written, leaving an
    /// empty message.
    /// </summary>
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Ensure request that names its order by orderid alone, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_PayOrder_EnsureOrder")]
  public class MsgC2S_PayOrder_EnsureOrder : global::ProtoBuf.IExtensible
  {
    public MsgC2S_PayOrder_EnsureOrder() {}
    
    private string _orderid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Ensure result: result at field 1 and orderid at field 2. Carrying orderid back lets a handler
  /// with several open orders match the reply to one of them.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_PayOrder_EnsureOrderResult")]
  public class MsgS2C_PayOrder_EnsureOrderResult : global::ProtoBuf.IExtensible
  {
    public MsgS2C_PayOrder_EnsureOrderResult() {}
    
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private string _orderid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Cancel request with orderid at field 1, the same layout as the ensure request.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_PayOrder_CancelOrder")]
  public class MsgC2S_PayOrder_CancelOrder : global::ProtoBuf.IExtensible
  {
    public MsgC2S_PayOrder_CancelOrder() {}
    
    private string _orderid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Cancel result, laid out like the ensure result: result at field 1, orderid at field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_PayOrder_CancelOrder")]
  public class MsgS2C_PayOrder_CancelOrder : global::ProtoBuf.IExtensible
  {
    public MsgS2C_PayOrder_CancelOrder() {}
    
    private int _result = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int result
    {
      get { return _result; }
      set { _result = value; }
    }
    private string _orderid = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"orderid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string orderid
    {
      get { return _orderid; }
      set { _orderid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries a repeated list of PayOrder sub-messages at field 1 and nothing else.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_PayOrder_TradingOrderWhenPlayerLogin")]
  public class MsgS2C_PayOrder_TradingOrderWhenPlayerLogin : global::ProtoBuf.IExtensible
  {
    public MsgS2C_PayOrder_TradingOrderWhenPlayerLogin() {}
    
    /// <summary>
    /// Same as the other lists here: readonly, filled through Add while reading, each order written
    /// as its own length-delimited entry; with no orders the message is zero bytes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.PayOrder> _orderlist = new global::System.Collections.Generic.List<GameDef.PayOrder>();
    [global::ProtoBuf.ProtoMember(1, Name=@"orderlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.PayOrder> orderlist
    {
      get { return _orderlist; }
    }
    /// <summary>
    /// Unknown-field store as in every class above; fields this class does not declare are kept
    /// here and written out again with the message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
