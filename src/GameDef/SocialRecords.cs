// Records of other players, friends and mail that the messages carry.
// Field numbers are this project's own: the client and the server stand-in share these classes.
namespace GameDef
{
  /// <summary>
  /// Declares the protobuf-net contracts for records about other players, friends and mail. Linkman
  /// bundles a player record, an equipment list, a counter record and a list of mercenary entries.
  /// LinkmanList and the Friend entries of GSFriendList carry Linkman values, and DBMailBox carries
  /// DBMail values. The serializer writes only fields that differ from their DefaultValue, and on
  /// reading it assigns through setters or appends to the get-only lists. Each class keeps field
  /// numbers it does not declare in its own extension object, so they survive reserialization.
  /// DBFriend and DBFriendList declare no fields and encode to nothing beyond such kept data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Linkman")]
  public class Linkman : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this constructor before reading, so any field absent from the input keeps
    /// the initializer value given on its backing field.
    /// </summary>
    public Linkman() {}
    
    /// <summary>
    /// Starts null and stays null when field 1 is missing from the input; a null value is skipped
    /// on write, so readers must check it before use.
    /// </summary>
    private GameDef.DBPlayer _player = null;
    /// <summary>
    /// Field 1 holds a nested message, so its tag byte is (1 &lt;&lt; 3) | 2 = 10; changing the
    /// number breaks decoding against any peer built with the old one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.DBPlayer player
    {
      get { return _player; }
      set { _player = value; }
    }
    /// <summary>
    /// Field 2, tag (2 &lt;&lt; 3) | 2 = 18; null until a GoodsList is assigned or decoded, exactly
    /// as for player.
    /// </summary>
    private GameDef.GoodsList _equip = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GoodsList equip
    {
      get { return _equip; }
      set { _equip = value; }
    }
    /// <summary>
    /// Readonly with no setter: protobuf-net appends each decoded field 3 entry to this same list,
    /// so the list is never null, keeps wire order and keeps duplicates. Deserializing into an
    /// instance that already has entries appends to them rather than replacing them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.MercenaryInfoForClient> _mercenary = new global::System.Collections.Generic.List<GameDef.MercenaryInfoForClient>();
    [global::ProtoBuf.ProtoMember(3, Name=@"mercenary", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.MercenaryInfoForClient> mercenary
    {
      get { return _mercenary; }
    }
    /// <summary>
    /// Field 4, tag 34, is the highest number declared here, so a higher number arriving from a
    /// peer lands in extensionObject instead.
    /// </summary>
    private GameDef.DBCounter _counter = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"counter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.DBCounter counter
    {
      get { return _counter; }
      set { _counter = value; }
    }
    /// <summary>
    /// Store for fields whose numbers this class does not declare; it stays null until the
    /// serializer first meets such a field or a caller asks for it with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Explicit IExtensible implementation, so the hook is reachable only through the interface;
    /// passing createIfMissing false returns the current store, which may be null.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps repeated Linkman values under field 1 so a whole list travels as one message; an empty
  /// list encodes to zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LinkmanList")]
  public class LinkmanList : global::ProtoBuf.IExtensible
  {
    public LinkmanList() {}
    
    /// <summary>
    /// Each element is written as its own length-delimited entry with tag 10, so three contacts
    /// produce three entries, read back into this list in the same order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.Linkman> _linkman = new global::System.Collections.Generic.List<GameDef.Linkman>();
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
  /// No declared fields: a new DBFriend serializes to an empty byte array, and any bytes decoded
  /// into it are kept only as extension data.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBFriend")]
  public class DBFriend : global::ProtoBuf.IExtensible
  {
    public DBFriend() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same field-less shape as DBFriend; its encoded form is likewise empty unless extension data
  /// was captured while reading.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBFriendList")]
  public class DBFriendList : global::ProtoBuf.IExtensible
  {
    public DBFriendList() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wraps repeated Friend entries under field 1; each Friend holds a Linkman, so every Linkman
  /// sits two message levels below this one.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSFriendList")]
  public class GSFriendList : global::ProtoBuf.IExtensible
  {
    public GSFriendList() {}
    
    /// <summary>
    /// The getter returns this list itself, not a copy, so changes made through it are what the
    /// next serialization writes.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GSFriendList.Friend> _friend = new global::System.Collections.Generic.List<GSFriendList.Friend>();
    [global::ProtoBuf.ProtoMember(1, Name=@"friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GSFriendList.Friend> friend
    {
      get { return _friend; }
    }
    /// <summary>
    /// Nested contract written as a length-delimited sub-message inside field 1 of GSFriendList.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Friend")]
    public class Friend : global::ProtoBuf.IExtensible
    {
      public Friend() {}
      
      private GameDef.Linkman _linkman = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"linkman", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(null)]
      public GameDef.Linkman linkman
      {
        get { return _linkman; }
        set { _linkman = value; }
      }
      /// <summary>
      /// Only true is written, as tag 0x10 followed by 0x01; false and a missing field read back
      /// the same.
      /// </summary>
      private bool _isonline = false;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isonline", DataFormat = global::ProtoBuf.DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue(false)]
      public bool isonline
      {
        get { return _isonline; }
        set { _isonline = value; }
      }
      /// <summary>
      /// TwosComplement ints are plain varints: 0 is omitted, 100 takes one byte after the tag
      /// 0x18, and any negative value takes ten bytes.
      /// </summary>
      private int _sendlovetime = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"sendlovetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int sendlovetime
      {
        get { return _sendlovetime; }
        set { _sendlovetime = value; }
      }
      /// <summary>
      /// Field 4, tag 0x20; set and read independently of sendlovetime, with no check tying the two
      /// together.
      /// </summary>
      private int _recvlovetime = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"recvlovetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int recvlovetime
      {
        get { return _recvlovetime; }
        set { _recvlovetime = value; }
      }
      /// <summary>
      /// Field 5, tag 0x28; a value of 300 is written as the two varint bytes AC 02.
      /// </summary>
      private int _lastfighttime = default(int);
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lastfighttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int lastfighttime
      {
        get { return _lastfighttime; }
        set { _lastfighttime = value; }
      }
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBMail")]
  public class DBMail : global::ProtoBuf.IExtensible
  {
    public DBMail() {}
    
    /// <summary>
    /// Strings go out as a length prefix followed by UTF-8 bytes; because the initializer equals
    /// the DefaultValue, an unset guid is omitted and reads back unchanged.
    /// </summary>
    private string _mailguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"mailguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mailguid
    {
      get { return _mailguid; }
      set { _mailguid = value; }
    }
    /// <summary>
    /// Zero is the default and is not written; any other value follows tag 0x10 as a varint.
    /// </summary>
    private int _mailtype = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mailtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mailtype
    {
      get { return _mailtype; }
      set { _mailtype = value; }
    }
    private int _mailstate = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mailstate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mailstate
    {
      get { return _mailstate; }
      set { _mailstate = value; }
    }
    private string _senderguid = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"senderguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderguid
    {
      get { return _senderguid; }
      set { _senderguid = value; }
    }
    private string _sendername = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"sendername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sendername
    {
      get { return _sendername; }
      set { _sendername = value; }
    }
    private string _text = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string text
    {
      get { return _text; }
      set { _text = value; }
    }
    /// <summary>
    /// money, diamond, love and occuexp are independent ints at fields 7 to 10, each omitted when
    /// zero and taking ten bytes when negative.
    /// </summary>
    private int _money = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    private int _diamond = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diamond
    {
      get { return _diamond; }
      set { _diamond = value; }
    }
    private int _love = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"love", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int love
    {
      get { return _love; }
      set { _love = value; }
    }
    /// <summary>
    /// Field 10 still has a one-byte tag, (10 &lt;&lt; 3) | 0 = 80; numbers up to 15 fit in one tag
    /// byte and 16 onward take two.
    /// </summary>
    private int _occuexp = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"occuexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int occuexp
    {
      get { return _occuexp; }
      set { _occuexp = value; }
    }
    /// <summary>
    /// Field 11 is a nested Goods message with tag (11 &lt;&lt; 3) | 2 = 90; it stays null when the
    /// mail carries none.
    /// </summary>
    private GameDef.Goods _goods = null;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
  /// Holds repeated DBMail values under field 1; a mailbox with no mail encodes to zero bytes and
  /// decodes to an empty list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBMailBox")]
  public class DBMailBox : global::ProtoBuf.IExtensible
  {
    public DBMailBox() {}
    
    /// <summary>
    /// Mails are appended in the order they appear on the wire, and two entries with the same
    /// mailguid are both kept.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.DBMail> _mail = new global::System.Collections.Generic.List<GameDef.DBMail>();
    [global::ProtoBuf.ProtoMember(1, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.DBMail> mail
    {
      get { return _mail; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
