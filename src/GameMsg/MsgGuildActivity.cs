/*
 * Declares protobuf-net message contracts for guild activity, guild PvP, badge totals, setup
 * values, linkman lists and periodic resets. None of the types has any logic beyond field storage.
 * Each optional scalar or string is kept in a nullable backing field. A paired Specified property,
 * plus private ShouldSerialize and Reset methods, tracks whether the field is present, so an unset
 * field is left off the wire while its getter still returns 0 or an empty string. Repeated fields
 * are read-only lists that are created once and filled in place. Every type also keeps a
 * protobuf-net extension object, so unknown fields survive a read and write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace GameMsg
{
   /// <summary>
   /// The contract carries no members, so an instance serializes to an empty payload and its type
   /// alone carries the meaning. The Name given here is the contract's schema name, while the wire
   /// format relies only on field numbers.
   /// </summary>
   [Serializable, ProtoContract(Name=@"MsgC2S_Guild_ExitActivity")]
  public class MsgC2S_Guild_ExitActivity : IExtensible
  {
    /// <summary>
    /// Holds fields that arrive with numbers this contract does not declare, so they can be written
    /// back out unchanged. It stays null until protobuf-net asks for it with createIfMissing set to
    /// true.
    /// </summary>
    private IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, so it does not appear on the class's public
    /// surface. Extensible.GetExtensionObject creates the store lazily through the ref argument,
    /// and later calls reuse the same object.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Wraps a single nested GameDef.CellDataForClient as field 1. Unlike the scalar fields in this
    /// file, it has no Specified flag, so presence is just whether the reference is set.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MsgS2C_Guild_ActivityDataChange")]
  public class MsgS2C_Guild_ActivityDataChange : IExtensible
  {
    private GameDef.CellDataForClient _data;
    /// <summary>
    /// DefaultValue names the type's default as this member's default. Field number 1 is what
    /// identifies the member on the wire, so renumbering it would break compatibility with peers
    /// built against the old number.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GameDef.CellDataForClient))]
    public GameDef.CellDataForClient data
    {
      get { return _data; }
      set { _data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"MsgS2C_Guild_AddEvent")]
  public class MsgS2C_Guild_AddEvent : IExtensible
  {
    /// <summary>
    /// A null value means absent. This is how the message tells a string that was never set apart
    /// from one that was set to empty.
    /// </summary>
    private string _event;
    [ProtoMember(1, IsRequired = false, Name=@"event", DataFormat = DataFormat.Default)]
    public string @event
    {
      // Readers never get null here. An unset value and an explicitly empty string both read as
      // "", so callers that need to tell them apart must check eventSpecified.
      get { return _event ?? string.Empty; }
      set { _event = value; }
    }
    /// <summary>
    /// The attributes hide this presence flag from XML serialization and from property grids, so it
    /// only affects protobuf output.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool eventSpecified
    {
      get { return _event != null; }
      // The setter acts only when the requested state differs from the current one. For example,
      // setting true while _event is null stores the getter's value, "", so an empty string is
      // then sent. Setting false while a value is held clears it to null. Setting true while
      // already set leaves the stored text unchanged.
      set { if (value == (_event == null))_event = value ? this.@event : (string)null; }
    }
    /// <summary>
    /// protobuf-net looks up private ShouldSerialize methods by name and, when this one returns
    /// false, skips writing the member, so a null event never reaches the wire.
    /// </summary>
    private bool ShouldSerializeevent() { return eventSpecified; }
    /// <summary>
    /// The library calls this to reset the member, which goes through eventSpecified and so clears
    /// the backing field to null.
    /// </summary>
    private void Resetevent() { eventSpecified = false; }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Carries one GameDef.DBGuildActivity record as field 1. It has the same shape as the update
    /// message below and differs only in contract name, so the receiver tells the two apart by type
    /// rather than by content.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MsgS2D_Guild_InsertGuildActivity")]
  public class MsgS2D_Guild_InsertGuildActivity : IExtensible
  {
    private GameDef.DBGuildActivity _data;
    [ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GameDef.DBGuildActivity))]
    public GameDef.DBGuildActivity data
    {
      get { return _data; }
      set { _data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"MsgS2D_Guild_UpdateGuildActivity")]
  public class MsgS2D_Guild_UpdateGuildActivity : IExtensible
  {
    private GameDef.DBGuildActivity _data;
    [ProtoMember(1, IsRequired = false, Name=@"data", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GameDef.DBGuildActivity))]
    public GameDef.DBGuildActivity data
    {
      get { return _data; }
      set { _data = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Returns a whole set of GameDef.DBGuildActivity records in one repeated field. It has no
    /// request key or flag, so the caller has to know from context which query this answers.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MsgD2S_Guild_AnswerGsAllGuildActivityData")]
  public class MsgD2S_Guild_AnswerGsAllGuildActivityData : IExtensible
  {
    /// <summary>
    /// The list is created with the instance and never replaced. An empty list writes nothing, so a
    /// receiver cannot tell an empty result from a missing field.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.DBGuildActivity> _datalist = new global::System.Collections.Generic.List<GameDef.DBGuildActivity>();
    /// <summary>
    /// There is no setter, so on deserialization protobuf-net adds items to this existing list.
    /// Senders should fill it with Add rather than assign a new list.
    /// </summary>
    [ProtoMember(1, Name=@"datalist", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.DBGuildActivity> datalist
    {
      get { return _datalist; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Like the other empty contracts here, the message's type alone carries the request, so adding
    /// fields later only needs new field numbers.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MsgC2S_Guild_RequestPvpData")]
  public class MsgC2S_Guild_RequestPvpData : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"MsgS2C_Guild_AnswerPvpData")]
  public class MsgS2C_Guild_AnswerPvpData : IExtensible
  {
    /// <summary>
    /// The rank data travels as a single nested GameDef.GuildPvpRankInfoForClientList object rather
    /// than as a repeated field, so a null value sends nothing and the receiver's getter returns
    /// null.
    /// </summary>
    private GameDef.GuildPvpRankInfoForClientList _list;
    [ProtoMember(1, IsRequired = false, Name=@"list", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GameDef.GuildPvpRankInfoForClientList))]
    public GameDef.GuildPvpRankInfoForClientList list
    {
      get { return _list; }
      set { _list = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"MsgC2S_Guild_PvpOpenFight")]
  public class MsgC2S_Guild_PvpOpenFight : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"MsgS2C_Guild_PvpOpenFight")]
  public class MsgS2C_Guild_PvpOpenFight : IExtensible
  {
    /// <summary>
    /// regionID is optional, while the two teams are repeated lists that always exist, possibly
    /// empty.
    /// </summary>
    private global::System.Nullable<int> _regionID;
    private readonly global::System.Collections.Generic.List<GameDef.Linkman> _atkteam = new global::System.Collections.Generic.List<GameDef.Linkman>();
    private readonly global::System.Collections.Generic.List<GameDef.Linkman> _defenseteam = new global::System.Collections.Generic.List<GameDef.Linkman>();
    /// <summary>
    /// TwosComplement encodes the int as a standard protobuf varint. Small non-negative IDs take
    /// one or two bytes, while any negative value takes ten.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"regionID", DataFormat = DataFormat.TwosComplement)]
    public int regionID
    {
      // A missing regionID reads as 0, so a region numbered 0 and an absent region look the same
      // unless regionIDSpecified is checked.
      get { return _regionID ?? default(int); }
      set { _regionID = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool regionIDSpecified
    {
      get { return _regionID != null; }
      // Switching the flag on while no value is held stores the current getter result, 0. For
      // example, regionIDSpecified = true on a fresh message makes 0 serialize as field 1.
      set { if (value == (_regionID == null))_regionID = value ? this.regionID : (int?)null; }
    }
    private bool ShouldSerializeregionID() { return regionIDSpecified; }
    private void ResetregionID() { regionIDSpecified = false; }

    /// <summary>
    /// atkteam and defenseteam hold the same GameDef.Linkman type and differ only by field number,
    /// 2 versus 3. Swapping the numbers would silently swap the sides on the receiver.
    /// </summary>
    [ProtoMember(2, Name=@"atkteam", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.Linkman> atkteam
    {
      get { return _atkteam; }
    }
  
    [ProtoMember(3, Name=@"defenseteam", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.Linkman> defenseteam
    {
      get { return _defenseteam; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"MsgC2S_Guild_PvpCloseFight")]
  public class MsgC2S_Guild_PvpCloseFight : IExtensible
  {
    /// <summary>
    /// win is an int rather than a bool, so any integer can be sent. An unset value reads as 0 and
    /// is left out of the payload.
    /// </summary>
    private global::System.Nullable<int> _win;
    [ProtoMember(1, IsRequired = false, Name=@"win", DataFormat = DataFormat.TwosComplement)]
    public int win
    {
      get { return _win ?? default(int); }
      set { _win = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool winSpecified
    {
      get { return _win != null; }
      // Clearing winSpecified drops a stored result back to null, so the next serialization omits
      // field 1 even though the getter still returns 0.
      set { if (value == (_win == null))_win = value ? this.win : (int?)null; }
    }
    private bool ShouldSerializewin() { return winSpecified; }
    private void Resetwin() { winSpecified = false; }

    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"MsgS2C_Guild_PvpCloseFight")]
  public class MsgS2C_Guild_PvpCloseFight : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"MsgC2S_Guild_PvpBuyTimes")]
  public class MsgC2S_Guild_PvpBuyTimes : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"MsgS2C_Guild_PvpBuyTimes")]
  public class MsgS2C_Guild_PvpBuyTimes : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"MsgS2C_Guild_AddPvpFightInfo")]
  public class MsgS2C_Guild_AddPvpFightInfo : IExtensible
  {
    /// <summary>
    /// The nested GameDef.PlayerGuildPvpInfo is sent as field 1 and has no separate presence flag.
    /// A null reference means the field is absent.
    /// </summary>
    private GameDef.PlayerGuildPvpInfo _info;
    [ProtoMember(1, IsRequired = false, Name=@"info", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GameDef.PlayerGuildPvpInfo))]
    public GameDef.PlayerGuildPvpInfo info
    {
      get { return _info; }
      set { _info = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"MsgS2C_Guild_PlayerBadgeChange")]
  public class MsgS2C_Guild_PlayerBadgeChange : IExtensible
  {
    /// <summary>
    /// Each badge count is tracked on its own, so a message can carry only one of the two. Senders
    /// must set only the counts they mean to send.
    /// </summary>
    private global::System.Nullable<int> _lightbadge;
    private global::System.Nullable<int> _darkbadge;
    [ProtoMember(1, IsRequired = false, Name=@"lightbadge", DataFormat = DataFormat.TwosComplement)]
    public int lightbadge
    {
      get { return _lightbadge ?? default(int); }
      set { _lightbadge = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool lightbadgeSpecified
    {
      get { return _lightbadge != null; }
      // The same presence toggle applies here. Turning it on with no value stored makes lightbadge
      // send 0. Readers should check lightbadgeSpecified before treating 0 as a real count.
      set { if (value == (_lightbadge == null))_lightbadge = value ? this.lightbadge : (int?)null; }
    }
    private bool ShouldSerializelightbadge() { return lightbadgeSpecified; }
    private void Resetlightbadge() { lightbadgeSpecified = false; }

    [ProtoMember(2, IsRequired = false, Name=@"darkbadge", DataFormat = DataFormat.TwosComplement)]
    public int darkbadge
    {
      get { return _darkbadge ?? default(int); }
      set { _darkbadge = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool darkbadgeSpecified
    {
      get { return _darkbadge != null; }
      set { if (value == (_darkbadge == null))_darkbadge = value ? this.darkbadge : (int?)null; }
    }
    private bool ShouldSerializedarkbadge() { return darkbadgeSpecified; }
    private void Resetdarkbadge() { darkbadgeSpecified = false; }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }



   /// <summary>
   /// Has no fields, so the request for setup values is identified by type alone. The answer is a
   /// separate contract with its own members.
   /// </summary>
   [Serializable, ProtoContract(Name=@"MsgD2S_GetGsSetup")]
  public class MsgD2S_GetGsSetup : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    [Serializable, ProtoContract(Name=@"MsgS2D_AnswerDBSetup")]
  public class MsgS2D_AnswerDBSetup : IExtensible
  {
    /// <summary>
    /// These four optional ints are numbered 1 to 4. Each is nullable so that an unsent value can
    /// be told apart from 0.
    /// </summary>
    private global::System.Nullable<int> _ResetWeek;
    private global::System.Nullable<int> _ResetHour;
    private global::System.Nullable<int> _ResetWeekForGuildPvp;
    private global::System.Nullable<int> _ResetHourForGuildPvp;
    /// <summary>
    /// ResetWeek and ResetHour are plain ints with no range check anywhere in this contract, so any
    /// validation of day or hour ranges has to happen where they are read or written.
    /// </summary>
    [ProtoMember(1, IsRequired = false, Name=@"ResetWeek", DataFormat = DataFormat.TwosComplement)]
    public int ResetWeek
    {
      // An absent ResetWeek reads as 0, which cannot be told apart from an explicit 0 except
      // through ResetWeekSpecified.
      get { return _ResetWeek ?? default(int); }
      set { _ResetWeek = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ResetWeekSpecified
    {
      get { return _ResetWeek != null; }
      // This follows the same rule as the other flags: it changes the backing field only on a real
      // change of presence. Turning it off discards the stored value, and turning it back on
      // restores 0, not the earlier number.
      set { if (value == (_ResetWeek == null))_ResetWeek = value ? this.ResetWeek : (int?)null; }
    }
    private bool ShouldSerializeResetWeek() { return ResetWeekSpecified; }
    /// <summary>
    /// This method is named ResetResetWeek because protobuf-net builds the lookup name as Reset
    /// plus the member name. Renaming it would stop the library from finding it.
    /// </summary>
    private void ResetResetWeek() { ResetWeekSpecified = false; }

    [ProtoMember(2, IsRequired = false, Name=@"ResetHour", DataFormat = DataFormat.TwosComplement)]
    public int ResetHour
    {
      get { return _ResetHour ?? default(int); }
      set { _ResetHour = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ResetHourSpecified
    {
      get { return _ResetHour != null; }
      set { if (value == (_ResetHour == null))_ResetHour = value ? this.ResetHour : (int?)null; }
    }
    private bool ShouldSerializeResetHour() { return ResetHourSpecified; }
    private void ResetResetHour() { ResetHourSpecified = false; }

    [ProtoMember(3, IsRequired = false, Name=@"ResetWeekForGuildPvp", DataFormat = DataFormat.TwosComplement)]
    public int ResetWeekForGuildPvp
    {
      get { return _ResetWeekForGuildPvp ?? default(int); }
      set { _ResetWeekForGuildPvp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ResetWeekForGuildPvpSpecified
    {
      get { return _ResetWeekForGuildPvp != null; }
      set { if (value == (_ResetWeekForGuildPvp == null))_ResetWeekForGuildPvp = value ? this.ResetWeekForGuildPvp : (int?)null; }
    }
    private bool ShouldSerializeResetWeekForGuildPvp() { return ResetWeekForGuildPvpSpecified; }
    private void ResetResetWeekForGuildPvp() { ResetWeekForGuildPvpSpecified = false; }

    [ProtoMember(4, IsRequired = false, Name=@"ResetHourForGuildPvp", DataFormat = DataFormat.TwosComplement)]
    public int ResetHourForGuildPvp
    {
      get { return _ResetHourForGuildPvp ?? default(int); }
      set { _ResetHourForGuildPvp = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool ResetHourForGuildPvpSpecified
    {
      get { return _ResetHourForGuildPvp != null; }
      set { if (value == (_ResetHourForGuildPvp == null))_ResetHourForGuildPvp = value ? this.ResetHourForGuildPvp : (int?)null; }
    }
    private bool ShouldSerializeResetHourForGuildPvp() { return ResetHourForGuildPvpSpecified; }
    private void ResetResetHourForGuildPvp() { ResetHourForGuildPvpSpecified = false; }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }


   /// <summary>
   /// Pairs an optional requester string and requestflag with a repeated linkman list, so a
   /// response can be matched to the request that carried the same requester and flag values.
   /// </summary>
   [Serializable, ProtoContract(Name=@"MsgD2S_Answer_LinkmanList")]
  public class MsgD2S_Answer_LinkmanList : IExtensible
  {
    private string _requester;
    /// <summary>
    /// requestflag is nullable so that a request that never set it round-trips as absent rather
    /// than as 0.
    /// </summary>
    private global::System.Nullable<int> _requestflag;
    private readonly global::System.Collections.Generic.List<GameDef.Linkman> _linkmanlist = new global::System.Collections.Generic.List<GameDef.Linkman>();
    [ProtoMember(1, IsRequired = false, Name=@"requester", DataFormat = DataFormat.Default)]
    public string requester
    {
      get { return _requester ?? string.Empty; }
      set { _requester = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requesterSpecified
    {
      get { return _requester != null; }
      set { if (value == (_requester == null))_requester = value ? this.requester : (string)null; }
    }
    private bool ShouldSerializerequester() { return requesterSpecified; }
    private void Resetrequester() { requesterSpecified = false; }

    [ProtoMember(2, IsRequired = false, Name=@"requestflag", DataFormat = DataFormat.TwosComplement)]
    public int requestflag
    {
      get { return _requestflag ?? default(int); }
      set { _requestflag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestflagSpecified
    {
      get { return _requestflag != null; }
      set { if (value == (_requestflag == null))_requestflag = value ? this.requestflag : (int?)null; }
    }
    private bool ShouldSerializerequestflag() { return requestflagSpecified; }
    private void Resetrequestflag() { requestflagSpecified = false; }

    /// <summary>
    /// The list is field 3 and has no setter, so deserialized entries are appended to the
    /// instance's own list.
    /// </summary>
    [ProtoMember(3, Name=@"linkmanlist", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.Linkman> linkmanlist
    {
      get { return _linkmanlist; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Besides requester and requestflag, this request carries linkflag and a repeated list of
    /// target strings. Matching response and request by these fields depends on both sides using
    /// the same field numbers.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MsgS2D_LinkmanList_Request")]
  public class MsgS2D_LinkmanList_Request : IExtensible
  {
    private string _requester;
    private global::System.Nullable<int> _requestflag;
    /// <summary>
    /// linkflag is field 3 here. Field 3 in the answer contract above is linkmanlist, so numbers
    /// are only meaningful within a single contract.
    /// </summary>
    private global::System.Nullable<int> _linkflag;
    /// <summary>
    /// Strings added to tarlist are written one entry each in list order. Null entries should not
    /// be added, since protobuf strings have no null form.
    /// </summary>
    private readonly global::System.Collections.Generic.List<string> _tarlist = new global::System.Collections.Generic.List<string>();
    [ProtoMember(1, IsRequired = false, Name=@"requester", DataFormat = DataFormat.Default)]
    public string requester
    {
      get { return _requester ?? string.Empty; }
      set { _requester = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requesterSpecified
    {
      get { return _requester != null; }
      set { if (value == (_requester == null))_requester = value ? this.requester : (string)null; }
    }
    private bool ShouldSerializerequester() { return requesterSpecified; }
    private void Resetrequester() { requesterSpecified = false; }

    [ProtoMember(2, IsRequired = false, Name=@"requestflag", DataFormat = DataFormat.TwosComplement)]
    public int requestflag
    {
      get { return _requestflag ?? default(int); }
      set { _requestflag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requestflagSpecified
    {
      get { return _requestflag != null; }
      set { if (value == (_requestflag == null))_requestflag = value ? this.requestflag : (int?)null; }
    }
    private bool ShouldSerializerequestflag() { return requestflagSpecified; }
    private void Resetrequestflag() { requestflagSpecified = false; }

    [ProtoMember(3, IsRequired = false, Name=@"linkflag", DataFormat = DataFormat.TwosComplement)]
    public int linkflag
    {
      get { return _linkflag ?? default(int); }
      set { _linkflag = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool linkflagSpecified
    {
      get { return _linkflag != null; }
      set { if (value == (_linkflag == null))_linkflag = value ? this.linkflag : (int?)null; }
    }
    private bool ShouldSerializelinkflag() { return linkflagSpecified; }
    private void Resetlinkflag() { linkflagSpecified = false; }

    [ProtoMember(4, Name=@"tarlist", DataFormat = DataFormat.Default)]
    public global::System.Collections.Generic.List<string> tarlist
    {
      // Callers fill this list in place. Clearing it before reuse stops entries left over from an
      // earlier send from going out again.
      get { return _tarlist; }
    }
  
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

   /// <summary>
   /// Has no fields, so the receiver learns only that the reset was signalled, not when or for
   /// which week.
   /// </summary>
   [Serializable, ProtoContract(Name=@"MsgD2S_Week_Reset")]
  public class MsgD2S_Week_Reset : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Has no fields, so its meaning rests entirely on the contract type, just like the week reset
    /// above it.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MsgD2S_Month_Reset")]
  public class MsgD2S_Month_Reset : IExtensible
  {
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

    /// <summary>
    /// Unlike the two empty reset messages, this one carries the replacement
    /// GameDef.DBGuildPvPRecord, so the receiver gets the new state along with the signal.
    /// </summary>
    [Serializable, ProtoContract(Name=@"MsgD2S_Guild_PvpReset")]
  public class MsgD2S_Guild_PvpReset : IExtensible
  {
    /// <summary>
    /// A null record is simply not written, and the receiver's newdata getter then returns null.
    /// Handlers should check for null before using the record.
    /// </summary>
    private GameDef.DBGuildPvPRecord _newdata;
    [ProtoMember(1, IsRequired = false, Name=@"newdata", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(GameDef.DBGuildPvPRecord))]
    public GameDef.DBGuildPvPRecord newdata
    {
      get { return _newdata; }
      set { _newdata = value; }
    }
    private IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
