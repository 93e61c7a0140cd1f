// Records the messages carry: player, goods, setup, shop, tarot, ranking, activity records.
// Field numbers are this project's own: the client and the server stand-in share these classes.
namespace GameDef
{
  /// <summary>
  /// Player record in which fields 1 to 17 are scalars stored in nullable backing fields, so each
  /// one can be absent rather than merely zero or empty, while fields 18 to 22 are nested messages
  /// that count as absent when null. Presence is what decides whether protobuf-net writes a field,
  /// so a freshly constructed DBPlayer serializes to nothing at all until a property is assigned.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBPlayer")]
  public class DBPlayer : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The parameterless constructor lets protobuf-net create the object before filling it from the
    /// wire; on return every backing field is null, so no *Specified flag is true yet.
    /// </summary>
    public DBPlayer() {}
    
    /// <summary>
    /// A null here means "not set"; the property below maps null to "" for readers, so only
    /// guidSpecified can tell an absent guid from an empty one.
    /// </summary>
    private string _guid;
    /// <summary>
    /// Field number 1 identifies this value on the wire, not the name "guid"; renumbering it, or
    /// reusing 1 for another member, would make the two sides read each other's data into the wrong
    /// property.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guid
    {
      // Reading never yields null: an unset guid reads as "", so code that checks only for an
      // empty string treats "absent" and "empty" the same way.
      get { return _guid ?? ""; }
      // The value is stored exactly as given, so assigning "" marks the field present and it gets
      // written as an empty string, while assigning null marks it absent and it is left out.
      set { _guid = value; }
    }
    /// <summary>
    /// XmlIgnore and Browsable(false) keep this flag out of XML serialization and out of property
    /// grids, because it has no storage of its own and is only a view of whether _guid is null.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guidSpecified
    {
      // True whenever _guid holds any non-null string, including "".
      get { return _guid != null; }
      // The guard only acts when the request changes the state. Trace: with _guid null, setting
      // true gives false == false... no: value true equals (_guid == null) true, so _guid becomes
      // this.guid, which is "", and the field is now present. Setting true again compares true
      // with false and does nothing, keeping the text. Setting false while a value is held
      // compares false with false and clears _guid to null.
      set { if (value == (_guid == null)) _guid = value ? this.guid : (string)null; }
    }
    /// <summary>
    /// protobuf-net finds ShouldSerialize&lt;Name&gt; methods by their name, even when private, and
    /// skips field 1 when this returns false; renaming the property without renaming this method
    /// would break that link.
    /// </summary>
    private bool ShouldSerializeguid() { return guidSpecified; }
    /// <summary>
    /// Reset&lt;Name&gt; follows the System.ComponentModel naming convention for restoring a
    /// property's default; here that means clearing the presence flag, which sets _guid back to
    /// null.
    /// </summary>
    private void Resetguid() { guidSpecified = false; }
    /// <summary>
    /// Same presence pattern as guid: null means the name is not sent, and the getter below turns
    /// that into "".
    /// </summary>
    private string _name;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string name
    {
      get { return _name ?? ""; }
      set { _name = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool nameSpecified
    {
      get { return _name != null; }
      // Turning nameSpecified on while _name is null stores "" rather than leaving the field
      // untouched, so afterwards an empty name is written on the wire.
      set { if (value == (_name == null)) _name = value ? this.name : (string)null; }
    }
    private bool ShouldSerializename() { return nameSpecified; }
    private void Resetname() { nameSpecified = false; }
    /// <summary>
    /// Because the backing type is int?, a stored 0 is different from absent: occuid = 0 makes
    /// occuidSpecified true and 0 gets written, unlike the plain int fields of the later classes,
    /// where 0 is never sent.
    /// </summary>
    private int? _occuid;
    /// <summary>
    /// TwosComplement writes the int as a plain varint: small non-negative values take one or two
    /// bytes, while any negative value is sign-extended to 64 bits and takes ten. Both sides must
    /// agree on this format, since a zigzag reader would decode the same bytes as a different
    /// number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"occuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int occuid
    {
      // An unset occuid reads as 0, so arithmetic on it silently starts from zero; check
      // occuidSpecified when absence has to be handled.
      get { return _occuid ?? default(int); }
      set { _occuid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occuidSpecified
    {
      get { return _occuid != null; }
      // Trace: with _occuid null, occuidSpecified = true stores this.occuid, which is 0, so the
      // field turns present with value 0; occuidSpecified = false then puts it back to null.
      set { if (value == (_occuid == null)) _occuid = value ? this.occuid : (int?)null; }
    }
    /// <summary>
    /// Decides whether field 3 is written; a present 0 still returns true here.
    /// </summary>
    private bool ShouldSerializeoccuid() { return occuidSpecified; }
    private void Resetoccuid() { occuidSpecified = false; }
    /// <summary>
    /// Same nullable pattern as occuid, on field 4.
    /// </summary>
    private int? _occulv;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"occulv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int occulv
    {
      get { return _occulv ?? default(int); }
      set { _occulv = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occulvSpecified
    {
      get { return _occulv != null; }
      set { if (value == (_occulv == null)) _occulv = value ? this.occulv : (int?)null; }
    }
    private bool ShouldSerializeocculv() { return occulvSpecified; }
    private void Resetocculv() { occulvSpecified = false; }
    /// <summary>
    /// Same nullable pattern on field 5; setting any int, including 0 or a negative number, marks
    /// it present.
    /// </summary>
    private int? _occuexp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"occuexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int occuexp
    {
      get { return _occuexp ?? default(int); }
      set { _occuexp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool occuexpSpecified
    {
      get { return _occuexp != null; }
      set { if (value == (_occuexp == null)) _occuexp = value ? this.occuexp : (int?)null; }
    }
    private bool ShouldSerializeoccuexp() { return occuexpSpecified; }
    private void Resetoccuexp() { occuexpSpecified = false; }
    /// <summary>
    /// Field 6 follows the same pattern; an absent value and a stored 0 read the same through the
    /// property.
    /// </summary>
    private int? _sex;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"sex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int sex
    {
      get { return _sex ?? default(int); }
      set { _sex = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sexSpecified
    {
      get { return _sex != null; }
      set { if (value == (_sex == null)) _sex = value ? this.sex : (int?)null; }
    }
    private bool ShouldSerializesex() { return sexSpecified; }
    private void Resetsex() { sexSpecified = false; }
    /// <summary>
    /// Compound updates such as gold += 5 on an unset record read 0 through the getter and then
    /// store 5, so the update itself marks field 7 present.
    /// </summary>
    private int? _gold;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int gold
    {
      // Returns 0 rather than throwing when the field was never received.
      get { return _gold ?? default(int); }
      set { _gold = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goldSpecified
    {
      get { return _gold != null; }
      set { if (value == (_gold == null)) _gold = value ? this.gold : (int?)null; }
    }
    private bool ShouldSerializegold() { return goldSpecified; }
    private void Resetgold() { goldSpecified = false; }
    /// <summary>
    /// Field 8 uses the same nullable storage and varint encoding as gold.
    /// </summary>
    private int? _diam;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"diam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int diam
    {
      get { return _diam ?? default(int); }
      set { _diam = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool diamSpecified
    {
      get { return _diam != null; }
      set { if (value == (_diam == null)) _diam = value ? this.diam : (int?)null; }
    }
    private bool ShouldSerializediam() { return diamSpecified; }
    private void Resetdiam() { diamSpecified = false; }
    /// <summary>
    /// Field 9, nullable like the other scalars, so 0 can be sent on purpose.
    /// </summary>
    private int? _love;
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"love", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int love
    {
      get { return _love ?? default(int); }
      set { _love = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool loveSpecified
    {
      get { return _love != null; }
      set { if (value == (_love == null)) _love = value ? this.love : (int?)null; }
    }
    private bool ShouldSerializelove() { return loveSpecified; }
    private void Resetlove() { loveSpecified = false; }
    /// <summary>
    /// Field 10 is a single int value here, distinct from the titlelist message held in field 20.
    /// </summary>
    private int? _title;
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int title
    {
      get { return _title ?? default(int); }
      set { _title = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool titleSpecified
    {
      get { return _title != null; }
      set { if (value == (_title == null)) _title = value ? this.title : (int?)null; }
    }
    private bool ShouldSerializetitle() { return titleSpecified; }
    private void Resettitle() { titleSpecified = false; }
    /// <summary>
    /// Field 11, same presence rules: null means absent, any assigned int means present.
    /// </summary>
    private int? _mobility;
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"mobility", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mobility
    {
      get { return _mobility ?? default(int); }
      set { _mobility = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool mobilitySpecified
    {
      get { return _mobility != null; }
      set { if (value == (_mobility == null)) _mobility = value ? this.mobility : (int?)null; }
    }
    private bool ShouldSerializemobility() { return mobilitySpecified; }
    private void Resetmobility() { mobilitySpecified = false; }
    /// <summary>
    /// The only 64-bit scalar in DBPlayer; it holds values beyond int range and is still written as
    /// a varint, so large values take more bytes on the wire.
    /// </summary>
    private long? _logintime;
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"logintime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long logintime
    {
      // Unset reads as 0L, which callers cannot tell apart from a stored zero without
      // logintimeSpecified.
      get { return _logintime ?? default(long); }
      set { _logintime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool logintimeSpecified
    {
      get { return _logintime != null; }
      // Same guarded toggle as the int fields, with the cast to long? needed so that both arms of
      // the conditional share one type.
      set { if (value == (_logintime == null)) _logintime = value ? this.logintime : (long?)null; }
    }
    private bool ShouldSerializelogintime() { return logintimeSpecified; }
    private void Resetlogintime() { logintimeSpecified = false; }
    /// <summary>
    /// Field 13 is a plain int on the player record, unrelated to GoodsProperty.magic_goodsid,
    /// which has its own field numbers.
    /// </summary>
    private int? _magic;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"magic", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic
    {
      get { return _magic ?? default(int); }
      set { _magic = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool magicSpecified
    {
      get { return _magic != null; }
      set { if (value == (_magic == null)) _magic = value ? this.magic : (int?)null; }
    }
    private bool ShouldSerializemagic() { return magicSpecified; }
    private void Resetmagic() { magicSpecified = false; }
    /// <summary>
    /// Field 14 keeps the mixed-case name as given; protobuf-net wires it by number 14, so the
    /// casing has no effect on the binary form.
    /// </summary>
    private int? _GuideRoot;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"GuideRoot", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int GuideRoot
    {
      get { return _GuideRoot ?? default(int); }
      set { _GuideRoot = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool GuideRootSpecified
    {
      get { return _GuideRoot != null; }
      set { if (value == (_GuideRoot == null)) _GuideRoot = value ? this.GuideRoot : (int?)null; }
    }
    private bool ShouldSerializeGuideRoot() { return GuideRootSpecified; }
    private void ResetGuideRoot() { GuideRootSpecified = false; }
    /// <summary>
    /// Field 15, same nullable pattern.
    /// </summary>
    private int? _testflag;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"testflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int testflag
    {
      get { return _testflag ?? default(int); }
      set { _testflag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool testflagSpecified
    {
      get { return _testflag != null; }
      set { if (value == (_testflag == null)) _testflag = value ? this.testflag : (int?)null; }
    }
    private bool ShouldSerializetestflag() { return testflagSpecified; }
    private void Resettestflag() { testflagSpecified = false; }
    /// <summary>
    /// Field 16, same nullable pattern; reading it when absent gives 0.
    /// </summary>
    private int? _cityid;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"cityid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int cityid
    {
      get { return _cityid ?? default(int); }
      set { _cityid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool cityidSpecified
    {
      get { return _cityid != null; }
      set { if (value == (_cityid == null)) _cityid = value ? this.cityid : (int?)null; }
    }
    private bool ShouldSerializecityid() { return cityidSpecified; }
    private void Resetcityid() { cityidSpecified = false; }
    /// <summary>
    /// Field 17 is the last nullable scalar; everything after it in DBPlayer is a nested message
    /// with no *Specified flag.
    /// </summary>
    private int? _guildpvplefttimes;
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"guildpvplefttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int guildpvplefttimes
    {
      get { return _guildpvplefttimes ?? default(int); }
      set { _guildpvplefttimes = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildpvplefttimesSpecified
    {
      get { return _guildpvplefttimes != null; }
      set { if (value == (_guildpvplefttimes == null)) _guildpvplefttimes = value ? this.guildpvplefttimes : (int?)null; }
    }
    private bool ShouldSerializeguildpvplefttimes() { return guildpvplefttimesSpecified; }
    private void Resetguildpvplefttimes() { guildpvplefttimesSpecified = false; }
    /// <summary>
    /// Nested messages use a different rule from the scalars: presence is simply "not null", there
    /// is no *Specified property, and the getter returns null when the field was never received, so
    /// readers have to null-check before using it.
    /// </summary>
    private GameDef.OccuList _occulist = null;
    /// <summary>
    /// DefaultValue(null) together with a null reference means nothing is written for field 18;
    /// assigning an empty OccuList instead writes the field with an empty body.
    /// </summary>
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"occulist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.OccuList occulist
    {
      get { return _occulist; }
      set { _occulist = value; }
    }
    /// <summary>
    /// Field 19 holds an OccuSkill message under the name skilllist; like the other nested fields
    /// it stays null unless assigned or read from the wire.
    /// </summary>
    private GameDef.OccuSkill _skilllist = null;
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"skilllist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.OccuSkill skilllist
    {
      get { return _skilllist; }
      set { _skilllist = value; }
    }
    /// <summary>
    /// Field 20, the title message; it is null when absent.
    /// </summary>
    private GameDef.TitleList _titlelist = null;
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"titlelist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.TitleList titlelist
    {
      get { return _titlelist; }
      set { _titlelist = value; }
    }
    /// <summary>
    /// Field 21, null when absent.
    /// </summary>
    private GameDef.PartList _partlist = null;
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"partlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.PartList partlist
    {
      get { return _partlist; }
      set { _partlist = value; }
    }
    /// <summary>
    /// Field 22 holds a DBGuildSkillList under the name guildlist; it is null when absent.
    /// </summary>
    private GameDef.DBGuildSkillList _guildlist = null;
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"guildlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.DBGuildSkillList guildlist
    {
      get { return _guildlist; }
      set { _guildlist = value; }
    }
    /// <summary>
    /// Stores fields whose numbers this class does not declare, so data written with extra field
    /// numbers is kept on read and written back on the next serialize instead of being dropped; it
    /// stays null until something needs it.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false this can return null when nothing was stored; with true it
    /// creates the holder on first use through the ref to extensionObject.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Item record that uses the same nullable-presence pattern as DBPlayer for its six scalars, plus
  /// an optional equip message; an instance can stand alone or sit in GoodsList and DBVendueGoods.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Goods")]
  public class Goods : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Every field starts absent, so a new Goods serializes to zero bytes.
    /// </summary>
    public Goods() {}
    
    /// <summary>
    /// null means absent; the getter below turns that into "".
    /// </summary>
    private string _guid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guid
    {
      get { return _guid ?? ""; }
      set { _guid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guidSpecified
    {
      get { return _guid != null; }
      // Turning the flag on while _guid is null stores "", so an empty guid is then written.
      set { if (value == (_guid == null)) _guid = value ? this.guid : (string)null; }
    }
    private bool ShouldSerializeguid() { return guidSpecified; }
    private void Resetguid() { guidSpecified = false; }
    /// <summary>
    /// Nullable int on field 2: assigning 0 still marks it present and sends it.
    /// </summary>
    private int? _tempid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tempid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int tempid
    {
      // Unset tempid reads as 0.
      get { return _tempid ?? default(int); }
      set { _tempid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool tempidSpecified
    {
      get { return _tempid != null; }
      set { if (value == (_tempid == null)) _tempid = value ? this.tempid : (int?)null; }
    }
    private bool ShouldSerializetempid() { return tempidSpecified; }
    private void Resettempid() { tempidSpecified = false; }
    /// <summary>
    /// Field 3; because _type is int?, a stored 0 and an absent value differ only in typeSpecified.
    /// </summary>
    private int? _type;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type ?? default(int); }
      set { _type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool typeSpecified
    {
      get { return _type != null; }
      set { if (value == (_type == null)) _type = value ? this.type : (int?)null; }
    }
    private bool ShouldSerializetype() { return typeSpecified; }
    private void Resettype() { typeSpecified = false; }
    /// <summary>
    /// Field 4; as with gold, num += n on an unset record starts from 0 and marks the field
    /// present.
    /// </summary>
    private int? _num;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      // Returns 0 for a never-set count; check numSpecified when "not sent" must differ from
      // "zero".
      get { return _num ?? default(int); }
      set { _num = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool numSpecified
    {
      get { return _num != null; }
      set { if (value == (_num == null)) _num = value ? this.num : (int?)null; }
    }
    private bool ShouldSerializenum() { return numSpecified; }
    private void Resetnum() { numSpecified = false; }
    /// <summary>
    /// Field 5, same nullable pattern.
    /// </summary>
    private int? _container;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"container", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int container
    {
      get { return _container ?? default(int); }
      set { _container = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool containerSpecified
    {
      get { return _container != null; }
      set { if (value == (_container == null)) _container = value ? this.container : (int?)null; }
    }
    private bool ShouldSerializecontainer() { return containerSpecified; }
    private void Resetcontainer() { containerSpecified = false; }
    /// <summary>
    /// Field 6 is a string with the same rules as guid: null is absent, "" is present and written.
    /// </summary>
    private string _owner;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"owner", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string owner
    {
      get { return _owner ?? ""; }
      set { _owner = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ownerSpecified
    {
      get { return _owner != null; }
      // Setting true on a null owner stores ""; setting false clears it to null so field 6 is
      // skipped.
      set { if (value == (_owner == null)) _owner = value ? this.owner : (string)null; }
    }
    private bool ShouldSerializeowner() { return ownerSpecified; }
    private void Resetowner() { ownerSpecified = false; }
    /// <summary>
    /// Optional nested message on field 7; it stays null unless assigned or present in the input,
    /// so code reading equip.forgelev must check for null first.
    /// </summary>
    private GameDef.GoodsProperty _equip = null;
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GoodsProperty equip
    {
      get { return _equip; }
      set { _equip = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers of this message across a read and a re-write.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper whose only field is a repeated Goods, so a list of items can travel as one message.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoodsList")]
  public class GoodsList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// The list below is created with the object, so even an empty GoodsList has a non-null goods
    /// list to add to.
    /// </summary>
    public GoodsList() {}
    
    /// <summary>
    /// readonly with no setter: callers change the contents through Add, Clear and similar calls,
    /// and protobuf-net fills this same list while reading. Deserializing into an instance that
    /// already has items appends the incoming ones after them.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.Goods> _goods = new global::System.Collections.Generic.List<GameDef.Goods>();
    /// <summary>
    /// Without a packed option each element goes out as its own field-1 entry in list order, so an
    /// empty list writes nothing and reads back as an empty, not null, list.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.Goods> goods
    {
      get { return _goods; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Equipment detail attached to a Goods through its equip field; three nullable scalars with
  /// presence flags plus two optional nested lists.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GoodsProperty")]
  public class GoodsProperty : global::ProtoBuf.IExtensible
  {
    public GoodsProperty() {}
    
    /// <summary>
    /// Field 1, nullable so 0 can be sent on purpose.
    /// </summary>
    private int? _forgelev;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"forgelev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int forgelev
    {
      get { return _forgelev ?? default(int); }
      set { _forgelev = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool forgelevSpecified
    {
      get { return _forgelev != null; }
      // Same guarded toggle: true on an unset value stores 0, false on a set value clears it.
      set { if (value == (_forgelev == null)) _forgelev = value ? this.forgelev : (int?)null; }
    }
    private bool ShouldSerializeforgelev() { return forgelevSpecified; }
    private void Resetforgelev() { forgelevSpecified = false; }
    /// <summary>
    /// Field 2, same nullable pattern as forgelev.
    /// </summary>
    private int? _forgeexp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"forgeexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int forgeexp
    {
      get { return _forgeexp ?? default(int); }
      set { _forgeexp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool forgeexpSpecified
    {
      get { return _forgeexp != null; }
      set { if (value == (_forgeexp == null)) _forgeexp = value ? this.forgeexp : (int?)null; }
    }
    private bool ShouldSerializeforgeexp() { return forgeexpSpecified; }
    private void Resetforgeexp() { forgeexpSpecified = false; }
    /// <summary>
    /// Field 3; the underscore in the name has no effect on the wire, which uses only the number 3.
    /// </summary>
    private int? _magic_goodsid;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"magic_goodsid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int magic_goodsid
    {
      get { return _magic_goodsid ?? default(int); }
      set { _magic_goodsid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool magic_goodsidSpecified
    {
      get { return _magic_goodsid != null; }
      set { if (value == (_magic_goodsid == null)) _magic_goodsid = value ? this.magic_goodsid : (int?)null; }
    }
    private bool ShouldSerializemagic_goodsid() { return magic_goodsidSpecified; }
    private void Resetmagic_goodsid() { magic_goodsidSpecified = false; }
    /// <summary>
    /// Field 4, nullable reference to a GemEmbed; it is null when no gem list was sent.
    /// </summary>
    private GameDef.GemEmbed _gemlist = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"gemlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GemEmbed gemlist
    {
      get { return _gemlist; }
      set { _gemlist = value; }
    }
    /// <summary>
    /// Field 5, nullable reference to an AttrList; it is null when absent.
    /// </summary>
    private GameDef.AttrList _attrlist = null;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"attrlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.AttrList attrlist
    {
      get { return _attrlist; }
      set { _attrlist = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers for this message across a round trip.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Holds a repeated unsigned value list on field 1 and nothing else.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GemEmbed")]
  public class GemEmbed : global::ProtoBuf.IExtensible
  {
    public GemEmbed() {}
    
    /// <summary>
    /// readonly and initialized here, so gem is never null; reading appends into it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<uint> _gem = new global::System.Collections.Generic.List<uint>();
    /// <summary>
    /// DataFormat.Default for uint is a plain varint, and with no packed option each value is
    /// written as a separate field-1 entry, so the order of entries is kept on both sides.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"gem", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<uint> gem
    {
      get { return _gem; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper for a repeated Attr list on field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"AttrList")]
  public class AttrList : global::ProtoBuf.IExtensible
  {
    public AttrList() {}
    
    /// <summary>
    /// Never null; deserializing into an existing AttrList appends the incoming attrs after any
    /// already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.Attr> _attrs = new global::System.Collections.Generic.List<GameDef.Attr>();
    [global::ProtoBuf.ProtoMember(1, Name=@"attrs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.Attr> attrs
    {
      get { return _attrs; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Attr starts the second storage pattern used from here on: plain fields with a DefaultValue
  /// attribute and no *Specified flags, so a value equal to its default is simply not written, and
  /// the reader sees the same default from the field initializer.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Attr")]
  public class Attr : global::ProtoBuf.IExtensible
  {
    public Attr() {}
    
    /// <summary>
    /// Initialized to 0 to match DefaultValue(0); the two must agree, otherwise an omitted field
    /// would read back as a different number than was sent.
    /// </summary>
    private int _index = default(int);
    /// <summary>
    /// With this pattern index = 0 and "index not sent" give identical bytes; code that needs to
    /// tell them apart cannot do so with this class.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"index", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int index
    {
      get { return _index; }
      set { _index = value; }
    }
    /// <summary>
    /// Field 2, omitted from the output whenever it is 0.
    /// </summary>
    private int _calflag = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"calflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int calflag
    {
      get { return _calflag; }
      set { _calflag = value; }
    }
    /// <summary>
    /// Starts at 0f, the same as its DefaultValue, so an unsent value reads back as 0f.
    /// </summary>
    private float _value = default(float);
    /// <summary>
    /// FixedSize writes the float as four raw bytes in IEEE single format, whatever the value;
    /// changing the format on one side only would misread the bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    [global::System.ComponentModel.DefaultValue(default(float))]
    public float value
    {
      get { return _value; }
      set { _value = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Record pairing one Goods with three plain scalars, all using the default-omission rule, so an
  /// instance with empty sellguid, zero price and timeout and a null goods writes nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBVendueGoods")]
  public class DBVendueGoods : global::ProtoBuf.IExtensible
  {
    public DBVendueGoods() {}
    
    /// <summary>
    /// Starts as "" to match DefaultValue(""), so an unsent sellguid reads back as "" rather than
    /// null.
    /// </summary>
    private string _sellguid = "";
    /// <summary>
    /// Because "" is the declared default, an empty sellguid is left out of the output.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sellguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string sellguid
    {
      get { return _sellguid; }
      set { _sellguid = value; }
    }
    /// <summary>
    /// A price of 0 is not written and reads back as 0.
    /// </summary>
    private int _price = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int price
    {
      get { return _price; }
      set { _price = value; }
    }
    /// <summary>
    /// Field 3, int written as a varint; it is omitted when 0.
    /// </summary>
    private int _timeout = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int timeout
    {
      get { return _timeout; }
      set { _timeout = value; }
    }
    /// <summary>
    /// Optional nested Goods, null unless assigned or received; the inner Goods keeps its own
    /// presence flags independently of this wrapper.
    /// </summary>
    private GameDef.Goods _goods = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.Goods goods
    {
      get { return _goods; }
      set { _goods = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Flat settings record of fifteen numeric values plus an optional item list, all in the
  /// default-omission pattern, so a value left at 0 is never written and the receiver also sees 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GlobalSetupForClient")]
  public class GlobalSetupForClient : global::ProtoBuf.IExtensible
  {
    public GlobalSetupForClient() {}
    
    /// <summary>
    /// Field 1; as with every int in this class, 0 is not sent and the reader cannot tell it from
    /// unset.
    /// </summary>
    private int _reviveDiam = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"reviveDiam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reviveDiam
    {
      get { return _reviveDiam; }
      set { _reviveDiam = value; }
    }
    /// <summary>
    /// Field 2, varint encoded and omitted when 0.
    /// </summary>
    private int _reviveMoney = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reviveMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reviveMoney
    {
      get { return _reviveMoney; }
      set { _reviveMoney = value; }
    }
    /// <summary>
    /// Field 3, same rules.
    /// </summary>
    private int _mercenaryComposeMoney = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mercenaryComposeMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int mercenaryComposeMoney
    {
      get { return _mercenaryComposeMoney; }
      set { _mercenaryComposeMoney = value; }
    }
    /// <summary>
    /// Fields 4 to 6 are separate ints whose names end in digits; the digits belong to the names
    /// and do not change how they are encoded.
    /// </summary>
    private int _lvLimitForhero30 = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"lvLimitForhero30", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lvLimitForhero30
    {
      get { return _lvLimitForhero30; }
      set { _lvLimitForhero30 = value; }
    }
    /// <summary>
    /// Field 5, omitted when 0.
    /// </summary>
    private int _lvLimitForDemon48 = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lvLimitForDemon48", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lvLimitForDemon48
    {
      get { return _lvLimitForDemon48; }
      set { _lvLimitForDemon48 = value; }
    }
    /// <summary>
    /// Field 6, omitted when 0.
    /// </summary>
    private int _lvLimitForDefense = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"lvLimitForDefense", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lvLimitForDefense
    {
      get { return _lvLimitForDefense; }
      set { _lvLimitForDefense = value; }
    }
    /// <summary>
    /// Field 7, omitted when 0.
    /// </summary>
    private int _guildExploreCost = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"guildExploreCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildExploreCost
    {
      get { return _guildExploreCost; }
      set { _guildExploreCost = value; }
    }
    /// <summary>
    /// Field 8, omitted when 0.
    /// </summary>
    private int _guildDonateMoney = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"guildDonateMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildDonateMoney
    {
      get { return _guildDonateMoney; }
      set { _guildDonateMoney = value; }
    }
    /// <summary>
    /// Field 9, omitted when 0.
    /// </summary>
    private int _createGuildMoney = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"createGuildMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int createGuildMoney
    {
      get { return _createGuildMoney; }
      set { _createGuildMoney = value; }
    }
    /// <summary>
    /// Field 10, omitted when 0.
    /// </summary>
    private int _guildPvpBuyTimesCost = default(int);
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"guildPvpBuyTimesCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildPvpBuyTimesCost
    {
      get { return _guildPvpBuyTimesCost; }
      set { _guildPvpBuyTimesCost = value; }
    }
    /// <summary>
    /// Field 11, omitted when 0.
    /// </summary>
    private int _maxRobTimes = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"maxRobTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxRobTimes
    {
      get { return _maxRobTimes; }
      set { _maxRobTimes = value; }
    }
    /// <summary>
    /// The only unsigned value in this class, so it cannot be negative; with Default format it is a
    /// plain varint, and 0 is not written.
    /// </summary>
    private uint _worldChatFreeTimes = default(uint);
    /// <summary>
    /// DataFormat.Default rather than TwosComplement is used because the type is uint; both produce
    /// a varint for non-negative values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"worldChatFreeTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(uint))]
    public uint worldChatFreeTimes
    {
      get { return _worldChatFreeTimes; }
      set { _worldChatFreeTimes = value; }
    }
    /// <summary>
    /// Field 13, omitted when 0.
    /// </summary>
    private int _lvLimitForWorldBoss = default(int);
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"lvLimitForWorldBoss", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lvLimitForWorldBoss
    {
      get { return _lvLimitForWorldBoss; }
      set { _lvLimitForWorldBoss = value; }
    }
    /// <summary>
    /// Field 14, omitted when 0.
    /// </summary>
    private int _worldBossOfflineCost = default(int);
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"worldBossOfflineCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int worldBossOfflineCost
    {
      get { return _worldBossOfflineCost; }
      set { _worldBossOfflineCost = value; }
    }
    /// <summary>
    /// Field 15, omitted when 0.
    /// </summary>
    private int _worldBossWeakCost = default(int);
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"worldBossWeakCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int worldBossWeakCost
    {
      get { return _worldBossWeakCost; }
      set { _worldBossWeakCost = value; }
    }
    /// <summary>
    /// Optional nested ItemDataList on field 16; it is null when not sent, so readers must
    /// null-check before walking it.
    /// </summary>
    private GameDef.ItemDataList _itemDataList = null;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"itemDataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.ItemDataList itemDataList
    {
      get { return _itemDataList; }
      set { _itemDataList = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Flat record with a string key and seven ints, all in the default-omission pattern.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MercenaryInfoForClient")]
  public class MercenaryInfoForClient : global::ProtoBuf.IExtensible
  {
    public MercenaryInfoForClient() {}
    
    /// <summary>
    /// Starts as "" to match its DefaultValue, so an unsent guid reads as "" and an empty guid is
    /// never written.
    /// </summary>
    private string _guid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"guid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string guid
    {
      get { return _guid; }
      set { _guid = value; }
    }
    /// <summary>
    /// Field 2, omitted when 0.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Field 3, omitted when 0.
    /// </summary>
    private int _lv = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lv
    {
      get { return _lv; }
      set { _lv = value; }
    }
    /// <summary>
    /// Fields 4 and 5 are independent ints; nothing in this class keeps curexp within nextexp, so
    /// any such rule has to be enforced by the code that fills them.
    /// </summary>
    private int _curexp = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"curexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curexp
    {
      get { return _curexp; }
      set { _curexp = value; }
    }
    /// <summary>
    /// Field 5, omitted when 0.
    /// </summary>
    private int _nextexp = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nextexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int nextexp
    {
      get { return _nextexp; }
      set { _nextexp = value; }
    }
    /// <summary>
    /// Field 6 is an int, so any bit meanings inside it are up to its users; 0 is not sent.
    /// </summary>
    private int _flag = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int flag
    {
      get { return _flag; }
      set { _flag = value; }
    }
    /// <summary>
    /// Field 7, omitted when 0; the spelling in the name has no effect on the wire.
    /// </summary>
    private int _strenthlv = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"strenthlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int strenthlv
    {
      get { return _strenthlv; }
      set { _strenthlv = value; }
    }
    /// <summary>
    /// Field 8, omitted when 0.
    /// </summary>
    private int _strenthexp = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"strenthexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int strenthexp
    {
      get { return _strenthexp; }
      set { _strenthexp = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Two-int record; both fields are omitted when 0, so a ShopFlag with id 0 and name 0 serializes
  /// to nothing.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopFlag")]
  public class ShopFlag : global::ProtoBuf.IExtensible
  {
    public ShopFlag() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// name is declared as an int here, not a string, so a text value cannot be stored in it
    /// without changing the wire type on both sides.
    /// </summary>
    private int _name = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int name
    {
      get { return _name; }
      set { _name = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Seven plain ints with default omission; any 0 among them, such as a leftnum of 0, is left out
  /// of the bytes and reads back as 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopData")]
  public class ShopData : global::ProtoBuf.IExtensible
  {
    public ShopData() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Field 2, omitted when 0.
    /// </summary>
    private int _item = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int item
    {
      get { return _item; }
      set { _item = value; }
    }
    /// <summary>
    /// Field 3, omitted when 0.
    /// </summary>
    private int _unit = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"unit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int unit
    {
      get { return _unit; }
      set { _unit = value; }
    }
    /// <summary>
    /// Field 4, omitted when 0.
    /// </summary>
    private int _cost = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int cost
    {
      get { return _cost; }
      set { _cost = value; }
    }
    /// <summary>
    /// Field 5, omitted when 0; nothing here ties num to leftnum.
    /// </summary>
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    /// <summary>
    /// Field 6, omitted when 0.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Field 7; a leftnum of 0 is indistinguishable on the wire from a leftnum that was never set.
    /// </summary>
    private int _leftnum = default(int);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"leftnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int leftnum
    {
      get { return _leftnum; }
      set { _leftnum = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// One bool and five ints, all following the default-omission rule.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RecruitDataForClient")]
  public class RecruitDataForClient : global::ProtoBuf.IExtensible
  {
    public RecruitDataForClient() {}
    
    /// <summary>
    /// A false discount is not written, since false is its DefaultValue; only true produces bytes
    /// for field 1.
    /// </summary>
    private bool _discount = false;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"discount", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool discount
    {
      get { return _discount; }
      set { _discount = value; }
    }
    /// <summary>
    /// Field 2, omitted when 0.
    /// </summary>
    private int _money = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int money
    {
      get { return _money; }
      set { _money = value; }
    }
    /// <summary>
    /// Field 3, omitted when 0.
    /// </summary>
    private int _diam = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"diam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int diam
    {
      get { return _diam; }
      set { _diam = value; }
    }
    /// <summary>
    /// Field 4, omitted when 0.
    /// </summary>
    private int _continousdiam = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"continousdiam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int continousdiam
    {
      get { return _continousdiam; }
      set { _continousdiam = value; }
    }
    /// <summary>
    /// Fields 5 and 6 are 32-bit ints, so whatever time unit they hold must fit the int range.
    /// </summary>
    private int _freemoneyrecruittime = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"freemoneyrecruittime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int freemoneyrecruittime
    {
      get { return _freemoneyrecruittime; }
      set { _freemoneyrecruittime = value; }
    }
    /// <summary>
    /// Field 6, omitted when 0.
    /// </summary>
    private int _freediamrecruittime = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"freediamrecruittime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int freediamrecruittime
    {
      get { return _freediamrecruittime; }
      set { _freediamrecruittime = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Five ints plus an optional TarotCardList under the name cardinfo; the ints are omitted when 0
  /// and the list is omitted when null.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TarotInfoForClient")]
  public class TarotInfoForClient : global::ProtoBuf.IExtensible
  {
    public TarotInfoForClient() {}
    
    /// <summary>
    /// Field 1, omitted when 0.
    /// </summary>
    private int _lefttimes = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lefttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int lefttimes
    {
      get { return _lefttimes; }
      set { _lefttimes = value; }
    }
    /// <summary>
    /// Field 2, omitted when 0.
    /// </summary>
    private int _choosecost = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"choosecost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int choosecost
    {
      get { return _choosecost; }
      set { _choosecost = value; }
    }
    /// <summary>
    /// Field 3, omitted when 0.
    /// </summary>
    private int _maxchoose = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"maxchoose", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxchoose
    {
      get { return _maxchoose; }
      set { _maxchoose = value; }
    }
    /// <summary>
    /// Field 4, omitted when 0.
    /// </summary>
    private int _shufflecost = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"shufflecost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int shufflecost
    {
      get { return _shufflecost; }
      set { _shufflecost = value; }
    }
    /// <summary>
    /// Field 5, omitted when 0.
    /// </summary>
    private int _deal = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"deal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int deal
    {
      get { return _deal; }
      set { _deal = value; }
    }
    /// <summary>
    /// Nested list wrapper, null when not sent; the list inside TarotCardList is itself never null
    /// once the wrapper exists.
    /// </summary>
    private GameDef.TarotCardList _cardinfo = null;
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"cardinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.TarotCardList cardinfo
    {
      get { return _cardinfo; }
      set { _cardinfo = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper for a repeated TarotCard list on field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TarotCardList")]
  public class TarotCardList : global::ProtoBuf.IExtensible
  {
    public TarotCardList() {}
    
    /// <summary>
    /// readonly and created with the object; reading appends cards in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.TarotCard> _cardinfo = new global::System.Collections.Generic.List<GameDef.TarotCard>();
    [global::ProtoBuf.ProtoMember(1, Name=@"cardinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.TarotCard> cardinfo
    {
      get { return _cardinfo; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A single card entry: position, enum type, id and count, each omitted when equal to its
  /// default.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TarotCard")]
  public class TarotCard : global::ProtoBuf.IExtensible
  {
    public TarotCard() {}
    
    /// <summary>
    /// Field 1; a card at position 0 sends no pos field, and the reader still gets 0.
    /// </summary>
    private int _pos = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int pos
    {
      get { return _pos; }
      set { _pos = value; }
    }
    /// <summary>
    /// The enum member whose underlying value is 0, which is default(TarotCardType), is the one
    /// left out of the output, so a card of that type writes no field 2.
    /// </summary>
    private GameDef.TarotCardType _type = default(GameDef.TarotCardType);
    /// <summary>
    /// DataFormat.Default writes the enum as a varint of its underlying value, so changing the
    /// numbers behind TarotCardType's members changes what the other side decodes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GameDef.TarotCardType))]
    public GameDef.TarotCardType type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Field 3, omitted when 0.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Field 4, omitted when 0.
    /// </summary>
    private int _num = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Pairs an optional Linkman message with one 64-bit number.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankInfo")]
  public class RankInfo : global::ProtoBuf.IExtensible
  {
    public RankInfo() {}
    
    /// <summary>
    /// Null unless assigned or received; a RankInfo can therefore arrive without any linkman, and
    /// readers must null-check it.
    /// </summary>
    private GameDef.Linkman _linkman = null;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"linkman", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.Linkman linkman
    {
      get { return _linkman; }
      set { _linkman = value; }
    }
    /// <summary>
    /// A long, so values beyond the int range fit; 0L is not written.
    /// </summary>
    private long _param1 = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(long))]
    public long param1
    {
      get { return _param1; }
      set { _param1 = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper for a repeated RankInfo list on field 1; WorldBossDataForClient embeds it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"RankList")]
  public class RankList : global::ProtoBuf.IExtensible
  {
    public RankList() {}
    
    /// <summary>
    /// Never null; entries keep the order they had on the wire, and reading into an existing
    /// RankList appends.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.RankInfo> _ranklist = new global::System.Collections.Generic.List<GameDef.RankInfo>();
    [global::ProtoBuf.ProtoMember(1, Name=@"ranklist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.RankInfo> ranklist
    {
      get { return _ranklist; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Six ints, one string and an optional RankList, all in the default-omission pattern.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"WorldBossDataForClient")]
  public class WorldBossDataForClient : global::ProtoBuf.IExtensible
  {
    public WorldBossDataForClient() {}
    
    /// <summary>
    /// Field 1, omitted when 0.
    /// </summary>
    private int _state = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }
    /// <summary>
    /// Field 2 is an int rather than a bool, so values other than 0 and 1 pass through unchanged.
    /// </summary>
    private int _inoffline = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"inoffline", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int inoffline
    {
      get { return _inoffline; }
      set { _inoffline = value; }
    }
    /// <summary>
    /// Fields 3 and 4 are independent; nothing here keeps curlife at or below maxlife.
    /// </summary>
    private int _curlife = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"curlife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int curlife
    {
      get { return _curlife; }
      set { _curlife = value; }
    }
    /// <summary>
    /// Field 4, omitted when 0.
    /// </summary>
    private int _maxlife = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"maxlife", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int maxlife
    {
      get { return _maxlife; }
      set { _maxlife = value; }
    }
    /// <summary>
    /// Field 5, omitted when 0.
    /// </summary>
    private int _todaykills = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"todaykills", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int todaykills
    {
      get { return _todaykills; }
      set { _todaykills = value; }
    }
    /// <summary>
    /// Field 6; a rank of 0 is not sent and reads back as 0.
    /// </summary>
    private int _rank = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int rank
    {
      get { return _rank; }
      set { _rank = value; }
    }
    /// <summary>
    /// Starts as "" to match its DefaultValue, so an empty bossinfo is omitted and reads back as
    /// "".
    /// </summary>
    private string _bossinfo = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bossinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string bossinfo
    {
      get { return _bossinfo; }
      set { _bossinfo = value; }
    }
    /// <summary>
    /// Optional RankList, null when not sent; when present its ranklist is never null.
    /// </summary>
    private GameDef.RankList _rankinfo = null;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"rankinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.RankList rankinfo
    {
      get { return _rankinfo; }
      set { _rankinfo = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Mixes two default-omitted ints with a repeated ActData list.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActPage")]
  public class ActPage : global::ProtoBuf.IExtensible
  {
    public ActPage() {}
    
    /// <summary>
    /// Field 1, omitted when 0.
    /// </summary>
    private int _type = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    /// <summary>
    /// Field 2 is sent separately from the act list, so nothing ties it to act.Count.
    /// </summary>
    private int _join_num = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"join_num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int join_num
    {
      get { return _join_num; }
      set { _join_num = value; }
    }
    /// <summary>
    /// Never null; reading appends ActData entries in wire order after any already present.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.ActData> _act = new global::System.Collections.Generic.List<GameDef.ActData>();
    [global::ProtoBuf.ProtoMember(3, Name=@"act", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.ActData> act
    {
      get { return _act; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Activity entry with three ints and two optional nested messages whose types, Target and Time,
  /// are declared inside ActData itself.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ActData")]
  public class ActData : global::ProtoBuf.IExtensible
  {
    public ActData() {}
    
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Null when not sent; the type is the nested ActData.Target, whose contract name is "Target".
    /// </summary>
    private GameDef.ActData.Target _target = null;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"target", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.ActData.Target target
    {
      get { return _target; }
      set { _target = value; }
    }
    /// <summary>
    /// Field 3 is an int, omitted when 0.
    /// </summary>
    private int _reward = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    /// <summary>
    /// Null when not sent; the type is the nested ActData.Time, not a system time type, so it holds
    /// four plain ints.
    /// </summary>
    private GameDef.ActData.Time _time = null;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.ActData.Time time
    {
      get { return _time; }
      set { _time = value; }
    }
    /// <summary>
    /// Field 5, omitted when 0.
    /// </summary>
    private int _display = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"display", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int display
    {
      get { return _display; }
      set { _display = value; }
    }
    /// <summary>
    /// Nested message for the target field: a type code and two int parameters, each omitted when
    /// 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Target")]
    public class Target : global::ProtoBuf.IExtensible
    {
      public Target() {}
      
      /// <summary>
      /// Field 1 inside Target; its numbering is separate from ActData's own field numbers.
      /// </summary>
      private int _type = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int type
      {
        get { return _type; }
        set { _type = value; }
      }
      /// <summary>
      /// Field 2, omitted when 0.
      /// </summary>
      private int _param1 = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"param1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int param1
      {
        get { return _param1; }
        set { _param1 = value; }
      }
      /// <summary>
      /// Field 3, omitted when 0.
      /// </summary>
      private int _param2 = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"param2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int param2
      {
        get { return _param2; }
        set { _param2 = value; }
      }
      /// <summary>
      /// Target keeps its own unknown fields, separate from those of the enclosing ActData.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Nested message for the time field: four ints that are each omitted when 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Time")]
    public class Time : global::ProtoBuf.IExtensible
    {
      public Time() {}
      
      /// <summary>
      /// Field 1 inside Time, omitted when 0.
      /// </summary>
      private int _type = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int type
      {
        get { return _type; }
        set { _type = value; }
      }
      /// <summary>
      /// Field 2, omitted when 0.
      /// </summary>
      private int _cycle = default(int);
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"cycle", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int cycle
      {
        get { return _cycle; }
        set { _cycle = value; }
      }
      /// <summary>
      /// A 32-bit int, so any timestamp stored here must fit in int range.
      /// </summary>
      private int _start_time = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"start_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int start_time
      {
        get { return _start_time; }
        set { _start_time = value; }
      }
      /// <summary>
      /// Field 4, omitted when 0.
      /// </summary>
      private int _useful_time = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"useful_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      [global::System.ComponentModel.DefaultValue(default(int))]
      public int useful_time
      {
        get { return _useful_time; }
        set { _useful_time = value; }
      }
      /// <summary>
      /// Time keeps its own unknown fields.
      /// </summary>
      private global::ProtoBuf.IExtension extensionObject;
      global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// ActData's own holder for unknown fields, distinct from those of the Target and Time
    /// instances it references.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Per-player activity record: a string key plus four ints, all omitted from the output when they
  /// equal their defaults.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBActRecord")]
  public class DBActRecord : global::ProtoBuf.IExtensible
  {
    public DBActRecord() {}
    
    /// <summary>
    /// Starts as "" to match its DefaultValue, so an empty playerguid is not written and reads back
    /// as "".
    /// </summary>
    private string _playerguid = "";
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string playerguid
    {
      get { return _playerguid; }
      set { _playerguid = value; }
    }
    /// <summary>
    /// Field 2, omitted when 0.
    /// </summary>
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// Field 3 is a 32-bit int, omitted when 0.
    /// </summary>
    private int _reset_time = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"reset_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reset_time
    {
      get { return _reset_time; }
      set { _reset_time = value; }
    }
    /// <summary>
    /// Field 4, omitted when 0.
    /// </summary>
    private int _reward_timeout = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward_timeout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reward_timeout
    {
      get { return _reward_timeout; }
      set { _reward_timeout = value; }
    }
    /// <summary>
    /// Field 5; a reward_state of 0 is indistinguishable on the wire from one never set.
    /// </summary>
    private int _reward_state = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward_state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int reward_state
    {
      get { return _reward_state; }
      set { _reward_state = value; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// Wrapper for a repeated DBActRecord list on field 1; the spelling of the name is part of the
  /// contract name written in the attribute, not of the binary field layout.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBActRecoredSet")]
  public class DBActRecoredSet : global::ProtoBuf.IExtensible
  {
    public DBActRecoredSet() {}
    
    /// <summary>
    /// Never null; entries are appended while reading, and the class enforces no uniqueness of id
    /// or playerguid within the list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.DBActRecord> _act = new global::System.Collections.Generic.List<GameDef.DBActRecord>();
    [global::ProtoBuf.ProtoMember(1, Name=@"act", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.DBActRecord> act
    {
      get { return _act; }
    }
    /// <summary>
    /// Keeps unknown field numbers on this message.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
