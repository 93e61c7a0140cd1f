// Sign-in to the game server, player data, player updates and chat (ids in MsgId/eMsgType.cs).
// Field numbers are this project's own: the client and the server stand-in share these classes.
namespace GameMsg
{
  /// <summary>
  /// Holds two optional strings. protobuf-net skips a string member whose value equals its
  /// DefaultValue, so an instance with both left at "" serializes to zero bytes, and the receiver
  /// reads both back as "".
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_LOGIN_EnterGame")]
  public class MsgC2S_LOGIN_EnterGame : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net creates instances through this public parameterless constructor before it reads
    /// any fields, so the field initializers below supply the value of every member missing from
    /// the wire.
    /// </summary>
    public MsgC2S_LOGIN_EnterGame() {}
    
    /// <summary>
    /// The initializer must stay equal to the DefaultValue below. A value equal to DefaultValue is
    /// never written, so the receiver keeps whatever the initializer holds. If the two differed, a
    /// sender's "" would arrive as the initializer's value instead.
    /// </summary>
    private string _token = "";
    /// <summary>
    /// Field number 1 is the key on the wire, and renumbering or reusing it breaks decoding against
    /// any peer built with the old number. The Name only affects generated schema text.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    /// <summary>
    /// Field 2 follows the same rule as token: "" in both the initializer and DefaultValue, so an
    /// empty paychannel costs no bytes and decodes as "".
    /// </summary>
    private string _paychannel = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"paychannel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string paychannel
    {
      get { return _paychannel; }
      set { _paychannel = value; }
    }
    /// <summary>
    /// Holds fields whose numbers this class does not declare. protobuf-net keeps them here when
    /// reading and writes them back on re-serialization, so bytes from a peer with extra fields
    /// survive a decode and re-encode round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, reachable only through IExtensible. With
    /// createIfMissing false it returns the current object, which stays null until an undeclared
    /// field has been read.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one unsigned count. Zero is not written, so a missing field and a count of 0 decode
  /// the same and the receiver cannot tell them apart.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_LOGIN_QueueNum")]
  public class MsgS2C_LOGIN_QueueNum : global::ProtoBuf.IExtensible
  {
    public MsgS2C_LOGIN_QueueNum() {}
    
    /// <summary>
    /// Encoded as a plain varint: values up to 127 take one byte, 300 takes two, and uint.MaxValue
    /// takes five.
    /// </summary>
    private uint _login_queuenum = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"login_queuenum", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint login_queuenum
    {
      get { return _login_queuenum; }
      set { _login_queuenum = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Three optional members numbered 1 to 3. Each is skipped on the wire while it equals its
  /// default, so only a non-empty name, a non-zero sex and a non-zero flag cost bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_LOGIN_CreatePlayer")]
  public class MsgC2S_LOGIN_CreatePlayer : global::ProtoBuf.IExtensible
  {
    public MsgC2S_LOGIN_CreatePlayer() {}
    
    /// <summary>
    /// An empty name is not written, so the receiver sees "" both when none was set and when "" was
    /// set explicitly.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Unsigned, so it cannot carry a negative value. Nothing in this class checks the range; any
    /// uint read from the wire is stored as is.
    /// </summary>
    private uint _sex = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint sex
    {
      get { return _sex; }
      set { _sex = value; }
    }
    /// <summary>
    /// With TwosComplement a negative flag is written as a ten-byte varint: -1 takes ten bytes
    /// while 1 takes one, so small non-negative values are the cheap case.
    /// </summary>
    private int _flag = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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

  /// <summary>
  /// Wraps one nested GSPlayer message under field 1. A null member is skipped, so if the sender
  /// leaves it unset the receiver sees gsplayer as null rather than as an empty object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_LOGIN_PlayerData")]
  public class MsgS2C_LOGIN_PlayerData : global::ProtoBuf.IExtensible
  {
    public MsgS2C_LOGIN_PlayerData() {}
    
    /// <summary>
    /// Null by default: if field 1 is absent the property stays null, whereas a present but empty
    /// nested message still produces a new non-null instance. Readers must null-check before using
    /// it.
    /// </summary>
    private GameDef.GSPlayer _gsplayer = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gsplayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GSPlayer gsplayer
    {
      get { return _gsplayer; }
      set { _gsplayer = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same single-nested-member shape as MsgS2C_LOGIN_PlayerData, here holding a GoodsList. A null
  /// goodslist is not written and decodes as null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_LOGIN_PlayerGoods")]
  public class MsgS2C_LOGIN_PlayerGoods : global::ProtoBuf.IExtensible
  {
    public MsgS2C_LOGIN_PlayerGoods() {}
    
    private GameDef.GoodsList _goodslist = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodslist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GoodsList goodslist
    {
      get { return _goodslist; }
      set { _goodslist = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Declares no fields, so an instance serializes to zero bytes unless extension data was
  /// captured. Nothing in its body distinguishes it, so it must be identified outside the payload.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_LOGIN_RequestGlobalSetup")]
  public class MsgC2S_LOGIN_RequestGlobalSetup : global::ProtoBuf.IExtensible
  {
    public MsgC2S_LOGIN_RequestGlobalSetup() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds one nested GlobalSetupForClient under field 1. As with the other nested members, a null
  /// setup is omitted and arrives as null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_LOGIN_AnswerGlobalSetup")]
  public class MsgS2C_LOGIN_AnswerGlobalSetup : global::ProtoBuf.IExtensible
  {
    public MsgS2C_LOGIN_AnswerGlobalSetup() {}
    
    private GameDef.GlobalSetupForClient _setup = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"setup", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GlobalSetupForClient setup
    {
      get { return _setup; }
      set { _setup = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Repeated member: each ActPage is written as its own field-1 entry in list order, and an empty
  /// list writes nothing at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_LOGIN_Activity")]
  public class MsgS2C_LOGIN_Activity : global::ProtoBuf.IExtensible
  {
    public MsgS2C_LOGIN_Activity() {}
    
    /// <summary>
    /// The list is readonly and getter-only, so it is never null. protobuf-net fills it by adding
    /// decoded items to this same instance, so senders add to it rather than assign a new list.
    /// Decoding into an instance that already holds items appends after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.ActPage> _actpage = new global::System.Collections.Generic.List<GameDef.ActPage>();
    /// <summary>
    /// There is no DefaultValue here because a list has no single default; emptiness alone decides
    /// whether anything is written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"actpage", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.ActPage> actpage
    {
      get { return _actpage; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Carries one DBActRecoredSet under field 1. A null record is not written and decodes as null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_LOGIN_PlayerActRecord")]
  public class MsgS2C_LOGIN_PlayerActRecord : global::ProtoBuf.IExtensible
  {
    public MsgS2C_LOGIN_PlayerActRecord() {}
    
    private GameDef.DBActRecoredSet _record = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"record", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.DBActRecoredSet record
    {
      get { return _record; }
      set { _record = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a guid string with a nested GSPlayer, both optional. A receiver may get a guid with a
  /// null gsplayer, or a gsplayer with an empty guid, and must handle each case.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Player_Update")]
  public class MsgS2C_Player_Update : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Player_Update() {}
    
    private string _playerguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    /// <summary>
    /// The number is field 2 here but field 1 in MsgS2C_LOGIN_PlayerData. Numbers are scoped to
    /// each message type, so the same property name may sit under different numbers in different
    /// classes.
    /// </summary>
    private GameDef.GSPlayer _gsplayer = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"gsplayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GSPlayer gsplayer
    {
      get { return _gsplayer; }
      set { _gsplayer = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Signed amount under field 1; a value of 0 is not written and decodes as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Player_ExpGet")]
  public class MsgS2C_Player_ExpGet : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Player_ExpGet() {}
    
    /// <summary>
    /// Because this is an int, a negative amount can be sent, but each negative value costs ten
    /// bytes since TwosComplement writes the sign-extended 64-bit form.
    /// </summary>
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
  /// Unlike MsgS2C_Player_ExpGet, num here is a uint, so it cannot carry a negative amount. Values
  /// above int.MaxValue, such as 3000000000, fit here but would not fit an int.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Plyaer_MoneyGet")]
  public class MsgS2C_Plyaer_MoneyGet : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Plyaer_MoneyGet() {}
    
    private uint _num = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single signed id under field 1. A cityid of 0 is not written, so 0 and a missing field look
  /// the same to the receiver.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Player_ChangeCity")]
  public class MsgC2S_Player_ChangeCity : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Player_ChangeCity() {}
    
    private int _cityid = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cityid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cityid
    {
      get { return _cityid; }
      set { _cityid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Single unsigned id under field 1; an occuid of 0 is omitted on the wire and decodes as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Player_ChangeOccu")]
  public class MsgC2S_Player_ChangeOccu : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Player_ChangeOccu() {}
    
    private uint _occuid = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occuid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint occuid
    {
      get { return _occuid; }
      set { _occuid = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A channel number plus text. An instance with channel 0 and empty text serializes to zero
  /// bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Player_TalkText")]
  public class MsgC2S_Player_TalkText : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Player_TalkText() {}
    
    private uint _channel = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    /// <summary>
    /// An empty text is skipped, so the receiver cannot tell an explicit "" from text that was
    /// never set.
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
  /// Adds a nested Linkman under field 3. Fields 1 and 2 use the same numbers and types as
  /// MsgC2S_Player_TalkText, so those two fields encode identically in both classes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Player_TalkText")]
  public class MsgS2C_Player_TalkText : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Player_TalkText() {}
    
    private uint _channel = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    private string _text = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    /// <summary>
    /// Stays null unless the sender assigns it; when field 3 is absent the receiver gets null and
    /// must check before reading it.
    /// </summary>
    private GameDef.Linkman _linkman = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"linkman", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Identifies an item by a uint container and a goodsguid string rather than carrying the item
  /// itself. Each defaults to 0 or "" and is skipped while left at that value.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Player_TalkLink")]
  public class MsgC2S_Player_TalkLink : global::ProtoBuf.IExtensible
  {
    public MsgC2S_Player_TalkLink() {}
    
    private uint _channel = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    private uint _container = default(uint);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"container", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint container
    {
      get { return _container; }
      set { _container = value; }
    }
    private string _goodsguid = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goodsguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Carries full nested Goods and Linkman messages under fields 2 and 3. Either may arrive null
  /// when its field is absent, independently of the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Player_TalkLink")]
  public class MsgS2C_Player_TalkLink : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Player_TalkLink() {}
    
    private uint _channel = default(uint);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    private GameDef.Goods _goods = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.Goods goods
    {
      get { return _goods; }
      set { _goods = value; }
    }
    private GameDef.Linkman _linkman = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"linkman", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Five optional members, four of them TwosComplement ints. Any int left at 0 and a playername
  /// left at "" are not written, so a fully default instance is zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Talk_Message")]
  public class MsgS2C_Talk_Message : global::ProtoBuf.IExtensible
  {
    public MsgS2C_Talk_Message() {}
    
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// An empty playername is omitted and decodes as "", the same as if it had never been set.
    /// </summary>
    private string _playername = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playername
    {
      get { return _playername; }
      set { _playername = value; }
    }
    private int _languageid = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"languageid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int languageid
    {
      get { return _languageid; }
      set { _languageid = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// param1 follows the same rules as the other ints here: 0 is omitted and a negative value
    /// takes ten bytes.
    /// </summary>
    private int _param1 = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int param1
    {
      get { return _param1; }
      set { _param1 = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
