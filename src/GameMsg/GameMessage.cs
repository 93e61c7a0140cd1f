/*
 * Defines protobuf-net wire contracts for guild messages: the leader-change start, stop and end
 * notices, the request and member lists, adding members, reading and appointing rights, editing
 * the rights table, and kicking members. The MsgC2S_ and MsgS2C_ prefixes split the types into two
 * directions, and each type holds only data. Each optional scalar field follows one pattern: a
 * nullable backing field, a getter that returns a default when the field is absent, and a
 * Specified flag. ShouldSerialize and Reset methods both route through that flag, so presence is
 * tracked in one place. Every type also keeps an extension slot, so fields this code does not
 * declare survive a read-then-write round trip.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using System.ComponentModel;
using System.Xml.Serialization;

namespace GameMsg
{
  /// <summary>
  /// The contract Name is the message name on the wire, so renaming the C# class is harmless but
  /// changing this string is not. The type carries one optional integer, stored as a nullable so
  /// that "never set" can be told apart from an explicit 0.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name="MsgS2C_Guild_ChangeLeader_Start")]
  public class MsgS2C_Guild_ChangeLeader_Start : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Null means absent. This field is the only state behind changelefttime,
    /// changelefttimeSpecified and the serialize check.
    /// </summary>
    private int? _changelefttime;
    /// <summary>
    /// Field number 1 is the wire identity and must match the peer's definition. TwosComplement
    /// writes a plain varint, so small non-negative values take one byte and negative values take
    /// the full ten-byte form.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="changelefttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int changelefttime
    {
      // An absent value reads as 0, so a reader cannot tell "not sent" from "sent 0" without
      // checking changelefttimeSpecified.
      get { return _changelefttime ?? default(int); }
      set { _changelefttime = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool changelefttimeSpecified
    {
      // True exactly when a value was assigned or read off the wire, including an explicit 0.
      get { return _changelefttime != null; }
      set 
      {
          // The setter changes state only when the flag would flip. Take a null field: setting
          // true stores the current getter value (0), so the field now serializes as 0. Take a
          // field holding 7: setting true leaves 7 alone, and setting false nulls it.
          if(value == (_changelefttime == null))
              _changelefttime = value ? this.changelefttime : (int?)null;
      }
    }
    /// <summary>
    /// protobuf-net finds this method by its ShouldSerialize-plus-member name and skips field 1
    /// when it returns false, so an unset value is omitted rather than written as 0.
    /// </summary>
    private bool ShouldSerializechangelefttime() { return changelefttimeSpecified; }
    /// <summary>
    /// Follows the System.ComponentModel Reset naming convention and clears the field back to
    /// absent through the Specified setter.
    /// </summary>
    private void Resetchangelefttime() { changelefttimeSpecified = false; }
    /// <summary>
    /// Starts null and is filled lazily by protobuf-net when it meets field numbers this type does
    /// not declare, keeping them for re-serialization.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false this can return null when no unknown fields were read; with true,
    /// the shared helper allocates storage into extensionObject by reference.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has no declared fields, so an instance serializes to zero bytes unless extension data was
  /// captured; the message type alone carries the meaning.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgC2S_Guild_ChangeLeader_Stop")]
  public class MsgC2S_Guild_ChangeLeader_Stop : global::ProtoBuf.IExtensible
  {
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one optional string, using the same presence pattern as the integer messages with null
  /// as "absent".
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_ChangeLeader_End")]
  public class MsgS2C_Guild_ChangeLeader_End : global::ProtoBuf.IExtensible
  {
    
    private string _newleadername;
    /// <summary>
    /// DataFormat.Default for a string means a length-prefixed UTF-8 value under field number 1.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="newleadername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string newleadername
    {
      // Null reads as "", but assigning "" marks the field as present and sends a zero-length
      // string, which differs on the wire from omitting it.
      get { return _newleadername ?? ""; }
      set { _newleadername = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool newleadernameSpecified
    {
      get { return _newleadername != null; }
      set 
      {
          // Setting true on a null field stores "", so the field is then written as an empty
          // string; setting false on any non-null value drops it.
          if(value == (_newleadername == null))
              _newleadername = value ? this.newleadername : (string)null;
      }
    }
    private bool ShouldSerializenewleadername() { return newleadernameSpecified; }
    private void Resetnewleadername() { newleadernameSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Empty payload, the same shape as the client-side stop message but a distinct contract name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_ChangeLeader_Stop")]
  public class MsgS2C_Guild_ChangeLeader_Stop : global::ProtoBuf.IExtensible
  {
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Field-less message whose contract name alone identifies it on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgC2S_Guild_RequestList")]
  public class MsgC2S_Guild_RequestList : global::ProtoBuf.IExtensible
  {
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps a repeated field of GameDef.GuildMemberForClient entries; the order of the list is the
  /// order they are written and read.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_AnswerRequestList")]
  public class MsgS2C_Guild_AnswerRequestList : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Readonly and created up front, so list is never null and an empty list sends no bytes for
    /// field 1.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.GuildMemberForClient> _list = new global::System.Collections.Generic.List<GameDef.GuildMemberForClient>();
    /// <summary>
    /// No IsRequired flag because repeated fields have no presence flag: zero elements and "absent"
    /// look the same on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.GuildMemberForClient> list
    {
      // There is no setter, so protobuf-net fills this same instance while reading. Deserializing
      // into an object that already holds items appends to them rather than replacing them.
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Holds three independent optional fields, requester, requestername and agree. Each field has
  /// its own Specified flag, so any subset may be sent.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgC2S_Guild_AddMember")]
  public class MsgC2S_Guild_AddMember : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Field 1 is a string compared by null for presence, so an explicit "" still counts as sent.
    /// </summary>
    private string _requester;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="requester", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string requester
    {
      get { return _requester ?? ""; }
      set { _requester = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requesterSpecified
    {
      get { return _requester != null; }
      set 
      {
          if(value == (_requester == null))
              _requester = value ? this.requester : (string)null;
      }
    }
    private bool ShouldSerializerequester() { return requesterSpecified; }
    private void Resetrequester() { requesterSpecified = false; }
    
    /// <summary>
    /// Field 2. Its presence is tracked apart from requester, so one field can be sent without the
    /// other.
    /// </summary>
    private string _requestername;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="requestername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string requestername
    {
      get { return _requestername ?? ""; }
      set { _requestername = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool requesternameSpecified
    {
      get { return _requestername != null; }
      set 
      {
          if(value == (_requestername == null))
              _requestername = value ? this.requestername : (string)null;
      }
    }
    private bool ShouldSerializerequestername() { return requesternameSpecified; }
    private void Resetrequestername() { requesternameSpecified = false; }
    
    /// <summary>
    /// Field 3, an integer whose absence reads as 0 through the getter below.
    /// </summary>
    private int? _agree;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="agree", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int agree
    {
      // The getter cannot tell an omitted agree from an explicit 0, so code that acts on 0 should
      // check agreeSpecified first.
      get { return _agree ?? default(int); }
      set { _agree = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool agreeSpecified
    {
      get { return _agree != null; }
      set 
      {
          // Setting true on an absent agree stores 0 and makes it serialize; setting false on a
          // stored value such as 1 removes it from the message.
          if(value == (_agree == null))
              _agree = value ? this.agree : (int?)null;
      }
    }
    private bool ShouldSerializeagree() { return agreeSpecified; }
    private void Resetagree() { agreeSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one optional string under field 1, with the same null-means-absent rule as the other
  /// string messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_AddMember")]
  public class MsgS2C_Guild_AddMember : global::ProtoBuf.IExtensible
  {
    
    private string _addername;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="addername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string addername
    {
      get { return _addername ?? ""; }
      set { _addername = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool addernameSpecified
    {
      get { return _addername != null; }
      set 
      {
          // Turning the flag on for a null addername writes an empty string; turning it off
          // discards whatever name was held.
          if(value == (_addername == null))
              _addername = value ? this.addername : (string)null;
      }
    }
    private bool ShouldSerializeaddername() { return addernameSpecified; }
    private void Resetaddername() { addernameSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// No fields; the receiver has only the type to act on.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgC2S_Guild_RequestMemberRight")]
  public class MsgC2S_Guild_RequestMemberRight : global::ProtoBuf.IExtensible
  {
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same layout as MsgS2C_Guild_AnswerRequestList (a repeated GuildMemberForClient under
  /// field 1) but a different contract name, so the two cannot be swapped on the wire.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_AnswerMemberRight")]
  public class MsgS2C_Guild_AnswerMemberRight : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Like the request list, this is readonly and never null, and deserialization appends into
    /// this instance.
    /// </summary>
    private readonly global::System.Collections.Generic.List<GameDef.GuildMemberForClient> _list = new global::System.Collections.Generic.List<GameDef.GuildMemberForClient>();
    [global::ProtoBuf.ProtoMemberAttribute(1, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<GameDef.GuildMemberForClient> list
    {
      get { return _list; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Empty message; any unknown fields received are still kept in extensionObject.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgC2S_Guild_PlayerRequestRight")]
  public class MsgC2S_Guild_PlayerRequestRight : global::ProtoBuf.IExtensible
  {
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional integer named right under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_AnswerPlayerRight")]
  public class MsgS2C_Guild_AnswerPlayerRight : global::ProtoBuf.IExtensible
  {
    
    private int? _right;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="right", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int right
    {
      // Returns 0 when right was not sent, which is indistinguishable from a sent 0 unless
      // rightSpecified is checked.
      get { return _right ?? default(int); }
      set { _right = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rightSpecified
    {
      get { return _right != null; }
      set 
      {
          // Flag on while null stores 0; flag off while set clears it; other combinations leave
          // the value as it is.
          if(value == (_right == null))
              _right = value ? this.right : (int?)null;
      }
    }
    private bool ShouldSerializeright() { return rightSpecified; }
    private void Resetright() { rightSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
  /// <summary>
  /// Holds three optional fields numbered 1 to 3 in declaration order. Only the numbers matter on
  /// the wire, so reordering these members is harmless but renumbering them breaks compatibility.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgC2S_Guild_Appoint")]
  public class MsgC2S_Guild_Appoint : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Field 1, a string whose null state means it was not supplied.
    /// </summary>
    private string _appointer;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="appointer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string appointer
    {
      get { return _appointer ?? ""; }
      set { _appointer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool appointerSpecified
    {
      get { return _appointer != null; }
      set 
      {
          if(value == (_appointer == null))
              _appointer = value ? this.appointer : (string)null;
      }
    }
    private bool ShouldSerializeappointer() { return appointerSpecified; }
    private void Resetappointer() { appointerSpecified = false; }
    
    /// <summary>
    /// Field 2, an integer level stored nullable so that level 0 can be sent explicitly.
    /// </summary>
    private int? _rightlv;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="rightlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rightlv
    {
      get { return _rightlv ?? default(int); }
      set { _rightlv = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rightlvSpecified
    {
      get { return _rightlv != null; }
      set 
      {
          // Setting rightlvSpecified true on an unset value sends 0; setting it false withholds
          // the level even if one had been assigned.
          if(value == (_rightlv == null))
              _rightlv = value ? this.rightlv : (int?)null;
      }
    }
    private bool ShouldSerializerightlv() { return rightlvSpecified; }
    private void Resetrightlv() { rightlvSpecified = false; }
    
    /// <summary>
    /// Field 3, a second optional string with presence tracked apart from appointer.
    /// </summary>
    private string _appointername;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name="appointername", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string appointername
    {
      get { return _appointername ?? ""; }
      set { _appointername = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool appointernameSpecified
    {
      get { return _appointername != null; }
      set 
      {
          if(value == (_appointername == null))
              _appointername = value ? this.appointername : (string)null;
      }
    }
    private bool ShouldSerializeappointername() { return appointernameSpecified; }
    private void Resetappointername() { appointernameSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Declares fields 1 and 2 with the same names and types as the client-side MsgC2S_Guild_Appoint
  /// but has no field 3. An appointername sent under number 3 to this type lands in extensionObject
  /// instead of a property.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_Appoint")]
  public class MsgS2C_Guild_Appoint : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Uses the same null-means-absent string rule as the other appointer field.
    /// </summary>
    private string _appointer;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="appointer", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string appointer
    {
      get { return _appointer ?? ""; }
      set { _appointer = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool appointerSpecified
    {
      get { return _appointer != null; }
      set 
      {
          if(value == (_appointer == null))
              _appointer = value ? this.appointer : (string)null;
      }
    }
    private bool ShouldSerializeappointer() { return appointerSpecified; }
    private void Resetappointer() { appointerSpecified = false; }
    
    /// <summary>
    /// The nullable backing keeps an explicit level 0 apart from an omitted one.
    /// </summary>
    private int? _rightlv;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name="rightlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rightlv
    {
      get { return _rightlv ?? default(int); }
      set { _rightlv = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rightlvSpecified
    {
      get { return _rightlv != null; }
      set 
      {
          // Flipping the flag on with nothing stored writes 0; flipping it off clears any stored
          // level.
          if(value == (_rightlv == null))
              _rightlv = value ? this.rightlv : (int?)null;
      }
    }
    private bool ShouldSerializerightlv() { return rightlvSpecified; }
    private void Resetrightlv() { rightlvSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Field-less message; the type alone identifies it.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgC2S_Guild_RequestRightSetup")]
  public class MsgC2S_Guild_RequestRightSetup : global::ProtoBuf.IExtensible
  {
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries a single nested GameDef.GuildRightList as field 1 instead of a scalar, so it uses no
  /// Specified flag.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_AnswerRightSetup")]
  public class MsgS2C_Guild_AnswerRightSetup : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Null means absent. Unlike the scalar fields, the getter returns null rather than a default
    /// object, so callers must null-check before reading it.
    /// </summary>
    private GameDef.GuildRightList _list = null;
    /// <summary>
    /// A nested message under DataFormat.Default is written length-prefixed. When the value is
    /// null, field 1 is omitted entirely.
    /// </summary>
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GuildRightList list
    {
      // Returns the stored reference itself, so changes made through it change this message.
      get { return _list; }
      set { _list = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Wraps one optional GameDef.GuildRight under field 1. The server-side AddRight, ChangeRight and
  /// both ChangeRight types have the same shape.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgC2S_Guild_AddRight")]
  public class MsgC2S_Guild_AddRight : global::ProtoBuf.IExtensible
  {

    /// <summary>
    /// Starts null and stays null unless it is assigned or field 1 is read from the wire.
    /// </summary>
    private GameDef.GuildRight _right = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="right", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GuildRight right
    {
      get { return _right; }
      set { _right = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same layout as the client-side AddRight, a nullable GuildRight under field 1, but its own
  /// contract name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_AddRight")]
  public class MsgS2C_Guild_AddRight : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Null means field 1 is not written; readers must handle a message that arrives without a
    /// right.
    /// </summary>
    private GameDef.GuildRight _right = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="right", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GuildRight right
    {
      get { return _right; }
      set { _right = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Sends one GuildRight under field 1. The contract name is the only difference from the AddRight
  /// messages.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgC2S_Guild_ChangeRight")]
  public class MsgC2S_Guild_ChangeRight : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The default value is null, and the DefaultValue(null) attribute below matches that, so an
    /// unassigned right is skipped on write.
    /// </summary>
    private GameDef.GuildRight _right = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="right", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GuildRight right
    {
      get { return _right; }
      set { _right = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Has the same single-field layout as MsgC2S_Guild_ChangeRight.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_ChangeRight")]
  public class MsgS2C_Guild_ChangeRight : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Holds a reference to a nested message and hands it out as is from the getter, with no copy.
    /// </summary>
    private GameDef.GuildRight _right = null;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="right", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.GuildRight right
    {
      get { return _right; }
      set { _right = value; }
    }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// One optional integer level under field 1, with the same presence handling as the other rightlv
  /// fields.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_PlayerRightChange")]
  public class MsgS2C_Guild_PlayerRightChange : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// A null field means no level was sent. A level of 0 stored here is written to the wire.
    /// </summary>
    private int? _rightlv;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="rightlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rightlv
    {
      get { return _rightlv ?? default(int); }
      set { _rightlv = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rightlvSpecified
    {
      get { return _rightlv != null; }
      set 
      {
          // Setting true on an empty field stores and sends 0; setting false drops a stored level.
          if(value == (_rightlv == null))
              _rightlv = value ? this.rightlv : (int?)null;
      }
    }
    private bool ShouldSerializerightlv() { return rightlvSpecified; }
    private void Resetrightlv() { rightlvSpecified = false; }
  
    /// <summary>
    /// Keeps unknown fields from a newer peer so they are written back out if this instance is
    /// re-serialized.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Identifies a level by a single optional integer in field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgC2S_Guild_DelRight")]
  public class MsgC2S_Guild_DelRight : global::ProtoBuf.IExtensible
  {
    
    private int? _rightlv;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="rightlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rightlv
    {
      // An omitted rightlv reads as 0, so a sender that forgets to set it and one that sends level
      // 0 look alike unless rightlvSpecified is checked.
      get { return _rightlv ?? default(int); }
      set { _rightlv = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rightlvSpecified
    {
      get { return _rightlv != null; }
      set 
      {
          // Turning on presence with no value sends level 0; turning it off leaves the message
          // with no level at all.
          if(value == (_rightlv == null))
              _rightlv = value ? this.rightlv : (int?)null;
      }
    }
    private bool ShouldSerializerightlv() { return rightlvSpecified; }
    private void Resetrightlv() { rightlvSpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Mirrors the client-side DelRight layout field for field, under its own contract name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_DelRight")]
  public class MsgS2C_Guild_DelRight : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Null until it is set or read; the getter below turns null into 0.
    /// </summary>
    private int? _rightlv;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="rightlv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rightlv
    {
      get { return _rightlv ?? default(int); }
      set { _rightlv = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool rightlvSpecified
    {
      get { return _rightlv != null; }
      set 
      {
          // The flag setter only changes state when it differs from the current presence, so
          // setting true twice keeps the first stored value.
          if(value == (_rightlv == null))
              _rightlv = value ? this.rightlv : (int?)null;
      }
    }
    private bool ShouldSerializerightlv() { return rightlvSpecified; }
    private void Resetrightlv() { rightlvSpecified = false; }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Carries one optional string, kickguid, under field 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgC2S_Guild_KickMember")]
  public class MsgC2S_Guild_KickMember : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// The value is kept as an opaque string. Nothing here checks its format, and an empty string
    /// counts as present.
    /// </summary>
    private string _kickguid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="kickguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string kickguid
    {
      // Returns "" when kickguid was never set, so an empty result may mean "not sent"; check
      // kickguidSpecified to tell which.
      get { return _kickguid ?? ""; }
      set { _kickguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool kickguidSpecified
    {
      get { return _kickguid != null; }
      set 
      {
          // Setting true while null sends an empty kickguid; setting false clears the stored one.
          if(value == (_kickguid == null))
              _kickguid = value ? this.kickguid : (string)null;
      }
    }
    private bool ShouldSerializekickguid() { return kickguidSpecified; }
    private void Resetkickguid() { kickguidSpecified = false; }
  
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Same single-string layout as MsgC2S_Guild_KickMember, differing only in contract name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContractAttribute(Name="MsgS2C_Guild_KickMember")]
  public class MsgS2C_Guild_KickMember : global::ProtoBuf.IExtensible
  {
    
    /// <summary>
    /// Field 1, a length-prefixed UTF-8 string when present and left out of the message when null.
    /// </summary>
    private string _kickguid;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name="kickguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string kickguid
    {
      // Returns "" for an absent kickguid rather than null, so callers never get a null string
      // from this property.
      get { return _kickguid ?? ""; }
      set { _kickguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool kickguidSpecified
    {
      get { return _kickguid != null; }
      set 
      {
          if(value == (_kickguid == null))
              _kickguid = value ? this.kickguid : (string)null;
      }
    }
    /// <summary>
    /// protobuf-net calls this by naming convention; an absent kickguid is left out of the output.
    /// </summary>
    private bool ShouldSerializekickguid() { return kickguidSpecified; }
    private void Resetkickguid() { kickguidSpecified = false; }
  
    /// <summary>
    /// Lazily created by the shared helper when unknown fields arrive, and otherwise left null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
