/*
 * Defines protobuf-net message contracts, one class per namespace block, each a data holder with
 * no logic beyond tracking which fields are present. Optional ints, bools and strings keep a
 * nullable backing field, a getter that falls back to a default, and a companion Specified flag.
 * protobuf-net consults that flag through ShouldSerialize and Reset methods, so an optional field
 * goes on the wire only once it has been assigned. Optional nested GameDef messages are plain
 * references left out when null, while MsgS2C_Demon_AnswerData mostly uses required fields. Each
 * class keeps an extension object that holds fields it does not declare.
 */
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// The Name given to ProtoContract sets the message name protobuf-net reports, for example in a
  /// generated schema. Field numbers, not C# property names, decide the wire layout, so renumbering
  /// a ProtoMember changes the bytes this class reads and writes.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgS2C_Goods_ItemSell")]
  public class MsgS2C_Goods_ItemSell : IExtensible
  {
    /// <summary>
    /// Null means the field was never set or has been cleared, and it is the only presence marker
    /// for this field because the public getter never returns null.
    /// </summary>
    private string _goodsguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodsguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string goodsguid
    {
      // Because an absent value reads as string.Empty, callers cannot tell absent from an empty
      // string through this getter and must check goodsguidSpecified. Assigning null through the
      // setter clears presence.
      get { return _goodsguid ?? string.Empty; }
      set { _goodsguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goodsguidSpecified
    {
      // Presence is read straight from the backing field, so any non-null assignment, an empty
      // string included, counts as set.
      get { return _goodsguid != null; }
      // The setter acts only when the requested state differs from the current one. With
      // _goodsguid null, setting true stores this.goodsguid, which is string.Empty, so an empty
      // string becomes present. With text stored, setting false nulls it, and setting true again
      // does nothing and keeps the text.
      set { if (value == (_goodsguid == null)) _goodsguid = value ? this.goodsguid : (string)null; }
    }
    /// <summary>
    /// protobuf-net finds this method by its ShouldSerialize naming convention and calls it before
    /// writing field 1. Returning false skips the field entirely rather than writing an empty
    /// string.
    /// </summary>
    private bool ShouldSerializegoodsguid() => goodsguidSpecified;
    /// <summary>
    /// Found by the matching Reset naming convention. It routes through the Specified setter, which
    /// nulls the backing field and returns the field to absent.
    /// </summary>
    private void Resetgoodsguid() => goodsguidSpecified = false;

    private int? _goodsnum;
    /// <summary>
    /// TwosComplement writes the int as a plain varint, so a negative count takes ten bytes on the
    /// wire. Switching to ZigZag would change the bytes produced for every value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goodsnum
    {
      // An absent count reads as 0, identical to an explicit 0, so only goodsnumSpecified
      // distinguishes the two.
      get { return _goodsnum ?? default; }
      // Any assignment, 0 included, marks the field present, so goodsnum = 0 still sends field 2
      // with the value 0.
      set { _goodsnum = (int?) value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goodsnumSpecified
    {
      get { return _goodsnum != null; }
      // Example: on a fresh instance, setting goodsnumSpecified = true stores 0 and makes the
      // field present. After goodsnum = 5, setting it false nulls the field, and a later true
      // stores 0, not 5.
      set { if (value == (_goodsnum == null)) _goodsnum = value ? this.goodsnum : (int?)null; }
    }
    private bool ShouldSerializegoodsnum() => goodsnumSpecified;
    private void Resetgoodsnum() => goodsnumSpecified = false;

    /// <summary>
    /// Holds fields read from the wire that this class does not declare. It starts null and is
    /// created only on demand.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With createIfMissing false this returns the current store, which may be null. With true it
    /// allocates the store into extensionObject on first use, so later calls share that same store.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Carries a single optional flag using the same presence pattern as the fields above.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgC2S_Player_SetMagicFlag")]
  public class MsgC2S_Player_SetMagicFlag : IExtensible
  {
    /// <summary>
    /// bool? keeps three states (absent, false and true), and the getter folds absent into false.
    /// </summary>
    private bool? _trunon;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"trunon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool trunon
    {
      get { return _trunon ?? default; }
      set { _trunon = (bool?) value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool trunonSpecified
    {
      get { return _trunon != null; }
      // Turning presence on for an absent flag stores false, so the message then sends an explicit
      // false.
      set { if (value == (_trunon == null)) _trunon = value ? this.trunon : (bool?)null; }
    }
    private bool ShouldSerializetrunon() => trunonSpecified;
    private void Resettrunon() => trunonSpecified = false;

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Field number and type match MsgC2S_Player_SetMagicFlag, so the same bytes parse as either
  /// class; only the contract name differs.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgS2C_Player_SetMagicFlag")]
  public class MsgS2C_Player_SetMagicFlag : IExtensible
  {
    private bool? _trunon;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"trunon", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool trunon
    {
      // A message with field 1 missing reads as false here, so use trunonSpecified to tell that
      // apart from an explicit false.
      get { return _trunon ?? default; }
      set { _trunon = (bool?) value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool trunonSpecified
    {
      get { return _trunon != null; }
      set { if (value == (_trunon == null)) _trunon = value ? this.trunon : (bool?)null; }
    }
    private bool ShouldSerializetrunon() => trunonSpecified;
    private void Resettrunon() => trunonSpecified = false;

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// The only field is a nested message, so there is no Specified flag and presence is simply
  /// whether view is null.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgC2S_Vendue_View")]
  public class MsgC2S_Vendue_View : IExtensible
  {
    private GameDef.VendueView _view;
    /// <summary>
    /// DefaultValue(null) marks null as the default value, so a null view is left out of the
    /// output, and an absent field 1 leaves the property null after reading.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"view", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.VendueView view
    {
      get { return _view; }
      set { _view = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Mixes two optional ints with two nested list messages. view and sell share the
  /// GameDef.VendueList type but sit on fields 3 and 4, so swapping those numbers would swap their
  /// contents on the wire.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgS2C_Vendue_View")]
  public class MsgS2C_Vendue_View : IExtensible
  {
    private int? _page;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"page", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int page
    {
      // An absent page reads as 0, so check pageSpecified before treating 0 as a real page number.
      get { return _page ?? default; }
      set { _page = (int?) value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool pageSpecified
    {
      get { return _page != null; }
      set { if (value == (_page == null)) _page = value ? this.page : (int?)null; }
    }
    private bool ShouldSerializepage() => pageSpecified;
    private void Resetpage() => pageSpecified = false;

    /// <summary>
    /// Uses the same optional-int pattern as page, on field 2.
    /// </summary>
    private int? _goodstype;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodstype", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goodstype
    {
      get { return _goodstype ?? default; }
      set { _goodstype = (int?) value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goodstypeSpecified
    {
      get { return _goodstype != null; }
      set { if (value == (_goodstype == null)) _goodstype = value ? this.goodstype : (int?)null; }
    }
    private bool ShouldSerializegoodstype() => goodstypeSpecified;
    private void Resetgoodstype() => goodstypeSpecified = false;

    /// <summary>
    /// No fallback is substituted for a missing list, so readers get null here and must check
    /// before using it.
    /// </summary>
    private GameDef.VendueList _view;
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"view", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.VendueList view
    {
      get { return _view; }
      set { _view = value; }
    }

    /// <summary>
    /// Null when the sender left field 4 out, exactly as with view.
    /// </summary>
    private GameDef.VendueList _sell;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sell", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.VendueList sell
    {
      get { return _sell; }
      set { _sell = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Holds five independent optional fields, each with its own backing field and Specified flag. A
  /// sender may set any subset, and the unset ones are not written.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgC2S_Vendue_Sell")]
  public class MsgC2S_Vendue_Sell : IExtensible
  {
    /// <summary>
    /// The container number is written as field 1 only when assigned, and reads as 0 otherwise.
    /// </summary>
    private int? _goodscontainer;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodscontainer", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goodscontainer
    {
      get { return _goodscontainer ?? default; }
      set { _goodscontainer = (int?) value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goodscontainerSpecified
    {
      get { return _goodscontainer != null; }
      set { if (value == (_goodscontainer == null)) _goodscontainer = value ? this.goodscontainer : (int?)null; }
    }
    private bool ShouldSerializegoodscontainer() => goodscontainerSpecified;
    private void Resetgoodscontainer() => goodscontainerSpecified = false;

    private string _goodsguid;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string goodsguid
    {
      get { return _goodsguid ?? string.Empty; }
      set { _goodsguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goodsguidSpecified
    {
      get { return _goodsguid != null; }
      set { if (value == (_goodsguid == null)) _goodsguid = value ? this.goodsguid : (string)null; }
    }
    private bool ShouldSerializegoodsguid() => goodsguidSpecified;
    private void Resetgoodsguid() => goodsguidSpecified = false;

    private int? _goodsprice;
    /// <summary>
    /// A price of 0 is written when assigned, while leaving the price unset omits field 3. A reader
    /// sees 0 either way unless it checks goodspriceSpecified.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"goodsprice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goodsprice
    {
      get { return _goodsprice ?? default; }
      set { _goodsprice = (int?) value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goodspriceSpecified
    {
      get { return _goodsprice != null; }
      set { if (value == (_goodsprice == null)) _goodsprice = value ? this.goodsprice : (int?)null; }
    }
    private bool ShouldSerializegoodsprice() => goodspriceSpecified;
    private void Resetgoodsprice() => goodspriceSpecified = false;

    private int? _goodsnum;
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goodsnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goodsnum
    {
      get { return _goodsnum ?? default; }
      set { _goodsnum = (int?) value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goodsnumSpecified
    {
      get { return _goodsnum != null; }
      set { if (value == (_goodsnum == null)) _goodsnum = value ? this.goodsnum : (int?)null; }
    }
    private bool ShouldSerializegoodsnum() => goodsnumSpecified;
    private void Resetgoodsnum() => goodsnumSpecified = false;

    /// <summary>
    /// timeflag is declared as an int, not a bool, so it carries any int value, and when unset it
    /// reads as 0.
    /// </summary>
    private int? _timeflag;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"timeflag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int timeflag
    {
      get { return _timeflag ?? default; }
      set { _timeflag = (int?) value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool timeflagSpecified
    {
      get { return _timeflag != null; }
      set { if (value == (_timeflag == null)) _timeflag = value ? this.timeflag : (int?)null; }
    }
    private bool ShouldSerializetimeflag() => timeflagSpecified;
    private void Resettimeflag() => timeflagSpecified = false;

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Wraps one GameDef.DBVendueGoods; MsgS2D_Vendue_Add and MsgS2D_Vendue_Update below share this
  /// single-field shape.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgS2C_Vendue_Sell")]
  public class MsgS2C_Vendue_Sell : IExtensible
  {
    /// <summary>
    /// A null goods is omitted, leaving an instance that serializes with no declared fields.
    /// </summary>
    private GameDef.DBVendueGoods _goods;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.DBVendueGoods goods
    {
      get { return _goods; }
      set { _goods = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Both fields are optional, so an instance with neither set still serializes and reads back as
  /// an empty sellguid and a goodsnum of 0.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgC2S_Vendue_Buy")]
  public class MsgC2S_Vendue_Buy : IExtensible
  {
    private string _sellguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sellguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sellguid
    {
      get { return _sellguid ?? string.Empty; }
      set { _sellguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sellguidSpecified
    {
      get { return _sellguid != null; }
      set { if (value == (_sellguid == null)) _sellguid = value ? this.sellguid : (string)null; }
    }
    private bool ShouldSerializesellguid() => sellguidSpecified;
    private void Resetsellguid() => sellguidSpecified = false;

    private int? _goodsnum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goodsnum
    {
      get { return _goodsnum ?? default; }
      set { _goodsnum = (int?) value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goodsnumSpecified
    {
      get { return _goodsnum != null; }
      set { if (value == (_goodsnum == null)) _goodsnum = value ? this.goodsnum : (int?)null; }
    }
    private bool ShouldSerializegoodsnum() => goodsnumSpecified;
    private void Resetgoodsnum() => goodsnumSpecified = false;

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Uses the same field numbers and types as MsgC2S_Vendue_Buy under another contract name, so
  /// bytes written by one parse into the other.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgS2C_Vendue_Buy")]
  public class MsgS2C_Vendue_Buy : IExtensible
  {
    private string _sellguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sellguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sellguid
    {
      get { return _sellguid ?? string.Empty; }
      set { _sellguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sellguidSpecified
    {
      get { return _sellguid != null; }
      set { if (value == (_sellguid == null)) _sellguid = value ? this.sellguid : (string)null; }
    }
    private bool ShouldSerializesellguid() => sellguidSpecified;
    private void Resetsellguid() => sellguidSpecified = false;

    private int? _goodsnum;
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"goodsnum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int goodsnum
    {
      get { return _goodsnum ?? default; }
      set { _goodsnum = (int?) value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goodsnumSpecified
    {
      get { return _goodsnum != null; }
      set { if (value == (_goodsnum == null)) _goodsnum = value ? this.goodsnum : (int?)null; }
    }
    private bool ShouldSerializegoodsnum() => goodsnumSpecified;
    private void Resetgoodsnum() => goodsnumSpecified = false;

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Holds only sellguid; the class that follows has the identical layout.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgC2S_Vendue_Cancel")]
  public class MsgC2S_Vendue_Cancel : IExtensible
  {
    private string _sellguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sellguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sellguid
    {
      get { return _sellguid ?? string.Empty; }
      set { _sellguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sellguidSpecified
    {
      get { return _sellguid != null; }
      set { if (value == (_sellguid == null)) _sellguid = value ? this.sellguid : (string)null; }
    }
    private bool ShouldSerializesellguid() => sellguidSpecified;
    private void Resetsellguid() => sellguidSpecified = false;

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  [Serializable, ProtoContract(Name = @"MsgS2C_Vendue_Cancel")]
  public class MsgS2C_Vendue_Cancel : IExtensible
  {
    private string _sellguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"sellguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string sellguid
    {
      get { return _sellguid ?? string.Empty; }
      set { _sellguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool sellguidSpecified
    {
      get { return _sellguid != null; }
      // Setting sellguidSpecified true on an absent guid makes it present as an empty string,
      // which is then written as a zero-length field 1.
      set { if (value == (_sellguid == null)) _sellguid = value ? this.sellguid : (string)null; }
    }
    private bool ShouldSerializesellguid() => sellguidSpecified;
    private void Resetsellguid() => sellguidSpecified = false;

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// goods is the whole payload, so a null goods produces a message with no fields.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgS2D_Vendue_Add")]
  public class MsgS2D_Vendue_Add : IExtensible
  {
    private GameDef.DBVendueGoods _goods;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.DBVendueGoods goods
    {
      get { return _goods; }
      set { _goods = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Unlike the Add and Update classes, it carries only a goodsguid string rather than a full
  /// DBVendueGoods.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgS2D_Vendue_Del")]
  public class MsgS2D_Vendue_Del : IExtensible
  {
    private string _goodsguid;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goodsguid", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string goodsguid
    {
      get { return _goodsguid ?? string.Empty; }
      set { _goodsguid = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool goodsguidSpecified
    {
      get { return _goodsguid != null; }
      set { if (value == (_goodsguid == null)) _goodsguid = value ? this.goodsguid : (string)null; }
    }
    private bool ShouldSerializegoodsguid() => goodsguidSpecified;
    private void Resetgoodsguid() => goodsguidSpecified = false;

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Has the same layout as MsgS2D_Vendue_Add, differing only in contract name.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgS2D_Vendue_Update")]
  public class MsgS2D_Vendue_Update : IExtensible
  {
    private GameDef.DBVendueGoods _goods;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public GameDef.DBVendueGoods goods
    {
      get { return _goods; }
      set { _goods = value; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Declares no fields, so a new instance serializes to zero bytes, and any fields in received
  /// bytes go to the extension store.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgC2S_Demon_RequestData")]
  public class MsgC2S_Demon_RequestData : IExtensible
  {
    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
namespace GameMsg
{
  using System;
  using ProtoBuf;
  using System.ComponentModel;

  /// <summary>
  /// Holds seven required ints, one optional int and a required RankList. The required ints have no
  /// Specified flag, so each is written on every serialization, 0 included.
  /// </summary>
  [Serializable, ProtoContract(Name = @"MsgS2C_Demon_AnswerData")]
  public class MsgS2C_Demon_AnswerData : IExtensible
  {
    /// <summary>
    /// A plain int backing field starts at 0 and has no presence tracking, unlike the nullable
    /// fields elsewhere in this file.
    /// </summary>
    private int _lefttimes;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"lefttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lefttimes
    {
      get { return _lefttimes; }
      set { _lefttimes = value; }
    }

    private int _maxfloors;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"maxfloors", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxfloors
    {
      get { return _maxfloors; }
      set { _maxfloors = value; }
    }

    private int _curfloors;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"curfloors", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curfloors
    {
      get { return _curfloors; }
      set { _curfloors = value; }
    }

    private int _currank;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"currank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int currank
    {
      get { return _currank; }
      set { _currank = value; }
    }

    private int _rankid;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"rankid", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rankid
    {
      get { return _rankid; }
      set { _rankid = value; }
    }

    private int _maxlefttimes;
    [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"maxlefttimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxlefttimes
    {
      get { return _maxlefttimes; }
      set { _maxlefttimes = value; }
    }

    private int _maxgamefloors;
    [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"maxgamefloors", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int maxgamefloors
    {
      get { return _maxgamefloors; }
      set { _maxgamefloors = value; }
    }

    /// <summary>
    /// addtimescost is the only optional field in this message, so it alone can be left out of the
    /// output.
    /// </summary>
    private int? _addtimescost;
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"addtimescost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int addtimescost
    {
      get { return _addtimescost ?? default; }
      set { _addtimescost = (int?) value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool addtimescostSpecified
    {
      get { return _addtimescost != null; }
      // Follows the same transition rule as the other flags: true on an absent cost stores 0, and
      // false on a set cost clears it.
      set { if (value == (_addtimescost == null)) _addtimescost = value ? this.addtimescost : (int?)null; }
    }
    private bool ShouldSerializeaddtimescost() => addtimescostSpecified;
    private void Resetaddtimescost() => addtimescostSpecified = false;

    /// <summary>
    /// Marked required but given no DefaultValue and no fallback in the getter. It is null on a new
    /// instance until assigned, so code building this message should not assume it is set.
    /// </summary>
    private GameDef.RankList _rankinfo;
    [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name=@"rankinfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public GameDef.RankList rankinfo
    {
      get { return _rankinfo; }
      set { _rankinfo = value; }
    }

    /// <summary>
    /// Unknown fields read into this message are retained here, as in the other contracts in this
    /// file.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
