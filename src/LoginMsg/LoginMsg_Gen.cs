/*
 * Protobuf-net message contracts. Each class maps its properties to numbered protocol-buffer
 * fields, so an instance can be written to and read from the wire by protobuf-net. Each optional
 * field keeps a nullable backing value, so "never set" differs from a default value. The Specified
 * property, ShouldSerialize method and Reset method for a field all read or clear that one value,
 * and protobuf-net uses them to decide whether to write it. Required fields use plain backing
 * values with no presence tracking, and each class keeps its own store for fields it does not
 * declare.
 */
namespace LoginMsg
{

    #region ServAddr
    /// <summary>
    /// The ProtoContract name is the message name protobuf-net uses for schemas and type naming. It
    /// never goes on the wire, where only field numbers and values appear, so the numbers are what
    /// peers must agree on.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ServAddr")]
    public class ServAddr : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A null backing value means the field is absent. Any non-null string, including the empty
        /// string, counts as present and is written.
        /// </summary>
        private string _addr;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string addr
        {
            // The getter hides absence: an unset field reads as an empty string, so callers must
            // check addrSpecified to tell "absent" from "sent empty".
            get { return _addr ?? string.Empty; }
            set { _addr = value; }
        }
        /// <summary>
        /// XmlIgnore and Browsable(false) keep this presence flag out of XML serialization and
        /// property grids. It only mirrors whether _addr is null and has no storage of its own.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool addrSpecified
        {
            get { return _addr != null; }
            // The setter acts only when the requested state differs from the current one. With
            // _addr null, setting true passes the check (true == true) and stores this.addr, which
            // is string.Empty, so the field becomes present but empty. With _addr "x", setting
            // false passes and nulls it, while setting true keeps "x" unchanged.
            set { if (value == (_addr == null))_addr = value ? this.addr : null; }
        }
        /// <summary>
        /// protobuf-net finds this by its ShouldSerialize-plus-member-name pattern even though it
        /// is private, and skips writing field 1 when it returns false.
        /// </summary>
        private bool ShouldSerializeaddr() { return addrSpecified; }
        /// <summary>
        /// This is the matching Reset hook for the member. It returns the field to absent, exactly
        /// as setting addrSpecified to false does.
        /// </summary>
        private void Resetaddr() { addrSpecified = false; }

        /// <summary>
        /// Holds data for field numbers this class does not declare, so those fields can survive a
        /// read followed by a write. It stays null until first needed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// An explicit interface implementation, reachable only through IExtensible. The library
        /// helper fills the field through the ref argument, creating the store only when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region LimitAddr
    /// <summary>
    /// Field 1 follows the same presence pattern as ServAddr, and an optional signed integer is
    /// added in field 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"LimitAddr")]
    public class LimitAddr : global::ProtoBuf.IExtensible
    {
        private string _addr;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"addr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string addr
        {
            get { return _addr ?? string.Empty; }
            set { _addr = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool addrSpecified
        {
            get { return _addr != null; }
            set { if (value == (_addr == null))_addr = value ? this.addr : null; }
        }
        private bool ShouldSerializeaddr() { return addrSpecified; }
        private void Resetaddr() { addrSpecified = false; }

        private int? _timeout;
        /// <summary>
        /// ZigZag maps signed values to unsigned ones before varint encoding, so small negatives
        /// stay short: 0→0, -1→1, 1→2, -2→3. A peer must declare field 2 with the same zigzag
        /// encoding to read the value back correctly.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"timeout", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int timeout
        {
            // An absent timeout reads as 0, the same as a sent 0. Only timeoutSpecified tells them
            // apart.
            get { return _timeout ?? default(int); }
            set { _timeout = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool timeoutSpecified
        {
            get { return _timeout != null; }
            // The cast to int? gives both branches of the conditional the same type. Setting true
            // on an absent value stores 0, and setting false drops any value.
            set { if (value == (_timeout == null))_timeout = value ? this.timeout : (int?)null; }
        }
        private bool ShouldSerializetimeout() { return timeoutSpecified; }
        private void Resettimeout() { timeoutSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region MsgS2C_Error_ID
    /// <summary>
    /// Holds a single required integer with no presence tracking. Because IsRequired is true, field
    /// 1 is written even when errid is 0, which encodes as zigzag 0 in one byte.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2C_Error_ID")]
    public class MsgS2C_Error_ID : global::ProtoBuf.IExtensible
    {
        private int _errid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"errid", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int errid
        {
            // There is no fallback here, so errid is simply 0 until it is assigned or read from
            // the wire.
            get { return _errid; }
            set { _errid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region MsgS2C_Error_Str
    /// <summary>
    /// Holds one required string with no presence members, so field 1 is written on every
    /// serialization.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2C_Error_Str")]
    public class MsgS2C_Error_Str : global::ProtoBuf.IExtensible
    {
        private string _errstr;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"errstr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string errstr
        {
            // Unlike the optional strings in this file, this getter returns the raw backing value.
            // errstr is therefore null, not empty, until it is assigned or read.
            get { return _errstr; }
            set { _errstr = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region MsgL2S_LOGIN_BindAccount
    /// <summary>
    /// Holds two optional fields, a string in field 1 and a zigzag integer in field 2. Each has its
    /// own nullable backing value, so either one can be absent independently.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgL2S_LOGIN_BindAccount")]
    public class MsgL2S_LOGIN_BindAccount : global::ProtoBuf.IExtensible
    {
        private string _game_account;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"game_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string game_account
        {
            get { return _game_account ?? string.Empty; }
            set { _game_account = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool game_accountSpecified
        {
            get { return _game_account != null; }
            set { if (value == (_game_account == null))_game_account = value ? this.game_account : null; }
        }
        private bool ShouldSerializegame_account() { return game_accountSpecified; }
        private void Resetgame_account() { game_accountSpecified = false; }

        private int? _bind_result;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"bind_result", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int bind_result
        {
            // An absent bind_result reads as 0. Check bind_resultSpecified before treating 0 as a
            // received value.
            get { return _bind_result ?? default(int); }
            set { _bind_result = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool bind_resultSpecified
        {
            get { return _bind_result != null; }
            set { if (value == (_bind_result == null))_bind_result = value ? this.bind_result : (int?)null; }
        }
        private bool ShouldSerializebind_result() { return bind_resultSpecified; }
        private void Resetbind_result() { bind_resultSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region MsgS2L_LOGIN_BindAccount
    /// <summary>
    /// Holds six optional strings in fields 1 through 6, each tracked separately, so a message may
    /// carry any subset. Only non-null values are written, so after a round trip the unsent fields
    /// are null again and their getters return empty strings.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2L_LOGIN_BindAccount")]
    public class MsgS2L_LOGIN_BindAccount : global::ProtoBuf.IExtensible
    {
        private string _game_token;
        /// <summary>
        /// Assigning null through this setter clears presence just as game_tokenSpecified = false
        /// does, since presence is only the null check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"game_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string game_token
        {
            get { return _game_token ?? string.Empty; }
            set { _game_token = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool game_tokenSpecified
        {
            get { return _game_token != null; }
            set { if (value == (_game_token == null))_game_token = value ? this.game_token : null; }
        }
        private bool ShouldSerializegame_token() { return game_tokenSpecified; }
        private void Resetgame_token() { game_tokenSpecified = false; }

        private string _game_account;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"game_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string game_account
        {
            get { return _game_account ?? string.Empty; }
            set { _game_account = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool game_accountSpecified
        {
            get { return _game_account != null; }
            set { if (value == (_game_account == null))_game_account = value ? this.game_account : null; }
        }
        private bool ShouldSerializegame_account() { return game_accountSpecified; }
        private void Resetgame_account() { game_accountSpecified = false; }

        private string _org_channel_user;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"org_channel_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string org_channel_user
        {
            get { return _org_channel_user ?? string.Empty; }
            set { _org_channel_user = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool org_channel_userSpecified
        {
            get { return _org_channel_user != null; }
            set { if (value == (_org_channel_user == null))_org_channel_user = value ? this.org_channel_user : null; }
        }
        private bool ShouldSerializeorg_channel_user() { return org_channel_userSpecified; }
        private void Resetorg_channel_user() { org_channel_userSpecified = false; }

        private string _org_channel_name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"org_channel_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string org_channel_name
        {
            get { return _org_channel_name ?? string.Empty; }
            set { _org_channel_name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool org_channel_nameSpecified
        {
            get { return _org_channel_name != null; }
            set { if (value == (_org_channel_name == null))_org_channel_name = value ? this.org_channel_name : null; }
        }
        private bool ShouldSerializeorg_channel_name() { return org_channel_nameSpecified; }
        private void Resetorg_channel_name() { org_channel_nameSpecified = false; }

        /// <summary>
        /// Fields 5 and 6 repeat the pattern of fields 3 and 4. The ProtoMember numbers, not the
        /// property names, decide where each value lands on the wire. A property can be renamed
        /// without changing the encoding, but changing its number breaks peers.
        /// </summary>
        private string _new_channel_user;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"new_channel_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string new_channel_user
        {
            get { return _new_channel_user ?? string.Empty; }
            set { _new_channel_user = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool new_channel_userSpecified
        {
            get { return _new_channel_user != null; }
            set { if (value == (_new_channel_user == null))_new_channel_user = value ? this.new_channel_user : null; }
        }
        private bool ShouldSerializenew_channel_user() { return new_channel_userSpecified; }
        private void Resetnew_channel_user() { new_channel_userSpecified = false; }

        private string _new_channel_name;
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"new_channel_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string new_channel_name
        {
            get { return _new_channel_name ?? string.Empty; }
            set { _new_channel_name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool new_channel_nameSpecified
        {
            get { return _new_channel_name != null; }
            set { if (value == (_new_channel_name == null))_new_channel_name = value ? this.new_channel_name : null; }
        }
        private bool ShouldSerializenew_channel_name() { return new_channel_nameSpecified; }
        private void Resetnew_channel_name() { new_channel_nameSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region MsgC2L_LOGIN_Visitor
    /// <summary>
    /// Combines an optional string with an optional bool. The bool has nullable backing, so a sent
    /// false is distinct from an absent flag.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgC2L_LOGIN_Visitor")]
    public class MsgC2L_LOGIN_Visitor : global::ProtoBuf.IExtensible
    {
        private string _said;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"said", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string said
        {
            get { return _said ?? string.Empty; }
            set { _said = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool saidSpecified
        {
            get { return _said != null; }
            set { if (value == (_said == null))_said = value ? this.said : null; }
        }
        private bool ShouldSerializesaid() { return saidSpecified; }
        private void Resetsaid() { saidSpecified = false; }

        /// <summary>
        /// The bool? backing gives three states: null (absent), false and true. Only non-null
        /// values are written, as a varint of 0 or 1.
        /// </summary>
        private bool? _is_newplayer;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"is_newplayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool is_newplayer
        {
            // An absent flag reads as false, the same as a sent false. Check is_newplayerSpecified
            // to tell them apart.
            get { return _is_newplayer ?? default(bool); }
            set { _is_newplayer = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool is_newplayerSpecified
        {
            get { return _is_newplayer != null; }
            // Setting this to true while the flag is absent stores false, the getter's default,
            // not true. Assign is_newplayer directly to send true.
            set { if (value == (_is_newplayer == null))_is_newplayer = value ? this.is_newplayer : (bool?)null; }
        }
        private bool ShouldSerializeis_newplayer() { return is_newplayerSpecified; }
        private void Resetis_newplayer() { is_newplayerSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region MsgC2L_LOGIN_CDKey
    /// <summary>
    /// Holds three optional strings in fields 1 to 3, each with its own null-based presence, getter
    /// fallback and serialization hooks.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgC2L_LOGIN_CDKey")]
    public class MsgC2L_LOGIN_CDKey : global::ProtoBuf.IExtensible
    {
        private string _channel_user;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"channel_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string channel_user
        {
            get { return _channel_user ?? string.Empty; }
            set { _channel_user = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool channel_userSpecified
        {
            get { return _channel_user != null; }
            set { if (value == (_channel_user == null))_channel_user = value ? this.channel_user : null; }
        }
        private bool ShouldSerializechannel_user() { return channel_userSpecified; }
        private void Resetchannel_user() { channel_userSpecified = false; }

        private string _channel_name;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"channel_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string channel_name
        {
            get { return _channel_name ?? string.Empty; }
            set { _channel_name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool channel_nameSpecified
        {
            get { return _channel_name != null; }
            set { if (value == (_channel_name == null))_channel_name = value ? this.channel_name : null; }
        }
        private bool ShouldSerializechannel_name() { return channel_nameSpecified; }
        private void Resetchannel_name() { channel_nameSpecified = false; }

        private string _channel_path;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"channel_path", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string channel_path
        {
            get { return _channel_path ?? string.Empty; }
            set { _channel_path = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool channel_pathSpecified
        {
            get { return _channel_path != null; }
            set { if (value == (_channel_path == null))_channel_path = value ? this.channel_path : null; }
        }
        private bool ShouldSerializechannel_path() { return channel_pathSpecified; }
        private void Resetchannel_path() { channel_pathSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region MsgC2L_LOGIN_ReqGameServ
    /// <summary>
    /// Pairs a required gameid with an optional version string. Only the version carries presence
    /// members.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgC2L_LOGIN_ReqGameServ")]
    public class MsgC2L_LOGIN_ReqGameServ : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Because the field is required, gameid is always written. Like every integer field in
        /// this file, it uses zigzag encoding.
        /// </summary>
        private int _gameid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int gameid
        {
            get { return _gameid; }
            set { _gameid = value; }
        }
        private string _version;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"version", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string version
        {
            // An absent version reads as an empty string. versionSpecified shows whether it was
            // actually set or received.
            get { return _version ?? string.Empty; }
            set { _version = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool versionSpecified
        {
            get { return _version != null; }
            set { if (value == (_version == null))_version = value ? this.version : null; }
        }
        private bool ShouldSerializeversion() { return versionSpecified; }
        private void Resetversion() { versionSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region MsgL2C_LOGIN_GameServList
    /// <summary>
    /// Wraps one repeated field of nested GameServInfo entries and has no scalar fields of its own.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgL2C_LOGIN_GameServList")]
    public class MsgL2C_LOGIN_GameServList : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A nested contract, written as a length-delimited sub-message for each gslist entry. It
        /// keeps its own extension store, separate from the outer message's store.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"GameServInfo")]
        [global::System.Serializable]
        public class GameServInfo : global::ProtoBuf.IExtensible
        {
            private int _gameid;
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gameid", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
            public int gameid
            {
                get { return _gameid; }
                set { _gameid = value; }
            }
            private string _gamename;
            /// <summary>
            /// gamename is required, but its getter has no fallback, so an entry whose name was
            /// never set reads null here.
            /// </summary>
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"gamename", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string gamename
            {
                get { return _gamename; }
                set { _gamename = value; }
            }
            /// <summary>
            /// An optional state, tracked like the other optional integers. When absent it reads as
            /// 0, and stateSpecified shows whether it was sent.
            /// </summary>
            private int? _state;
            [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"state", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
            public int state
            {
                get { return _state ?? default(int); }
                set { _state = value; }
            }
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool stateSpecified
            {
                get { return _state != null; }
                set { if (value == (_state == null))_state = value ? this.state : (int?)null; }
            }
            private bool ShouldSerializestate() { return stateSpecified; }
            private void Resetstate() { stateSpecified = false; }

            private string _game_report;
            [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"game_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
            public string game_report
            {
                get { return _game_report ?? string.Empty; }
                set { _game_report = value; }
            }
            [global::System.Xml.Serialization.XmlIgnore]
            [global::System.ComponentModel.Browsable(false)]
            public bool game_reportSpecified
            {
                get { return _game_report != null; }
                set { if (value == (_game_report == null))_game_report = value ? this.game_report : null; }
            }
            private bool ShouldSerializegame_report() { return game_reportSpecified; }
            private void Resetgame_report() { game_reportSpecified = false; }

            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        }

        /// <summary>
        /// Because the field is readonly, the list is created once per instance and never replaced,
        /// so a reference taken from gslist stays valid. protobuf-net adds decoded entries to this
        /// existing list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MsgL2C_LOGIN_GameServList.GameServInfo> _gslist = new global::System.Collections.Generic.List<MsgL2C_LOGIN_GameServList.GameServInfo>();
        /// <summary>
        /// This field has no IsRequired and no presence members. An empty list writes nothing, and
        /// each element is written as its own field-1 record. Reading three records yields Count 3
        /// in wire order, and merging into a used instance appends to the entries already there.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"gslist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<MsgL2C_LOGIN_GameServList.GameServInfo> gslist
        {
            // The property is get-only, so callers change the contents with Add, Remove or Clear.
            // The list can never be set to null.
            get { return _gslist; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region MsgL2C_LOGIN_GameServInfo
    /// <summary>
    /// Holds three required fields, none with presence tracking, and writes all three on every
    /// serialization.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgL2C_LOGIN_GameServInfo")]
    public class MsgL2C_LOGIN_GameServInfo : global::ProtoBuf.IExtensible
    {
        private string _gameip;
        /// <summary>
        /// Required strings return the raw backing value, so gameip and token read null until they
        /// are set or decoded.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gameip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string gameip
        {
            get { return _gameip; }
            set { _gameip = value; }
        }
        private int _gameport;
        /// <summary>
        /// gameport is zigzag-encoded. For example, 8080 becomes the unsigned value 16160, which is
        /// below 16384 and so fits in a two-byte varint.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"gameport", DataFormat = global::ProtoBuf.DataFormat.ZigZag)]
        public int gameport
        {
            get { return _gameport; }
            set { _gameport = value; }
        }
        private string _token;
        /// <summary>
        /// The token getter also returns the raw backing value, with no empty-string fallback like
        /// the optional strings have.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string token
        {
            get { return _token; }
            set { _token = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region MsgL2S_LOGIN_CDKey
    /// <summary>
    /// Holds four optional strings in fields 1 to 4. These numbers belong to this message alone,
    /// even where a property name matches one in another message.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgL2S_LOGIN_CDKey")]
    public class MsgL2S_LOGIN_CDKey : global::ProtoBuf.IExtensible
    {
        private string _game_token;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"game_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string game_token
        {
            get { return _game_token ?? string.Empty; }
            set { _game_token = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool game_tokenSpecified
        {
            get { return _game_token != null; }
            set { if (value == (_game_token == null))_game_token = value ? this.game_token : null; }
        }
        private bool ShouldSerializegame_token() { return game_tokenSpecified; }
        private void Resetgame_token() { game_tokenSpecified = false; }

        private string _game_account;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"game_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string game_account
        {
            get { return _game_account ?? string.Empty; }
            set { _game_account = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool game_accountSpecified
        {
            get { return _game_account != null; }
            set { if (value == (_game_account == null))_game_account = value ? this.game_account : null; }
        }
        private bool ShouldSerializegame_account() { return game_accountSpecified; }
        private void Resetgame_account() { game_accountSpecified = false; }

        /// <summary>
        /// An absent channel_user reads as an empty string. Only channel_userSpecified shows
        /// whether it was sent.
        /// </summary>
        private string _channel_user;
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"channel_user", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string channel_user
        {
            get { return _channel_user ?? string.Empty; }
            set { _channel_user = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool channel_userSpecified
        {
            get { return _channel_user != null; }
            set { if (value == (_channel_user == null))_channel_user = value ? this.channel_user : null; }
        }
        private bool ShouldSerializechannel_user() { return channel_userSpecified; }
        private void Resetchannel_user() { channel_userSpecified = false; }

        private string _channel_name;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"channel_name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string channel_name
        {
            get { return _channel_name ?? string.Empty; }
            set { _channel_name = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool channel_nameSpecified
        {
            get { return _channel_name != null; }
            set { if (value == (_channel_name == null))_channel_name = value ? this.channel_name : null; }
        }
        private bool ShouldSerializechannel_name() { return channel_nameSpecified; }
        private void Resetchannel_name() { channel_nameSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion
    #region MsgL2S_LOGIN_KickOut
    /// <summary>
    /// Holds a single optional string. An instance with nothing set and no extension data
    /// serializes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgL2S_LOGIN_KickOut")]
    public class MsgL2S_LOGIN_KickOut : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// As in the other messages, game_token reads empty when absent, and presence depends only
        /// on whether the backing value is null.
        /// </summary>
        private string _game_token;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"game_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string game_token
        {
            get { return _game_token ?? string.Empty; }
            set { _game_token = value; }
        }
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool game_tokenSpecified
        {
            get { return _game_token != null; }
            set { if (value == (_game_token == null))_game_token = value ? this.game_token : null; }
        }
        private bool ShouldSerializegame_token() { return game_tokenSpecified; }
        private void Resetgame_token() { game_tokenSpecified = false; }

        /// <summary>
        /// Fields that this class does not declare stay in this store, and none of the typed
        /// properties above read from it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    #endregion

}
