/*
 * Declares the protobuf-net messages for a linkman search by name, one class for each hop between
 * the sides marked C, S and D in the direction comments, plus a player update sent from S to D.
 * The C->S request carries only a name. The S->D request adds a playerguid, and the D->S reply
 * returns that playerguid beside an optional linkman list, so each reply names the player it
 * belongs to. The S->C reply carries just the list. Each class keeps an extension object so that
 * unknown fields survive being read and written again.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using ProtoBuf;

namespace GameMsg
{
    // C -> S
    [global::ProtoBuf.ProtoContract(Name = @"MsgC2S_Linkman_Search")]
    [global::System.Serializable]
    public class MsgC2S_Linkman_Search : global::ProtoBuf.IExtensible
    {
        public MsgC2S_Linkman_Search() { }

        private string _name;

        /// <summary>
        /// Tag 1, not the property name, identifies this field on the wire, so every peer must use
        /// the same tag. IsRequired = true makes the serializer write it even when it holds a
        /// default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }


        /// <summary>
        /// Holds fields whose tags this class does not declare. GetExtensionObject creates the
        /// holder only when createIfMissing is true, so unknown data read from a peer is kept and
        /// written back out.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // S -> C
    [global::ProtoBuf.ProtoContract(Name = @"MsgS2C_Linkman_Search")]
    [global::System.Serializable]
    public class MsgS2C_Linkman_Search : global::ProtoBuf.IExtensible
    {
        public MsgS2C_Linkman_Search() { }

        private GameDef.LinkmanList _linkmanlist;

        /// <summary>
        /// Required here, whereas the D-&gt;S reply below may arrive without the same list and then
        /// holds null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"linkmanlist", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GameDef.LinkmanList linkmanlist
        {
            get { return _linkmanlist; }
            set { _linkmanlist = value; }
        }


        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    // S -> D
    [global::ProtoBuf.ProtoContract(Name = @"MsgS2D_Linkman_Search")]
    [global::System.Serializable]
    public class MsgS2D_Linkman_Search : global::ProtoBuf.IExtensible
    {
        public MsgS2D_Linkman_Search() { }

        private string _name;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }


      private string _playerguid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            get { return _playerguid; }
            set { _playerguid = value; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    // D -> S
    [global::ProtoBuf.ProtoContract(Name = @"MsgD2S_Linkman_Search")]
    [global::System.Serializable]
    public class MsgD2S_Linkman_Search : global::ProtoBuf.IExtensible
    {
        public MsgD2S_Linkman_Search() { }

        private GameDef.LinkmanList _linkmanlist;

        /// <summary>
        /// Optional with a null default. When tag 1 is absent, the property stays null after
        /// deserializing, so code handling this reply must check for null before using the list.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"linkmanlist", DataFormat = global::ProtoBuf.DataFormat.Default), global::System.ComponentModel.DefaultValue(null)]
        public GameDef.LinkmanList linkmanlist
        {
            get { return _linkmanlist; }
            set { _linkmanlist = value; }
        }


        private string _playerguid;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"playerguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string playerguid
        {
            // Returns the empty string for null, so callers never get null here. Only
            // playerguidSpecified tells an absent value apart from an empty one.
            get { return _playerguid ?? string.Empty; }
            set { _playerguid = value; }
        }

        /// <summary>Gets or sets whether playerguid is specified</summary>
        [global::System.Xml.Serialization.XmlIgnore]
        [global::System.ComponentModel.Browsable(false)]
        public bool playerguidSpecified
        {
            get { return _playerguid != null; }
            set
            {
                // Acts only when the flag would change. If _playerguid is null, setting true
                // stores this.playerguid, which the getter turns into the empty string. If a value
                // is set, setting false clears it to null. Any other call does nothing.
                if (value == (_playerguid == null))
                    _playerguid = value ? this.playerguid : (string)null;
            }
        }

        /// <summary>
        /// protobuf-net finds this method by its name and uses it to decide whether to write tag 2,
        /// so the field is left out whenever _playerguid is null.
        /// </summary>
        private bool ShouldSerializeplayerguid()
        {
            return playerguidSpecified;
        }

        private void Resetplayerguid()
        {
            playerguidSpecified = false;
        }

        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }


    // S -> D
    [global::ProtoBuf.ProtoContract(Name = @"MsgS2D_Linkman_Player_Update")]
    [global::System.Serializable]
    public class MsgS2D_Linkman_Player_Update : global::ProtoBuf.IExtensible
    {
        public MsgS2D_Linkman_Player_Update() { }

        private GameDef.DBPlayer _player;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public GameDef.DBPlayer player
        {
            get { return _player; }
            set { _player = value; }
        }


        private global::ProtoBuf.IExtension extensionObject;
        IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
