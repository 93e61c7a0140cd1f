#pragma warning disable 1591, 0612, 3021


namespace GameDef {
  #region Messages
  /// <summary>
  /// Top-level message whose only content is the repeated Occu entries under tag 1; Default data
  /// format is used because each element is a nested message, not a scalar.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OccuList")]
  public class OccuList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Being readonly with no setter, the list exists from construction and is never replaced, so
    /// occu is never null; an empty list simply writes nothing for tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OccuList.Occu> _occu = new global::System.Collections.Generic.List<OccuList.Occu>();
    [global::ProtoBuf.ProtoMember(1, Name=@"occu", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OccuList.Occu> occu
    {
      get { return _occu; }
    }

  	/// <summary>
  	/// One occupation entry with three optional ints under tags 1 to 3; any of them may be absent
  	/// independently of the others.
  	/// </summary>
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Occu")]
  	public class Occu : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// A null backing field means the field is absent and will not be written; any non-null
      /// value, including 0, counts as present.
      /// </summary>
      private int? _occu;
      private int? _lev;
      private int? _exp;
  		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int occu
  		{
  			// Reading an absent field yields 0, so this getter cannot tell "missing" from
  			// "explicit 0"; check occuSpecified when the difference matters.
  			get { return _occu ?? default(int); }
  			set { _occu = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool occuSpecified
  		{
  			get { return _occu != null; }
  			// Changes presence only when the requested state differs from the current one, e.g.
  			// with _occu null, setting true gives _occu = 0 and a second true does nothing; with
  			// _occu = 7, setting false gives null and occu then reads 0.
  			set { if (value == (_occu==null)) _occu = value ? this.occu : (int?)null; }
  		}
  		/// <summary>
  		/// protobuf-net finds these ShouldSerialize and Reset methods by naming convention even
  		/// though they are private; returning false makes the writer skip tag 1 entirely.
  		/// </summary>
  		private bool ShouldSerializeoccu() { return occuSpecified; }
  		/// <summary>
  		/// Routes through the Specified setter, so resetting an absent field leaves it unchanged.
  		/// </summary>
  		private void Resetoccu() { occuSpecified = false; }

  		/// <summary>
  		/// TwosComplement is the plain varint encoding, so a negative lev takes ten bytes on the
  		/// wire while small non-negative values stay short.
  		/// </summary>
  		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int lev
  		{
  			get { return _lev ?? default(int); }
  			set { _lev = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool levSpecified
  		{
  			get { return _lev != null; }
  			// Same presence rule as occuSpecified: turning it on while absent stores 0, turning it
  			// off discards the stored level.
  			set { if (value == (_lev==null)) _lev = value ? this.lev : (int?)null; }
  		}
  		private bool ShouldSerializelev() { return levSpecified; }
  		private void Resetlev() { levSpecified = false; }

  		/// <summary>
  		/// Wire identity is the tag number 3, not the property name, so renaming exp keeps old data
  		/// readable while changing the tag would not.
  		/// </summary>
  		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int exp
  		{
  			get { return _exp ?? default(int); }
  			set { _exp = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool expSpecified
  		{
  			get { return _exp != null; }
  			set { if (value == (_exp==null)) _exp = value ? this.exp : (int?)null; }
  		}
  		private bool ShouldSerializeexp() { return expSpecified; }
  		private void Resetexp() { expSpecified = false; }

  		/// <summary>
  		/// Holds data for tags this contract does not declare, so protobuf-net can keep such fields
  		/// when reading and emit them again when writing.
  		/// </summary>
  		private global::ProtoBuf.IExtension extensionObject;

  		/// <summary>
  		/// Explicit interface implementation, reachable only through an IExtensible reference; with
  		/// createIfMissing false the returned extension can be null when nothing was stored.
  		/// </summary>
  		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Top-level message carrying repeated Skill entries under tag 1, built the same way as OccuList.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OccuSkill")]
  public class OccuSkill : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Get-only and created up front, so skill is never null and callers add or clear entries
    /// directly.
    /// </summary>
    private readonly global::System.Collections.Generic.List<OccuSkill.Skill> _skill = new global::System.Collections.Generic.List<OccuSkill.Skill>();
    [global::ProtoBuf.ProtoMember(1, Name=@"skill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<OccuSkill.Skill> skill
    {
      get { return _skill; }
    }

  	/// <summary>
  	/// Maps an occupation under tag 1 to eight optional slots: skill_a01 to skill_a04 under tags 4
  	/// to 7 and skill_p01 to skill_p04 under tags 8 to 11; tags 2 and 3 are not declared here, so
  	/// anything arriving under them lands in the extension object.
  	/// </summary>
  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Skill")]
  	public class Skill : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// Nine independent nullable backing fields; each slot can be absent without affecting the
      /// rest.
      /// </summary>
      private int? _occu;
      private int? _skill_a01;
      private int? _skill_a02;
      private int? _skill_a03;
      private int? _skill_a04;
      private int? _skill_p01;
      private int? _skill_p02;
      private int? _skill_p03;
      private int? _skill_p04;
  		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"occu", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int occu
  		{
  			get { return _occu ?? default(int); }
  			set { _occu = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool occuSpecified
  		{
  			get { return _occu != null; }
  			// Same presence toggle as in Occu: enabling an absent slot stores 0, disabling drops
  			// its value.
  			set { if (value == (_occu==null)) _occu = value ? this.occu : (int?)null; }
  		}
  		private bool ShouldSerializeoccu() { return occuSpecified; }
  		private void Resetoccu() { occuSpecified = false; }

  		/// <summary>
  		/// Tag 4 is where the slot numbering starts; inserting or renumbering a slot shifts tags
  		/// and breaks existing encoded data.
  		/// </summary>
  		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skill_a01", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int skill_a01
  		{
  			get { return _skill_a01 ?? default(int); }
  			set { _skill_a01 = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool skill_a01Specified
  		{
  			get { return _skill_a01 != null; }
  			// Presence here is per slot, so an entry may carry, for example, only skill_a01 and
  			// skill_p04.
  			set { if (value == (_skill_a01==null)) _skill_a01 = value ? this.skill_a01 : (int?)null; }
  		}
  		private bool ShouldSerializeskill_a01() { return skill_a01Specified; }
  		private void Resetskill_a01() { skill_a01Specified = false; }

  		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"skill_a02", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int skill_a02
  		{
  			get { return _skill_a02 ?? default(int); }
  			set { _skill_a02 = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool skill_a02Specified
  		{
  			get { return _skill_a02 != null; }
  			set { if (value == (_skill_a02==null)) _skill_a02 = value ? this.skill_a02 : (int?)null; }
  		}
  		private bool ShouldSerializeskill_a02() { return skill_a02Specified; }
  		private void Resetskill_a02() { skill_a02Specified = false; }

  		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"skill_a03", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int skill_a03
  		{
  			get { return _skill_a03 ?? default(int); }
  			set { _skill_a03 = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool skill_a03Specified
  		{
  			get { return _skill_a03 != null; }
  			set { if (value == (_skill_a03==null)) _skill_a03 = value ? this.skill_a03 : (int?)null; }
  		}
  		private bool ShouldSerializeskill_a03() { return skill_a03Specified; }
  		private void Resetskill_a03() { skill_a03Specified = false; }

  		/// <summary>
  		/// Last of the a-series slots; the p-series continues directly with tag 8.
  		/// </summary>
  		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"skill_a04", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int skill_a04
  		{
  			get { return _skill_a04 ?? default(int); }
  			set { _skill_a04 = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool skill_a04Specified
  		{
  			get { return _skill_a04 != null; }
  			set { if (value == (_skill_a04==null)) _skill_a04 = value ? this.skill_a04 : (int?)null; }
  		}
  		private bool ShouldSerializeskill_a04() { return skill_a04Specified; }
  		private void Resetskill_a04() { skill_a04Specified = false; }

  		/// <summary>
  		/// First p-series slot under tag 8, with the same 0-when-absent getter behaviour as the
  		/// others.
  		/// </summary>
  		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"skill_p01", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int skill_p01
  		{
  			get { return _skill_p01 ?? default(int); }
  			set { _skill_p01 = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool skill_p01Specified
  		{
  			get { return _skill_p01 != null; }
  			set { if (value == (_skill_p01==null)) _skill_p01 = value ? this.skill_p01 : (int?)null; }
  		}
  		private bool ShouldSerializeskill_p01() { return skill_p01Specified; }
  		private void Resetskill_p01() { skill_p01Specified = false; }

  		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"skill_p02", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int skill_p02
  		{
  			get { return _skill_p02 ?? default(int); }
  			set { _skill_p02 = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool skill_p02Specified
  		{
  			get { return _skill_p02 != null; }
  			set { if (value == (_skill_p02==null)) _skill_p02 = value ? this.skill_p02 : (int?)null; }
  		}
  		private bool ShouldSerializeskill_p02() { return skill_p02Specified; }
  		private void Resetskill_p02() { skill_p02Specified = false; }

  		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"skill_p03", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int skill_p03
  		{
  			get { return _skill_p03 ?? default(int); }
  			set { _skill_p03 = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool skill_p03Specified
  		{
  			get { return _skill_p03 != null; }
  			set { if (value == (_skill_p03==null)) _skill_p03 = value ? this.skill_p03 : (int?)null; }
  		}
  		private bool ShouldSerializeskill_p03() { return skill_p03Specified; }
  		private void Resetskill_p03() { skill_p03Specified = false; }

  		/// <summary>
  		/// Highest declared tag in Skill; a new slot would need a tag not already used here.
  		/// </summary>
  		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"skill_p04", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int skill_p04
  		{
  			get { return _skill_p04 ?? default(int); }
  			set { _skill_p04 = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool skill_p04Specified
  		{
  			get { return _skill_p04 != null; }
  			// As with the other slots, turning presence off loses the stored value, not just the
  			// flag.
  			set { if (value == (_skill_p04==null)) _skill_p04 = value ? this.skill_p04 : (int?)null; }
  		}
  		private bool ShouldSerializeskill_p04() { return skill_p04Specified; }
  		private void Resetskill_p04() { skill_p04Specified = false; }

  		/// <summary>
  		/// Per-entry extension storage, separate from the one on the enclosing OccuSkill.
  		/// </summary>
  		private global::ProtoBuf.IExtension extensionObject;

  		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Message holding one repeated int under tag 1; no packed option is set, so each level is
  /// written with its own tag and order is preserved on read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PartList")]
  public class PartList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Duplicates and negative values are kept as given; nothing here validates the contents.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _lev = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"lev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> lev
    {
      get { return _lev; }
    }
  
    /// <summary>
    /// Unknown-field storage for PartList, created lazily by the library helper.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Top-level message with repeated Title entries under tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"TitleList")]
  public class TitleList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Never null and never reassigned; deserializing adds entries to this same list instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<TitleList.Title> _title = new global::System.Collections.Generic.List<TitleList.Title>();
    [global::ProtoBuf.ProtoMember(1, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<TitleList.Title> title
    {
      get { return _title; }
    }

  	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Title")]
  	public class Title : global::ProtoBuf.IExtensible
    {
      /// <summary>
      /// The only field of Title; an entry whose id is absent still reads id as 0.
      /// </summary>
      private int? _id;
  		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
  		public int id
  		{
  			get { return _id ?? default(int); }
  			set { _id = value; }
  		}
  		[global::System.Xml.Serialization.XmlIgnore]
  		[global::System.ComponentModel.Browsable(false)]
  		public bool idSpecified
  		{
  			get { return _id != null; }
  			// Same toggle: enabling presence on an absent id stores 0.
  			set { if (value == (_id==null)) _id = value ? this.id : (int?)null; }
  		}
  		private bool ShouldSerializeid() { return idSpecified; }
  		private void Resetid() { idSpecified = false; }

  		private global::ProtoBuf.IExtension extensionObject;

  		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
  			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Aggregate message nesting five sub-messages under tags 1 to 5, each optional and independent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PlayerData")]
  public class PlayerData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Each reference starts null, which the serializer treats as absent.
    /// </summary>
    private DBPlayer _player = null;
    private GoodsList _goodslist = null;
    private DBFriendList _friendlist = null;
    private DBCounter _counter = null;
    private DBActRecoredSet _actset = null;
    /// <summary>
    /// With IsRequired false and DefaultValue null, a null member is skipped on write and a missing
    /// tag leaves it null on read, so callers must null-check every member of PlayerData.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBPlayer player
    {
      get { return _player; }
      set { _player = value; }
    }
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodslist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GoodsList goodslist
    {
      get { return _goodslist; }
      set { _goodslist = value; }
    }
    /// <summary>
    /// Assigning a new object replaces the whole sub-message; there is no merge with a previous
    /// value through this setter.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"friendlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBFriendList friendlist
    {
      get { return _friendlist; }
      set { _friendlist = value; }
    }
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"counter", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBCounter counter
    {
      get { return _counter; }
      set { _counter = value; }
    }
    /// <summary>
    /// Tag 5 closes the sequence; adding a member needs a fresh tag number.
    /// </summary>
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"actset", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public DBActRecoredSet actset
    {
      get { return _actset; }
      set { _actset = value; }
    }
  
    /// <summary>
    /// Extension storage for tags beyond 1 to 5 that appear in PlayerData data.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  /// <summary>
  /// Message with a single repeated int under tag 1, shaped like PartList.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBGuildSkillList")]
  public class DBGuildSkillList : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and eagerly created, so skilllist is never null; an empty list writes nothing for
    /// tag 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _skilllist = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(1, Name=@"skilllist", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> skilllist
    {
      get { return _skilllist; }
    }
  
    /// <summary>
    /// Unknown-field storage for DBGuildSkillList, created only when a caller passes
    /// createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;

    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  #endregion
  
}

#pragma warning restore 1591, 0612, 3021
