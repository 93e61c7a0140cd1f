/*
 * Defines protobuf-net message contracts for goods, skill, title, gem, equipment relive, depot
 * pickup and friend exchanges. Each class only holds data and exposes it through properties. Every
 * class implements IExtensible and keeps an extension object, so fields this contract does not
 * know survive a read and a rewrite. Optional scalars and strings pair a nullable backing field
 * with a Specified flag and ShouldSerialize/Reset hooks, which keeps "absent" apart from "default"
 * even though the getter returns the default in both cases. Required members are bare fields with
 * no presence tracking, and repeated members are getter-only lists that are filled in place.
 */
namespace GameMsg
{

    /// <summary>
    /// Carries two identifiers and an optional goods object, all on optional tags, so a freshly
    /// built instance writes no fields at all.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2D_Goods_Update")]
    public class MsgS2D_Goods_Update : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Null means the field is absent. The public getter hides this by returning an empty
        /// string, so playerguidSpecified is the only way to tell unset from empty.
        /// </summary>
        private string _playerguid;

        private string _goodsguid;

        private global::GameDef.Goods _goods;

        /// <summary>
        /// Storage for unknown-field data read from the wire; it stays null until
        /// GetExtensionObject is asked to create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        
        /// <summary>
        /// Explicit IExtensible member called by protobuf-net. The library helper allocates the
        /// extension store into the ref field only when createIfMissing is true, so reading a
        /// message with no unknown fields leaves it null.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// Tag 1 is optional. Assigning any non-null value, including an empty string, marks it
        /// present and it is written. Assigning null marks it absent again.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get
            {
                return _playerguid ?? string.Empty;
            }

            set
            {
                _playerguid = value;
            }
        }

        /// <summary>
        /// Reports presence straight from the backing field. XmlIgnore and Browsable(false) keep
        /// this flag out of XML output and property grids, so only the value itself shows there.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool playerguidSpecified
        {
            get
            {
                return _playerguid != null;
            }
            set
            {
                // Acts only when the requested state differs from the current one. Setting true on
                // an absent field stores the getter's fallback, so _playerguid becomes "" and an
                // empty tag is sent. Setting false on a present field drops it to null. If the
                // states already match, nothing changes, so setting true never overwrites an
                // existing value.
                if (value == (_playerguid == null))
                    _playerguid = value
       ? playerguid
        : (string)null;
            }
        }

        /// <summary>
        /// Name-matched hook that protobuf-net and component-model tooling look up to decide
        /// whether tag 1 is emitted; it simply mirrors the Specified flag.
        /// </summary>
        private bool ShouldSerializeplayerguid() => playerguidSpecified;

        /// <summary>
        /// Name-matched reset hook. It routes through the Specified setter, which nulls the field
        /// only if it was set.
        /// </summary>
        private void Resetplayerguid() => playerguidSpecified = false;

        

        /// <summary>
        /// Same presence rules as playerguid, on tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"goodsguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string goodsguid
        {
            get
            {
                return _goodsguid ?? string.Empty;
            }

            set
            {
                _goodsguid = value;
            }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool goodsguidSpecified
        {
            get
            {
                return _goodsguid != null;
            }
            set
            {
                // Example: after goodsguid = "x", setting goodsguidSpecified = true is a no-op
                // because true == (false) is false, so "x" is kept. Setting it to false then
                // stores null and the getter returns "".
                if (value == (_goodsguid == null))
                    _goodsguid = value
       ? goodsguid
        : (string)null;
            }
        }

        private bool ShouldSerializegoodsguid() => goodsguidSpecified;

        private void Resetgoodsguid() => goodsguidSpecified = false;

        

        /// <summary>
        /// No Specified flag here: a null reference is the absent state, and DefaultValue(null)
        /// records null as the default, so an unset goods writes nothing.
        /// </summary>
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::GameDef.Goods goods
        {
            get
            {
                return _goods;
            }

            set
            {
                _goods = value;
            }
        }
    }

    /// <summary>
    /// Sends a batch of goods objects as repeated tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2C_Goods_Add")]
    public class MsgS2C_Goods_Add : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Readonly and created up front, so the list is never null. Deserialization adds into this
        /// same instance instead of replacing it, and an empty list writes nothing.
        /// </summary>
        private readonly global::System.Collections.Generic.List<GameDef.Goods> _goods = new global::System.Collections.Generic.List<GameDef.Goods>();

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// No setter, so callers fill the message through Add or AddRange on the returned list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name = @"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<GameDef.Goods> goods
        {
            get
            {
                return _goods;
            }

        }
    }

    /// <summary>
    /// Unlike the update message, both members are required and have no presence tracking. The
    /// getters return whatever is stored, including null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2D_Goods_Add")]
    public class MsgS2D_Goods_Add : global::ProtoBuf.IExtensible
    {

        private string _playerguid;

        private global::GameDef.Goods _goods;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// IsRequired = true tells protobuf-net the tag is always present. There is no Specified
        /// flag or ShouldSerialize hook, and the getter does not substitute an empty string for
        /// null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get
            {
                return _playerguid;
            }

            set
            {
                _playerguid = value;
            }
        }

        /// <summary>
        /// Required tag 2 holding one goods object; it is the counterpart of the optional goods
        /// member on the update message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::GameDef.Goods goods
        {
            get
            {
                return _goods;
            }

            set
            {
                _goods = value;
            }
        }
    }

    /// <summary>
    /// Names a single goods item by its identifier in required tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2C_Goods_Del")]
    public class MsgS2C_Goods_Del : global::ProtoBuf.IExtensible
    {

        private string _goodsguid;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"goodsguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string goodsguid
        {
            get
            {
                return _goodsguid;
            }

            set
            {
                _goodsguid = value;
            }
        }
    }

    /// <summary>
    /// Pairs a player identifier with a goods identifier, both required, on tags 1 and 2.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2D_Goods_Del")]
    public class MsgS2D_Goods_Del : global::ProtoBuf.IExtensible
    {

        private string _playerguid;

        private string _goodsguid;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get
            {
                return _playerguid;
            }

            set
            {
                _playerguid = value;
            }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"goodsguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string goodsguid
        {
            get
            {
                return _goodsguid;
            }

            set
            {
                _goodsguid = value;
            }
        }
    }

    /// <summary>
    /// Mixes a required id with an optional position, so only the position carries presence
    /// tracking.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgC2S_Skill_Change")]
    public class MsgC2S_Skill_Change : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Plain uint: a required field has no absent state, and 0 is an ordinary stored value.
        /// </summary>
        private uint _skillid;

        /// <summary>
        /// Nullable so that an unsent position can be told apart from position 0.
        /// </summary>
        private uint? _skillpos;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// TwosComplement on a uint gives the standard unsigned varint encoding, not zigzag. For
        /// example, 300 is written as the two bytes 0xAC 0x02.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"skillid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint skillid
        {
            get
            {
                return _skillid;
            }

            set
            {
                _skillid = value;
            }
        }

        /// <summary>
        /// The getter returns 0 when absent. Assigning 0 still marks the field present, so skillpos
        /// = 0 sends an explicit 0, while never assigning it sends nothing.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"skillpos", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint skillpos
        {
            get
            {
                return _skillpos?? 0u;
            }

            set
            {
                _skillpos = value;
            }
        }

        /// <summary>
        /// Example: on a new message, skillposSpecified = true stores 0u, the getter's fallback,
        /// and marks it present. Doing skillpos = 5 and then skillposSpecified = false resets the
        /// backing field to null, and the getter reports 0 again.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool skillposSpecified
        {
            get
            {
                return _skillpos != null;
            }
            set
            {
                if (value == (_skillpos == null))
                    _skillpos = value
       ? skillpos
        : (uint?)null;
            }
        }

        /// <summary>
        /// Tag 2 is written only while _skillpos holds a value.
        /// </summary>
        private bool ShouldSerializeskillpos() => skillposSpecified;

        /// <summary>
        /// Clears the position back to the unsent state.
        /// </summary>
        private void Resetskillpos() => skillposSpecified = false;

        

    }

    /// <summary>
    /// Carries one optional title id. When it is unset, the message writes no fields and readers
    /// see title_id as 0.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgC2S_Title_Change")]
    public class MsgC2S_Title_Change : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Null marks the id as unsent; any assigned value, 0 included, makes it present.
        /// </summary>
        private uint? _title_id;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint title_id
        {
            get
            {
                return _title_id?? 0u;
            }

            set
            {
                _title_id = value;
            }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool title_idSpecified
        {
            get
            {
                return _title_id != null;
            }
            set
            {
                // Same toggle rule as the other Specified setters: true on an absent id stores 0u,
                // false on a present id clears it, and a matching state changes nothing.
                if (value == (_title_id == null))
                    _title_id = value
       ? title_id
        : (uint?)null;
            }
        }

        private bool ShouldSerializetitle_id() => title_idSpecified;

        private void Resettitle_id() => title_idSpecified = false;

        

    }

    /// <summary>
    /// Same shape, tag and format as the request-side title message. Contract names do not appear
    /// on the wire, so the two encode to identical bytes for the same value.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2C_Title_Change")]
    public class MsgS2C_Title_Change : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Null marks the id as unsent, and the getter then returns 0.
        /// </summary>
        private uint? _title_id;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"title_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint title_id
        {
            get
            {
                return _title_id?? 0u;
            }

            set
            {
                _title_id = value;
            }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool title_idSpecified
        {
            get
            {
                return _title_id != null;
            }
            set
            {
                if (value == (_title_id == null))
                    _title_id = value
       ? title_id
        : (uint?)null;
            }
        }

        private bool ShouldSerializetitle_id() => title_idSpecified;

        private void Resettitle_id() => title_idSpecified = false;

        

    }

    /// <summary>
    /// A single required gem id on tag 1, encoded as an unsigned varint.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgC2S_GEM_SyntByGold")]
    public class MsgC2S_GEM_SyntByGold : global::ProtoBuf.IExtensible
    {

        private uint _gemid;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gemid
        {
            get
            {
                return _gemid;
            }

            set
            {
                _gemid = value;
            }
        }
    }

    /// <summary>
    /// Adds a required count on tag 2 to the gem id. Both are plain uints, so any value, 0
    /// included, is stored and sent as given.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgC2S_GEM_SyntByDiam")]
    public class MsgC2S_GEM_SyntByDiam : global::ProtoBuf.IExtensible
    {

        private uint _gemid;

        private uint _gemnum;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gemid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gemid
        {
            get
            {
                return _gemid;
            }

            set
            {
                _gemid = value;
            }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"gemnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint gemnum
        {
            get
            {
                return _gemnum;
            }

            set
            {
                _gemnum = value;
            }
        }
    }

    /// <summary>
    /// One optional cost value. costdiam reads 0 both when it is absent and when it was set to 0,
    /// so check costdiamSpecified to tell these apart.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2C_GEM_SyntOpen")]
    public class MsgS2C_GEM_SyntOpen : global::ProtoBuf.IExtensible
    {

        private uint? _costdiam;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"costdiam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint costdiam
        {
            get
            {
                return _costdiam?? 0u;
            }

            set
            {
                _costdiam = value;
            }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool costdiamSpecified
        {
            get
            {
                return _costdiam != null;
            }
            set
            {
                // Setting true here on an absent cost stores 0u, so the message then sends an
                // explicit zero cost rather than none.
                if (value == (_costdiam == null))
                    _costdiam = value
       ? costdiam
        : (uint?)null;
            }
        }

        private bool ShouldSerializecostdiam() => costdiamSpecified;

        private void Resetcostdiam() => costdiamSpecified = false;

        

    }

    /// <summary>
    /// Two independent optional costs on tags 1 and 2. Each has its own presence flag, so either
    /// can be sent without the other.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2C_Equip_ReliveOpen")]
    public class MsgS2C_Equip_ReliveOpen : global::ProtoBuf.IExtensible
    {

        /// <summary>
        /// Null while tag 1 is unsent.
        /// </summary>
        private uint? _reliveone_diam;

        /// <summary>
        /// Null while tag 2 is unsent; it is tracked separately from _reliveone_diam.
        /// </summary>
        private uint? _reliveall_glod;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"reliveone_diam", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint reliveone_diam
        {
            get
            {
                return _reliveone_diam?? 0u;
            }

            set
            {
                _reliveone_diam = value;
            }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool reliveone_diamSpecified
        {
            get
            {
                return _reliveone_diam != null;
            }
            set
            {
                if (value == (_reliveone_diam == null))
                    _reliveone_diam = value
       ? reliveone_diam
        : (uint?)null;
            }
        }

        private bool ShouldSerializereliveone_diam() => reliveone_diamSpecified;

        private void Resetreliveone_diam() => reliveone_diamSpecified = false;

        

        /// <summary>
        /// Tag 2 follows the same rules as tag 1: assignment marks it present, and the getter falls
        /// back to 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"reliveall_glod", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint reliveall_glod
        {
            get
            {
                return _reliveall_glod?? 0u;
            }

            set
            {
                _reliveall_glod = value;
            }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool reliveall_glodSpecified
        {
            get
            {
                return _reliveall_glod != null;
            }
            set
            {
                // Clearing this flag leaves reliveone_diam untouched, because the two values share
                // no state.
                if (value == (_reliveall_glod == null))
                    _reliveall_glod = value
       ? reliveall_glod
        : (uint?)null;
            }
        }

        private bool ShouldSerializereliveall_glod() => reliveall_glodSpecified;

        private void Resetreliveall_glod() => reliveall_glodSpecified = false;

        

    }

    /// <summary>
    /// Three required members: a container number, an equipment identifier and an attribute index.
    /// None of them has presence tracking.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgC2S_Equip_ReliveOne")]
    public class MsgC2S_Equip_ReliveOne : global::ProtoBuf.IExtensible
    {

        private uint _equipcontainer;

        private string _equipguid;

        private uint _attrindex;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equipcontainer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint equipcontainer
        {
            get
            {
                return _equipcontainer;
            }

            set
            {
                _equipcontainer = value;
            }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"equipguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string equipguid
        {
            get
            {
                return _equipguid;
            }

            set
            {
                _equipguid = value;
            }
        }

        /// <summary>
        /// Stored as given; the message does not check it against any range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"attrindex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint attrindex
        {
            get
            {
                return _attrindex;
            }

            set
            {
                _attrindex = value;
            }
        }
    }

    /// <summary>
    /// Uses the same first two tags as the single-attribute variant but has no attrindex. A
    /// ReliveOne payload read as this type therefore keeps tag 3 in the extension object instead of
    /// losing it.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgC2S_Equip_ReliveAll")]
    public class MsgC2S_Equip_ReliveAll : global::ProtoBuf.IExtensible
    {

        private uint _equipcontainer;

        private string _equipguid;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"equipcontainer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public uint equipcontainer
        {
            get
            {
                return _equipcontainer;
            }

            set
            {
                _equipcontainer = value;
            }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"equipguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string equipguid
        {
            get
            {
                return _equipguid;
            }

            set
            {
                _equipguid = value;
            }
        }
    }

    /// <summary>
    /// Request carrying one optional goods identifier, a single string as opposed to the list in
    /// the matching reply.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgC2S_Goods_DepotPickup")]
    public class MsgC2S_Goods_DepotPickup : global::ProtoBuf.IExtensible
    {

        private string _goodsguid;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        /// <summary>
        /// Optional tag 1. An unset identifier reads as "", so check goodsguidSpecified before
        /// treating "" as a real id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"goodsguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string goodsguid
        {
            get
            {
                return _goodsguid ?? string.Empty;
            }

            set
            {
                _goodsguid = value;
            }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool goodsguidSpecified
        {
            get
            {
                return _goodsguid != null;
            }
            set
            {
                if (value == (_goodsguid == null))
                    _goodsguid = value
       ? goodsguid
        : (string)null;
            }
        }

        private bool ShouldSerializegoodsguid() => goodsguidSpecified;

        private void Resetgoodsguid() => goodsguidSpecified = false;

        

    }

    /// <summary>
    /// Returns goods identifiers as repeated tag 1 in a getter-only list.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2C_Goods_DepotPickup")]
    public class MsgS2C_Goods_DepotPickup : global::ProtoBuf.IExtensible
    {

        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Never null. Each string added becomes one tag 1 entry on the wire, in list order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _goodsguid = new global::System.Collections.Generic.List<string>();

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, Name = @"goodsguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> goodsguid
        {
            get
            {
                return _goodsguid;
            }

        }
    }

    /// <summary>
    /// Holds only an optional player identifier on tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2D_Friend_ReqFriendList")]
    public class MsgS2D_Friend_ReqFriendList : global::ProtoBuf.IExtensible
    {

        private string _playerguid;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get
            {
                return _playerguid ?? string.Empty;
            }

            set
            {
                _playerguid = value;
            }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool playerguidSpecified
        {
            get
            {
                return _playerguid != null;
            }
            set
            {
                if (value == (_playerguid == null))
                    _playerguid = value
       ? playerguid
        : (string)null;
            }
        }

        private bool ShouldSerializeplayerguid() => playerguidSpecified;

        private void Resetplayerguid() => playerguidSpecified = false;

        

    }

    /// <summary>
    /// An optional player identifier on tag 1, plus two optional list objects on tags 2 and 3. Each
    /// list object is absent when null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgD2S_Friend_AnsFriendList")]
    public class MsgD2S_Friend_AnsFriendList : global::ProtoBuf.IExtensible
    {

        private string _playerguid;

        /// <summary>
        /// The explicit null initializer matches the DefaultValue(null) on the property, so an
        /// unset list is never written.
        /// </summary>
        private global::GameDef.GSFriendList _friendlist = null;

        private global::GameDef.LinkmanList _requestlist = null;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get
            {
                return _playerguid ?? string.Empty;
            }

            set
            {
                _playerguid = value;
            }
        }

        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool playerguidSpecified
        {
            get
            {
                return _playerguid != null;
            }
            set
            {
                if (value == (_playerguid == null))
                    _playerguid = value
       ? playerguid
        : (string)null;
            }
        }

        private bool ShouldSerializeplayerguid() => playerguidSpecified;

        private void Resetplayerguid() => playerguidSpecified = false;

        

        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"friendlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::GameDef.GSFriendList friendlist
        {
            get
            {
                return _friendlist;
            }

            set
            {
                _friendlist = value;
            }
        }

        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"requestlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::GameDef.LinkmanList requestlist
        {
            get
            {
                return _requestlist;
            }

            set
            {
                _requestlist = value;
            }
        }
    }

    /// <summary>
    /// Drops the player identifier and adds backlist. The tags also shift: friendlist and
    /// requestlist sit on 1 and 2 here but on 2 and 3 in the other answer type, so moving data
    /// between the two means copying members, not reusing bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2C_Friend_AnsFriendList")]
    public class MsgS2C_Friend_AnsFriendList : global::ProtoBuf.IExtensible
    {

        private global::GameDef.GSFriendList _friendlist = null;

        private global::GameDef.LinkmanList _requestlist = null;

        private global::GameDef.LinkmanList _backlist = null;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::System.ComponentModel.DefaultValue(null)]
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"friendlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::GameDef.GSFriendList friendlist
        {
            get
            {
                return _friendlist;
            }

            set
            {
                _friendlist = value;
            }
        }

        /// <summary>
        /// Tag 2 here, where the same member is tag 3 in the other answer type.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"requestlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::GameDef.LinkmanList requestlist
        {
            get
            {
                return _requestlist;
            }

            set
            {
                _requestlist = value;
            }
        }

        /// <summary>
        /// Tag 3 holds a third LinkmanList, written only when it is non-null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"backlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public global::GameDef.LinkmanList backlist
        {
            get
            {
                return _backlist;
            }

            set
            {
                _backlist = value;
            }
        }
    }

    /// <summary>
    /// Asks about one friend, given by a required identifier.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgC2S_Friend_View")]
    public class MsgC2S_Friend_View : global::ProtoBuf.IExtensible
    {

        private string _friendguid;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string friendguid
        {
            get
            {
                return _friendguid;
            }

            set
            {
                _friendguid = value;
            }
        }
    }

    /// <summary>
    /// Returns one required Linkman record.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2C_Friend_View")]
    public class MsgS2C_Friend_View : global::ProtoBuf.IExtensible
    {

        private global::GameDef.Linkman _linkman;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"linkman", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::GameDef.Linkman linkman
        {
            get
            {
                return _linkman;
            }

            set
            {
                _linkman = value;
            }
        }
    }

    /// <summary>
    /// Same single required string on tag 1 as the view request, so the two encode identically;
    /// only the contract name differs.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgC2S_Friend_Update")]
    public class MsgC2S_Friend_Update : global::ProtoBuf.IExtensible
    {

        private string _friendguid;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"friendguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string friendguid
        {
            get
            {
                return _friendguid;
            }

            set
            {
                _friendguid = value;
            }
        }
    }

    /// <summary>
    /// Same layout as the view reply: one required Linkman on tag 1.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"MsgS2C_Friend_Update")]
    public class MsgS2C_Friend_Update : global::ProtoBuf.IExtensible
    {

        private global::GameDef.Linkman _linkman;

        private global::ProtoBuf.IExtension extensionObject;

        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"linkman", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::GameDef.Linkman linkman
        {
            get
            {
                return _linkman;
            }

            set
            {
                _linkman = value;
            }
        }
    }
}
