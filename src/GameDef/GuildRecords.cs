// Guild records the messages carry.
// Field numbers are this project's own: the client and the server stand-in share these classes.
namespace GameDef
{
  /// <summary>
  /// GuildRight is a message with three optional fields, matched on the wire by the numbers 1, 2
  /// and 3 given in ProtoMember, not by the Name strings, which protobuf-net uses only for the
  /// contract's schema text. Renumbering a member, or changing its type, leaves this class unable
  /// to read what the other side writes for that field, while a rename alone changes nothing on the
  /// wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildRight")]
  public class GuildRight : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this parameterless constructor to create each instance it reads, so the
    /// field initializers below run first and give every field its value before any wire data is
    /// applied.
    /// </summary>
    public GuildRight() {}
    
    /// <summary>
    /// The initializer and the DefaultValue attribute hold the same value, so protobuf-net leaves
    /// lv out when it is 0 and a reader that finds no field 1 keeps the initializer's 0. For lv = 5
    /// the field is two bytes: tag 0x08 (field 1, varint) followed by 0x05.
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
    /// An empty name equals the declared default and is not written, so a reader cannot tell an
    /// empty name from one never sent. For "ab" the field is tag 0x12 (field 2, length-delimited),
    /// length 0x02, then the two bytes of the string.
    /// </summary>
    private string _name = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// TwosComplement writes the int as a plain varint: small positive values take one or two
    /// bytes, but any negative value, -1 included, is sign-extended to 64 bits and always takes ten
    /// bytes.
    /// </summary>
    private int _right = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"right", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int right
    {
      get { return _right; }
      set { _right = value; }
    }
    /// <summary>
    /// Fields that arrive with numbers this class does not declare are kept here instead of being
    /// dropped, and are written out again when the object is serialized. GetExtensionObject creates
    /// the holder only when createIfMissing is true, so it stays null until protobuf-net has such a
    /// field to store.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// GuildRightList carries a repeated GuildRight at field 1, with no other fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildRightList")]
  public class GuildRightList : global::ProtoBuf.IExtensible
  {
    public GuildRightList() {}
    
    /// <summary>
    /// The list is readonly and exposed through a getter only, so it is never null and protobuf-net
    /// fills it by adding each element it reads. Reading into an instance that already holds items
    /// appends to them. An empty list writes nothing, and reading it back gives an empty list, not
    /// null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.GuildRight> _list = new global::System.Collections.Generic.List<GameDef.GuildRight>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.GuildRight> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// GuildMemberForClient nests a Linkman message at field 1 and adds four scalar fields at 2 to 5.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildMemberForClient")]
  public class GuildMemberForClient : global::ProtoBuf.IExtensible
  {
    public GuildMemberForClient() {}
    
    /// <summary>
    /// A nested message is null by default and is written only when set; when field 1 is absent it
    /// stays null after reading, so code using member has to check for null first.
    /// </summary>
    private GameDef.Linkman _member = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"member", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.Linkman member
    {
      get { return _member; }
      set { _member = value; }
    }
    /// <summary>
    /// online is an int, so any value other than 0 is written in full; 0 is left out and read back
    /// as 0.
    /// </summary>
    private int _online = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"online", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int online
    {
      get { return _online; }
      set { _online = value; }
    }
    /// <summary>
    /// rightlv and rightname are two independent fields (3 and 4); nothing in this class keeps them
    /// consistent with each other.
    /// </summary>
    private int _rightlv = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rightlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rightlv
    {
      get { return _rightlv; }
      set { _rightlv = value; }
    }
    private string _rightname = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rightname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string rightname
    {
      get { return _rightname; }
      set { _rightname = value; }
    }
    /// <summary>
    /// curvotes defaults to 0, which is not written; a negative value would cost ten bytes on the
    /// wire.
    /// </summary>
    private int _curvotes = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"curvotes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curvotes
    {
      get { return _curvotes; }
      set { _curvotes = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// PlayerGuildDataForClient carries seven scalar fields (1 to 7) and two nested list wrappers at
  /// 8 and 9, so the pvp entries and request entries sit two levels below this message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerGuildDataForClient")]
  public class PlayerGuildDataForClient : global::ProtoBuf.IExtensible
  {
    public PlayerGuildDataForClient() {}
    
    /// <summary>
    /// guildguid defaults to the empty string, and an empty value is not written, so a reader sees
    /// "" both when the field held "" and when it was never set.
    /// </summary>
    private string _guildguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guildguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildguid
    {
      get { return _guildguid; }
      set { _guildguid = value; }
    }
    private int _rightlv = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"rightlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rightlv
    {
      get { return _rightlv; }
      set { _rightlv = value; }
    }
    private int _playerhonor = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playerhonor", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int playerhonor
    {
      get { return _playerhonor; }
      set { _playerhonor = value; }
    }
    private int _todaydonatemoney = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"todaydonatemoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int todaydonatemoney
    {
      get { return _todaydonatemoney; }
      set { _todaydonatemoney = value; }
    }
    /// <summary>
    /// dkp, lightbadge and darkbadge are independent ints; each is written only when it differs
    /// from 0.
    /// </summary>
    private int _dkp = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dkp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int dkp
    {
      get { return _dkp; }
      set { _dkp = value; }
    }
    private int _lightbadge = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lightbadge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lightbadge
    {
      get { return _lightbadge; }
      set { _lightbadge = value; }
    }
    private int _darkbadge = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"darkbadge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int darkbadge
    {
      get { return _darkbadge; }
      set { _darkbadge = value; }
    }
    /// <summary>
    /// pvpinfo is null unless set. A wrapper that is set but holds no entries is still written, as
    /// field 8 with length 0, and reads back as a non-null empty wrapper, while a null wrapper
    /// reads back as null; callers can tell these two cases apart.
    /// </summary>
    private GameDef.PlayerGuildPvpInfoList _pvpinfo = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"pvpinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.PlayerGuildPvpInfoList pvpinfo
    {
      get { return _pvpinfo; }
      set { _pvpinfo = value; }
    }
    /// <summary>
    /// requestlist follows the same null rules as pvpinfo: absent reads back as null, present but
    /// empty as a wrapper whose list has no items.
    /// </summary>
    private GameDef.PlayerRequestGuildList _requestlist = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"requestlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.PlayerRequestGuildList requestlist
    {
      get { return _requestlist; }
      set { _requestlist = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// PlayerRequestGuildList holds the repeated PlayerRequestGuild entries at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerRequestGuildList")]
  public class PlayerRequestGuildList : global::ProtoBuf.IExtensible
  {
    public PlayerRequestGuildList() {}
    
    /// <summary>
    /// As with every list here, items read from the wire are appended to this readonly list, whose
    /// order is the order they arrived in.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.PlayerRequestGuild> _list = new global::System.Collections.Generic.List<GameDef.PlayerRequestGuild>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.PlayerRequestGuild> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// PlayerGuildPvpInfoList holds the repeated PlayerGuildPvpInfo entries at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerGuildPvpInfoList")]
  public class PlayerGuildPvpInfoList : global::ProtoBuf.IExtensible
  {
    public PlayerGuildPvpInfoList() {}
    
    private readonly global::System.Collections.Generic.List<GameDef.PlayerGuildPvpInfo> _list = new global::System.Collections.Generic.List<GameDef.PlayerGuildPvpInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.PlayerGuildPvpInfo> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// PlayerRequestGuild carries one string, guildguid, at field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerRequestGuild")]
  public class PlayerRequestGuild : global::ProtoBuf.IExtensible
  {
    public PlayerRequestGuild() {}
    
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
  /// PlayerGuildPvpInfo pairs a 64-bit fighttime at field 1 with an info string at field 2.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerGuildPvpInfo")]
  public class PlayerGuildPvpInfo : global::ProtoBuf.IExtensible
  {
    public PlayerGuildPvpInfo() {}
    
    /// <summary>
    /// fighttime is a long, so it holds values beyond the int range; as a TwosComplement varint it
    /// takes up to ten bytes, and a value of 0 is not written at all.
    /// </summary>
    private long _fighttime = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"fighttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long fighttime
    {
      get { return _fighttime; }
      set { _fighttime = value; }
    }
    private string _info = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string info
    {
      get { return _info; }
      set { _info = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// GuildPvpRankInfoForClient has five fields: rank, guildname and three int counters, each left
  /// out when it equals its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildPvpRankInfoForClient")]
  public class GuildPvpRankInfoForClient : global::ProtoBuf.IExtensible
  {
    public GuildPvpRankInfoForClient() {}
    
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    private string _guildname = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"guildname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guildname
    {
      get { return _guildname; }
      set { _guildname = value; }
    }
    /// <summary>
    /// ldbadge is field 3 and is separate from lightbadge and darkbadge (4 and 5); nothing here
    /// derives it from them.
    /// </summary>
    private int _ldbadge = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"ldbadge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int ldbadge
    {
      get { return _ldbadge; }
      set { _ldbadge = value; }
    }
    private int _lightbadge = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lightbadge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lightbadge
    {
      get { return _lightbadge; }
      set { _lightbadge = value; }
    }
    private int _darkbadge = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"darkbadge", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int darkbadge
    {
      get { return _darkbadge; }
      set { _darkbadge = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// GuildPvpRankInfoForClientList holds the repeated GuildPvpRankInfoForClient entries at field 1,
  /// in the order they are written.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildPvpRankInfoForClientList")]
  public class GuildPvpRankInfoForClientList : global::ProtoBuf.IExtensible
  {
    public GuildPvpRankInfoForClientList() {}
    
    private readonly global::System.Collections.Generic.List<GameDef.GuildPvpRankInfoForClient> _list = new global::System.Collections.Generic.List<GameDef.GuildPvpRankInfoForClient>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.GuildPvpRankInfoForClient> list
    {
      get { return _list; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// DBGuildPvPRecord declares no fields, so it serializes to zero bytes unless it carries unknown
  /// fields; any fields it reads go to the extension object and are written back unchanged.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBGuildPvPRecord")]
  public class DBGuildPvPRecord : global::ProtoBuf.IExtensible
  {
    public DBGuildPvPRecord() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// CellDataForClient has four fields: the ints curtype, monsterid and leftnums at 1, 2 and 4, and
  /// the string info at 3.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"CellDataForClient")]
  public class CellDataForClient : global::ProtoBuf.IExtensible
  {
    public CellDataForClient() {}
    
    private int _curtype = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"curtype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curtype
    {
      get { return _curtype; }
      set { _curtype = value; }
    }
    private int _monsterid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"monsterid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int monsterid
    {
      get { return _monsterid; }
      set { _monsterid = value; }
    }
    private string _info = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string info
    {
      get { return _info; }
      set { _info = value; }
    }
    private int _leftnums = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"leftnums", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftnums
    {
      get { return _leftnums; }
      set { _leftnums = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// GuildActivityDropDataForClient has eight fields, numbered 1 to 8, that mix strings (dropid,
  /// pricer, pricername) with ints; each is left out when it equals its default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildActivityDropDataForClient")]
  public class GuildActivityDropDataForClient : global::ProtoBuf.IExtensible
  {
    public GuildActivityDropDataForClient() {}
    
    private string _dropid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dropid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string dropid
    {
      get { return _dropid; }
      set { _dropid = value; }
    }
    private int _goodsid = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int goodsid
    {
      get { return _goodsid; }
      set { _goodsid = value; }
    }
    /// <summary>
    /// price and startprice are separate fields (3 and 4); nothing in this class ties one to the
    /// other.
    /// </summary>
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    private int _startprice = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"startprice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int startprice
    {
      get { return _startprice; }
      set { _startprice = value; }
    }
    private string _pricer = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"pricer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string pricer
    {
      get { return _pricer; }
      set { _pricer = value; }
    }
    private string _pricername = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"pricername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string pricername
    {
      get { return _pricername; }
      set { _pricername = value; }
    }
    /// <summary>
    /// endpricetime is a 32-bit int, unlike the long fighttime in PlayerGuildPvpInfo, so it cannot
    /// hold values outside the int range.
    /// </summary>
    private int _endpricetime = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"endpricetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int endpricetime
    {
      get { return _endpricetime; }
      set { _endpricetime = value; }
    }
    private int _state = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// GuildActivityMapData declares no fields; like DBGuildPvPRecord, it keeps whatever it reads in
  /// the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildActivityMapData")]
  public class GuildActivityMapData : global::ProtoBuf.IExtensible
  {
    public GuildActivityMapData() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// GuildActivityCurMapData also declares no fields, so its content on the wire exists only as
  /// unknown fields held in the extension object.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildActivityCurMapData")]
  public class GuildActivityCurMapData : global::ProtoBuf.IExtensible
  {
    public GuildActivityCurMapData() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// PublicRewardData has three int fields: type, id and num at 1, 2 and 3. An all-zero instance
  /// writes nothing and reads back as all zeros.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PublicRewardData")]
  public class PublicRewardData : global::ProtoBuf.IExtensible
  {
    public PublicRewardData() {}
    
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
}
