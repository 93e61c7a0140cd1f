/*
 * Declares protobuf-net message contracts for a login service: a CD-key login and logout, a
 * game-server assignment, and a CD-key bind request with a reply that adds a code. Each class is a
 * plain data holder that the serializer reads and writes by field number, and no class calls
 * another. Optional fields keep a nullable backing field so that a missing value can be told apart
 * from an empty one. The getter hides null behind a default, the matching Specified property
 * reports and toggles presence, and the ShouldSerialize/Reset pair lets the serializer skip
 * missing fields. Every class also holds a store for unknown fields.
 */
namespace LoginMsg
{
    #region MsgS2L_LOGIN_CDKey
    /// <summary>
    /// The contract name sets the message's type name in the schema. On the wire, data is matched
    /// by the field numbers on the members, not by property names, so changing a number breaks
    /// compatibility with peers that use the old one.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2L_LOGIN_CDKey")]
    public class MsgS2L_LOGIN_CDKey : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Null means the field was never set or has been cleared, and the public getter never
        /// exposes that null.
        /// </summary>
        private string _game_token;
        private string _game_account;
        /// <summary>
        /// A lazily created store for fields read from the wire that this class does not declare,
        /// kept so they survive re-serialization. It stays null until it is first needed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"game_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string game_token
        {
            // Because a missing value reads as an empty string here, callers cannot tell a missing
            // value from an explicit empty one through this getter. They must use
            // game_tokenSpecified for that.
            get { return _game_token ?? string.Empty; }
            set { _game_token = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool game_tokenSpecified
        {
            get { return _game_token != null; }
            set
            {
                // The setter acts only when the requested state differs from the current one. With
                // _game_token null, setting true gives true == true, so the field takes the
                // getter's value, an empty string, and will now be sent. Setting false while it
                // holds "abc" gives false == false and clears it to null. Setting true while it
                // holds "abc" changes nothing.
                if (value == (_game_token == null))
                    _game_token = value ? this.game_token : (string) null;
            }
        }

        /// <summary>
        /// protobuf-net finds ShouldSerialize&lt;member&gt; and Reset&lt;member&gt; by naming
        /// convention. The first decides whether field 1 is written and the second returns the
        /// field to the missing state.
        /// </summary>
        private bool ShouldSerializegame_token() { return game_tokenSpecified; }
        private void Resetgame_token() { game_tokenSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"game_account", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
            set
            {
                // Follows the same toggle rule as game_tokenSpecified: true on a missing account
                // stores an empty string, and false clears the field to null.
                if (value == (_game_account == null))
                    _game_account = value ? this.game_account : (string) null;
            }
        }

        private bool ShouldSerializegame_account() { return game_accountSpecified; }
        private void Resetgame_account() { game_accountSpecified = false; }

        #region Implementation of IExtensible

        /// <summary>
        /// This is an explicit interface implementation, so the method is only reachable through
        /// IExtensible. Extensible.GetExtensionObject creates the store through the ref field when
        /// createIfMissing is true.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        #endregion
    }

    #endregion

    #region MsgS2L_LOGOUT_CDKey
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2L_LOGOUT_CDKey")]
    public class MsgS2L_LOGOUT_CDKey : global::ProtoBuf.IExtensible
    {
        private string _game_token;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// This field is required. Its getter returns the raw field, so an unset token reads as
        /// null here rather than as the empty string that the login message's optional token gives.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"game_token", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string game_token
        {
            get { return _game_token; }
            set { _game_token = value; }
        }

        #region Implementation of IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        #endregion
    }

    #endregion

    #region MsgS2L_LOGIN_Game
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2L_LOGIN_Game")]
    public class MsgS2L_LOGIN_Game : global::ProtoBuf.IExtensible
    {
        private string _gsname;
        private string _gsaddr;
        /// <summary>
        /// A plain int with no presence tracking, which reads as 0 until it is assigned.
        /// </summary>
        private int _gsport;
        private string _game_report;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// The name, address and port are all required and have no Specified companions, so they
        /// carry no presence flag and are written without a ShouldSerialize check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"gsname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string gsname
        {
            get { return _gsname; }
            set { _gsname = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"gsaddr", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string gsaddr
        {
            get { return _gsaddr; }
            set { _gsaddr = value; }
        }

        /// <summary>
        /// TwosComplement writes the int as a standard varint, so a negative port would take ten
        /// bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"gsport", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gsport
        {
            get { return _gsport; }
            set { _gsport = value; }
        }

        /// <summary>
        /// Unlike the three fields before it, this one is optional, so it follows the null-backed
        /// presence pattern.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"game_report", DataFormat = global::ProtoBuf.DataFormat.Default)]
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
            set
            {
                // Setting true on a missing report stores an empty string and marks it present,
                // while setting false drops any existing text.
                if (value == (_game_report == null))
                    _game_report = value ? this.game_report : (string) null;
            }
        }

        private bool ShouldSerializegame_report(){ return game_reportSpecified; }
        private void Resetgame_report(){ game_reportSpecified = false; }

        #region Implementation of IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        #endregion
    }


    #endregion

    #region MsgS2L_LOGIN_CDKeyBind
    /// <summary>
    /// Carries the same three optional fields, with the same numbers 1–3, as
    /// MsgL2S_LOGIN_CDKeyBind. The L2S message adds field 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2L_LOGIN_CDKeyBind")]
    public class MsgS2L_LOGIN_CDKeyBind : global::ProtoBuf.IExtensible
    {
        private string _account;
        private string _userid;
        private string _laber;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get { return _account ?? string.Empty; }
            set { _account = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool accountSpecified
        {
            get { return _account != null; }
            set {
                // Setting true on a missing account marks it present as an empty string, while
                // setting false clears it.
                if (value == (_account == null))
                    _account = value ? this.account : (string) null;
            }
        }

        private bool ShouldSerializeaccount() { return accountSpecified; }
        private void Resetaccount() { accountSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userid
        {
            get { return _userid ?? string.Empty; }
            set { _userid = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool useridSpecified
        {
            get { return _userid != null; }
            set
            {
                // Setting true on a missing userid marks it present as an empty string, while
                // setting false clears it.
                if (value == (_userid == null))
                    _userid = value ? this.userid : (string) null;
            }
        }

        private bool ShouldSerializeuserid() { return useridSpecified; }
        private void Resetuserid() { useridSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"laber", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string laber
        {
            get { return _laber ?? string.Empty; }
            set { _laber = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool laberSpecified
        {
            get { return _laber != null; }
            set
            {
                // Setting true on a missing laber marks it present as an empty string, while
                // setting false clears it.
                if (value == (_laber == null))
                    _laber = value ? this.laber : (string) null;
            }
        }

        private bool ShouldSerializelaber() { return laberSpecified; }
        private void Resetlaber(){ laberSpecified = false; }

        #region Implementation of IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        #endregion
    }

    #endregion

    #region MsgL2S_LOGIN_CDKeyBind
    /// <summary>
    /// Repeats the three fields of MsgS2L_LOGIN_CDKeyBind under the same numbers and adds an
    /// optional integer code as field 4.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgL2S_LOGIN_CDKeyBind")]
    public class MsgL2S_LOGIN_CDKeyBind : global::ProtoBuf.IExtensible
    {
        private string _account;
        private string _userid;
        private string _laber;
        /// <summary>
        /// Stored as nullable so that a missing code is distinct from a code of 0.
        /// </summary>
        private int? _code;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"account", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string account
        {
            get { return _account ?? string.Empty; }
            set { _account = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool accountSpecified
        {
            get { return _account != null; }
            set
            {
                if (value == (_account == null))
                    _account = value ? this.account : (string) null;
            }
        }

        private bool ShouldSerializeaccount() { return accountSpecified; }
        private void Resetaccount() { accountSpecified = false; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"userid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string userid
        {
            get { return _userid ?? string.Empty; }
            set { _userid = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool useridSpecified
        {
            get { return _userid != null; }
            set
            {
                if (value == (_userid == null))
                    _userid = value ? this.userid : (string) null;
            }
        }

        private bool ShouldSerializeuserid() { return useridSpecified; }
        private void Resetuserid() { useridSpecified = false; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"laber", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string laber
        {
            get { return _laber ?? string.Empty; }
            set { _laber = value; }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool laberSpecified
        {
            get { return _laber != null; }
            set
            {
                if (value == (_laber == null))
                    _laber = value ? this.laber : (string) null;
            }
        }

        private bool ShouldSerializelaber() { return laberSpecified; }
        private void Resetlaber() { laberSpecified = false; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"code", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int code
        {
            // A missing code reads as 0, the same as an explicit 0, so check codeSpecified to tell
            // them apart.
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
                // Setting true on a missing code stores 0 and marks it present, so 0 is then
                // written as field 4. Setting false clears it, and setting true on an existing
                // code keeps its value.
                if (value == (_code == null))
                    _code = value ? this.code : (int?) null;
            }
        }

        /// <summary>
        /// When this returns false, field 4 is left out entirely, and a reader that sees no code
        /// gets 0 from the getter.
        /// </summary>
        private bool ShouldSerializecode() { return codeSpecified; }
        private void Resetcode() { codeSpecified = false; }

        #region Implementation of IExtensible

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

        #endregion
    }

    #endregion
}
