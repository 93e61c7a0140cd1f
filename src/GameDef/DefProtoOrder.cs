/*
 * Defines two protobuf-net message contracts for order data: a fuller stored order record and a
 * smaller payment record that shares some of its field names. Each optional field keeps a nullable
 * backing value, so "never set" stays distinct from "set to the default". The public property
 * hides that distinction behind a default value, while the matching Specified property,
 * ShouldSerialize method and Reset method expose and control it. The serializer reads these to
 * decide which fields to write. Fields the contract does not declare are kept in a per-instance
 * extension object so they can survive a read and write round trip.
 */
using System;
using ProtoBuf;
namespace GameDef
{
  /// <summary>
  /// The contract name and each member's Name give the protobuf message and field names, and the
  /// ProtoMember numbers are the wire tags, so renumbering a member breaks compatibility with data
  /// already encoded.
  /// </summary>
  [Serializable, ProtoContract(Name=@"DBOrder")]
  public class DBOrder : IExtensible
  {
    /// <summary>
    /// Each backing field is null until it is assigned or read from the wire, and that null is the
    /// only record of whether the field is present.
    /// </summary>
    private string _order_id;
    private string _user_id;
    private int? _create_time;
    private int? _pay_time;
    private int? _receipt_time;
    private int? _product_id;
    private int? _product_orig_price;
    private int? _product_deal_price;
    private int? _product_discount;
    private int? _buy_count;
    [ProtoMember(1, IsRequired = false, Name=@"order_id", DataFormat = DataFormat.Default)]
    public string order_id
    {
      // An unset id reads as an empty string, so callers cannot tell an unset field from one set
      // to "" without checking order_idSpecified.
      get { return _order_id ?? string.Empty; }
      // Assigning null here clears presence in the same way as setting order_idSpecified to false.
      set { _order_id = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool order_idSpecified
    {
      get { return _order_id != null; }
      // This setter only acts when the requested state differs from the current one. Setting true
      // on an unset field stores the getter's default, so the field becomes "" and present.
      // Setting false on a present field nulls it. Setting true on a field that already holds "A1"
      // leaves "A1" in place.
      set { if (value == (_order_id == null)) _order_id = value ? this.order_id : (string)null; }
    }
    /// <summary>
    /// protobuf-net calls ShouldSerialize methods by naming convention, so an unset field is left
    /// off the wire instead of being written as its default.
    /// </summary>
    private bool ShouldSerializeorder_id() { return order_idSpecified; }
    /// <summary>
    /// Reset, found by the same naming convention, returns the field to the unset state rather than
    /// to a stored default value.
    /// </summary>
    private void Resetorder_id() { order_idSpecified = false; }

    [ProtoMember(2, IsRequired = false, Name=@"user_id", DataFormat = DataFormat.Default)]
    public string user_id
    {
      get { return _user_id ?? string.Empty; }
      set { _user_id = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool user_idSpecified
    {
      get { return _user_id != null; }
      set { if (value == (_user_id == null)) _user_id = value ? this.user_id : (string)null; }
    }
    private bool ShouldSerializeuser_id() { return user_idSpecified; }
    private void Resetuser_id() { user_idSpecified = false; }

    /// <summary>
    /// TwosComplement writes the int as a plain varint. Small non-negative values are short, but
    /// any negative value takes the full ten bytes.
    /// </summary>
    [ProtoMember(3, IsRequired = false, Name=@"create_time", DataFormat = DataFormat.TwosComplement)]
    public int create_time
    {
      // An unset time reads as 0, which is indistinguishable from an explicit 0 unless
      // create_timeSpecified is checked.
      get { return _create_time ?? default(int); }
      set { _create_time = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool create_timeSpecified
    {
      get { return _create_time != null; }
      // Example: with the field unset, setting create_timeSpecified to true stores 0 and marks it
      // present. Setting it to false afterwards nulls the field, and the getter keeps returning 0.
      set { if (value == (_create_time == null)) _create_time = value ? this.create_time : (int?)null; }
    }
    private bool ShouldSerializecreate_time() { return create_timeSpecified; }
    private void Resetcreate_time() { create_timeSpecified = false; }

    [ProtoMember(4, IsRequired = false, Name=@"pay_time", DataFormat = DataFormat.TwosComplement)]
    public int pay_time
    {
      get { return _pay_time ?? default(int); }
      set { _pay_time = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool pay_timeSpecified
    {
      get { return _pay_time != null; }
      set { if (value == (_pay_time == null)) _pay_time = value ? this.pay_time : (int?)null; }
    }
    private bool ShouldSerializepay_time() { return pay_timeSpecified; }
    private void Resetpay_time() { pay_timeSpecified = false; }

    [ProtoMember(5, IsRequired = false, Name=@"receipt_time", DataFormat = DataFormat.TwosComplement)]
    public int receipt_time
    {
      get { return _receipt_time ?? default(int); }
      set { _receipt_time = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool receipt_timeSpecified
    {
      get { return _receipt_time != null; }
      set { if (value == (_receipt_time == null)) _receipt_time = value ? this.receipt_time : (int?)null; }
    }
    private bool ShouldSerializereceipt_time() { return receipt_timeSpecified; }
    private void Resetreceipt_time() { receipt_timeSpecified = false; }

    /// <summary>
    /// Tags 6 to 10 carry the product and purchase numbers and follow the same nullable-presence
    /// pattern as the time fields above.
    /// </summary>
    [ProtoMember(6, IsRequired = false, Name=@"product_id", DataFormat = DataFormat.TwosComplement)]
    public int product_id
    {
      get { return _product_id ?? default(int); }
      set { _product_id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool product_idSpecified
    {
      get { return _product_id != null; }
      set { if (value == (_product_id == null)) _product_id = value ? this.product_id : (int?)null; }
    }
    private bool ShouldSerializeproduct_id() { return product_idSpecified; }
    private void Resetproduct_id() { product_idSpecified = false; }

    [ProtoMember(7, IsRequired = false, Name=@"product_orig_price", DataFormat = DataFormat.TwosComplement)]
    public int product_orig_price
    {
      get { return _product_orig_price ?? default(int); }
      set { _product_orig_price = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool product_orig_priceSpecified
    {
      get { return _product_orig_price != null; }
      set { if (value == (_product_orig_price == null)) _product_orig_price = value ? this.product_orig_price : (int?)null; }
    }
    private bool ShouldSerializeproduct_orig_price() { return product_orig_priceSpecified; }
    private void Resetproduct_orig_price() { product_orig_priceSpecified = false; }

    [ProtoMember(8, IsRequired = false, Name=@"product_deal_price", DataFormat = DataFormat.TwosComplement)]
    public int product_deal_price
    {
      get { return _product_deal_price ?? default(int); }
      set { _product_deal_price = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool product_deal_priceSpecified
    {
      get { return _product_deal_price != null; }
      set { if (value == (_product_deal_price == null)) _product_deal_price = value ? this.product_deal_price : (int?)null; }
    }
    private bool ShouldSerializeproduct_deal_price() { return product_deal_priceSpecified; }
    private void Resetproduct_deal_price() { product_deal_priceSpecified = false; }

    [ProtoMember(9, IsRequired = false, Name=@"product_discount", DataFormat = DataFormat.TwosComplement)]
    public int product_discount
    {
      get { return _product_discount ?? default(int); }
      set { _product_discount = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool product_discountSpecified
    {
      get { return _product_discount != null; }
      set { if (value == (_product_discount == null)) _product_discount = value ? this.product_discount : (int?)null; }
    }
    private bool ShouldSerializeproduct_discount() { return product_discountSpecified; }
    private void Resetproduct_discount() { product_discountSpecified = false; }

    [ProtoMember(10, IsRequired = false, Name=@"buy_count", DataFormat = DataFormat.TwosComplement)]
    public int buy_count
    {
      // An unset count reads as 0, so code that multiplies by buy_count gets 0 rather than an
      // error when the field was never sent.
      get { return _buy_count ?? default(int); }
      set { _buy_count = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool buy_countSpecified
    {
      get { return _buy_count != null; }
      set { if (value == (_buy_count == null)) _buy_count = value ? this.buy_count : (int?)null; }
    }
    private bool ShouldSerializebuy_count() { return buy_countSpecified; }
    private void Resetbuy_count() { buy_countSpecified = false; }

    /// <summary>
    /// Explicit IExtensible implementation: the Extensible helper creates the extension store on
    /// first request only when createIfMissing is true, so messages without unknown fields carry no
    /// extra object.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Holds the fields read from the wire that match no declared ProtoMember, so they can be
    /// written back out.
    /// </summary>
    private IExtension extensionObject;
  }

  /// <summary>
  /// The payment record reuses field names from DBOrder but numbers them 1 to 4, so the two
  /// messages are not wire-compatible even where their names match.
  /// </summary>
  [Serializable, ProtoContract(Name=@"PayOrder")]
  public class PayOrder : IExtensible
  {
    /// <summary>
    /// Same presence scheme as DBOrder: null means the field was not set or was not received.
    /// </summary>
    private string _order_id;
    private int? _product_id;
    private int? _pay_time;
    private int? _receipt_time;
    [ProtoMember(1, IsRequired = false, Name=@"order_id", DataFormat = DataFormat.Default)]
    public string order_id
    {
      get { return _order_id ?? string.Empty; }
      set { _order_id = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool order_idSpecified
    {
      get { return _order_id != null; }
      set { if (value == (_order_id == null)) _order_id = value ? this.order_id : (string)null; }
    }
    private bool ShouldSerializeorder_id() { return order_idSpecified; }
    private void Resetorder_id() { order_idSpecified = false; }

    /// <summary>
    /// product_id is tag 2 here but tag 6 in DBOrder. Copying between the two types has to go
    /// through the properties, not through raw bytes.
    /// </summary>
    [ProtoMember(2, IsRequired = false, Name=@"product_id", DataFormat = DataFormat.TwosComplement)]
    public int product_id
    {
      get { return _product_id ?? default(int); }
      set { _product_id = value; }
    }
    [global::System.Xml.Serialization.XmlIgnore]
    [global::System.ComponentModel.Browsable(false)]
    public bool product_idSpecified
    {
      get { return _product_id != null; }
      set { if (value == (_product_id == null)) _product_id = value ? this.product_id : (int?)null; }
    }
    private bool ShouldSerializeproduct_id() { return product_idSpecified; }
    private void Resetproduct_id() { product_idSpecified = false; }

    [ProtoMember(3, IsRequired = false, Name=@"pay_time", DataFormat = DataFormat.TwosComplement)]
    public int pay_time
    {
      get { return _pay_time ?? default(int); }
      set { _pay_time = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool pay_timeSpecified
    {
      get { return _pay_time != null; }
      // Setting true on an unset pay_time stores 0. Setting true again has no effect, because the
      // condition compares the requested state with the current null check.
      set { if (value == (_pay_time == null)) _pay_time = value ? this.pay_time : (int?)null; }
    }
    private bool ShouldSerializepay_time() { return pay_timeSpecified; }
    private void Resetpay_time() { pay_timeSpecified = false; }

    [ProtoMember(4, IsRequired = false, Name=@"receipt_time", DataFormat = DataFormat.TwosComplement)]
    public int receipt_time
    {
      get { return _receipt_time ?? default(int); }
      set { _receipt_time = value; }
    }
    [global::System.ComponentModel.Browsable(false)]
    [global::System.Xml.Serialization.XmlIgnore]
    public bool receipt_timeSpecified
    {
      get { return _receipt_time != null; }
      // Setting false nulls receipt_time so it is omitted on the next serialization, while the
      // receipt_time getter still reports 0.
      set { if (value == (_receipt_time == null)) _receipt_time = value ? this.receipt_time : (int?)null; }
    }
    private bool ShouldSerializereceipt_time() { return receipt_timeSpecified; }
    /// <summary>
    /// Clears presence through the Specified setter so there is one path for unsetting.
    /// </summary>
    private void Resetreceipt_time() { receipt_timeSpecified = false; }

    /// <summary>
    /// Gives protobuf-net access to this message's unknown-field store, created lazily as it is in
    /// DBOrder.
    /// </summary>
    IExtension IExtensible.GetExtensionObject(bool createIfMissing)
      { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    /// <summary>
    /// Per-instance store for unknown fields; it stays null until the serializer or caller asks
    /// with createIfMissing set to true.
    /// </summary>
    private IExtension extensionObject;
  }

}
