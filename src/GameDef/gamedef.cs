/*
 * Declares protobuf-net message contracts for game data: a player wrapper, monster placements,
 * entity rewards with nested goods, kill events, and a family of robbery records. The robbery
 * types come in two shapes: the DB-prefixed ones refer to other parties by string identifiers,
 * while the GS-prefixed ones and RobReportToClient embed Linkman objects at the same field
 * numbers. List wrappers such as DBRobReportList hold repeated entries and are nested inside
 * DBRobData as optional members. Every type implements IExtensible, so fields it does not declare
 * survive a read and a later write.
 */
namespace GameDef
{
  /// <summary>
  /// The player message has no required members, so an empty message is valid and reads back as two
  /// null references and an unset max_occuexp.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GSPlayer")]
  public class GSPlayer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A null reference means the member is left out of the output; DefaultValue(null) tells
    /// serializers that null is the default, so nothing is written for it.
    /// </summary>
    private DBPlayer _dbplayer = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="dbplayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBPlayer dbplayer
    {
      get { return _dbplayer; }
      set { _dbplayer = value; }
    }

    /// <summary>
    /// Behaves like dbplayer: assigning null removes field 2 from the next write.
    /// </summary>
    private DBCounter _dbcounter = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="dbcounter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBCounter dbcounter
    {
      get { return _dbcounter; }
      set { _dbcounter = value; }
    }

    /// <summary>
    /// The nullable backing field tracks presence separately from the value. Null means never set
    /// or reset, so an explicit 0 is still written and can be told apart from a missing field.
    /// </summary>
    private int? _max_occuexp = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="max_occuexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int max_occuexp
    {
      // Reading never exposes absence: an unset field returns 0, so code that must tell "0" from
      // "not sent" has to check max_occuexpSpecified.
      get { return _max_occuexp ?? default(int); }
      // Any assignment, 0 included, marks the field as present.
      set { _max_occuexp = value; }
    }
    /// <summary>
    /// XmlIgnore and Browsable(false) keep the presence flag out of XML output and property grids,
    /// while serializers that follow the *Specified naming pattern can still consult it.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool max_occuexpSpecified
      {
        get { return _max_occuexp != null; }
        // The setter acts only when the requested state differs from the current one. When the
        // field is unset, setting true runs value == (null == null), which is true == true, so it
        // stores max_occuexp, which is 0, and the field becomes present as 0. When the field is
        // present, setting false stores null. Setting true on a present field changes nothing, so
        // the stored value is kept.
        set { if (value == (_max_occuexp == null)) _max_occuexp = value ? max_occuexp : (int?)null; }
      }
      private bool ShouldSerializemax_occuexp() { return max_occuexpSpecified; }
      private void Resetmax_occuexp() { max_occuexpSpecified = false; }

    /// <summary>
    /// Starts null and is filled only when unknown fields are read or an extension is requested. It
    /// keeps fields whose numbers this class does not declare, so a read followed by a write
    /// carries them through.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false this can return null when no unknown data was seen. With true it
    /// allocates storage and keeps it in extensionObject.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Each Monster member is required, so all five are written even when they hold 0 or the default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Monster")]
  public class Monster : global::ProtoBuf.IExtensible
  {
    private int _id;
    /// <summary>
    /// TwosComplement is the plain varint form. Small non-negative ids take one or two bytes; any
    /// negative value takes ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// The position is stored as whole numbers on two axes, x and z. KillEntity, by contrast,
    /// carries three float coordinates.
    /// </summary>
    private int _posx;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="posx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posx
    {
      get { return _posx; }
      set { _posx = value; }
    }

    private int _posz;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="posz", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int posz
    {
      get { return _posz; }
      set { _posz = value; }
    }

    /// <summary>
    /// Stored as a raw int; nothing here limits its range.
    /// </summary>
    private int _dir;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="dir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int dir
    {
      get { return _dir; }
      set { _dir = value; }
    }

    /// <summary>
    /// Because the field is required, it is written regardless of its value.
    /// </summary>
    private string _guid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guid
    {
      get { return _guid; }
      set { _guid = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a guid and a count with an optional Goods entry. Tags 1 and 2 are required, and tag 3 is
  /// written only when goods is not null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="EntityReward")]
  public class EntityReward : global::ProtoBuf.IExtensible
  {
    private string _guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guid
    {
      get { return _guid; }
      set { _guid = value; }
    }

    private int _num;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }

    /// <summary>
    /// Null means the reward carries no goods part, and field 3 is omitted.
    /// </summary>
    private EntityReward.Goods _goods = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public EntityReward.Goods goods
    {
      get { return _goods; }
      set { _goods = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// The nested contract has its own tag numbering. Its tags 1 and 2 are independent of the outer
    /// EntityReward tags with the same numbers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Goods")]
    public class Goods : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Required like id, so a Goods instance always writes both numbers, including zeros.
      /// </summary>
      private int _type;
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int type
      {
        get { return _type; }
        set { _type = value; }
      }

      private int _id;
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      /// <summary>
      /// Nested messages keep their own extension storage, separate from the enclosing
      /// EntityReward.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

  }

  /// <summary>
  /// Field number 2 is not declared here. Any incoming field 2 therefore lands in the extension
  /// storage instead of in a property, and is written back out from there.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="KillEntity")]
  public class KillEntity : global::ProtoBuf.IExtensible
  {
    private string _guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guid
    {
      get { return _guid; }
      set { _guid = value; }
    }

    private int _type;
    /// <summary>
    /// Required int at tag 3; 0 is written explicitly.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }

    private float _posx;
    /// <summary>
    /// FixedSize makes each float take exactly four bytes. Because all three coordinates are
    /// required, a KillEntity always carries twelve bytes of position data plus tags.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="posx", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posx
    {
      get { return _posx; }
      set { _posx = value; }
    }

    private float _posy;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="posy", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posy
    {
      get { return _posy; }
      set { _posy = value; }
    }

    private float _posz;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name="posz", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float posz
    {
      get { return _posz; }
      set { _posz = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A robbery record that names the robber only by string. GSRobReport holds the same facts with a
  /// Linkman in place of that string.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DBRobReport")]
  public class DBRobReport : global::ProtoBuf.IExtensible
  {
    private string _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// Required string at tag 2. GSRobReport puts an embedded Linkman message at the same number.
    /// </summary>
    private string _robber;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="robber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string robber
    {
      get { return _robber; }
      set { _robber = value; }
    }

    /// <summary>
    /// Signed 32-bit amount. A negative value is not rejected here and would take ten bytes as a
    /// varint.
    /// </summary>
    private int _robmoney;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="robmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int robmoney
    {
      get { return _robmoney; }
      set { _robmoney = value; }
    }

    /// <summary>
    /// Plain int timestamp field; its unit and epoch are not fixed by this type.
    /// </summary>
    private int _createtime;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="createtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int createtime
    {
      get { return _createtime; }
      set { _createtime = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper that turns a repeated field into a message, so DBRobData can hold the whole list as
  /// one optional member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DBRobReportList")]
  public class DBRobReportList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is created once and has no setter. Deserialization appends to it, so reading into
    /// an instance that already holds entries adds to them: merging two messages of two reports
    /// each yields four. An empty list writes nothing, so on the wire "empty" and "absent" look the
    /// same.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DBRobReport> _report = new global::System.Collections.Generic.List<DBRobReport>();
    [global::ProtoBuf.ProtoMember(1, Name="report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DBRobReport> report
    {
      get { return _report; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs a target identifier with the amount that may be taken from it. Both members are
  /// required.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DBRobTarget")]
  public class DBRobTarget : global::ProtoBuf.IExtensible
  {
    private string _targetguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="targetguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string targetguid
    {
      get { return _targetguid; }
      set { _targetguid = value; }
    }

    /// <summary>
    /// Signed int, written even when 0.
    /// </summary>
    private int _canrobmoney;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="canrobmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int canrobmoney
    {
      get { return _canrobmoney; }
      set { _canrobmoney = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Repeated DBRobTarget entries under tag 1, following the same append-on-read rule as
  /// DBRobReportList.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DBRobTargetList")]
  public class DBRobTargetList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and never null. Callers fill it with Add rather than assignment.
    /// </summary>
    private readonly global::System.Collections.Generic.List<DBRobTarget> _target = new global::System.Collections.Generic.List<DBRobTarget>();
    [global::ProtoBuf.ProtoMember(1, Name="target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<DBRobTarget> target
    {
      get { return _target; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Per-player robbery state: required counters in tags 1–5, three optional nested lists in tags
  /// 6–8, and two optional daily counters in tags 9–10.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="DBRobData")]
  public class DBRobData : global::ProtoBuf.IExtensible
  {
    private string _guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guid
    {
      get { return _guid; }
      set { _guid = value; }
    }

    /// <summary>
    /// The five required members are written on every save, so a zero count still appears in the
    /// data.
    /// </summary>
    private int _leftrobtimes;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="leftrobtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftrobtimes
    {
      get { return _leftrobtimes; }
      set { _leftrobtimes = value; }
    }

    private int _protectstarttime;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name="protectstarttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int protectstarttime
    {
      get { return _protectstarttime; }
      set { _protectstarttime = value; }
    }

    private int _beingrobtimes;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name="beingrobtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beingrobtimes
    {
      get { return _beingrobtimes; }
      set { _beingrobtimes = value; }
    }

    private int _beingrobmoney;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name="beingrobmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int beingrobmoney
    {
      get { return _beingrobmoney; }
      set { _beingrobmoney = value; }
    }

    /// <summary>
    /// Null here differs from an empty DBRobReportList. Null omits tag 6 entirely, whereas an empty
    /// wrapper writes tag 6 with zero-length content, and a reader gets back a non-null empty list.
    /// </summary>
    private DBRobReportList _reportlist = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="reportlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBRobReportList reportlist
    {
      get { return _reportlist; }
      set { _reportlist = value; }
    }

    /// <summary>
    /// Same null-versus-empty distinction as reportlist, for tag 7.
    /// </summary>
    private DBRobTargetList _targetlist = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="targetlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBRobTargetList targetlist
    {
      get { return _targetlist; }
      set { _targetlist = value; }
    }

    /// <summary>
    /// The member name and the type name are spelled differently (teammerlist against
    /// RobTeamerList); the wire name is "teammerlist".
    /// </summary>
    private RobTeamerList _teammerlist = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="teammerlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public RobTeamerList teammerlist
    {
      get { return _teammerlist; }
      set { _teammerlist = value; }
    }

    /// <summary>
    /// Optional with presence tracking. Data saved without tag 9 reads back as todayrobtimes == 0
    /// with todayrobtimesSpecified false.
    /// </summary>
    private int? _todayrobtimes = null;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="todayrobtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int todayrobtimes
    {
      get { return _todayrobtimes ?? default(int); }
      set { _todayrobtimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool todayrobtimesSpecified
      {
        get { return _todayrobtimes != null; }
        // Same state-change rule as max_occuexpSpecified: switching on an unset field stores 0,
        // and switching off clears it.
        set { if (value == (_todayrobtimes == null)) _todayrobtimes = value ? todayrobtimes : (int?)null; }
      }
      private bool ShouldSerializetodayrobtimes() { return todayrobtimesSpecified; }
      private void Resettodayrobtimes() { todayrobtimesSpecified = false; }

    /// <summary>
    /// Tag 10 follows the same optional pattern as tag 9 and is independent of it, so either can be
    /// present without the other.
    /// </summary>
    private int? _todayrobmoney = null;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="todayrobmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int todayrobmoney
    {
      get { return _todayrobmoney ?? default(int); }
      set { _todayrobmoney = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool todayrobmoneySpecified
      {
        get { return _todayrobmoney != null; }
        set { if (value == (_todayrobmoney == null)) _todayrobmoney = value ? todayrobmoney : (int?)null; }
      }
      private bool ShouldSerializetodayrobmoney() { return todayrobmoneySpecified; }
      private void Resettodayrobmoney() { todayrobmoneySpecified = false; }

    /// <summary>
    /// Unknown tags above 10, or any unrecognised number, are kept here across a read and a write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Every member is optional, so any subset can be sent. Its field numbers, names and types match
  /// GSRobReport one for one, so bytes written from one type parse as the other.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RobReportToClient")]
  public class RobReportToClient : global::ProtoBuf.IExtensible
  {
    private string _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      // An unset id reads as "", so an empty string and a missing id look the same through this
      // getter. idSpecified tells them apart.
      get { return _id ?? ""; }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool idSpecified
      {
        get { return _id != null; }
        // For strings the same rule applies. If idSpecified is set to true while _id is null, it
        // stores id, which is "", and an empty string is then written for tag 1.
        set { if (value == (_id == null)) _id = value ? id : (string)null; }
      }
      private bool ShouldSerializeid() { return idSpecified; }
      private void Resetid() { idSpecified = false; }

    /// <summary>
    /// Embedded Linkman message at tag 2; null leaves it out.
    /// </summary>
    private Linkman _robber = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="robber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Linkman robber
    {
      get { return _robber; }
      set { _robber = value; }
    }

    /// <summary>
    /// Optional int. The getter returns 0 when it is unset, and robmoneySpecified reports whether
    /// it was sent.
    /// </summary>
    private int? _robmoney = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="robmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int robmoney
    {
      get { return _robmoney ?? default(int); }
      set { _robmoney = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool robmoneySpecified
      {
        get { return _robmoney != null; }
        set { if (value == (_robmoney == null)) _robmoney = value ? robmoney : (int?)null; }
      }
      private bool ShouldSerializerobmoney() { return robmoneySpecified; }
      private void Resetrobmoney() { robmoneySpecified = false; }

    /// <summary>
    /// Optional like robmoney; presence is tracked by createtimeSpecified and governs whether tag 4
    /// is written.
    /// </summary>
    private int? _createtime = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="createtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int createtime
    {
      get { return _createtime ?? default(int); }
      set { _createtime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool createtimeSpecified
      {
        get { return _createtime != null; }
        set { if (value == (_createtime == null)) _createtime = value ? createtime : (int?)null; }
      }
      private bool ShouldSerializecreatetime() { return createtimeSpecified; }
      private void Resetcreatetime() { createtimeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Same layout as RobReportToClient. It differs from DBRobReport in that all of its fields are
  /// optional and the robber is an embedded Linkman rather than a required string.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GSRobReport")]
  public class GSRobReport : global::ProtoBuf.IExtensible
  {
    private string _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      // Returns "" when unset, as in RobReportToClient.
      get { return _id ?? ""; }
      set { _id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool idSpecified
      {
        get { return _id != null; }
        set { if (value == (_id == null)) _id = value ? id : (string)null; }
      }
      private bool ShouldSerializeid() { return idSpecified; }
      private void Resetid() { idSpecified = false; }

    private Linkman _robber = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="robber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public Linkman robber
    {
      get { return _robber; }
      set { _robber = value; }
    }

    /// <summary>
    /// Unlike DBRobReport.robmoney, this one can be absent. A reader sees 0 either way unless it
    /// checks robmoneySpecified.
    /// </summary>
    private int? _robmoney = null;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="robmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int robmoney
    {
      get { return _robmoney ?? default(int); }
      set { _robmoney = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool robmoneySpecified
      {
        get { return _robmoney != null; }
        set { if (value == (_robmoney == null)) _robmoney = value ? robmoney : (int?)null; }
      }
      private bool ShouldSerializerobmoney() { return robmoneySpecified; }
      private void Resetrobmoney() { robmoneySpecified = false; }

    private int? _createtime = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="createtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int createtime
    {
      get { return _createtime ?? default(int); }
      set { _createtime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool createtimeSpecified
      {
        get { return _createtime != null; }
        set { if (value == (_createtime == null)) _createtime = value ? createtime : (int?)null; }
      }
      private bool ShouldSerializecreatetime() { return createtimeSpecified; }
      private void Resetcreatetime() { createtimeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Repeated GSRobReport entries; reading appends to the existing list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GSRobReportList")]
  public class GSRobReportList : global::ProtoBuf.IExtensible
  {
    private readonly global::System.Collections.Generic.List<GSRobReport> _report = new global::System.Collections.Generic.List<GSRobReport>();
    [global::ProtoBuf.ProtoMember(1, Name="report", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GSRobReport> report
    {
      get { return _report; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Counterpart of DBRobTarget: tag 1 here is a required Linkman message, where DBRobTarget has a
  /// required string at the same number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GSRobTarget")]
  public class GSRobTarget : global::ProtoBuf.IExtensible
  {
    private Linkman _robber;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name="robber", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public Linkman robber
    {
      get { return _robber; }
      set { _robber = value; }
    }

    /// <summary>
    /// Required, so an amount of 0 is still written.
    /// </summary>
    private int _canrobmoney;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name="canrobmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int canrobmoney
    {
      get { return _canrobmoney; }
      set { _canrobmoney = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="GSRobTargetList")]
  public class GSRobTargetList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Created once with the object and never replaced. Clear it before reusing an instance for a
    /// fresh read if old entries must not remain.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GSRobTarget> _target = new global::System.Collections.Generic.List<GSRobTarget>();
    [global::ProtoBuf.ProtoMember(1, Name="target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GSRobTarget> target
    {
      get { return _target; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a single optional string. An instance with nothing set writes no fields at all.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RobTeamer")]
  public class RobTeamer : global::ProtoBuf.IExtensible
  {
    private string _teamerguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="teamerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string teamerguid
    {
      // An unset teamerguid reads as "". teamerguidSpecified shows whether a value, possibly
      // empty, was actually set.
      get { return _teamerguid ?? ""; }
      set { _teamerguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
      [global::System.ComponentModel.Browsable(false)]
      public bool teamerguidSpecified
      {
        get { return _teamerguid != null; }
        // Turning the flag on while unset stores "", so an empty teamerguid is then written for
        // tag 1.
        set { if (value == (_teamerguid == null)) _teamerguid = value ? teamerguid : (string)null; }
      }
      private bool ShouldSerializeteamerguid() { return teamerguidSpecified; }
      private void Resetteamerguid() { teamerguidSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Repeated RobTeamer entries. This is the type used by DBRobData.teammerlist at tag 8.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="RobTeamerList")]
  public class RobTeamerList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly list: deserialization appends teamers, and an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<RobTeamer> _teamer = new global::System.Collections.Generic.List<RobTeamer>();
    [global::ProtoBuf.ProtoMember(1, Name="teamer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<RobTeamer> teamer
    {
      get { return _teamer; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// As in every type here, unknown fields read into a RobTeamerList are held in extensionObject
    /// and written back out on the next serialization.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
