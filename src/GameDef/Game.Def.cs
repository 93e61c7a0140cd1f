/*
 * Defines protobuf-net message contracts: three log records built from optional fields, a reward
 * record with required fields and a nested list of goods, and a list of rewards. Each optional
 * field is kept in a nullable backing field, where null means absent. A public property reads and
 * writes the value, and a Specified property reads and toggles whether the field is present. The
 * ShouldSerialize and Reset methods give the serializer that same presence flag. The required
 * fields are plain ints that are always written, and every class keeps an extension object so that
 * fields it does not recognize can be held.
 */
namespace GameDef {

  #region Messages

  /// <summary>
  ///打开闹鬼日志
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LogStartDemon48")]
  public class LogStartDemon48 : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Each string or nullable int starts as null, meaning unset. The getters hide this by
    /// returning an empty string or 0, so presence can only be checked through the matching
    /// Specified property.
    /// </summary>
    private string _logid;
    private int? _wrtime;
    private string _playername;
    private int? _lefttimes;
    private int? _enterfloors;
    /// <summary>
    /// Holds fields read from the wire whose numbers this class does not declare, so that writing
    /// the object back can include them. It stays null until protobuf-net asks for it with
    /// createIfMissing set to true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// No field is set here, so a new instance reports every Specified property as false and
    /// serializes to zero bytes.
    /// </summary>
    public LogStartDemon48() {}
    
    /// <summary>
    /// Passes the backing field by ref so the Extensible helper can create the extension object
    /// lazily and store it in this instance.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// The number 1 is the wire key for this member. Changing a number breaks compatibility with
    /// bytes that were already written, while renaming the property does not.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"logid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string logid
    {
      // A missing value reads as an empty string, not null, so callers can concatenate or compare
      // it without a null check.
      get { return _logid ?? string.Empty; }
      // Assigning null returns the field to unset, and assigning an empty string marks it present
      // with no characters.
      set { _logid = value; }
    }
    /// <summary>
    /// These attributes keep the presence flag out of XmlSerializer output as a separate element
    /// and hide it from property grids. Only the flag's effect on protobuf output matters.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool logidSpecified
    {
      get { return _logid != null; }
      // The setter acts only when the requested state differs from the current one. Setting true
      // while the field is null stores this.logid, which is the empty-string default. Setting
      // false while it is non-null stores null. Setting true when the field already holds "a"
      // leaves "a" in place.
      set { if (value == (_logid == null)) _logid = value ? this.logid : (string)null; }
    }
    
    /// <summary>
    /// protobuf-net calls this to decide whether to write field 1, so an unset logid is left off
    /// the wire.
    /// </summary>
    private bool ShouldSerializelogid() { return logidSpecified; }
    /// <summary>
    /// Clears the field to null through the Specified setter.
    /// </summary>
    private void Resetlogid() { logidSpecified = false; }

    /// <summary>
    /// TwosComplement writes the int as a plain varint. Small non-negative values take one byte,
    /// but any negative value, such as -1, takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wrtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wrtime
    {
      // If wrtime was never set, this returns 0, and that 0 is not written.
      get { return _wrtime ?? default(int); }
      // Any assignment, including 0, makes the field present. For example, wrtime = 0 sets
      // wrtimeSpecified to true, and 0 is then written under key 2.
      set { _wrtime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool wrtimeSpecified
    {
      get { return _wrtime != null; }
      // For example, if _wrtime is null, setting true stores 0. If _wrtime is 7, setting true
      // keeps 7, and setting false drops it to null.
      set { if (value == (_wrtime == null)) _wrtime = value ? this.wrtime : (int?)null; }
    }
    
    private bool ShouldSerializewrtime() { return wrtimeSpecified; }
    private void Resetwrtime() { wrtimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playername
    {
      get { return _playername ?? string.Empty; }
      set { _playername = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool playernameSpecified
    {
      get { return _playername != null; }
      set { if (value == (_playername == null)) _playername = value ? this.playername : (string)null; }
    }
    
    private bool ShouldSerializeplayername() { return playernameSpecified; }
    private void Resetplayername() { playernameSpecified = false; }

    /// <summary>
    /// lefttimes and enterfloors, as fields 4 and 5, follow the same optional-int pattern as
    /// wrtime.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lefttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lefttimes
    {
      get { return _lefttimes ?? default(int); }
      set { _lefttimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lefttimesSpecified
    {
      get { return _lefttimes != null; }
      set { if (value == (_lefttimes == null)) _lefttimes = value ? this.lefttimes : (int?)null; }
    }
    
    private bool ShouldSerializelefttimes() { return lefttimesSpecified; }
    private void Resetlefttimes() { lefttimesSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"enterfloors", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int enterfloors
    {
      get { return _enterfloors ?? default(int); }
      set { _enterfloors = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enterfloorsSpecified
    {
      get { return _enterfloors != null; }
      // Like the other Specified setters, this never changes a value that is already set to
      // anything other than null.
      set { if (value == (_enterfloors == null)) _enterfloors = value ? this.enterfloors : (int?)null; }
    }
    
    private bool ShouldSerializeenterfloors() { return enterfloorsSpecified; }
    private void Resetenterfloors() { enterfloorsSpecified = false; }

  }

  /// <summary>
  ///抢矿选中对手
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LogRobGetTarget")]
  public class LogRobGetTarget : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// This is the same optional-field pattern across ten members. Fields 1 to 3 match the first
    /// three fields of LogStartDemon48 in number and type.
    /// </summary>
    private string _logid;
    private int? _wrtime;
    private string _playername;
    /// <summary>
    /// The three target slots are independent. Any of them can be unset while the others are
    /// present, and each unset slot reads as an empty string.
    /// </summary>
    private string _targetname1;
    private string _targetname2;
    private string _targetname3;
    private int? _act;
    private int? _total;
    private int? _old;
    private int? _protect;
    /// <summary>
    /// This keeps unrecognized fields for this message only. It is not shared with the other
    /// classes.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// A new instance has all ten fields unset.
    /// </summary>
    public LogRobGetTarget() {}
    
    /// <summary>
    /// Same lazy extension lookup as in the other classes.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"logid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string logid
    {
      get { return _logid ?? string.Empty; }
      set { _logid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool logidSpecified
    {
      get { return _logid != null; }
      set { if (value == (_logid == null)) _logid = value ? this.logid : (string)null; }
    }
    
    private bool ShouldSerializelogid() { return logidSpecified; }
    private void Resetlogid() { logidSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wrtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wrtime
    {
      get { return _wrtime ?? default(int); }
      set { _wrtime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool wrtimeSpecified
    {
      get { return _wrtime != null; }
      set { if (value == (_wrtime == null)) _wrtime = value ? this.wrtime : (int?)null; }
    }
    
    private bool ShouldSerializewrtime() { return wrtimeSpecified; }
    private void Resetwrtime() { wrtimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playername
    {
      get { return _playername ?? string.Empty; }
      set { _playername = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool playernameSpecified
    {
      get { return _playername != null; }
      set { if (value == (_playername == null)) _playername = value ? this.playername : (string)null; }
    }
    
    private bool ShouldSerializeplayername() { return playernameSpecified; }
    private void Resetplayername() { playernameSpecified = false; }

    /// <summary>
    /// Fields 4 to 6 are strings, sent as a length prefix followed by UTF-8 bytes. A slot that was
    /// explicitly set to an empty string still writes its key and a zero length.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"targetname1", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string targetname1
    {
      get { return _targetname1 ?? string.Empty; }
      set { _targetname1 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetname1Specified
    {
      get { return _targetname1 != null; }
      // For example, setting targetname1Specified to true on an unset slot stores an empty string,
      // so the empty string is then written.
      set { if (value == (_targetname1 == null)) _targetname1 = value ? this.targetname1 : (string)null; }
    }
    
    private bool ShouldSerializetargetname1() { return targetname1Specified; }
    private void Resettargetname1() { targetname1Specified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"targetname2", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string targetname2
    {
      get { return _targetname2 ?? string.Empty; }
      set { _targetname2 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetname2Specified
    {
      get { return _targetname2 != null; }
      set { if (value == (_targetname2 == null)) _targetname2 = value ? this.targetname2 : (string)null; }
    }
    
    private bool ShouldSerializetargetname2() { return targetname2Specified; }
    private void Resettargetname2() { targetname2Specified = false; }

    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"targetname3", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string targetname3
    {
      get { return _targetname3 ?? string.Empty; }
      set { _targetname3 = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool targetname3Specified
    {
      get { return _targetname3 != null; }
      set { if (value == (_targetname3 == null)) _targetname3 = value ? this.targetname3 : (string)null; }
    }
    
    private bool ShouldSerializetargetname3() { return targetname3Specified; }
    private void Resettargetname3() { targetname3Specified = false; }

    /// <summary>
    /// Fields 7 to 10 are optional ints with the same rules. A value set to 0 is written, while an
    /// unset value is omitted.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"act", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int act
    {
      get { return _act ?? default(int); }
      set { _act = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool actSpecified
    {
      get { return _act != null; }
      set { if (value == (_act == null)) _act = value ? this.act : (int?)null; }
    }
    
    private bool ShouldSerializeact() { return actSpecified; }
    private void Resetact() { actSpecified = false; }

    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"total", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int total
    {
      get { return _total ?? default(int); }
      set { _total = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool totalSpecified
    {
      get { return _total != null; }
      set { if (value == (_total == null)) _total = value ? this.total : (int?)null; }
    }
    
    private bool ShouldSerializetotal() { return totalSpecified; }
    private void Resettotal() { totalSpecified = false; }

    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"old", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int old
    {
      get { return _old ?? default(int); }
      set { _old = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool oldSpecified
    {
      get { return _old != null; }
      set { if (value == (_old == null)) _old = value ? this.old : (int?)null; }
    }
    
    private bool ShouldSerializeold() { return oldSpecified; }
    private void Resetold() { oldSpecified = false; }

    /// <summary>
    /// Field numbers up to 15 fit in a one-byte key. For protect, the key is (10 &lt;&lt; 3) | 0 =
    /// 80.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"protect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int protect
    {
      get { return _protect ?? default(int); }
      set { _protect = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool protectSpecified
    {
      get { return _protect != null; }
      // Setting the flag to false discards whatever value protect held.
      set { if (value == (_protect == null)) _protect = value ? this.protect : (int?)null; }
    }
    
    private bool ShouldSerializeprotect() { return protectSpecified; }
    private void Resetprotect() { protectSpecified = false; }

  }

  /// <summary>
  ///打开保卫日志
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LogStartDefense")]
  public class LogStartDefense : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Fields 1 to 5 match LogStartDemon48 in number and type. Fields 6 to 8 add three more
    /// optional ints.
    /// </summary>
    private string _logid;
    private int? _wrtime;
    private string _playername;
    private int? _lefttimes;
    private int? _enterfloors;
    private int? _curcombo;
    private int? _maxcombo;
    private int? _maxkills;
    /// <summary>
    /// Unknown fields read into this message are kept here.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// As with the other log records, a new instance has nothing set and writes nothing.
    /// </summary>
    public LogStartDefense() {}
    
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"logid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string logid
    {
      get { return _logid ?? string.Empty; }
      set { _logid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool logidSpecified
    {
      get { return _logid != null; }
      set { if (value == (_logid == null)) _logid = value ? this.logid : (string)null; }
    }
    
    private bool ShouldSerializelogid() { return logidSpecified; }
    private void Resetlogid() { logidSpecified = false; }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"wrtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int wrtime
    {
      get { return _wrtime ?? default(int); }
      set { _wrtime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool wrtimeSpecified
    {
      get { return _wrtime != null; }
      set { if (value == (_wrtime == null)) _wrtime = value ? this.wrtime : (int?)null; }
    }
    
    private bool ShouldSerializewrtime() { return wrtimeSpecified; }
    private void Resetwrtime() { wrtimeSpecified = false; }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"playername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string playername
    {
      get { return _playername ?? string.Empty; }
      set { _playername = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool playernameSpecified
    {
      get { return _playername != null; }
      set { if (value == (_playername == null)) _playername = value ? this.playername : (string)null; }
    }
    
    private bool ShouldSerializeplayername() { return playernameSpecified; }
    private void Resetplayername() { playernameSpecified = false; }

    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lefttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lefttimes
    {
      get { return _lefttimes ?? default(int); }
      set { _lefttimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lefttimesSpecified
    {
      get { return _lefttimes != null; }
      set { if (value == (_lefttimes == null)) _lefttimes = value ? this.lefttimes : (int?)null; }
    }
    
    private bool ShouldSerializelefttimes() { return lefttimesSpecified; }
    private void Resetlefttimes() { lefttimesSpecified = false; }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"enterfloors", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int enterfloors
    {
      get { return _enterfloors ?? default(int); }
      set { _enterfloors = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool enterfloorsSpecified
    {
      get { return _enterfloors != null; }
      set { if (value == (_enterfloors == null)) _enterfloors = value ? this.enterfloors : (int?)null; }
    }
    
    private bool ShouldSerializeenterfloors() { return enterfloorsSpecified; }
    private void Resetenterfloors() { enterfloorsSpecified = false; }

    /// <summary>
    /// curcombo, maxcombo and maxkills are separate fields with nothing linking them. Nothing here
    /// checks that curcombo is at most maxcombo.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"curcombo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curcombo
    {
      get { return _curcombo ?? default(int); }
      set { _curcombo = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool curcomboSpecified
    {
      get { return _curcombo != null; }
      set { if (value == (_curcombo == null)) _curcombo = value ? this.curcombo : (int?)null; }
    }
    
    private bool ShouldSerializecurcombo() { return curcomboSpecified; }
    private void Resetcurcombo() { curcomboSpecified = false; }

    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"maxcombo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxcombo
    {
      get { return _maxcombo ?? default(int); }
      set { _maxcombo = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxcomboSpecified
    {
      get { return _maxcombo != null; }
      // For example, if maxcombo was never set, setting maxcomboSpecified to true stores 0, so 0
      // is then sent.
      set { if (value == (_maxcombo == null)) _maxcombo = value ? this.maxcombo : (int?)null; }
    }
    
    private bool ShouldSerializemaxcombo() { return maxcomboSpecified; }
    private void Resetmaxcombo() { maxcomboSpecified = false; }

    /// <summary>
    /// Field 8 is the last declared field. A higher number coming from a peer goes into the
    /// extension object.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"maxkills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxkills
    {
      get { return _maxkills ?? default(int); }
      set { _maxkills = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool maxkillsSpecified
    {
      get { return _maxkills != null; }
      set { if (value == (_maxkills == null)) _maxkills = value ? this.maxkills : (int?)null; }
    }
    
    private bool ShouldSerializemaxkills() { return maxkillsSpecified; }
    /// <summary>
    /// Reset returns maxkills to unset, so it is no longer written.
    /// </summary>
    private void Resetmaxkills() { maxkillsSpecified = false; }

  }

  /// <summary>
  ///通用奖励序列化
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSReward")]
  public class GSReward : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// These are plain ints with no null state and no Specified properties. Each starts at 0 and is
    /// always present.
    /// </summary>
    private int _gold;
    private int _diam;
    private int _love;
    /// <summary>
    /// The list is created with the object and is readonly, so goods is never null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.GSReward.Goods> _goods = new global::System.Collections.Generic.List<GameDef.GSReward.Goods>();
    private int _id;
    private int _tarot;
    private int _npc;
    private global::ProtoBuf.IExtension extensionObject;

    /// <summary>
    /// A new instance already has an empty goods list and all ints set to 0.
    /// </summary>
    public GSReward() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Because the member is required, gold is written even when it is 0. For example, gold = 0
    /// produces the key byte (1 &lt;&lt; 3) | 0 = 8 followed by the value byte 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gold
    {
      get { return _gold; }
      set { _gold = value; }
    }

    /// <summary>
    /// diam is required, so it is also written even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"diam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int diam
    {
      get { return _diam; }
      set { _diam = value; }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"love", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int love
    {
      get { return _love; }
      set { _love = value; }
    }

    /// <summary>
    /// This is a repeated field, with each Goods written as its own length-prefixed entry under key
    /// 4. With no setter, deserialization adds items to the existing list, so reading twice into
    /// one instance combines the items from both reads. An empty list writes nothing.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.GSReward.Goods> goods
    {
      get { return _goods; }
    }

    /// <summary>
    /// id uses key 5 even though it is declared after goods. Wire order follows these numbers, not
    /// the order in the source.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// tarot and npc are written every time, even when they are 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"tarot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tarot
    {
      get { return _tarot; }
      set { _tarot = value; }
    }

    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"npc", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int npc
    {
      get { return _npc; }
      set { _npc = value; }
    }

    /// <summary>
    ///道具
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Goods")]
    public class Goods : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Each entry pairs an id with a num, and both are plain ints that start at 0.
      /// </summary>
      private int _id;
      private int _num;
      /// <summary>
      /// Unknown fields inside a single goods entry are kept with that entry.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;

      public Goods() {}

      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

      /// <summary>
      /// Both members are required, so every entry writes its id and num, even when they are zeros.
      /// </summary>
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int id
      {
        get { return _id; }
        set { _id = value; }
      }

      /// <summary>
      /// No range is enforced, so a negative num is accepted and is written as ten varint bytes.
      /// </summary>
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int num
      {
        get { return _num; }
        set { _num = value; }
      }
    }

  }

  /// <summary>
  ///通用奖励列表
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GSRewardList")]
  public class GSRewardList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list is created empty at construction and is never null. It is readonly, so callers
    /// change its contents but cannot replace it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.GSReward> _reward = new global::System.Collections.Generic.List<GameDef.GSReward>();
    private global::ProtoBuf.IExtension extensionObject;

    public GSRewardList() {}

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

    /// <summary>
    /// Each GSReward is written as a separate length-prefixed entry under key 1. The order of the
    /// list is kept on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.GSReward> reward
    {
      // Callers add rewards through this getter. Deserialization also adds to the list, so rewards
      // already in it are kept.
      get { return _reward; }
    }

  }


  #endregion
}
