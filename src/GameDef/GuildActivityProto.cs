/*
 * Declares protobuf-net contracts for a stored record. DBGuildActivity holds a string key, two
 * optional integers and three nested messages; one of these, GuildActivityDropList, wraps a
 * repeated list of GuildActivityDropData entries. Each optional scalar keeps a backing field that
 * can be null, so the field is written only after it has been assigned, while its public getter
 * hides the absence by returning 0 or "". The Specified properties read and change that presence
 * state, and so do the private ShouldSerialize and Reset methods, which protobuf-net finds by
 * name. Repeated fields are read-only lists that the serializer fills in place, and each class
 * keeps an extension store for tags it does not declare.
 */
namespace GameDef
{
  /// <summary>
  /// The tag numbers in the ProtoMember attributes below fix the binary layout; the Name strings do
  /// not appear in it. Renumbering or reusing a tag stops data that was written under the old
  /// number from being read back into the same member.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildActivityDropData")]
  public class GuildActivityDropData : global::ProtoBuf.IExtensible
  {
    public GuildActivityDropData() {}

    /// <summary>
    /// Null means tag 1 is absent. An empty string counts as present and is written as a
    /// zero-length field.
    /// </summary>
    private string _dropid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dropid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string dropid
    {
      // Readers get "" both when the field is absent and when it was sent empty, so only
      // dropidSpecified tells the two apart.
      get { return _dropid ?? ""; }
      set { _dropid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool dropidSpecified
    {
      get { return _dropid != null; }
      set
      {
        // This branch runs only when the flag would change: value true with the field null, or
        // value false with it set. Asking for the state the field is already in leaves the stored
        // value untouched.
        if (value == (_dropid == null))
        {
          // Turning the flag on stores the getter's fallback, so an unset dropid becomes "" and
          // from then on is written; turning it off discards the stored text.
          _dropid = value ? this.dropid : (string)null;
        }
      }
    }
    /// <summary>
    /// protobuf-net calls this through the ShouldSerialize name pattern before writing tag 1, so
    /// the member is skipped while the backing field is null.
    /// </summary>
    private bool ShouldSerializedropid() { return dropidSpecified; }
    // Reset() b/c dropidSpecified is not a true assessor
    private void Resetdropid() { dropidSpecified = false; }

    /// <summary>
    /// Nullable so that zero can be told apart from never set. Assigning goodstype = 0 marks the
    /// field present and writes it, whereas a fresh instance writes nothing for tag 2.
    /// </summary>
    private int? _goodstype;
    /// <summary>
    /// TwosComplement writes a plain varint: non-negative values below 128 take one byte, while any
    /// negative value is sign-extended and takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"goodstype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goodstype
    {
      get { return _goodstype ?? default(int); }
      set { _goodstype = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goodstypeSpecified
    {
      get { return _goodstype != null; }
      set
      {
        if (value == (_goodstype == null))
        {
          // Example: with _goodstype null, goodstypeSpecified = true stores 0, after which tag 2
          // is written with value 0.
          _goodstype = value ? this.goodstype : (int?)null;
        }
      }
    }
    private bool ShouldSerializegoodstype() { return goodstypeSpecified; }
    // Reset() b/c goodstypeSpecified is not a true assessor
    private void Resetgoodstype() { goodstypeSpecified = false; }

    /// <summary>
    /// Same presence rules as goodstype, under tag 3: 0 is returned when the field is absent, and
    /// goodsidSpecified tells that apart from an explicit 0.
    /// </summary>
    private int? _goodsid;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"goodsid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goodsid
    {
      get { return _goodsid ?? default(int); }
      set { _goodsid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goodsidSpecified
    {
      get { return _goodsid != null; }
      set
      {
        if (value == (_goodsid == null))
        {
          _goodsid = value ? this.goodsid : (int?)null;
        }
      }
    }
    private bool ShouldSerializegoodsid() { return goodsidSpecified; }
    // Reset() b/c goodsidSpecified is not a true assessor
    private void Resetgoodsid() { goodsidSpecified = false; }

    /// <summary>
    /// String field on tag 4 with the same null-means-absent rule as dropid.
    /// </summary>
    private string _pricer;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"pricer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string pricer
    {
      get { return _pricer ?? ""; }
      set { _pricer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pricerSpecified
    {
      get { return _pricer != null; }
      set
      {
        if (value == (_pricer == null))
        {
          _pricer = value ? this.pricer : (string)null;
        }
      }
    }
    private bool ShouldSerializepricer() { return pricerSpecified; }
    // Reset() b/c pricerSpecified is not a true assessor
    private void Resetpricer() { pricerSpecified = false; }

    /// <summary>
    /// Tag 5, handled like pricer; an assigned "" still counts as present and is written.
    /// </summary>
    private string _pricername;
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"pricername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string pricername
    {
      get { return _pricername ?? ""; }
      set { _pricername = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pricernameSpecified
    {
      get { return _pricername != null; }
      set
      {
        if (value == (_pricername == null))
        {
          _pricername = value ? this.pricername : (string)null;
        }
      }
    }
    private bool ShouldSerializepricername() { return pricernameSpecified; }
    // Reset() b/c pricernameSpecified is not a true assessor
    private void Resetpricername() { pricernameSpecified = false; }

    /// <summary>
    /// Tag 6. A sender that never assigns price sends nothing, and the receiver then reads 0 with
    /// priceSpecified false.
    /// </summary>
    private int? _price;
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int price
    {
      get { return _price ?? default(int); }
      set { _price = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool priceSpecified
    {
      get { return _price != null; }
      set
      {
        if (value == (_price == null))
        {
          _price = value ? this.price : (int?)null;
        }
      }
    }
    private bool ShouldSerializeprice() { return priceSpecified; }
    // Reset() b/c priceSpecified is not a true assessor
    private void Resetprice() { priceSpecified = false; }

    /// <summary>
    /// Tag 7; a negative value would take ten bytes under the TwosComplement format.
    /// </summary>
    private int? _endpricetime;
    [global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"endpricetime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int endpricetime
    {
      get { return _endpricetime ?? default(int); }
      set { _endpricetime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool endpricetimeSpecified
    {
      get { return _endpricetime != null; }
      set
      {
        if (value == (_endpricetime == null))
        {
          _endpricetime = value ? this.endpricetime : (int?)null;
        }
      }
    }
    private bool ShouldSerializeendpricetime() { return endpricetimeSpecified; }
    // Reset() b/c endpricetimeSpecified is not a true assessor
    private void Resetendpricetime() { endpricetimeSpecified = false; }

    /// <summary>
    /// Tag 8, a plain integer with no range check; any int, including 0, is written once assigned.
    /// </summary>
    private int? _soldout;
    [global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"soldout", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int soldout
    {
      get { return _soldout ?? default(int); }
      set { _soldout = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool soldoutSpecified
    {
      get { return _soldout != null; }
      set
      {
        if (value == (_soldout == null))
        {
          _soldout = value ? this.soldout : (int?)null;
        }
      }
    }
    private bool ShouldSerializesoldout() { return soldoutSpecified; }
    // Reset() b/c soldoutSpecified is not a true assessor
    private void Resetsoldout() { soldoutSpecified = false; }

    /// <summary>
    /// Repeated tag 9. The list is created with the object and has no setter, so it is never null;
    /// deserialization appends each received string to it, and an empty list adds nothing to the
    /// output.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _pricerlist = new global::System.Collections.Generic.List<string>();
    [global::ProtoBuf.ProtoMemberAttribute(9, Name=@"pricerlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<string> pricerlist
    {
      get { return _pricerlist; }
    }

    /// <summary>
    /// Holds fields read from the wire whose tags this class does not declare, so they are written
    /// back out when the object is serialized again. It stays null until protobuf-net asks with
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  /// <summary>
  /// A wrapper message whose only content is the repeated droplist; DBGuildActivity stores it under
  /// tag 4.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GuildActivityDropList")]
  public class GuildActivityDropList : global::ProtoBuf.IExtensible
  {
    public GuildActivityDropList() {}
    
    /// <summary>
    /// Each element is written as its own length-prefixed GuildActivityDropData message under tag
    /// 1, in list order, and is appended in that order when read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<global::GameDef.GuildActivityDropData> _droplist = new global::System.Collections.Generic.List<global::GameDef.GuildActivityDropData>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name=@"droplist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<global::GameDef.GuildActivityDropData> droplist
    {
      get { return _droplist; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// The stored record itself. Its scalar fields use the nullable presence scheme, while its nested
  /// messages use null for absence.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBGuildActivity")]
  public class DBGuildActivity : global::ProtoBuf.IExtensible
  {
    public DBGuildActivity() {}
    
    /// <summary>
    /// Tag 1 string. Until assigned, the getter returns "" and nothing is written.
    /// </summary>
    private string _guildguid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"guildguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string guildguid
    {
      get { return _guildguid ?? ""; }
      set { _guildguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool guildguidSpecified
    {
      get { return _guildguid != null; }
      set
      {
        if (value == (_guildguid == null))
        {
          _guildguid = value ? this.guildguid : (string)null;
        }
      }
    }
    private bool ShouldSerializeguildguid() { return guildguidSpecified; }
    // Reset() b/c guildguidSpecified is not a true assessor
    private void Resetguildguid() { guildguidSpecified = false; }
    
    /// <summary>
    /// Tag 2. Unset reads as 0, just as an explicit 0 does, so check bossorderSpecified to tell
    /// them apart.
    /// </summary>
    private int? _bossorder;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"bossorder", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int bossorder
    {
      get { return _bossorder ?? default(int); }
      set { _bossorder = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool bossorderSpecified
    {
      get { return _bossorder != null; }
      set
      {
        if (value == (_bossorder == null))
        {
          _bossorder = value ? this.bossorder : (int?)null;
        }
      }
    }
    private bool ShouldSerializebossorder() { return bossorderSpecified; }
    // Reset() b/c bossorderSpecified is not a true assessor
    private void Resetbossorder() { bossorderSpecified = false; }
    
    /// <summary>
    /// Tag 3, an optional integer held in the same nullable form as bossorder.
    /// </summary>
    private int? _lastbossfighttime;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"lastbossfighttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lastbossfighttime
    {
      get { return _lastbossfighttime ?? default(int); }
      set { _lastbossfighttime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lastbossfighttimeSpecified
    {
      get { return _lastbossfighttime != null; }
      set
      {
        if (value == (_lastbossfighttime == null))
        {
          _lastbossfighttime = value ? this.lastbossfighttime : (int?)null;
        }
      }
    }
    private bool ShouldSerializelastbossfighttime() { return lastbossfighttimeSpecified; }
    // Reset() b/c lastbossfighttimeSpecified is not a true assessor
    private void Resetlastbossfighttime() { lastbossfighttimeSpecified = false; }
    
    /// <summary>
    /// Nested messages have no Specified pair; presence is simply whether the property is null, and
    /// DefaultValue(null) marks null as the value to skip. Reading data without tag 4 leaves
    /// dropdata null, so callers must check it before reaching droplist.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"dropdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GuildActivityDropList dropdata { get; set; }
    
    /// <summary>
    /// Tag 5, the same rule: left null, it is not written, and it stays null after reading input
    /// that lacks it.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"curmapdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GuildActivityCurMapData curmapdata { get; set; }
    
    /// <summary>
    /// Tag 6, also null when absent; unlike the scalar fields, no getter substitutes a default
    /// here.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"mapdata", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GuildActivityMapData mapdata { get; set; }

    /// <summary>
    /// Keeps unknown tags from stored data so that a read-then-write pass does not drop them.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
