/*
 * Defines the protobuf contracts for guild data: skill records and lists, log entries and lists, a
 * skill-id list, and a guild summary that nests the skill-id list and a rights list. Every scalar
 * member uses the same pattern: a nullable or reference backing field, a getter that hides "unset"
 * behind a default, a Specified flag, and ShouldSerialize/Reset methods that protobuf-net
 * discovers by name to decide whether to write the field. Repeated members are read-only lists
 * created with the object, so they are never null and deserialization fills them in place. Each
 * class keeps an extension object so fields it does not map survive a read-and-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameDef
{
	/// <summary>
	/// The contract Name and each ProtoMember number define the wire format; renumbering or reusing
	/// a tag breaks decoding of data already stored or sent by the other side, while the C# member
	/// names can change freely.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GuildSkill")]
	public class GuildSkill : IExtensible
	{
		/// <summary>
		/// Null means "never set", which is distinct from an explicit 0; the public getter alone
		/// cannot tell these apart, so callers that care must check groupidSpecified.
		/// </summary>
		private int? _groupid;
		/// <summary>
		/// TwosComplement writes a plain varint: small non-negative values take one or two bytes,
		/// but any negative value such as -1 always takes ten bytes on the wire.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name=@"groupid", DataFormat = DataFormat.TwosComplement)]
		public int groupid
		{
			// An unset field reads as 0, so code that tests groupid == 0 treats "missing" and
			// "explicitly zero" the same.
			get { return _groupid ?? default(int); }
			set { _groupid = value; }
		}
		/// <summary>
		/// These attributes keep the flag out of XmlSerializer output and property grids, so only
		/// the value property is shown or written there.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool groupidSpecified
		{
			get { return _groupid != null; }
			// The assignment runs only when the requested state differs from the current one.
			// Example: with _groupid null, setting true stores this.groupid, which is 0, so the
			// field becomes present with value 0. With _groupid holding 7, setting false stores
			// null. Setting true while 7 is present does nothing, so the value is kept.
			set { if (value == (_groupid == null))_groupid = value ? this.groupid : (int?)null; }
		}
		/// <summary>
		/// protobuf-net calls this by naming convention before writing field 1. A value assigned
		/// through the setter, even 0, is therefore always emitted, and only a cleared field is
		/// skipped.
		/// </summary>
		private bool ShouldSerializegroupid() { return groupidSpecified; }
		/// <summary>
		/// Clearing goes through the Specified setter, so after a reset the field reads as 0 and is
		/// not written.
		/// </summary>
		private void Resetgroupid() { groupidSpecified = false; }
		
		private int? _skillid;
		[ProtoMember(2, IsRequired = false, Name=@"skillid", DataFormat = DataFormat.TwosComplement)]
		public int skillid
		{
			get { return _skillid ?? default(int); }
			set { _skillid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool skillidSpecified
		{
			get { return _skillid != null; }
			set { if (value == (_skillid == null))_skillid = value ? this.skillid : (int?)null; }
		}
		private bool ShouldSerializeskillid() { return skillidSpecified; }
		private void Resetskillid() { skillidSpecified = false; }
		
		private int? _nextskillid;
		[ProtoMember(3, IsRequired = false, Name=@"nextskillid", DataFormat = DataFormat.TwosComplement)]
		public int nextskillid
		{
			get { return _nextskillid ?? default(int); }
			set { _nextskillid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool nextskillidSpecified
		{
			get { return _nextskillid != null; }
			set { if (value == (_nextskillid == null))_nextskillid = value ? this.nextskillid : (int?)null; }
		}
		private bool ShouldSerializenextskillid() { return nextskillidSpecified; }
		private void Resetnextskillid() { nextskillidSpecified = false; }
		
		private int? _curexp;
		[ProtoMember(4, IsRequired = false, Name=@"curexp", DataFormat = DataFormat.TwosComplement)]
		public int curexp
		{
			get { return _curexp ?? default(int); }
			set { _curexp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool curexpSpecified
		{
			get { return _curexp != null; }
			set { if (value == (_curexp == null))_curexp = value ? this.curexp : (int?)null; }
		}
		private bool ShouldSerializecurexp() { return curexpSpecified; }
		private void Resetcurexp() { curexpSpecified = false; }
		
		private int? _maxexp;
		[ProtoMember(5, IsRequired = false, Name=@"maxexp", DataFormat = DataFormat.TwosComplement)]
		public int maxexp
		{
			get { return _maxexp ?? default(int); }
			set { _maxexp = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool maxexpSpecified
		{
			get { return _maxexp != null; }
			set { if (value == (_maxexp == null))_maxexp = value ? this.maxexp : (int?)null; }
		}
		private bool ShouldSerializemaxexp() { return maxexpSpecified; }
		private void Resetmaxexp() { maxexpSpecified = false; }
		
		private int? _lv;
		[ProtoMember(6, IsRequired = false, Name=@"lv", DataFormat = DataFormat.TwosComplement)]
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
			set { if (value == (_lv == null))_lv = value ? this.lv : (int?)null; }
		}
		private bool ShouldSerializelv() { return lvSpecified; }
		private void Resetlv() { lvSpecified = false; }
		
		/// <summary>
		/// Holds fields from incoming messages whose tags this class does not declare, so they are
		/// written back out unchanged on re-serialization instead of being dropped.
		/// </summary>
		private IExtension extensionObject;
		/// <summary>
		/// The explicit interface implementation keeps this off the public surface. The shared
		/// helper allocates the extension store lazily, only when createIfMissing is true, so
		/// messages without unknown fields carry no extra object.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Wraps repeated GuildSkill entries so a whole set can be sent or stored as one message under
	/// tag 1.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GuildSkillList")]
	public class GuildSkillList : IExtensible
	{
		/// <summary>
		/// The list is created with the object and has no setter, so list is never null.
		/// Deserialization adds decoded items to this same instance, and merging into an existing
		/// object appends to it rather than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GuildSkill> _list = new global::System.Collections.Generic.List<GuildSkill>();
		/// <summary>
		/// Each element is written as its own length-prefixed sub-message under tag 1, so an empty
		/// list produces no bytes for this field.
		/// </summary>
		[ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
		public List<GuildSkill> list
		{
			get { return _list; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// String members follow the scalar pattern with null as the unset marker, and the single int
	/// member behaves like those in GuildSkill.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GuildLog")]
	public class GuildLog : IExtensible
	{
		private string _logid;
		[ProtoMember(1, IsRequired = false, Name=@"logid", DataFormat = DataFormat.Default)]
		public string logid
		{
			// A null backing value reads as string.Empty, so callers never receive null. An empty
			// string that was set explicitly is still present and is written as a zero-length
			// field.
			get { return _logid ?? string.Empty; }
			set { _logid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool logidSpecified
		{
			get { return _logid != null; }
			// Setting the flag true on an unset string stores string.Empty, which makes the field
			// present. Setting it false on a present string nulls it.
			set { if (value == (_logid == null))_logid = value ? this.logid : (string)null; }
		}
		private bool ShouldSerializelogid() { return logidSpecified; }
		private void Resetlogid() { logidSpecified = false; }
		
		private string _log;
		[ProtoMember(2, IsRequired = false, Name=@"log", DataFormat = DataFormat.Default)]
		public string log
		{
			// Assigning null here is the same as clearing the field: logSpecified becomes false
			// and nothing is written for tag 2.
			get { return _log ?? string.Empty; }
			set { _log = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool logSpecified
		{
			get { return _log != null; }
			set { if (value == (_log == null))_log = value ? this.log : (string)null; }
		}
		private bool ShouldSerializelog() { return logSpecified; }
		private void Resetlog() { logSpecified = false; }
		
		/// <summary>
		/// A plain 32-bit int, so any stored time value must fit in that range; the value is
		/// written as a varint like the other int members.
		/// </summary>
		private int? _createtime;
		[ProtoMember(3, IsRequired = false, Name=@"createtime", DataFormat = DataFormat.TwosComplement)]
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
			set { if (value == (_createtime == null))_createtime = value ? this.createtime : (int?)null; }
		}
		private bool ShouldSerializecreatetime() { return createtimeSpecified; }
		private void Resetcreatetime() { createtimeSpecified = false; }
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Same shape as GuildSkillList: one read-only repeated member under tag 1 whose elements are
	/// encoded as nested GuildLog messages.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GuildLogList")]
	public class GuildLogList : IExtensible
	{
		/// <summary>
		/// The list is never null and is filled in place during deserialization, so callers add
		/// entries to it rather than replacing it.
		/// </summary>
		private readonly global::System.Collections.Generic.List<GuildLog> _loglist = new global::System.Collections.Generic.List<GuildLog>();
		[ProtoMember(1, Name=@"loglist", DataFormat = DataFormat.Default)]
		public List<GuildLog> loglist
		{
			get { return _loglist; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// Carries only skill ids. Its tag-1 member shares the name skillid with GuildSkill's scalar
	/// member, but here it is a repeated int list.
	/// </summary>
	[Serializable, ProtoContract(Name=@"GuildSkillForClient")]
	public class GuildSkillForClient : IExtensible
	{
		/// <summary>
		/// Read-only and created with the object, so an empty list simply produces no tag-1
		/// entries.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _skillid = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// With no packed option, each id is written as its own tag-plus-varint pair, and negative
		/// ids take ten bytes each.
		/// </summary>
		[ProtoMember(1, Name=@"skillid", DataFormat = DataFormat.TwosComplement)]
		public List<int> skillid
		{
			get { return _skillid; }
		}
		
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	/// <summary>
	/// The guild summary: strings and ints use the Specified pattern, while tags 13 and 14 are
	/// nested messages whose presence is shown by null alone.
	/// </summary>
	[Serializable, ProtoContract(Name=@"BaseGuildData")]
	public class BaseGuildData : IExtensible
	{
		/// <summary>
		/// Reads as string.Empty when absent; check guildguidSpecified to tell a missing id from an
		/// empty one.
		/// </summary>
		private string _guildguid;
		[ProtoMember(1, IsRequired = false, Name=@"guildguid", DataFormat = DataFormat.Default)]
		public string guildguid
		{
			get { return _guildguid ?? string.Empty; }
			set { _guildguid = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildguidSpecified
		{
			get { return _guildguid != null; }
			set { if (value == (_guildguid == null))_guildguid = value ? this.guildguid : (string)null; }
		}
		private bool ShouldSerializeguildguid() { return guildguidSpecified; }
		private void Resetguildguid() { guildguidSpecified = false; }
		
		private string _guildname;
		[ProtoMember(2, IsRequired = false, Name=@"guildname", DataFormat = DataFormat.Default)]
		public string guildname
		{
			get { return _guildname ?? string.Empty; }
			set { _guildname = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildnameSpecified
		{
			get { return _guildname != null; }
			set { if (value == (_guildname == null))_guildname = value ? this.guildname : (string)null; }
		}
		private bool ShouldSerializeguildname() { return guildnameSpecified; }
		private void Resetguildname() { guildnameSpecified = false; }
		
		private string _leadername;
		[ProtoMember(3, IsRequired = false, Name=@"leadername", DataFormat = DataFormat.Default)]
		public string leadername
		{
			get { return _leadername ?? string.Empty; }
			set { _leadername = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool leadernameSpecified
		{
			get { return _leadername != null; }
			set { if (value == (_leadername == null))_leadername = value ? this.leadername : (string)null; }
		}
		private bool ShouldSerializeleadername() { return leadernameSpecified; }
		private void Resetleadername() { leadernameSpecified = false; }
		
		private string _notice;
		[ProtoMember(4, IsRequired = false, Name=@"notice", DataFormat = DataFormat.Default)]
		public string notice
		{
			get { return _notice ?? string.Empty; }
			set { _notice = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool noticeSpecified
		{
			get { return _notice != null; }
			set { if (value == (_notice == null))_notice = value ? this.notice : (string)null; }
		}
		private bool ShouldSerializenotice() { return noticeSpecified; }
		private void Resetnotice() { noticeSpecified = false; }
		
		/// <summary>
		/// This and the following int members up to tag 12 all use the same presence logic: unset
		/// reads 0, any assignment makes the field present, and the Specified setter toggles
		/// presence.
		/// </summary>
		private int? _guildhonor;
		[ProtoMember(5, IsRequired = false, Name=@"guildhonor", DataFormat = DataFormat.TwosComplement)]
		public int guildhonor
		{
			get { return _guildhonor ?? default(int); }
			set { _guildhonor = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildhonorSpecified
		{
			get { return _guildhonor != null; }
			set { if (value == (_guildhonor == null))_guildhonor = value ? this.guildhonor : (int?)null; }
		}
		private bool ShouldSerializeguildhonor() { return guildhonorSpecified; }
		private void Resetguildhonor() { guildhonorSpecified = false; }
		
		private int? _guildlv;
		[ProtoMember(6, IsRequired = false, Name=@"guildlv", DataFormat = DataFormat.TwosComplement)]
		public int guildlv
		{
			get { return _guildlv ?? default(int); }
			set { _guildlv = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool guildlvSpecified
		{
			get { return _guildlv != null; }
			set { if (value == (_guildlv == null))_guildlv = value ? this.guildlv : (int?)null; }
		}
		private bool ShouldSerializeguildlv() { return guildlvSpecified; }
		private void Resetguildlv() { guildlvSpecified = false; }
		
		/// <summary>
		/// The class does not enforce any relation between membernum, maxmembernum and onlinenum;
		/// each is stored and written on its own.
		/// </summary>
		private int? _membernum;
		[ProtoMember(7, IsRequired = false, Name=@"membernum", DataFormat = DataFormat.TwosComplement)]
		public int membernum
		{
			get { return _membernum ?? default(int); }
			set { _membernum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool membernumSpecified
		{
			get { return _membernum != null; }
			set { if (value == (_membernum == null))_membernum = value ? this.membernum : (int?)null; }
		}
		private bool ShouldSerializemembernum() { return membernumSpecified; }
		private void Resetmembernum() { membernumSpecified = false; }
		
		private int? _maxmembernum;
		[ProtoMember(8, IsRequired = false, Name=@"maxmembernum", DataFormat = DataFormat.TwosComplement)]
		public int maxmembernum
		{
			get { return _maxmembernum ?? default(int); }
			set { _maxmembernum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool maxmembernumSpecified
		{
			get { return _maxmembernum != null; }
			set { if (value == (_maxmembernum == null))_maxmembernum = value ? this.maxmembernum : (int?)null; }
		}
		private bool ShouldSerializemaxmembernum() { return maxmembernumSpecified; }
		private void Resetmaxmembernum() { maxmembernumSpecified = false; }
		
		private int? _onlinenum;
		[ProtoMember(9, IsRequired = false, Name=@"onlinenum", DataFormat = DataFormat.TwosComplement)]
		public int onlinenum
		{
			get { return _onlinenum ?? default(int); }
			set { _onlinenum = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool onlinenumSpecified
		{
			get { return _onlinenum != null; }
			set { if (value == (_onlinenum == null))_onlinenum = value ? this.onlinenum : (int?)null; }
		}
		private bool ShouldSerializeonlinenum() { return onlinenumSpecified; }
		private void Resetonlinenum() { onlinenumSpecified = false; }
		
		/// <summary>
		/// Stored as a plain int with no unit conversion here; its meaning comes from whoever sets
		/// it.
		/// </summary>
		private int? _dismisslefttime;
		[ProtoMember(10, IsRequired = false, Name=@"dismisslefttime", DataFormat = DataFormat.TwosComplement)]
		public int dismisslefttime
		{
			get { return _dismisslefttime ?? default(int); }
			set { _dismisslefttime = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool dismisslefttimeSpecified
		{
			get { return _dismisslefttime != null; }
			set { if (value == (_dismisslefttime == null))_dismisslefttime = value ? this.dismisslefttime : (int?)null; }
		}
		private bool ShouldSerializedismisslefttime() { return dismisslefttimeSpecified; }
		private void Resetdismisslefttime() { dismisslefttimeSpecified = false; }
		
		private int? _vote;
		[ProtoMember(11, IsRequired = false, Name=@"vote", DataFormat = DataFormat.TwosComplement)]
		public int vote
		{
			get { return _vote ?? default(int); }
			set { _vote = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool voteSpecified
		{
			get { return _vote != null; }
			set { if (value == (_vote == null))_vote = value ? this.vote : (int?)null; }
		}
		private bool ShouldSerializevote() { return voteSpecified; }
		private void Resetvote() { voteSpecified = false; }
		
		private int? _lvupcost;
		[ProtoMember(12, IsRequired = false, Name=@"lvupcost", DataFormat = DataFormat.TwosComplement)]
		public int lvupcost
		{
			get { return _lvupcost ?? default(int); }
			set { _lvupcost = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lvupcostSpecified
		{
			get { return _lvupcost != null; }
			set { if (value == (_lvupcost == null))_lvupcost = value ? this.lvupcost : (int?)null; }
		}
		private bool ShouldSerializelvupcost() { return lvupcostSpecified; }
		private void Resetlvupcost() { lvupcostSpecified = false; }
		
		private GuildSkillForClient _skill;
		/// <summary>
		/// The DefaultValue attribute documents null as the absent state for designers and
		/// serializers. protobuf-net writes nothing for tag 13 when this reference is null.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(13, IsRequired = false, Name=@"skill", DataFormat = DataFormat.Default)]
		public GuildSkillForClient skill
		{
			// Unlike the scalar members, there is no Specified flag or empty fallback, so this
			// getter can return null and callers must check before reading the nested skillid
			// list.
			get { return _skill; }
			set { _skill = value; }
		}
		private GuildRightList _right;
		/// <summary>
		/// Like skill, null means absent and tag 14 is omitted. A non-null value is written as a
		/// nested length-prefixed message.
		/// </summary>
		[global::System.ComponentModel.DefaultValue(null)]
		[ProtoMember(14, IsRequired = false, Name=@"right", DataFormat = DataFormat.Default)]
		public GuildRightList right
		{
			// May return null after deserializing a message that lacked tag 14; no instance is
			// created on demand.
			get { return _right; }
			set { _right = value; }
		}
		/// <summary>
		/// Uses the string pattern again: null reads as string.Empty and is skipped on write.
		/// </summary>
		private string _leaderrightname;
		[ProtoMember(15, IsRequired = false, Name=@"leaderrightname", DataFormat = DataFormat.Default)]
		public string leaderrightname
		{
			get { return _leaderrightname ?? string.Empty; }
			set { _leaderrightname = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool leaderrightnameSpecified
		{
			get { return _leaderrightname != null; }
			set { if (value == (_leaderrightname == null))_leaderrightname = value ? this.leaderrightname : (string)null; }
		}
		private bool ShouldSerializeleaderrightname() { return leaderrightnameSpecified; }
		private void Resetleaderrightname() { leaderrightnameSpecified = false; }
		
		/// <summary>
		/// The last declared tag is 16. New members need unused tag numbers, and older readers will
		/// keep any unknown tags in their extension object rather than fail.
		/// </summary>
		private int? _lastpvprank;
		[ProtoMember(16, IsRequired = false, Name=@"lastpvprank", DataFormat = DataFormat.TwosComplement)]
		public int lastpvprank
		{
			get { return _lastpvprank ?? default(int); }
			set { _lastpvprank = value; }
		}
		[global::System.Xml.Serialization.XmlIgnore]
		[global::System.ComponentModel.Browsable(false)]
		public bool lastpvprankSpecified
		{
			get { return _lastpvprank != null; }
			set { if (value == (_lastpvprank == null))_lastpvprank = value ? this.lastpvprank : (int?)null; }
		}
		private bool ShouldSerializelastpvprank() { return lastpvprankSpecified; }
		private void Resetlastpvprank() { lastpvprankSpecified = false; }
		
		/// <summary>
		/// Separate per instance. Copying the public properties to a new object does not carry over
		/// unknown fields held here.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		  { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
