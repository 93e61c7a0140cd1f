/*
 * Defines protobuf-net message contracts: a paged VendueView request with optional Gem or Equip
 * filter messages, a VendueList of DBVendueGoods, a DBGlobal record of an id and int time fields,
 * and StrenthSwallowSetup rows grouped by qual into StrenthSwallowList and collected in
 * ItemDataList. Each scalar field sits in a nullable backing field, so an unset value and an
 * explicit zero stay distinct. The public property reads the default when unset, and the paired
 * Specified flag reports presence. The private ShouldSerialize and Reset methods let protobuf-net
 * and ComponentModel tools follow that flag. Every type keeps an extension object, so fields it
 * does not declare survive a read-and-write cycle.
 */
using global::System;
using global::System.ComponentModel;
using global::System.Diagnostics;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;
using global::ProtoBuf;

namespace GameDef
{

    /// <summary>
    /// All four fields are optional, and nothing here makes search_gem and search_equip exclusive,
    /// so a request can carry both, one or neither. The tag numbers 1 to 4 are the wire contract:
    /// renumbering a member breaks reading of data written with the old numbers.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VendueView")]
    public class VendueView : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A null here means page was never set or was cleared through pageSpecified; the page
        /// getter then reports 0.
        /// </summary>
        private int? _page;
        private VendueView.Gem _search_gem = null;
        private VendueView.Equip _search_equip = null;
        private bool? _request_sellgoods;
        /// <summary>
        /// Holds fields read from the wire that this class does not declare. It stays null until
        /// protobuf-net asks for it with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        public VendueView() {}

        /// <summary>
        /// Passes the field by ref so Extensible.GetExtensionObject can create and store the
        /// extension object on demand, leaving the field null when a message has no undeclared
        /// fields.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
		/// <summary>
		/// TwosComplement writes a plain varint, so a negative page costs ten bytes on the wire. An
		/// explicit 0 is still written, because assigning through the setter makes _page non-null.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int page
        {
            get { return _page ?? default(int); }
            set { _page = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool pageSpecified
        {
          get { return _page != null; }
          // The setter acts only when the requested state differs from the current one. Trace:
          // with _page null, setting true compares true == true and stores this.page, which is 0.
          // Setting true again compares true == false and changes nothing. Setting false while
          // page is 5 compares false == false and clears the field to null.
          set { if (value == (_page == null)) _page = value ? this.page : (int?)null; }
        }
        /// <summary>
        /// protobuf-net and ComponentModel find ShouldSerialize{Name} and Reset{Name} by naming
        /// convention. Renaming the property without renaming these private methods silently
        /// changes when the field is written.
        /// </summary>
        private bool ShouldSerializepage() { return pageSpecified; }
        private void Resetpage() { pageSpecified = false; }
        
		/// <summary>
		/// A null reference means the filter is absent, and nothing is written for tag 2.
		/// DefaultValue(null) tells ComponentModel tools the same thing.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"search_gem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
        public VendueView.Gem search_gem
        {
            get { return _search_gem; }
            set { _search_gem = value; }
        }
        
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"search_equip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
        public VendueView.Equip search_equip
        {
            get { return _search_equip; }
            set { _search_equip = value; }
        }
        
		/// <summary>
		/// The getter returns false when the field is unset. Only request_sellgoodsSpecified tells
		/// an explicit false apart from absence.
		/// </summary>
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"request_sellgoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool request_sellgoods
        {
            get { return _request_sellgoods ?? default(bool); }
            set { _request_sellgoods = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool request_sellgoodsSpecified
        {
          get { return _request_sellgoods != null; }
          // This follows the same rule as pageSpecified. Turning the flag on for an unset field
          // stores false as a present value.
          set { if (value == (_request_sellgoods == null)) _request_sellgoods = value ? this.request_sellgoods : (bool?)null; }
        }
        private bool ShouldSerializerequest_sellgoods() { return request_sellgoodsSpecified; }
        private void Resetrequest_sellgoods() { request_sellgoodsSpecified = false; }

        /// <summary>
        /// A nested filter message, independent of the outer class's fields. minlev and maxlev are
        /// separate optional values, and nothing here checks that minlev does not exceed maxlev.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Gem")]
        public class Gem : global::ProtoBuf.IExtensible
        {
            private int? _minlev;
            private int? _maxlev;
            private int? _type;
            private global::ProtoBuf.IExtension extensionObject;
            
            public Gem() {}

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
		    /// <summary>
		    /// Tag numbers are scoped to this nested message, so tag 1 here does not clash with
		    /// page in VendueView.
		    /// </summary>
		    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"minlev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int minlev
            {
                get { return _minlev ?? default(int); }
                set { _minlev = value; }
            }
	        [global::System.Xml.Serialization.XmlIgnore]
	        [global::System.ComponentModel.Browsable(false)]
            public bool minlevSpecified
            {
              get { return _minlev != null; }
              // Clearing minlevSpecified discards the stored level. Setting the flag back to true
              // then restores 0, not the earlier value.
              set { if (value == (_minlev == null)) _minlev = value ? this.minlev : (int?)null; }
            }
            private bool ShouldSerializeminlev() { return minlevSpecified; }
            private void Resetminlev() { minlevSpecified = false; }

		    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"maxlev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int maxlev
            {
                get { return _maxlev ?? default(int); }
                set { _maxlev = value; }
            }
	        [global::System.Xml.Serialization.XmlIgnore]
	        [global::System.ComponentModel.Browsable(false)]
            public bool maxlevSpecified
            {
              get { return _maxlev != null; }
              set { if (value == (_maxlev == null)) _maxlev = value ? this.maxlev : (int?)null; }
            }
            private bool ShouldSerializemaxlev() { return maxlevSpecified; }
            private void Resetmaxlev() { maxlevSpecified = false; }

		    /// <summary>
		    /// ProtoMemberAttribute is the same attribute as ProtoMember, written with its full
		    /// class name.
		    /// </summary>
		    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
        }

        /// <summary>
        /// Each of the five filters has its own presence flag, so a sender can supply any subset. A
        /// filter that is absent reads as 0 through its getter, so callers must check the Specified
        /// flag before treating 0 as a real filter value.
        /// </summary>
        [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Equip")]
        public class Equip : global::ProtoBuf.IExtensible
        {
            private int? _quality;
            private int? _minlev;
            private int? _maxlev;
            private int? _pos;
            private int? _occuid;
            private global::ProtoBuf.IExtension extensionObject;
            
            public Equip() {}

            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
            
		    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"quality", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int quality
            {
                get { return _quality ?? default(int); }
                set { _quality = value; }
            }
	        [global::System.Xml.Serialization.XmlIgnore]
	        [global::System.ComponentModel.Browsable(false)]
            public bool qualitySpecified
            {
              get { return _quality != null; }
              set { if (value == (_quality == null)) _quality = value ? this.quality : (int?)null; }
            }
            private bool ShouldSerializequality() { return qualitySpecified; }
            private void Resetquality() { qualitySpecified = false; }

		    /// <summary>
		    /// Here minlev is tag 2 and maxlev is tag 3, unlike Gem, where they are 1 and 2. Tags
		    /// only need to be unique within one message.
		    /// </summary>
		    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"minlev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int minlev
            {
                get { return _minlev ?? default(int); }
                set { _minlev = value; }
            }
	        [global::System.Xml.Serialization.XmlIgnore]
	        [global::System.ComponentModel.Browsable(false)]
            public bool minlevSpecified
            {
                get { return _minlev != null; }
                set { if (value == (_minlev == null)) _minlev = value ? this.minlev : (int?)null; }
            }
            private bool ShouldSerializeminlev() { return minlevSpecified; }
            private void Resetminlev() { minlevSpecified = false; }

            [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"maxlev", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int maxlev
            {
                get { return _maxlev ?? default(int); }
                set { _maxlev = value; }
            }
	        [global::System.Xml.Serialization.XmlIgnore]
	        [global::System.ComponentModel.Browsable(false)]
            public bool maxlevSpecified
            {
              get { return _maxlev != null; }
              set { if (value == (_maxlev == null)) _maxlev = value ? this.maxlev : (int?)null; }
            }
            private bool ShouldSerializemaxlev() { return maxlevSpecified; }
            private void Resetmaxlev() { maxlevSpecified = false; }

		    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int pos
            {
                get { return _pos ?? default(int); }
                set { _pos = value; }
            }
	        [global::System.Xml.Serialization.XmlIgnore]
	        [global::System.ComponentModel.Browsable(false)]
            public bool posSpecified
            {
              get { return _pos != null; }
              set { if (value == (_pos == null)) _pos = value ? this.pos : (int?)null; }
            }
            private bool ShouldSerializepos() { return posSpecified; }
            private void Resetpos() { posSpecified = false; }

		    /// <summary>
		    /// This is the last tag in Equip. New fields must take an unused number above 5 to stay
		    /// readable alongside existing data.
		    /// </summary>
		    [global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"occuid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
            public int occuid
            {
                get { return _occuid ?? default(int); }
                set { _occuid = value; }
            }
	        [global::System.Xml.Serialization.XmlIgnore]
	        [global::System.ComponentModel.Browsable(false)]
            public bool occuidSpecified
            {
              get { return _occuid != null; }
              // Same presence rule as the other flags. Setting occuidSpecified to true on an unset
              // field makes occuid present with the value 0.
              set { if (value == (_occuid == null)) _occuid = value ? this.occuid : (int?)null; }
            }
            private bool ShouldSerializeoccuid() { return occuidSpecified; }
            private void Resetoccuid() { occuidSpecified = false; }
        }

    }

    /// <summary>
    /// A message with a single repeated field and no scalar fields, so it has no Specified flags.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"VendueList")]
    public class VendueList : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The list is created at construction and exposed without a setter, so protobuf-net adds
        /// decoded items to this same instance. Deserializing into an object that already holds
        /// goods appends to them rather than replacing them.
        /// </summary>
        private readonly System.Collections.Generic.List<DBVendueGoods> _goods = new System.Collections.Generic.List<DBVendueGoods>();

        public VendueList() {}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        /// <summary>
        /// Each DBVendueGoods entry is written as its own length-delimited record under tag 1. An
        /// empty list writes nothing, so a reader cannot tell an empty list from an absent one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<DBVendueGoods> goods
        {
            get { return _goods; }
        }

    }

    /// <summary>
    /// Six optional fields: a string id at tag 1 and five int fields at tags 2 to 6. All of them
    /// use the nullable presence pattern.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DBGlobal")]
    public class DBGlobal : global::ProtoBuf.IExtensible
    {
        private string _id;
        private int? _nextDayRefleshTime;
        private int? _nextWeekRefleshTime;
        private int? _nextMonthRefleshTime;
        private int? _nextGuildPvpRefleshTime;
        private int? _rank_pvpsport_day_settlement_time;
        private global::ProtoBuf.IExtension extensionObject;

        public DBGlobal() {}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id
        {
            // The getter never returns null, because its fallback hides absence. Code that must
            // know whether id was sent has to check idSpecified.
            get { return _id ?? ""; }
            set { _id = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            // No cast is needed, since string is a reference type. Setting true on an unset id
            // stores the getter's fallback, which makes the field present and written with that
            // value.
            set { if (value == (_id == null)) _id = value ? this.id : null; }
        }
        private bool ShouldSerializeid() { return idSpecified; }
        private void Resetid() { idSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"nextDayRefleshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nextDayRefleshTime
        {
            // An unset value reads as 0. A comparison against this property therefore treats a
            // missing value as 0 unless nextDayRefleshTimeSpecified is checked first.
            get { return _nextDayRefleshTime ?? default(int); }
            set { _nextDayRefleshTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nextDayRefleshTimeSpecified
        {
            get { return _nextDayRefleshTime != null; }
            set { if (value == (_nextDayRefleshTime == null)) _nextDayRefleshTime = value ? this.nextDayRefleshTime : (int?)null; }
        }
        private bool ShouldSerializenextDayRefleshTime() { return nextDayRefleshTimeSpecified; }
        private void ResetnextDayRefleshTime() { nextDayRefleshTimeSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nextWeekRefleshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nextWeekRefleshTime
        {
            get { return _nextWeekRefleshTime ?? default(int); }
            set { _nextWeekRefleshTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nextWeekRefleshTimeSpecified
        {
            get { return _nextWeekRefleshTime != null; }
            set { if (value == (_nextWeekRefleshTime == null)) _nextWeekRefleshTime = value ? this.nextWeekRefleshTime : (int?)null; }
        }
        private bool ShouldSerializenextWeekRefleshTime() { return nextWeekRefleshTimeSpecified; }
        private void ResetnextWeekRefleshTime() { nextWeekRefleshTimeSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"nextMonthRefleshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nextMonthRefleshTime
        {
            get { return _nextMonthRefleshTime ?? default(int); }
            set { _nextMonthRefleshTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nextMonthRefleshTimeSpecified
        {
            get { return _nextMonthRefleshTime != null; }
            set { if (value == (_nextMonthRefleshTime == null)) _nextMonthRefleshTime = value ? this.nextMonthRefleshTime : (int?)null; }
        }
        private bool ShouldSerializenextMonthRefleshTime() { return nextMonthRefleshTimeSpecified; }
        private void ResetnextMonthRefleshTime() { nextMonthRefleshTimeSpecified = false; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"nextGuildPvpRefleshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int nextGuildPvpRefleshTime
        {
            get { return _nextGuildPvpRefleshTime ?? default(int); }
            set { _nextGuildPvpRefleshTime = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool nextGuildPvpRefleshTimeSpecified
        {
            get { return _nextGuildPvpRefleshTime != null; }
            set { if (value == (_nextGuildPvpRefleshTime == null)) _nextGuildPvpRefleshTime = value ? this.nextGuildPvpRefleshTime : (int?)null; }
        }
        private bool ShouldSerializenextGuildPvpRefleshTime() { return nextGuildPvpRefleshTimeSpecified; }
        private void ResetnextGuildPvpRefleshTime() { nextGuildPvpRefleshTimeSpecified = false; }

        /// <summary>
        /// This is the highest tag in DBGlobal. A new field needs a number above 6 that has not
        /// been used.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rank_pvpsport_day_settlement_time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int rank_pvpsport_day_settlement_time
        {
            get { return _rank_pvpsport_day_settlement_time ?? default(int); }
            set { _rank_pvpsport_day_settlement_time = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool rank_pvpsport_day_settlement_timeSpecified
        {
            get { return _rank_pvpsport_day_settlement_time != null; }
            set { if (value == (_rank_pvpsport_day_settlement_time == null)) _rank_pvpsport_day_settlement_time = value ? this.rank_pvpsport_day_settlement_time : (int?)null; }
        }
        private bool ShouldSerializerank_pvpsport_day_settlement_time() { return rank_pvpsport_day_settlement_timeSpecified; }
        private void Resetrank_pvpsport_day_settlement_time() { rank_pvpsport_day_settlement_timeSpecified = false; }
    }
    
    /// <summary>
    /// One row of three optional ints at tags 1 to 3. Each reads as 0 when absent.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StrenthSwallowSetup")]
    public class StrenthSwallowSetup : global::ProtoBuf.IExtensible
    {
        private int? _lv;
        private int? _lvupexp;
        private int? _evorate;
        private global::ProtoBuf.IExtension extensionObject;
        
        public StrenthSwallowSetup() {}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lv
        {
            get { return _lv ?? default(int); }
            set { _lv = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lvSpecified
        {
          get { return _lv != null; }
          set { if (value == (_lv == null)) _lv = value ? this.lv : (int?)null; }
        }
        private bool ShouldSerializelv() { return lvSpecified; }
        private void Resetlv() { lvSpecified = false; }
        
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lvupexp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lvupexp
        {
            get { return _lvupexp ?? default(int); }
            set { _lvupexp = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool lvupexpSpecified
        {
          get { return _lvupexp != null; }
          set { if (value == (_lvupexp == null)) _lvupexp = value ? this.lvupexp : (int?)null; }
        }
        private bool ShouldSerializelvupexp() { return lvupexpSpecified; }
        private void Resetlvupexp() { lvupexpSpecified = false; }
        
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"evorate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int evorate
        {
            get { return _evorate ?? default(int); }
            set { _evorate = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool evorateSpecified
        {
          get { return _evorate != null; }
          set { if (value == (_evorate == null)) _evorate = value ? this.evorate : (int?)null; }
        }
        private bool ShouldSerializeevorate() { return evorateSpecified; }
        private void Resetevorate() { evorateSpecified = false; }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"StrenthSwallowList")]
    public class StrenthSwallowList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// This field is declared before _qual but is tag 2. Declaration order has no effect on the
        /// wire; only the tag numbers count.
        /// </summary>
        private readonly System.Collections.Generic.List<GameDef.StrenthSwallowSetup> _setup = new System.Collections.Generic.List<GameDef.StrenthSwallowSetup>();	
        private int? _qual;
        private global::ProtoBuf.IExtension extensionObject;
        
        public StrenthSwallowList() {}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
		/// <summary>
		/// qual is the one scalar of the group. When unset it reads as 0, so a group without qual
		/// cannot be told from a group with qual 0 except through qualSpecified.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"qual", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int qual
        {
            get { return _qual ?? default(int); }
            set { _qual = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool qualSpecified
        {
          get { return _qual != null; }
          set { if (value == (_qual == null)) _qual = value ? this.qual : (int?)null; }
        }
        private bool ShouldSerializequal() { return qualSpecified; }
        private void Resetqual() { qualSpecified = false; }
        
		/// <summary>
		/// Entries keep the order in which they were read. Nothing here indexes them by lv or
		/// rejects two rows with the same lv.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"setup", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GameDef.StrenthSwallowSetup> setup
        {
            get { return _setup; }
        }
        
    }
    /// <summary>
    /// The outermost container of StrenthSwallowList groups. Nothing here enforces distinct qual
    /// values across groups, so a lookup by qual must decide which duplicate wins.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ItemDataList")]
    public class ItemDataList : global::ProtoBuf.IExtensible
    {
        private readonly System.Collections.Generic.List<GameDef.StrenthSwallowList> _list = new System.Collections.Generic.List<GameDef.StrenthSwallowList>();	
        private global::ProtoBuf.IExtension extensionObject;
        
        public ItemDataList() {}

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
          { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        
		/// <summary>
		/// Like the other get-only lists, this one is filled in place during deserialization. An
		/// empty list is written as nothing at all.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<GameDef.StrenthSwallowList> list
        {
            get { return _list; }
        }
    }
}
