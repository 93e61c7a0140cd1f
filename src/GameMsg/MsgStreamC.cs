#pragma warning disable 1591, 12202

namespace GameMsg {
  
  /// <summary>
  /// Both fields are optional, so an instance created with new and sent unchanged serializes to
  /// zero bytes.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_ACCOUNT_BindQuery")]
  public class MsgC2S_ACCOUNT_BindQuery : global::ProtoBuf.IExtensible
  {
    public MsgC2S_ACCOUNT_BindQuery() {}
    
    /// <summary>
    /// A null backing field means tag 1 is not sent. The getter's "" lets callers read the value
    /// without a null check, but it hides whether the field was sent.
    /// </summary>
    private string _channeluser;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"channeluser", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string channeluser
    {
      get { return _channeluser ?? ""; }
      set { _channeluser = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool channeluserSpecified
    {
      get { return _channeluser != null; }
      set
      {
        // Only a change of state enters this block. For example, channeluserSpecified = true on a
        // fresh instance stores "", which is then written as an empty string.
        if (value == (_channeluser == null))
        {
          _channeluser = value ? this.channeluser : (string)null;
        }
      }
    }
    /// <summary>
    /// protobuf-net finds this through the ShouldSerialize prefix; returning false keeps tag 1 out
    /// of the output.
    /// </summary>
    private bool ShouldSerializechanneluser() { return channeluserSpecified; }
    // Reset() b/c channeluserSpecified is not a true assessor
    private void Resetchanneluser() { channeluserSpecified = false; }
    
    /// <summary>
    /// Tag 2, with the same presence rules as channeluser.
    /// </summary>
    private string _channelname;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"channelname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string channelname
    {
      get { return _channelname ?? ""; }
      set { _channelname = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool channelnameSpecified
    {
      get { return _channelname != null; }
      set
      {
        if (value == (_channelname == null))
        {
          _channelname = value ? this.channelname : (string)null;
        }
      }
    }
    private bool ShouldSerializechannelname() { return channelnameSpecified; }
    // Reset() b/c channelnameSpecified is not a true assessor
    private void Resetchannelname() { channelnameSpecified = false; }
    
    /// <summary>
    /// Stores fields with undeclared tags so that they survive being read and written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A reply holding only code. If the sender never assigns it, the message is empty and the reader
  /// sees code as 0, the same as an explicit 0 unless codeSpecified is checked.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_ACCOUNT_BindQuery")]
  public class MsgS2C_ACCOUNT_BindQuery : global::ProtoBuf.IExtensible
  {
    public MsgS2C_ACCOUNT_BindQuery() {}
    
    /// <summary>
    /// Nullable backing field: null until set, and written only once it holds a value.
    /// </summary>
    private int? _code;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int code
    {
      get { return _code ?? default(int); }
      set { _code = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool codeSpecified
    {
      get { return _code != null; }
      set
      {
        // Example: codeSpecified = true on an unset reply stores 0, so tag 1 is then written with
        // value 0 in one byte. A negative code would take ten bytes under TwosComplement.
        if (value == (_code == null))
        {
          _code = value ? this.code : (int?)null;
        }
      }
    }
    private bool ShouldSerializecode() { return codeSpecified; }
    // Reset() b/c codeSpecified is not a true assessor
    private void Resetcode() { codeSpecified = false; }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// Uses the same first two tags as the query message and adds optional strings at tags 3 and 4.
  /// On the wire, fields are identified by tag number, not by property name.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgC2S_ACCOUNT_BindExec")]
  public class MsgC2S_ACCOUNT_BindExec : global::ProtoBuf.IExtensible
  {
    public MsgC2S_ACCOUNT_BindExec() {}
    
    /// <summary>
    /// Tag 1; until assigned, it reads as "" and is omitted from the output.
    /// </summary>
    private string _channeluser;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"channeluser", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string channeluser
    {
      get { return _channeluser ?? ""; }
      set { _channeluser = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool channeluserSpecified
    {
      get { return _channeluser != null; }
      set
      {
        if (value == (_channeluser == null))
        {
          _channeluser = value ? this.channeluser : (string)null;
        }
      }
    }
    private bool ShouldSerializechanneluser() { return channeluserSpecified; }
    // Reset() b/c channeluserSpecified is not a true assessor
    private void Resetchanneluser() { channeluserSpecified = false; }
    
    /// <summary>
    /// Tag 2; an empty string assigned here still counts as present and is written with zero
    /// length.
    /// </summary>
    private string _channelname;
    [global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"channelname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string channelname
    {
      get { return _channelname ?? ""; }
      set { _channelname = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool channelnameSpecified
    {
      get { return _channelname != null; }
      set
      {
        if (value == (_channelname == null))
        {
          _channelname = value ? this.channelname : (string)null;
        }
      }
    }
    private bool ShouldSerializechannelname() { return channelnameSpecified; }
    // Reset() b/c channelnameSpecified is not a true assessor
    private void Resetchannelname() { channelnameSpecified = false; }
    
    /// <summary>
    /// Tag 3, with the same optional-string rules as the fields above.
    /// </summary>
    private string _paychannel;
    [global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"paychannel", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string paychannel
    {
      get { return _paychannel ?? ""; }
      set { _paychannel = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool paychannelSpecified
    {
      get { return _paychannel != null; }
      set
      {
        if (value == (_paychannel == null))
        {
          _paychannel = value ? this.paychannel : (string)null;
        }
      }
    }
    private bool ShouldSerializepaychannel() { return paychannelSpecified; }
    // Reset() b/c paychannelSpecified is not a true assessor
    private void Resetpaychannel() { paychannelSpecified = false; }
    
    /// <summary>
    /// The underscore is part of the member and schema name only; the binary form carries just tag
    /// 4.
    /// </summary>
    private string _account_type;
    [global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"account_type", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string account_type
    {
      get { return _account_type ?? ""; }
      set { _account_type = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool account_typeSpecified
    {
      get { return _account_type != null; }
      set
      {
        // Setting the flag to false drops any stored text, after which account_type reads "" and
        // tag 4 is no longer written.
        if (value == (_account_type == null))
        {
          _account_type = value ? this.account_type : (string)null;
        }
      }
    }
    private bool ShouldSerializeaccount_type() { return account_typeSpecified; }
    // Reset() b/c account_typeSpecified is not a true assessor
    private void Resetaccount_type() { account_typeSpecified = false; }
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
  /// <summary>
  /// A reply shaped exactly like the query reply: one optional integer under tag 1.
  /// </summary>
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MsgS2C_ACCOUNT_BindExec")]
  public class MsgS2C_ACCOUNT_BindExec : global::ProtoBuf.IExtensible
  {
    public MsgS2C_ACCOUNT_BindExec() {}
    
    /// <summary>
    /// Absent until assigned; after reading input that lacks tag 1, code returns 0 with
    /// codeSpecified false.
    /// </summary>
    private int? _code;
    [global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int code
    {
      get { return _code ?? default(int); }
      set { _code = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool codeSpecified
    {
      get { return _code != null; }
      set
      {
        if (value == (_code == null))
        {
          _code = value ? this.code : (int?)null;
        }
      }
    }
    private bool ShouldSerializecode() { return codeSpecified; }
    // Reset() b/c codeSpecified is not a true assessor
    private void Resetcode() { codeSpecified = false; }

    /// <summary>
    /// Lazily created store for unknown tags, shared by nothing outside this instance.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

  
}

#pragma warning restore 1591, 12202
