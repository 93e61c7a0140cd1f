/*
 * Declares the protobuf-net messages for the rob feature. There are client/server request and
 * reply pairs for loading rob data, starting and ending a rob, refreshing targets, refreshing rob
 * times and changing teammers. There are also server pushes (Update, DelReport, BeingRob) and one
 * S->D message. All classes follow the same rules: required scalars are always written; optional
 * ones sit in nullable backing fields whose Specified flags and ShouldSerialize methods decide
 * whether they go out; and repeated fields are get-only lists filled in place. None of the classes
 * check values or the order of calls; that is left to the code that handles them.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

namespace GameMsg
{    //C->S
    /// <summary>
    /// The contract Name is what schema tools see, but the wire carries only tag numbers. Renaming
    /// the class or its properties leaves existing data readable; changing a tag does not.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Rob_RequestData")]
    [global::System.Serializable]
    public class MsgC2S_Rob_RequestData : global::ProtoBuf.IExtensible
    {
        public MsgC2S_Rob_RequestData() {}
        
        private string _playerguid;
        /// <summary>
        /// Unlike the optional strings further down, this getter has no ?? fallback, so it returns
        /// whatever was stored, null included.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// Each class has its own extension slot. Fields with tags it does not know are kept there
        /// and written back, so extra fields from a peer are not lost when this side sends the
        /// message on.
        /// </summary>
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    //S->C
    [global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Rob_PlayerRobData")]
    [global::System.Serializable]
    public class MsgS2C_Rob_PlayerRobData : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries the player's rob state in one reply. The counters at tags 2–7 and 11–12 are
        /// required ints, beingrobrecord is a repeated list, and robtarget and teammer are optional
        /// nested messages that may be null.
        /// </summary>
        public MsgS2C_Rob_PlayerRobData() {}
        
        private string _playerguid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }
        private int _leftprotecttime;
        /// <summary>
        /// TwosComplement writes the int as a plain varint without zigzag. Small non-negative
        /// values take one or two bytes, but any negative value, for example -1, takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leftprotecttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leftprotecttime
        {
            get { return _leftprotecttime; }
            set { _leftprotecttime = value; }
        }
        private int _leftrobtimes;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"leftrobtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int leftrobtimes
        {
            get { return _leftrobtimes; }
            set { _leftrobtimes = value; }
        }
        private int _beingrobtimes;
        /// <summary>
        /// Like the other counters in this class, beingrobtimes and beingrobmoney are required, so
        /// zero values are still written to the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"beingrobtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int beingrobtimes
        {
            get { return _beingrobtimes; }
            set { _beingrobtimes = value; }
        }
        private int _beingrobmoney;
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"beingrobmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int beingrobmoney
        {
            get { return _beingrobmoney; }
            set { _beingrobmoney = value; }
        }
        private int _refleshmoney;
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"refleshmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int refleshmoney
        {
            get { return _refleshmoney; }
            set { _refleshmoney = value; }
        }
        private int _addcost;
        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"addcost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addcost
        {
            get { return _addcost; }
            set { _addcost = value; }
        }
        /// <summary>
        /// Readonly with no setter, so the deserializer adds each tag-8 item to this list. The list
        /// is never null, and an empty list writes nothing for tag 8. Repeated fields take no
        /// IsRequired flag.
        /// </summary>
        private readonly System.Collections.Generic.List<GameDef.RobReportToClient> _beingrobrecord = new System.Collections.Generic.List<GameDef.RobReportToClient>();
        [global::ProtoBuf.ProtoMember(8, Name=@"beingrobrecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<GameDef.RobReportToClient> beingrobrecord
        {
            get { return _beingrobrecord; }
        }
  
        private GameDef.GSRobTargetList _robtarget;

        /// <summary>
        /// Optional nested message with null as its declared default. When tag 9 is missing on
        /// read, the property stays null, so readers must check it before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"robtarget", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public GameDef.GSRobTargetList robtarget
        {
            get { return _robtarget; }
            set { _robtarget = value; }
        }

        private GameDef.RobTeamerList _teammer; 
        /// <summary>
        /// Uses the same optional, null-default pattern as robtarget, for tag 10. The DefaultValue
        /// attribute sits on its own line here but has the same effect.
        /// </summary>
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"teammer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public GameDef.RobTeamerList teammer
        {
            get { return _teammer; }
            set { _teammer = value; }
        }

        private int _todayrobtimes;
        /// <summary>
        /// Tags 11 and 12 come after the optional 9 and 10. Only uniqueness of tag numbers within
        /// the class matters; their order in the source does not.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"todayrobtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int todayrobtimes
        {
            get { return _todayrobtimes; }
            set { _todayrobtimes = value; }
        }
        private int _todayrobmoney;
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"todayrobmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int todayrobmoney
        {
            get { return _todayrobmoney; }
            set { _todayrobmoney = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //C->S
    [global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Rob_StartRob")]
    [global::System.Serializable]
    public class MsgC2S_Rob_StartRob : global::ProtoBuf.IExtensible
    {
        public MsgC2S_Rob_StartRob() {}
        
        private string _playerguid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }
        private string _targetguid;
        /// <summary>
        /// Both guids are required, so every start request names the player and the target. Nothing
        /// in this class checks that the two differ.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"targetguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string targetguid
        {
            get { return _targetguid; }
            set { _targetguid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //S->C
    [global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Rob_StartGame")]
    [global::System.Serializable]
    public class MsgS2C_Rob_StartGame : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries the same playerguid and targetguid fields as MsgC2S_Rob_StartRob, but here
        /// targetguid is optional at tag 5, and errid plus both teams are added.
        /// </summary>
        public MsgS2C_Rob_StartGame() {}
        
        private string _playerguid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }
        private int _errid;
        /// <summary>
        /// Required, so a code always goes out. The team lists below can be empty, and an empty
        /// list writes nothing, so a reader cannot tell a list that was not sent from one with no
        /// members.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"errid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int errid
        {
            get { return _errid; }
            set { _errid = value; }
        }
        /// <summary>
        /// The attacking and defending teams share the Linkman element type and are filled in place
        /// like the other get-only lists. Item order is kept as written on the wire.
        /// </summary>
        private readonly System.Collections.Generic.List<GameDef.Linkman> _atkteam = new System.Collections.Generic.List<GameDef.Linkman>();
        [global::ProtoBuf.ProtoMember(3, Name=@"atkteam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<GameDef.Linkman> atkteam
        {
            get { return _atkteam; }
        }
  
        private readonly System.Collections.Generic.List<GameDef.Linkman> _defenseteam = new System.Collections.Generic.List<GameDef.Linkman>();
        [global::ProtoBuf.ProtoMember(4, Name=@"defenseteam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<GameDef.Linkman> defenseteam
        {
            get { return _defenseteam; }
        }
  
        private string _targetguid;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"targetguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string targetguid
        {
            // Optional string where null means not sent. The getter maps null to the empty string,
            // so code that must know whether a target was sent has to read targetguidSpecified.
            get { return _targetguid ?? string.Empty; }
            set { _targetguid = value; }
        }
        /// <summary>Gets or sets whether targetguid is specified</summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool targetguidSpecified
        {
            get { return _targetguid != null; }
            // Changes state only on a real transition. If _targetguid is null, setting true stores
            // the getter's empty string. If it holds "abc", setting false drops it to null, while
            // setting true keeps "abc".
            set { if(value == (_targetguid == null)) _targetguid = value ? this.targetguid : (string)null; }
        }
        /// <summary>
        /// protobuf-net uses ShouldSerializetargetguid, found by its name, to leave tag 5 out while
        /// the field is unset. Resettargetguid returns the field to unset through the flag.
        /// </summary>
        private bool ShouldSerializetargetguid() { return targetguidSpecified; }
        private void Resettargetguid() { targetguidSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //C->S
    [global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Rob_EndRob")]
    [global::System.Serializable]
    public class MsgC2S_Rob_EndRob : global::ProtoBuf.IExtensible
    {
        public MsgC2S_Rob_EndRob() {}
        
        private string _playerguid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }
        private int _result;
        /// <summary>
        /// Required, so a zero result is written explicitly rather than left out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int result
        {
            get { return _result; }
            set { _result = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //S->C
    [global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Rob_EndGame")]
    [global::System.Serializable]
    public class MsgS2C_Rob_EndGame : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Apart from the required errid, every field is optional, so a reply may carry only errid.
        /// Readers should test each Specified flag, or null for robber, before using a value.
        /// </summary>
        public MsgS2C_Rob_EndGame() {}
        
        private int _errid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"errid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int errid
        {
            get { return _errid; }
            set { _errid = value; }
        }
        private string _reportguid;
        /// <summary>
        /// Optional here, unlike the required reportguid in MsgS2C_Rob_DelReport, so an EndGame
        /// reply may carry no report. reportguidSpecified tells that case apart from an empty guid.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"reportguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reportguid
        {
            get { return _reportguid ?? string.Empty; }
            set { _reportguid = value; }
        }
        /// <summary>Gets or sets whether reportguid is specified</summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool reportguidSpecified
        {
            get { return _reportguid != null; }
            set { if(value == (_reportguid == null)) _reportguid = value ? this.reportguid : (string)null; }
        }
        private bool ShouldSerializereportguid() { return reportguidSpecified; }
        private void Resetreportguid() { reportguidSpecified = false; }
  
        private GameDef.Linkman _robber;

        /// <summary>
        /// Optional nested Linkman that stays null when tag 3 is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"robber", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public GameDef.Linkman robber
        {
            get { return _robber; }
            set { _robber = value; }
        }
        /// <summary>
        /// Nullable backing field, where null means tag 4 was not sent. The getter returns 0 in
        /// that case, so a 0 from robmoney may mean either sent as 0 or not sent; robmoneySpecified
        /// decides which.
        /// </summary>
        private int? _robmoney = null;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"robmoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int robmoney
        {
            get { return _robmoney ?? default(int); }
            set { _robmoney = value; }
        }
        /// <summary>Gets or sets whether robmoney is specified</summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool robmoneySpecified
        {
            get { return _robmoney != null; }
            // Example: with _robmoney null, setting robmoneySpecified = true stores the getter's
            // fallback 0 and makes tag 4 be written. With _robmoney at 250, setting false resets
            // it to null, and setting true leaves 250.
            set { if(value == (_robmoney == null)) _robmoney = value ? this.robmoney : (int?)null; }
        }
        private bool ShouldSerializerobmoney() { return robmoneySpecified; }
        private void Resetrobmoney() { robmoneySpecified = false; }
  
        /// <summary>
        /// createtime follows the same nullable pattern at tag 5. This class fixes no unit for it
        /// and only carries it as an int.
        /// </summary>
        private int? _createtime = null;
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"createtime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int createtime
        {
            get { return _createtime ?? default(int); }
            set { _createtime = value; }
        }
        /// <summary>Gets or sets whether createtime is specified</summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool createtimeSpecified
        {
            get { return _createtime != null; }
            set { if(value == (_createtime == null)) _createtime = value ? this.createtime : (int?)null; }
        }
        private bool ShouldSerializecreatetime() { return createtimeSpecified; }
        private void Resetcreatetime() { createtimeSpecified = false; }


        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //C->S
    [global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Rob_RefreshTarget")]
    [global::System.Serializable]
    public class MsgC2S_Rob_RefreshTarget : global::ProtoBuf.IExtensible
    {
        public MsgC2S_Rob_RefreshTarget() {}
        
        private string _playerguid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }
        private bool _reflesh;
        /// <summary>
        /// Required bool, so false is written too and the server always sees an explicit value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reflesh", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool reflesh
        {
            get { return _reflesh; }
            set { _reflesh = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //S->C
    [global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Rob_RefreshTarget")]
    [global::System.Serializable]
    public class MsgS2C_Rob_RefreshTarget : global::ProtoBuf.IExtensible
    {
        public MsgS2C_Rob_RefreshTarget() {}
        
        private int _errid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"errid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int errid
        {
            get { return _errid; }
            set { _errid = value; }
        }
        /// <summary>
        /// Here robtarget is a repeated list of GSRobTarget, while MsgS2C_Rob_PlayerRobData carries
        /// its targets as one optional GSRobTargetList, so the two replies are read differently.
        /// </summary>
        private readonly System.Collections.Generic.List<GameDef.GSRobTarget> _robtarget = new System.Collections.Generic.List<GameDef.GSRobTarget>();
        [global::ProtoBuf.ProtoMember(2, Name=@"robtarget", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<GameDef.GSRobTarget> robtarget
        {
            get { return _robtarget; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //C->S
    [global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Rob_RefreshRobTimes")]
    [global::System.Serializable]
    public class MsgC2S_Rob_RefreshRobTimes : global::ProtoBuf.IExtensible
    {
        public MsgC2S_Rob_RefreshRobTimes() {}
        
        private string _playerguid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }
        private int _errid;
        /// <summary>
        /// Required in this client-to-server message, so the value goes out even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"errid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int errid
        {
            get { return _errid; }
            set { _errid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //S->C
    [global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Rob_RefreshRobTimes")]
    [global::System.Serializable]
    public class MsgS2C_Rob_RefreshRobTimes : global::ProtoBuf.IExtensible
    {
        public MsgS2C_Rob_RefreshRobTimes() {}
        
        private int? _err = null;
        /// <summary>
        /// This reply's only field is optional, so a reply with err unset is an empty message on
        /// the wire. errSpecified tells that apart from err sent as 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"err", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int err
        {
            get { return _err ?? default(int); }
            set { _err = value; }
        }
        /// <summary>Gets or sets whether err is specified</summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool errSpecified
        {
            get { return _err != null; }
            set { if(value == (_err == null)) _err = value ? this.err : (int?)null; }
        }
        private bool ShouldSerializeerr() { return errSpecified; }
        private void Reseterr() { errSpecified = false; }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //C->S
    [global::ProtoBuf.ProtoContract(Name=@"MsgC2S_Rob_ChangeTeammer")]
    [global::System.Serializable]
    public class MsgC2S_Rob_ChangeTeammer : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The only message in this file without a playerguid; it carries just the teammer list.
        /// </summary>
        public MsgC2S_Rob_ChangeTeammer() {}
        
        /// <summary>
        /// A plain list of strings with no setter. Items are appended on read in wire order, and
        /// nothing here removes duplicates or limits the count.
        /// </summary>
        private readonly System.Collections.Generic.List<string> _teammer = new System.Collections.Generic.List<string>();
        [global::ProtoBuf.ProtoMember(1, Name=@"teammer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public System.Collections.Generic.List<string> teammer
        {
            get { return _teammer; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //S->C
    [global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Rob_ChangeTeammer")]
    [global::System.Serializable]
    public class MsgS2C_Rob_ChangeTeammer : global::ProtoBuf.IExtensible
    {
        public MsgS2C_Rob_ChangeTeammer() {}
        
        private string _playerguid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }

        private int _errid;
        /// <summary>
        /// errid is required beside playerguid. The reply does not echo the teammer list sent in
        /// the request.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"errid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int errid
        {
            get { return _errid; }
            set { _errid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //S->C
    [global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Rob_Update")]
    [global::System.Serializable]
    public class MsgS2C_Rob_Update : global::ProtoBuf.IExtensible
    {
        public MsgS2C_Rob_Update() {}

        private string _playerguid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }

        private int _maxrobtimes; 
        /// <summary>
        /// A required count pushed together with a playerguid. This class does not relate it to
        /// leftrobtimes or todayrobtimes in the data reply.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxrobtimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int maxrobtimes
        {
            get { return _maxrobtimes; }
            set { _maxrobtimes = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //S->D
    [global::ProtoBuf.ProtoContract(Name = @"MsgS2D_Rob_ActRobSystem")]
    [global::System.Serializable]
    public class MsgS2D_Rob_ActRobSystem : global::ProtoBuf.IExtensible
    {
        public MsgS2D_Rob_ActRobSystem() { }

        private string _playerguid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }

        private int _inittimes;
        /// <summary>
        /// inittimes and robrate are both required ints sent from S to D. Nothing in this class
        /// fixes the scale of robrate.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"inittimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int inittimes
        {
            get { return _inittimes; }
            set { _inittimes = value; }
        }

        private int _robrate;
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"robrate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int robrate
        {
            get { return _robrate; }
            set { _robrate = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //S->C
    [global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Rob_DelReport")]
    [global::System.Serializable]
    public class MsgS2C_Rob_DelReport : global::ProtoBuf.IExtensible
    {
        public MsgS2C_Rob_DelReport() {}
        
        private string _playerguid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }
        private string _reportguid;
        /// <summary>
        /// Required here, so every delete push names exactly one report by its guid.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"reportguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string reportguid
        {
            get { return _reportguid; }
            set { _reportguid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    //S->C
    [global::ProtoBuf.ProtoContract(Name=@"MsgS2C_Rob_BeingRob")]
    [global::System.Serializable]
    public class MsgS2C_Rob_BeingRob : global::ProtoBuf.IExtensible
    {
        public MsgS2C_Rob_BeingRob() {}
        
        private string _playerguid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }
        private int _protecttime;
        /// <summary>
        /// A required int pushed together with a playerguid. Like the other TwosComplement fields,
        /// a negative value costs ten bytes on the wire.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"protecttime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int protecttime
        {
            get { return _protecttime; }
            set { _protecttime = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) 
              { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
